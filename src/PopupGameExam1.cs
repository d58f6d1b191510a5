/*
 * Controls the quiz's message panel and its end-of-test buttons. showPopup sets the title and
 * details, activates the panel and animates its children in, and hidePopup animates them out. The
 * reset, menu and leaderboard buttons start hidden and appear only through showButtonMenu.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupGameExam1 : Singleton<PopupGameExam1> {

    [SerializeField]
    GUIAnimFREE panelPopup;
    [SerializeField]
    private GameObject btReset, btMenu,btLeaderBoard;
    [SerializeField]
    private Text txtTitle, txtDetails;

    // Use this for initialization
    void Start() {
        btReset.SetActive(false);
        btMenu.SetActive(false);
        btLeaderBoard.SetActive(false);
    }

    // Update is called once per frame
    void Update() {

    }

    public void showPopup(string title, string details) {
        txtTitle.text = title;
        txtDetails.text = details;

        panelPopup.gameObject.SetActive(true);
        panelPopup.MoveIn(GUIAnimSystemFREE.eGUIMove.Children);

    }

    public void hidePopup() {
        // Only animates the children out; the panel object stays active, and showPopup activates
        // it again in any case.
        panelPopup.MoveOut(GUIAnimSystemFREE.eGUIMove.Children);
    }

    public void showButtonMenu() {
        btReset.SetActive(true);
        btMenu.SetActive(true);
        btLeaderBoard.SetActive(true);
    }

    public void hideButtonMenu() {
        btReset.SetActive(false);
        btMenu.SetActive(false);
        btLeaderBoard.SetActive(false);
    }
}
