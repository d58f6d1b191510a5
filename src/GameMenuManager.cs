/*
 * Runs the main menu scene. On start it hides the ETC panel, slides in the first two game buttons,
 * destroys leftover manager objects by name, starts English text-to-speech, seeds a default music
 * volume and hides the banner ad. Each onClickMenuGameN hides the main menu and the ETC button and
 * slides in sub-menu N, and the matching close handler reverses both. Choosing a game stores its
 * id in PlayerPrefs and loads the level select scene, and quitting stops speech.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameMenuManager : Singleton<GameMenuManager> {

    //-----------------new code....-------//

    [SerializeField]
    private GUIAnimFREE menuSubGame1;

    [SerializeField]
    private GUIAnimFREE munuSubGame2;

    [SerializeField]
    private GUIAnimFREE btGame1;
    [SerializeField]
    private GUIAnimFREE btGame2;
    [SerializeField]
    private GUIAnimFREE btGam3;

    [SerializeField]
    private GUIAnimFREE munuSubGame3;

    /// <summary>
    /// Hidden whenever a game sub-menu opens, and shown again when any game sub-menu closes.
    /// </summary>
    [SerializeField]
    private GUIAnimFREE btETC;


    [SerializeField]
    private GUIAnimFREE btSubETC;

    [SerializeField]
    private GUIAnimFREE btGam4;

    [SerializeField]
    private GUIAnimFREE munuSubGame4;


    [SerializeField]
    private GUIAnimFREE munuSubGame5;

    /// <summary>
    /// Root of the main menu buttons. InvisibleGameMenuMain and the ETC handlers switch it off
    /// while a sub-menu or the ETC panel is showing.
    /// </summary>
    [SerializeField]
    private GameObject GameMenu;


   //---------------New code....-----------//


    void Awake () {

    }

    // Use this for initialization
    void Start () {

        // for new code ...

        btSubETC.MoveOut(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
        GUIAnimSystemFREE.Instance.m_AutoAnimation = true;
        // Only the first two game buttons get a MoveIn call at start.
        btGame1.MoveIn (GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
        btGame2.MoveIn (GUIAnimSystemFREE.eGUIMove.SelfAndChildren);



        // ending for new code.

        deleteGameObject ();

        // Starts speech with the en-US locale. OnApplicationQuit later calls EasyTTSUtil.Stop.
        EasyTTSUtil.Initialize ("en-US",null);
        // The volume is written only when no value exists yet, so a volume stored earlier survives
        // every return to this menu. On a first run the value stored is 1.
        bool hasKey = PlayerPrefs.HasKey (PlayerPerfManager.KeyMusicVolume);

        if (!hasKey) {

            PlayerPrefs.SetFloat (PlayerPerfManager.KeyMusicVolume,1);

        }

        // Hides the banner each time this menu starts, whatever state the previous scene left it
        // in.
        GameAdsManager.Instance.hideBanner ();




    }

    /// <summary>
    /// Each object is looked up and destroyed on its own, so a name that is not found is skipped.
    /// GameObject.Find matches only active objects with exactly the name written here. Destroy
    /// takes effect at the end of the frame, so a found object still exists for the rest of Start.
    /// </summary>
    private void deleteGameObject()
    {

        GameObject game1Manager =  GameObject.Find ("GameManager");
        if (game1Manager != null) {

            Destroy (game1Manager);

        }



        GameObject game2Manager = GameObject.Find ("Game2Manager");
        if (game2Manager != null) {

            Destroy (game2Manager);

        }

        GameObject game3Manager =   GameObject.Find ("Game3Manager");
        if (game3Manager != null) {

            Destroy (game3Manager);

        }

        GameObject game4Manager = GameObject.Find ("Game4Manger");
        if (game4Manager != null) {

            Destroy (game4Manager);

        }

        GameObject game5Manager = GameObject.Find ("GameExam1Manager");
        if (game5Manager != null) {

            Destroy (game5Manager);

        }


        GameObject game6Manager = GameObject.Find ("Game5Manager");
        if (game6Manager != null) {

            Destroy (game6Manager);

        }

        GameObject game7Manager = GameObject.Find ("Game6Manager");
        if (game7Manager != null) {

            Destroy (game7Manager);

        }

        GameObject DrowdownCategoryManager = GameObject.Find ("DrowdownCategoryManager");
        if (DrowdownCategoryManager != null) {

            Destroy (DrowdownCategoryManager);

        }


        GameObject game7LevelSelectManger = GameObject.Find ("LevelSelectManager");
        if (game7LevelSelectManger != null) {

            Destroy (game7LevelSelectManger);

        }


        GameObject game8RewardManager = GameObject.Find ("RewardManager");
        if (game8RewardManager != null) {
            Destroy (game8RewardManager);
        }

    }

    // Update is called once per frame
    void Update () {
	
	}


    /// <summary>
    /// Shared by every game button. The id is saved under KeyCurrentSelectGame before
    /// GameLevelSelect replaces this scene, and any int is stored as given.
    /// </summary>
    public void OnClickGame1(int gameid)
    {

        PlayerPrefs.SetInt(PlayerPerfManager.KeyCurrentSelectGame,gameid);

	    SceneManager.LoadScene ("GameLevelSelect");
    }

    private void OnApplicationQuit()
    {

        EasyTTSUtil.Stop ();

    }

    
    //-----new code----------//

    private void InvisibleGameMenuMain(bool v)
    {
        if (v)
        {

            GameMenu.gameObject.SetActive(true);

        }
        else
        {

            GameMenu.gameObject.SetActive(false);


        }
    }


    /// <summary>
    /// All five openers follow the same steps. They hide the ETC button and the main menu, then
    /// activate the sub-menu before MoveIn so it is visible while it slides in.
    /// </summary>
    public void onClickMenuGame1()
    {
        btETC.gameObject.SetActive(false);
        InvisibleGameMenuMain(false);
        menuSubGame1.gameObject.SetActive(true);
        menuSubGame1.MoveIn(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);


    }


    public void onClickMenuGame2()
    {
        btETC.gameObject.SetActive(false);
        InvisibleGameMenuMain(false);
        munuSubGame2.gameObject.SetActive(true);
        munuSubGame2.MoveIn (GUIAnimSystemFREE.eGUIMove.SelfAndChildren);

    }

    public void onClickMenuGame3()
    {
        btETC.gameObject.SetActive(false);
        InvisibleGameMenuMain(false);
        munuSubGame3.gameObject.SetActive(true);
        munuSubGame3.MoveIn(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);

    }


    public void onClickMenuGame4()
    {
        btETC.gameObject.SetActive(false);
        InvisibleGameMenuMain(false);
        munuSubGame4.gameObject.SetActive(true);
        munuSubGame4.MoveIn(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);

    }


    public void onClickMenuGame5()
    {
        btETC.gameObject.SetActive(false);
        InvisibleGameMenuMain(false);
        munuSubGame5.gameObject.SetActive(true);
        munuSubGame5.MoveIn(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);

    }




    /// <summary>
    /// Each closer reverses its opener. The ETC button and the main menu come back and the sub-menu
    /// moves out. The sub-menu is never deactivated here, so it stays active, and the next opener's
    /// SetActive(true) has no further effect.
    /// </summary>
    public void onCLikckCloseSubMenu1()
    {
        btETC.gameObject.SetActive(true);
        InvisibleGameMenuMain(true);
        menuSubGame1.MoveOut(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);


    }

    public void onCLikckCloseSubMenu2()
    {

        btETC.gameObject.SetActive(true);
        InvisibleGameMenuMain(true);
        munuSubGame2.MoveOut(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);

    }

    public void onCLikckCloseSubMenu3()
    {

        btETC.gameObject.SetActive(true);
        InvisibleGameMenuMain(true);
        munuSubGame3.MoveOut(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);

    }



    public void onCLikckCloseSubMenu4()
    {

        btETC.gameObject.SetActive(true);
        InvisibleGameMenuMain(true);
        munuSubGame4.MoveOut(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);

    }



    public void onCLikckCloseSubMenu5()
    {

        btETC.gameObject.SetActive(true);
        InvisibleGameMenuMain(true);
        munuSubGame5.MoveOut(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);

    }

    /// <summary>
    /// Unlike the game openers, this leaves btETC visible and hides GameMenu directly.
    /// onCLickHideMenuEtc undoes both steps.
    /// </summary>
    public void onClickMenuETC()
    {


        btSubETC.MoveIn(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);

        GameMenu.SetActive(false);


    }


    public void onCLickHideMenuEtc()
    {

        btSubETC.MoveOut(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
        GameMenu.SetActive(true);

    }


    /// <summary>
    /// The scene is loaded by the name "Game2Menu", so that scene must be in the build's scene
    /// list.
    /// </summary>
    public void onClickBackToMainMenu()
    {

        SceneManager.LoadScene("Game2Menu");

    }


    /// <summary>
    /// The url is passed to Application.OpenURL without any change or check.
    /// </summary>
    public void onClickOpenURL(string url)
    {

        Application.OpenURL(url);

    }



    /// <summary>
    /// Application.Quit does nothing in the Unity editor. On a device it closes the app, and
    /// OnApplicationQuit then stops speech.
    /// </summary>
    public void onCLickExitApp()
    {

        Application.Quit();

    }

    //----------ending new code.------//




}
