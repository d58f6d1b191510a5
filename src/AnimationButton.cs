using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AnimationButton : GUIAnimFREE
{
    [SerializeField]
    private Button bt;
    [SerializeField]
    private Text txt;
    private VocabModel vocab;

    public VocabModel Vocab { get => vocab; set => vocab = value; }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void setText(string str, VocabModel vocab)
    {
        txt.text = str;
        Vocab = vocab;
    }
    public void setText(string str)
    {
        txt.text = str;
    }
}
