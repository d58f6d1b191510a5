/*
 * Runs the in-game menus of several game modes. It opens and closes the pause, game-over and
 * home-confirmation panels and freezes or restores Time.timeScale. It then resets, continues or
 * leaves the current game, and triggers ad calls on each button. It never knows which mode is
 * loaded: every handler checks each game manager singleton for a non-null Instance and acts only
 * on those present. A reward flow is split across two calls: onClickConfirmBuyReward sets a flag,
 * and OnApplicationPause pays the reward when the app resumes.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnitySlider = UnityEngine.UI.Slider;

/// <summary>
/// Button handlers are meant to be wired from the UI; the class keeps only the isClickBuyReward
/// flag as its own runtime state, the rest being serialized scene references.
/// </summary>
public class ButtonUIManager : Singleton<ButtonUIManager>
{
    /// <summary>
    /// Root canvas of the pause menu; it is shown in OnClickPause and hidden by a delayed Invoke in
    /// OnClickPlayPause so the panel's exit animation can play first.
    /// </summary>
    [SerializeField]
    private Canvas canvasPause;
    [SerializeField]
    private Canvas canvasGameOver;
    [SerializeField]
    private Canvas canvasGame;
    /// <summary>
    /// Animated pause panel; MoveIn and MoveOut play its entry and exit with its children.
    /// </summary>
    [SerializeField]
    private GUIAnimFREE panelPause;
    [SerializeField]
    private GUIAnimFREE panelGameOver;
    /// <summary>
    /// Panel animated in by both "menu" handlers; dialogHome is the object switched on before it,
    /// and OnClickDialogYes or OnClickDialogNo answers it.
    /// </summary>
    [SerializeField]
    private GUIAnimFREE panelDialog;
    [SerializeField]
    private UnitySlider sliderSound;
    [SerializeField]
    private GameObject dialogHome;

    /// <summary>
    /// Read by OnSlidingSound to pass the slider position to the music volume.
    /// </summary>
    public UnitySlider SliderSound { get => sliderSound; set => sliderSound = value; }

    /// <summary>
    /// Clears the animation system's automatic-animation flag in Awake, before any Start runs, so
    /// the panels here are moved by the explicit MoveIn and MoveOut calls below.
    /// </summary>
    void Awake()
    {
        GUIAnimSystemFREE.Instance.m_AutoAnimation = false;
    }

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Entry point for a lost game; the work runs as a coroutine so the camera shake can play
	/// before the game-over panel appears.
	/// </summary>
	public void OnPopGameOver()
    {
		StartCoroutine (IenuPopupGameOver ());
    }


    /// <summary>
    /// Pauses the current game: click sound, pause panel in, time frozen, then ads with a banner.
    /// </summary>
    public void OnClickPause()
    {
        Debug.Log("pause click");
        // Each present manager plays the click on its own AudioSource; only GameManager also has
        // an isPause flag set.
        if (Singleton<GameManager>.Instance != null)
        {
			Singleton<GameManager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
            Singleton<GameManager>.Instance.isPause = true;
        }
        if (Singleton<Game2Manager>.Instance != null)
        {
			Singleton<Game2Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);

        }
        if (Singleton<Game3Manager>.Instance != null)
        {
			Singleton<Game3Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }
        if (Singleton<Game4Manager>.Instance != null)
        {
			Singleton<Game4Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);

        }
        if (Singleton<GameExam1Manager>.Instance != null)
        {
			Singleton<GameExam1Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }
        if (Singleton<Game5Manager>.Instance != null)
        {
			Singleton<Game5Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }
        if (Singleton<Game6Manager>.Instance != null)
        {
			Singleton<Game6Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }
        // The canvas and panel are activated before MoveIn, since the animation runs on the
        // panel's own GameObject.
        canvasPause.gameObject.SetActive (true);
        panelPause.gameObject.SetActive(true);
        panelPause.MoveIn(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
        // With timeScale at 0, scaled timers such as WaitForSeconds and Invoke stop until a resume
        // or reset handler sets it back to 1.
        Time.timeScale = 0f;
        Debug.Log("pause click : " + panelPause.name);
        // The banner shown here is hidden again only by OnClickPlayPause.
        Singleton<GameAdsManager>.Instance.showFullScreenMod();
        Singleton<GameAdsManager>.Instance.showBanner();
    }

	/// <summary>
	/// Shakes the camera, waits, then freezes play under the game-over panel.
	/// </summary>
	IEnumerator IenuPopupGameOver()
    {
		Singleton<CamShakeSimple>.Instance.ShakeCamera (15);
		// WaitForSeconds counts scaled time, so this wait runs while timeScale is still 1 and the
		// shake is visible; it would never end if time were already frozen.
		yield return new WaitForSeconds (1f);

        canvasGameOver.gameObject.SetActive (true);
        panelGameOver.MoveIn(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
        if (Singleton<GameManager>.Instance != null)
        {
            Singleton<GameManager>.Instance.isPause = true;
        }
        // Time stops only after the panel starts its MoveIn.
        Time.timeScale = 0f;
    }

    /// <summary>
    /// Shared by both reset handlers: waits, unfreezes time, then tells each present manager to
    /// restart.
    /// </summary>
    IEnumerator enuResetGame()
    {
        // The inner coroutine is awaited through yield return StartCoroutine, so nothing below
        // runs until it finishes, and the managers are reset only after the panels have begun
        // moving out.
        yield return StartCoroutine(MyCoroutine.WaitForRealSeconds (0.5f));
        // Time is restored before the managers restart, so anything they start that uses scaled
        // time is not frozen.
        Time.timeScale = 1f;
        // GameManager restarts through resetLevel and Game2 to Game5 plus GameExam1 through
        // resetGame.
        if (Singleton<GameManager>.Instance != null)
        {
            Singleton<GameManager>.Instance.resetLevel();
        }

        if (Singleton<Game2Manager>.Instance != null)
        {
            Singleton<Game2Manager>.Instance.resetGame();
        }
        if (Singleton<Game3Manager>.Instance != null)
        {
            Singleton<Game3Manager>.Instance.resetGame();
        }
        if (Singleton<Game4Manager>.Instance != null)
        {
            Singleton<Game4Manager>.Instance.resetGame();
        }
        if(Singleton<GameExam1Manager>.Instance != null)
        {
            Singleton<GameExam1Manager>.Instance.resetGame();
        }
        if (Singleton<Game5Manager>.Instance != null)
        {
            Singleton<Game5Manager>.Instance.resetGame();
        }
        // Game6Manager and ViewControllerGame2_1 are sent continueGame instead of a reset call.
        if (Singleton<Game6Manager>.Instance != null)
        {
            Singleton<Game6Manager>.Instance.continueGame();
        }
        if (Singleton<ViewControllerGame2_1>.Instance != null)
        {
            Singleton<ViewControllerGame2_1>.Instance.continueGame();
        }
    }

    /// <summary>
    /// Resumes from the pause menu: clears GameManager's isPause, animates the panel out and hides
    /// its canvas a second later.
    /// </summary>
    public void OnClickPlayPause()
    {
        if (Singleton<GameManager>.Instance != null)
        {
			Singleton<GameManager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
            Singleton<GameManager>.Instance.isPause = false;
        }
        if(Singleton<Game2Manager>.Instance != null)
        {
			Singleton<Game2Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }
        if(Singleton<Game3Manager>.Instance != null)
        {
			Singleton<Game3Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }
        if (Singleton<Game4Manager>.Instance != null)
        {
			Singleton<Game4Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }
        if (Singleton<GameExam1Manager>.Instance != null)
        {
			Singleton<GameExam1Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }
        if (Singleton<Game5Manager>.Instance != null)
        {
			Singleton<Game5Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }
        if (Singleton<Game6Manager>.Instance != null)
        {
			Singleton<Game6Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }
        panelPause.MoveOut(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
        // timeScale goes back to 1 before Invoke, because Invoke counts scaled time; the canvas is
        // switched off 1 second after resuming, once MoveOut has had time to play.
        Time.timeScale = 1f;        
		Invoke ("invokeDisableActiveCanvasGamePause", 1f);
        Singleton<GameAdsManager>.Instance.showFullScreenMod();
        // Hides the banner that OnClickPause showed.
        Singleton<GameAdsManager>.Instance.hideBanner();

    }

    void invokeDisableActiveCanvasGamePause()
    {
        canvasPause.gameObject.SetActive(false);
    }

    /// <summary>
    /// Restarts from the pause menu; the panel moves out first, then enuResetGame restores time and
    /// resets the managers.
    /// </summary>
    public void OnClickResetPause()
    {
        panelPause.MoveOut(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);

        if (Singleton<GameManager>.Instance != null)
        {
            // Only GameManager's isPause is cleared here, before the reset coroutine starts.
            Singleton<GameManager>.Instance.isPause = false;
			Singleton<GameManager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);

        }

        if (Singleton<Game2Manager>.Instance != null)
        {

			Singleton<Game2Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);

        }
        if (Singleton<Game3Manager>.Instance != null)
        {
			Singleton<Game3Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);

        }
        if (Singleton<Game4Manager>.Instance != null)
        {
			Singleton<Game4Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }
        if (Singleton<GameExam1Manager>.Instance != null)
        {
			Singleton<GameExam1Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }
        if (Singleton<Game5Manager>.Instance != null)
        {
			Singleton<Game5Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }
        if (Singleton<Game6Manager>.Instance != null)
        {
			Singleton<Game6Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }

        StartCoroutine(enuResetGame());
        Singleton<GameAdsManager>.Instance.showFullScreenMod();
    }

    /// <summary>
    /// "Play" on the game-over panel: unfreezes time and loads a selection scene.
    /// </summary>
    public void OnClickPlayGameOver()
    {

        if (Singleton<GameManager>.Instance != null)
        {
			Singleton<GameManager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }

        if (Singleton<Game2Manager>.Instance != null)
        {
			Singleton<Game2Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);

        }
        if (Singleton<Game3Manager>.Instance != null)
        {
			Singleton<Game3Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }
        if (Singleton<Game4Manager>.Instance != null)
        {
			Singleton<Game4Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);

        }
        if (Singleton<GameExam1Manager>.Instance != null)
        {
			Singleton<GameExam1Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }
        if (Singleton<Game5Manager>.Instance != null)
        {
			Singleton<Game5Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }
        if (Singleton<Game6Manager>.Instance != null)
        {
			Singleton<Game6Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }
        // timeScale is a global setting that a scene load does not reset, so it is set back to 1
        // before leaving.
        Time.timeScale = 1f;
        // With GameVocab2VocabManager present, a scene loads only if ViewControllerGame2_1 is also
        // present; otherwise the level-select scene loads.
        if(Singleton<GameVocab2VocabManager>.Instance != null)
        {
            if(Singleton<ViewControllerGame2_1>.Instance != null)
            {
                SceneManager.LoadScene("GamePractice1_SelectCategory");
            }
        }
        else
        {
            SceneManager.LoadScene("GameLevelSelect");
        }
        Singleton<GameAdsManager>.Instance.showFullScreenMod();
    }

    /// <summary>
    /// "Menu" on the game-over panel; opens the home confirmation dialog instead of leaving at
    /// once, and time stays frozen while it is shown.
    /// </summary>
    public void OnClickMenuGameOver()
    {
        if (Singleton<GameManager>.Instance != null)
        {
			Singleton<GameManager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }

        if (Singleton<Game2Manager>.Instance != null)
        {
			Singleton<Game2Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);

        }
        if (Singleton<Game3Manager>.Instance != null)
        {
			Singleton<Game3Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }
        if (Singleton<Game4Manager>.Instance != null)
        {
			Singleton<Game4Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);

        }
        if (Singleton<GameExam1Manager>.Instance != null)
        {
			Singleton<GameExam1Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }
        if (Singleton<Game5Manager>.Instance != null)
        {
			Singleton<Game5Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }
        if (Singleton<Game6Manager>.Instance != null)
        {
			Singleton<Game6Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }

        // dialogHome is switched on before panelDialog animates in.
        dialogHome.SetActive(true);
        panelDialog.MoveIn(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
        Singleton<GameAdsManager>.Instance.showFullScreenMod();
    }

    /// <summary>
    /// Same flow as OnClickMenuGameOver, started from the pause menu.
    /// </summary>
    public void OnClickMenuPause()
    {
        if (Singleton<GameManager>.Instance != null)
        {
			Singleton<GameManager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }

        if (Singleton<Game2Manager>.Instance != null)
        {
			Singleton<Game2Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);

        }
        if (Singleton<Game3Manager>.Instance != null)
        {
			Singleton<Game3Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }
        if (Singleton<Game4Manager>.Instance != null)
        {
			Singleton<Game4Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);

        }
        if (Singleton<GameExam1Manager>.Instance != null)
        {
			Singleton<GameExam1Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }
        if (Singleton<Game5Manager>.Instance != null)
        {
			Singleton<Game5Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }
        if (Singleton<Game6Manager>.Instance != null)
        {
			Singleton<Game6Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }

        dialogHome.SetActive(true);
        panelDialog.MoveIn(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
        Singleton<GameAdsManager>.Instance.showFullScreenMod();
    }

    /// <summary>
    /// Restarts after game over. The reset coroutine is started first, then the panel moves out and
    /// its canvas is hidden.
    /// </summary>
    public void OnCLickResetGameOver()
    {
        if (Singleton<GameManager>.Instance != null)
        {
			Singleton<GameManager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }

        if (Singleton<Game2Manager>.Instance != null)
        {
			Singleton<Game2Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);

        }
        if (Singleton<Game3Manager>.Instance != null)
        {
			Singleton<Game3Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }
        if (Singleton<Game4Manager>.Instance != null)
        {
			Singleton<Game4Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);

        }
        if (Singleton<GameExam1Manager>.Instance != null)
        {
			Singleton<GameExam1Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }
        if (Singleton<Game5Manager>.Instance != null)
        {
			Singleton<Game5Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }
        if (Singleton<Game6Manager>.Instance != null)
        {
			Singleton<Game6Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }

        StartCoroutine(enuResetGame());


        panelGameOver.MoveOut(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
        // This Invoke is scheduled while timeScale is still 0, so its 0.5 seconds only start
        // counting after enuResetGame sets time back to 1.
        Invoke("invokeDisableActiveCanvasGameOver", 0.5f);
        Singleton<GameAdsManager>.Instance.showFullScreenMod();
    }

    void invokeDisableActiveCanvasGameOver()
    {
        canvasGameOver.gameObject.SetActive(false);
    }

    /// <summary>
    /// Forwards the current slider value to the music volume each time the slider moves.
    /// </summary>
    public void OnSlidingSound()
    {
        Singleton<MuiscManager>.Instance.updateVolume(SliderSound.value);
    }

    private void GoToResetGame()
    {
        Debug.Log("reset game");
    }

    /// <summary>
    /// Declines the home dialog: plays the click and animates the dialog out, leaving the frozen
    /// game state as it was.
    /// </summary>
    public void OnClickDialogNo()
    {
        if (Singleton<GameManager>.Instance != null)
        {
			Singleton<GameManager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }

        if (Singleton<Game2Manager>.Instance != null)
        {
			Singleton<Game2Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);

        }
        if (Singleton<Game3Manager>.Instance != null)
        {
			Singleton<Game3Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }
        if (Singleton<Game4Manager>.Instance != null)
        {
			Singleton<Game4Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);

        }
        if (Singleton<GameExam1Manager>.Instance != null)
        {
			Singleton<GameExam1Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }
        if (Singleton<Game5Manager>.Instance != null)
        {
			Singleton<Game5Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }
        if (Singleton<Game6Manager>.Instance != null)
        {
			Singleton<Game6Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }

        panelDialog.MoveOut(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
        Singleton<GameAdsManager>.Instance.showFullScreenMod();
    }

    /// <summary>
    /// Accepts the home dialog and leaves the game through GoToMenu.
    /// </summary>
    public void OnClickDialogYes()
    {
        if (Singleton<GameManager>.Instance != null)
        {
			Singleton<GameManager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }

        if (Singleton<Game2Manager>.Instance != null)
        {
			Singleton<Game2Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);

        }
        if (Singleton<Game3Manager>.Instance != null)
        {
			Singleton<Game3Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }
        if (Singleton<Game4Manager>.Instance != null)
        {
			Singleton<Game4Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);

        }
        if (Singleton<GameExam1Manager>.Instance != null)
        {
			Singleton<GameExam1Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }
        if (Singleton<Game5Manager>.Instance != null)
        {
			Singleton<Game5Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }
        if (Singleton<Game6Manager>.Instance != null)
        {
			Singleton<Game6Manager>.Instance.AudioSource.PlayOneShot (Singleton<SoundManager>.Instance.SoundClick);
        }

        GoToMenu();
        Singleton<GameAdsManager>.Instance.showFullScreenMod();
    }

    /// <summary>
    /// Leaves the game for a menu scene chosen by whether GameVocab2VocabManager exists, then
    /// pauses music and clears GameManager's isGameLoad.
    /// </summary>
    void GoToMenu()
    {
        // Restored first because timeScale survives the scene change; leaving it at 0 would freeze
        // the menu.
        Time.timeScale = 1f;
        if(Singleton<GameVocab2VocabManager>.Instance != null)
        {
            SceneManager.LoadScene("Game2Menu");
        }
        else
        {
            SceneManager.LoadScene("GameMenu");
        }
        // LoadScene finishes on a later frame, so these calls still reach the objects of the scene
        // being left.
        Singleton<MuiscManager>.Instance.pauseMusic();
        if (Singleton<GameManager>.Instance != null)
        {
            Singleton<GameManager>.Instance.isGameLoad = false;
        }

    }

    /// <summary>
    /// Speaks the current answer word through EasyTTSUtil, depending on GameManager's
    /// CurrentSelectGame; GameManager must exist.
    /// </summary>
    public void OnClickSpeak()
    {
        int type = Singleton<GameManager>.Instance.CurrentSelectGame;        
        // Type 5 is skipped before AnswerVocab is read. Types 1, 3 and 4 speak vocab.Vocab; type
        // 2, and any value outside 1 to 5, speak nothing.
        if (type != 5)
        {
            VocabModel vocab = Singleton<GameManager>.Instance.AnswerVocab;
            switch (type)
            {
                case 1:
                    EasyTTSUtil.SpeechAdd(vocab.Vocab);
                    break;
                case 2:
                    break;
                case 3:
                    EasyTTSUtil.SpeechAdd(vocab.Vocab);
                    break;
                case 4:
                    EasyTTSUtil.SpeechAdd(vocab.Vocab);
                    break;
                case 5:
                    break;
            }
        }
    }


    /// <summary>
    /// Set when the reward ad is requested and cleared when the reward is paid in
    /// OnApplicationPause; a second confirm while it is set does nothing.
    /// </summary>
    bool isClickBuyReward;
    public void onClickBuyRewardGame1() {

        // GameObject.Find returns only active objects, so a GameObject named "PanelBuyReward" must
        // be active in the scene and carry a GUIAnimFREE for this to get a component.
        GUIAnimFREE btn = GameObject.Find("PanelBuyReward").GetComponent<GUIAnimFREE>();
        btn.gameObject.SetActive(true);
        btn.MoveIn(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
    }
    public void onClickCloseBuyReward() {
        GUIAnimFREE btn = GameObject.Find("PanelBuyReward").GetComponent<GUIAnimFREE>();
        btn.MoveOut(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
    }
    /// <summary>
    /// Starts the reward purchase by showing a full-screen ad; the reward itself is granted later,
    /// when the app resumes.
    /// </summary>
    public void onClickConfirmBuyReward() {
        if (!isClickBuyReward) {
            isClickBuyReward = true;
            Singleton<GameAdsManager>.Instance.showFullScreen();
        }



    }
    /// <summary>
    /// Unity calls this with true when the app is paused and false when it resumes; only the resume
    /// case is handled.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        if (pause){
        }
        else{
            // The reward is paid once per confirm, and only if GameManager exists: the flag is
            // cleared, rewardGame is called and the reward panel moves out. Without a GameManager
            // the flag stays set, so a later resume can still pay it.
            if (isClickBuyReward) {
            if (Singleton<GameManager>.Instance != null){
                isClickBuyReward = false;
                Singleton<GameManager>.Instance.rewardGame();
                    GUIAnimFREE btn = GameObject.Find("PanelBuyReward").GetComponent<GUIAnimFREE>();
                    btn.MoveOut(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
                }

            }
        }
    }
}
