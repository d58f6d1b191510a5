/*
 * Runs a four-test multiple-choice vocabulary quiz. Each round, a question generator fills the
 * four buttons and a 15-second countdown runs in Update. A button click or a timeout reveals the
 * answer, and a miss costs one of five lives. Popups pace the game: resetGame pauses and shows the
 * intro popup, and onClickNextGame hides the popups and then either ends the game or starts the
 * next round through initGameValue and startGame. Update and these paths share the isGamePause,
 * isCanClick and isTime flags, so a round accepts one answer and its timer stops once it is
 * answered.
 */
using UnityEngine;
using System.Collections;

public class Game5Manager : Singleton<Game5Manager> {
    /// <summary>
    /// Lives left. resetGame restores it to 5 and each wrong answer or timeout takes one.
    /// onClickNextGame ends the game as a loss at zero or below.
    /// </summary>
    private int life = 5;

    [SerializeField]
    private AnimationText txtQuestion;

    [SerializeField]
    private AnimationText txtTimes;
    [SerializeField]
    private AnimationText txtScore;

    [SerializeField]
    private AnimationButton bt1;
    [SerializeField]
    private AnimationButton bt2;
    [SerializeField]
    private AnimationButton bt3;
    [SerializeField]
    private AnimationButton bt4;

    [SerializeField]
    private GameObject gridButton;

    [SerializeField]
    private GameObject btSpeech;
    /// <summary>
    /// Id of the correct vocabulary item for the current round, compared with the clicked button's
    /// Vocab.Id in chechkAnswer and showAnswer.
    /// </summary>
    string gameAnswerID;
    string gameVocab;
    string gameMean;
    AudioSource audioSource;

    /// <summary>
    /// Test numbers. gameCurrent also takes 5 when the selected game id is 23, and onClickNextGame
    /// treats any value above 5 as finished.
    /// </summary>
    const int GAME_TEST1 = 1;
    const int GAME_TEST2 = 2;
    const int GAME_TEST3 = 3;
    const int GAME_TEST4 = 4;
    int gameCurrent = GAME_TEST1;

    /// <summary>
    /// Loaded from the mode "5" key in resetGame; Game5TextUIManager.updateTextScore writes it back
    /// each time it is displayed.
    /// </summary>
    private int score = 0;

    private int gameCorrect;
    private int gameWrong;
    /// <summary>
    /// Correct answers needed to win, set to 18 + 2 × level in resetGame.
    /// </summary>
    private int gameTotal;
    private int gameLevel;

    float times;
    string showTime;

    #region randomgame
    generateQuestionByGameTest genQuestion;
    #endregion

    /// <summary>
    /// Seconds per question; Update keeps times = gameTime - elapsedTime while isTime is set.
    /// </summary>
    float gameTime = 15f;
    float elapsedTime = 0f;


    /// <summary>
    /// Starts paused so Update does nothing until the first round is started.
    /// </summary>
    bool isGamePause = true;
    /// <summary>
    /// Lets chechkAnswer score only the first click of a round. It is cleared on an answer or a
    /// timeout and set again by startGame.
    /// </summary>
    bool isCanClick = true;
    bool isCorrect = false;
    /// <summary>
    /// Gates the countdown. It is cleared once a round is answered, so times freezes at a positive
    /// value and the timeout branch in Update cannot fire.
    /// </summary>
    bool isTime = true;
    int gameidselect;

