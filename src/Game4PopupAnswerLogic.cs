/*
 * Controls the answer panel: popAnswer activates it, slides it in and fills the vocabulary and
 * meaning texts, while hidePopAnswer slides it out. Game4Manager uses it for the rules at level
 * start and for the solved phrase after each round.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game4PopupAnswerLogic : Singleton<Game4PopupAnswerLogic>
{
    [SerializeField]
    private GUIAnimFREE panelGameAnswer;
    [SerializeField]
    private Text txtVocab;
    [SerializeField]
    private Text txtMean;



    [SerializeField]
    private Button btNext;
    [SerializeField]
    private Button btNextPanel;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    public void popAnswer(string vocab, string mean)
    {

        panelGameAnswer.gameObject.SetActive(true);

        panelGameAnswer.MoveIn(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);

        txtVocab.text = vocab;
        txtMean.text = mean;

    }

    internal void hidePopAnswer()
    {
        panelGameAnswer.MoveOut(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
    }
}
