/*
 * Controls the quiz's two animated panels and its end-of-game buttons. One panel is a general
 * popup with a title and details; the other is an answer panel with the word and its meaning. Show
 * methods set the texts, activate the panel and animate it in, while hide methods only animate it
 * out. The reset, menu and leaderboard buttons start hidden and are always shown or hidden
 * together.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupGameGame5 : Singleton<PopupGameGame5> {

    [SerializeField]
    private GUIAnimFREE panelPopup;
    [SerializeField]
    private GUIAnimFREE panelAnswer;

    [SerializeField]
    private GameObject btReset;
    [SerializeField]
    private GameObject btMenu;
    [SerializeField]
    private GameObject btLeaderBoard;

    [SerializeField]
    Text txtTitle;
    [SerializeField]
    Text txtDetails;

    [SerializeField]
    Text txtVocab;
    [SerializeField]
    Text txtMean;

    void Start() {
        btReset.SetActive(false);
        btMenu.SetActive(false);
        btLeaderBoard.SetActive(false);
    }
    void Update() {

    }

    public void showPopup(string title, string details) {
        this.txtTitle.text = title;
        this.txtDetails.text = details;
        panelPopup.gameObject.SetActive(true);
        this.panelPopup.MoveIn(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
    }
    public void showPopupAnswer(string title, string details) {
        this.txtVocab.text = title;
        this.txtMean.text = details;
        panelAnswer.gameObject.SetActive(true);
        this.panelAnswer.MoveIn(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
    }
    /// <summary>
    /// MoveOut is called without deactivating the panel; showPopupAnswer activates it again before
    /// moving it in.
    /// </summary>
    public void hidePopupAnswer() {
        this.panelAnswer.MoveOut(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
    }
    public void hidePopup() {
        this.panelPopup.MoveOut(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
    }
    public void showButtonMenu() {
        btReset.SetActive(true);
        btMenu.SetActive(true);
        btLeaderBoard.SetActive(true);
    }
    public void hideButtonMenu(){
        btReset.SetActive(false);
        btMenu.SetActive(false);
        btLeaderBoard.SetActive(false);
    }
}