    // Use this for initialization
    void Start() {
        // Turns off automatic GUI animation so panels move only through explicit MoveIn/MoveOut
        // calls such as those in PopupGameGame5.
        GUIAnimSystemFREE.Instance.m_AutoAnimation = false;

        genQuestion = new generateQuestionByGameTest();
        this.audioSource = this.GetComponent<AudioSource>();
        this.resetGame();

        // Applies the saved music volume to the player and to the volume slider before playback
        // starts.
        musicInitHandler();
        Singleton<MuiscManager>.Instance.startMusic();
    }
    void musicInitHandler() {
        float volumeMusic = PlayerPrefs.GetFloat(PlayerPerfManager.KeyMusicVolume);
        Debug.Log("volumeMusic : " + volumeMusic);
        Singleton<MuiscManager>.Instance.updateVolume(volumeMusic);
        Singleton<ButtonUIManager>.Instance.SliderSound.value = volumeMusic;
    }
    public void resetGame() {
        Singleton<PopupGameGame5>.Instance.hideButtonMenu();
        gameCurrent = GAME_TEST1;
        life = 5;
        gameCorrect = 0;
        gameWrong = 0;
        // gameTotal below depends on this level, e.g. level 3 gives 18 + 6 = 24 correct answers to
        // win.
        gameLevel = Singleton<PlayerPerfManager>.Instance.getInt(PlayerPerfManager.KeyCurrentLevel);
        gameidselect = PlayerPrefs.GetInt(PlayerPerfManager.KeyCurrentSelectGame);
        gameTotal = 18 + gameLevel * 2;

        // Maps the selected game id to the starting test: 19–22 give tests 1–4 and 23 gives 5. Any
        // other id keeps the GAME_TEST1 set above.
        switch (gameidselect) {
            case 19:
                gameCurrent = GAME_TEST1;
                break;
            case 20:
                gameCurrent = GAME_TEST2;
                break;
            case 21:
                gameCurrent = GAME_TEST3;
                break;
            case 22:
                gameCurrent = GAME_TEST4;
                break;
            case 23:
                gameCurrent = 5;
                break;
        }

        string gamemode = 5 + "";
        score = Singleton<PlayerPerfManager>.Instance.getInt(PlayerPerfManager.KeyScore + gamemode);
        // Rounds start only through onClickNextGame, so the buttons stay hidden and the timer
        // stays stopped while the intro popup is up.
        gridButton.SetActive(false);
        isGamePause = true;
        Singleton<PopupGameGame5>.Instance.showPopup("เกมทายศัพท์", "การเล่นแค่เพียงตอบคำถามให้ถูกต้อง\nตอบถูกได้ข้อละ 1 คะแนน\nเกม Over เมื่อหัวใจเหลือ 0\n\nถ้าพร้อมแล้ว \"แตะ\" เพื่อเริ่มได้เลย!");
        Singleton<Game5TextUIManager>.Instance.updateTextLife(life);
        Singleton<Game5TextUIManager>.Instance.updateTextScore(score);
        Singleton<Game5TextUIManager>.Instance.updateTextStatus(gameCorrect, gameTotal);
    }
    public void speakClick() {
        EasyTTSUtil.SpeechAdd(gameVocab);
    }
    void initGameValue() {
        gridButton.SetActive(true);
        isGamePause = false;
        // Resets the countdown before startGame turns isTime on, so the first Update of the round
        // measures from zero.
        elapsedTime = 0f;
        startGame();
    }
    void startGame() {

        this.isTime = true;
        // Test 2 has no speech button; instead, chechkAnswer speaks the word after a click.
        if (gameCurrent == Game5Manager.GAME_TEST2) {
            this.btSpeech.SetActive(false);
        } else {
            this.btSpeech.SetActive(true);
        }

        this.isCanClick = true;
        // The generator must be filled before the reads below. Each button gets display text plus
        // the vocabulary item whose Id is compared with GameAnswerID.
        genQuestion.generateGameTest(gameCurrent);

        this.txtQuestion.setText(genQuestion.GameQuestion + "?");

        this.bt1.setText(genQuestion.Choice1, genQuestion.Vocab1);
        this.bt2.setText(genQuestion.Choice2, genQuestion.Vocab2);
        this.bt3.setText(genQuestion.Choice3, genQuestion.Vocab3);
        this.bt4.setText(genQuestion.Choice4, genQuestion.Vocab4);
        this.GameAnswerID = genQuestion.GameAnswerID;
        GameVocab = genQuestion.GameVocab;
        GameMean = genQuestion.GameMean;
    }

    public string GameAnswerID {
        get { return gameAnswerID; }
        set { this.gameAnswerID = value; }
    }

    public string GameVocab {
        get {
            return gameVocab;
        }

        set {
            gameVocab = value;
        }
    }

    public AudioSource AudioSource {
        get {
            return audioSource;
        }

        set {
            audioSource = value;
        }
    }

    public string GameMean {
        get {
            return gameMean;
        }

        set {
            gameMean = value;
        }
    }

    /// <summary>
    /// Adds one point; the UI call also saves the new score under the mode-5 key.
    /// </summary>
    public void updateGameScore() {
        this.score++;
        Singleton<Game5TextUIManager>.Instance.updateTextScore(this.score);
    }

