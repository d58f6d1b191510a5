/*
 * Handles the game menu's buttons. Game buttons clear leftover manager objects, start another
 * scene or a Java call, and then request a full-screen ad. Other buttons open links or the about
 * panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameMenu2_OnClick : MonoBehaviour {

    [SerializeField]
    private GameObject PanelAbout;

    [SerializeField]
    private Text txtDevMsg;
    [SerializeField]
    private Text txtMessageGo;
    // Use this for initialization
    void Start () {
		
	}
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Runs the same name-based cleanup as GameMenu2_Manager before another scene is started.
    /// </summary>
    void destroyGameObject()
    {
        GameObject sv = GameObject.Find("SelectVocabCategoryManager");
        if (sv != null)
        {
            Destroy(sv);
        }
        GameObject svE = GameObject.Find("GamePractice1Manager");
        if (svE != null)
        {
            Destroy(svE);
        }
    }

    public void onClickGame1()
    {
        destroyGameObject();
        // LoadSceneAsync returns at once, so the ad request below is made while the scene is still
        // loading.
        SceneManager.LoadSceneAsync("GamePractice1_SelectCategory");
        GameAdsManager.Instance.showFullScreenMod();
    }

    public void onClickGame2()
    {
        destroyGameObject();
        SceneManager.LoadSceneAsync("GameMenu");
        GameAdsManager.Instance.showFullScreenMod();
    }
    public void onClickGame3()
    {
        destroyGameObject();
        // This button loads no scene; instead it calls the Java method onStartGameOld with one
        // string argument.
        GameAdsManager.Instance.callJavaMethod("onStartGameOld", new string[] { "CallGameOld" });
        GameAdsManager.Instance.showFullScreenMod();
    }
    public void onClickOpenURL(string url)
    {
        Application.OpenURL(url);
    }

    public void onCLickCheckUpdate()
    {

    }

    public void onClickHelp()
    {
        // A configured help URL is used when it is non-null and non-empty; otherwise a fixed store
        // page is opened.
        if(GameVocav2Service.Instance.AM.Am_help_url != null && GameVocav2Service.Instance.AM.Am_help_url.Length > 0)
        {
            Application.OpenURL(GameVocav2Service.Instance.AM.Am_help_url);
        }
        else
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.vocabgame");
        }
        GameAdsManager.Instance.showFullScreenMod();
    }

    public void onClickAbout()
    {
        if(PanelAbout != null)
        {
            PanelAbout.SetActive(true);
            PanelAbout.GetComponent<GUIAnimFREE>().MoveIn(GUIAnimSystemFREE.eGUIMove.Self);
            Debug.Log("PanelAbout is not null");
            // Each message text is replaced only when its configured value is non-empty; otherwise
            // the text set in the scene stays.
            if (GameVocav2Service.Instance.AM.Am_dev_message != null && GameVocav2Service.Instance.AM.Am_dev_message.Length > 0)
            {
                txtDevMsg.text = GameVocav2Service.Instance.AM.Am_dev_message;
            }
            if (GameVocav2Service.Instance.AM.Am_dev_message_go != null && GameVocav2Service.Instance.AM.Am_dev_message_go.Length > 0)
            {
                txtMessageGo.text = GameVocav2Service.Instance.AM.Am_dev_message_go;
            }
        }
        else
        {
            Debug.Log("PanelAbout is null");
        }
        GameAdsManager.Instance.showFullScreenMod();
    }
    public void onClickBackPanelAbout()
    {
        if(PanelAbout != null)
        {
            // This only animates the panel out and does not deactivate it; onClickAbout sets it
            // active again.
            PanelAbout.GetComponent<GUIAnimFREE>().MoveOut(GUIAnimSystemFREE.eGUIMove.Self);
        }
    }
}