    private void Update() {
        if (!isGamePause) {
            if (this.isTime) {
                elapsedTime += Time.deltaTime;
                times = gameTime - elapsedTime;
                // Rounded to two decimals, e.g. 12.3456 seconds left shows as 12.35.
                showTime = System.Math.Round(times, 2) + "";

            }
            // Mathf.Round lets a small negative remainder such as -0.3 still display, but the
            // branch below replaces it with 0:00 in the same frame.
            if (Mathf.Round(times) >= 0) {
                txtTimes.setText(showTime);
            }

            // Runs once per round because it sets isGamePause. A timeout costs a life like a wrong
            // answer and shows the answer popup, and the next round starts only from
            // onClickNextGame.
            if (times <= 0) {
                updateIncorrectAndTimesUp();
                txtTimes.setText("0:00");
                gridButton.SetActive(false);
                isGamePause = true;
                isCanClick = false;
                Singleton<PopupGameGame5>.Instance.showPopupAnswer(GameVocab, GameMean);
                txtQuestion.setText(string.Empty);
                AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundYes);
                print("Game Over");
            }
        }
    }

    IEnumerator enuWaitShowPopup(float sec) {
        yield return new WaitForSeconds(sec);

        this.showPopupNextGame();
    }

    /// <summary>
    /// Builds the summary for the test just finished, with the running score and a description of
    /// the next test. After test 4 it also shows the menu buttons and saves the score. gameCurrent
    /// is advanced after the popup is shown.
    /// </summary>
    void showPopupNextGame() {
        string title = string.Empty;
        string details = string.Empty;
        switch (gameCurrent) {
            case GAME_TEST1:
                title = "สรุปคะแนน 1/4";
                details = "บททดสอบที่ 1\nทำคะแนนรวมได้ " + score + " คะแนน\n\nบททดสอบถัดไป\n\n\"ทายคำศัพท์จากความหมายที่กำหนดให้\"\n\nถ้าพร้อมแล้ว \"แตะ\" เพื่อเริ่มได้เลย!";
                break;
            case GAME_TEST2:
                title = "สรุปคะแนน 2/4";
                details = "บททดสอบที่ 2\nทำคะแนนรวมได้ " + score + " คะแนน\n\nบททดสอบถัดไป\n\n\"ทายคำศัพท์จากการฟัง\"\n\nถ้าพร้อมแล้ว \"แตะ\" เพื่อเริ่มได้เลย!";
                break;
            case GAME_TEST3:
                title = "สรุปคะแนน 3/4";
                details = "บททดสอบที่ 3\nทำคะแนนรวมได้ " + score + " คะแนน\n\nบททดสอบถัดไป\n\n\"ทายความหมายจากการฟัง\"\n\nถ้าพร้อมแล้ว \"แตะ\" เพื่อเริ่มได้เลย!";
                break;
            case GAME_TEST4:
                Singleton<PopupGameGame5>.Instance.showButtonMenu();
                title = "สรุปคะแนน 4/4";
                details = "สิ้นสุดบททดสอบ\n\nคะแนนรวมทำได้ " + score + " คะแนน\n\nระบบจะทำการบันทึกข้อมูล\nเพื่อจัดอันดับตารางคะแนน Leader Board\n";

                string gameMode = "5";
                string keyScore = PlayerPerfManager.KeyScore + gameMode;
                Singleton<PlayerPerfManager>.Instance.setInt(keyScore, score);
                break;
        }
        Singleton<PopupGameGame5>.Instance.showPopup(title, details);
        gameCurrent++;
        print("end game test : " + gameCurrent);
    }
    public void onBtClick(AnimationButton bt) {
        chechkAnswer(bt);
    }

    void chechkAnswer(AnimationButton bt) {
        // These run before the click check, so the text update and the test-2 speech happen on
        // every click, even after the round is answered.
        this.txtQuestion.setText(GameVocab + " คือ " + GameMean);
        if (gameCurrent == Game5Manager.GAME_TEST2) {
            EasyTTSUtil.SpeechAdd(GameVocab);
        }
        // Only the first click of a round is scored.
        if (isCanClick) {
            isCanClick = false;
            isCorrect = false;
            string id = bt.Vocab.Id;

            if (id == gameAnswerID) {
                isCorrect = true;
                AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundCorrect);
                // A correct answer counts toward gameTotal only; score is not changed here.
                this.StartCoroutine(enuNextGame(1f));
                gameCorrect++;
                Singleton<Game5TextUIManager>.Instance.updateTextStatus(gameCorrect, gameTotal);
            } else {
                gameWrong++;
                AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundWrong);
                // popup image
                Singleton<PopupManager>.Instance.popWrong();
                this.StartCoroutine(enuNextGame(2.4f));
                // A wrong answer costs a life through the same path as a timeout.
                updateIncorrectAndTimesUp();
            }
            // Stops the countdown so an answered round cannot also time out.
            isTime = false;
            showAnswer();
            this.txtQuestion.setText(string.Empty);
            Singleton<PopupGameGame5>.Instance.showPopupAnswer(GameVocab, GameMean);
        }
    }

    /// <summary>
    /// Shared penalty for a wrong answer and a timeout. Lives may reach zero or below here; the
    /// loss itself is decided in onClickNextGame.
    /// </summary>
    void updateIncorrectAndTimesUp() {
        Singleton<CamShakeSimple>.Instance.ShakeCamera(15f);
        life--;
        Singleton<Game5TextUIManager>.Instance.updateTextLife(life);
    }

    /// <summary>
    /// b is true for a win. Shows the game-over panel with the round counts and plays a win or fail
    /// sound, leaving the game paused and clicks disabled.
    /// </summary>
    void gameOver(bool b) {
        isGamePause = true;
        isCanClick = false;
        Singleton<Game5TextUIManager>.Instance.updateGameOverText(b, gameCorrect, gameWrong, gameTotal);
        Singleton<ButtonUIManager>.Instance.OnPopGameOver();

        if (b) {
            Singleton<Game5Manager>.Instance.AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundYes);
        } else {
            Singleton<Game5Manager>.Instance.AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundHealthFail);

        }
    }
    /// <summary>
    /// Blanks all four buttons, then restores the text only on the button whose item matches the
    /// answer. On a correct answer it also passes that button's number, 1–4, to popupHearth.
    /// </summary>
    private void showAnswer() {
        bt1.setText(string.Empty);
        bt2.setText(string.Empty);
        bt3.setText(string.Empty);
        bt4.setText(string.Empty);
        if (gameAnswerID == bt1.Vocab.Id) {
            this.bt1.setText(genQuestion.Choice1);

            if (isCorrect) {
                Singleton<HearthAnimation>.Instance.popupHearth(1);
            }
        }
        if (gameAnswerID == bt2.Vocab.Id) {
            this.bt2.setText(genQuestion.Choice2);
            if (isCorrect)
                Singleton<HearthAnimation>.Instance.popupHearth(2);
        }
        if (gameAnswerID == bt3.Vocab.Id) {
            this.bt3.setText(genQuestion.Choice3);
            if (isCorrect)
                Singleton<HearthAnimation>.Instance.popupHearth(3);
        }
        if (gameAnswerID == bt4.Vocab.Id) {
            this.bt4.setText(genQuestion.Choice4);
            if (isCorrect)
                Singleton<HearthAnimation>.Instance.popupHearth(4);
        }
    }

    IEnumerator enuNextGame(float sec) {
        yield return new WaitForSeconds(sec);
        if (!isGamePause) {
        }
    }

    /// <summary>
    /// Above 5 this only plays a click. Otherwise it hides both popups and checks for a win first
    /// (gameCorrect reaching gameTotal), then a loss (no lives left), and if neither applies starts
    /// the next round.
    /// </summary>
    public void onClickNextGame() {

        if (gameCurrent > 5) {
            AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundClick);
        } else {
            isGamePause = true;
            Singleton<PopupGameGame5>.Instance.hidePopup();
            Singleton<PopupGameGame5>.Instance.hidePopupAnswer();
            if (this.gameCorrect >= this.gameTotal) {
                this.gameOver(true);
            } else if (this.life <= 0) {
                this.gameOver(false);
            } else {
                this.initGameValue();
            }
        }
    }

    /// <summary>
    /// Speaks the word in tests 1, 3 and 4; in test 2 startGame hides this button.
    /// </summary>
    public void onClickBtSpeech() {
        print("click speech at : " + gameCurrent);
        switch (gameCurrent) {
            case GAME_TEST1:
                EasyTTSUtil.SpeechAdd(GameVocab);
                print("game 1 speech");
                break;
            case GAME_TEST2:
                print("game 2 speech");
                break;
            case GAME_TEST3:
                EasyTTSUtil.SpeechAdd(GameVocab);
                print("game 3 speech");
                break;
            case GAME_TEST4:
                EasyTTSUtil.SpeechAdd(GameVocab);
                print("game 4 speech");
                break;
        }
    }

    public void onClickLeaderBoard() {

    }
}
