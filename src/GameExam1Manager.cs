/*
 * Runs a four-round timed vocabulary quiz. Start resets state and shows an intro popup with the
 * game paused. Each tap on the popup calls onClickNextGame, which unpauses and has startGame fetch
 * a question for the current round from generateQuestionByGameTest. Update counts sixty seconds
 * down; at zero it pauses, hides the answer grid and, 1.5 seconds later, shows a round summary
 * that also advances gameCurrent. Answers go through chechkAnswer, which accepts one answer per
 * question, reveals the right choice and schedules the next question, while the score itself is
 * raised by HearthAnimation's callback into updateGameScore.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameExam1Manager : Singleton<GameExam1Manager> {
    [SerializeField]
    AnimationText txtQuestion;
    [SerializeField]
    AnimationText txtTimes;
    [SerializeField]
    AnimationText txtScore;
    [SerializeField]
    AnimationButton bt1, bt2, bt3, bt4;
    [SerializeField]
    GameObject gridButton;
    [SerializeField]
    GameObject btSpeech;

    private AudioSource audioSource;
    /// <summary>
    /// Round number, 1 to 4 during play; showPopupNextGame raises it after each round, so 5 means
    /// the test is over.
    /// </summary>
    private int gameCurrent = 1;

    private string gameAnswerID, gameVocab, gameMean;

    private int score = 0;

    private float gameTime = 60f;


    public string GameAnswerID {
        get {
            return gameAnswerID;
        }

        set {
            gameAnswerID = value;
        }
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

    float times;
    string showTime;
    generateQuestionByGameTest genQuestion;
    /// <summary>
    /// True between rounds and while a popup is shown; Update's countdown and enuNextGame do
    /// nothing while it is set.
    /// </summary>
    bool isGamePause = true;
    float elapsedTime;
    /// <summary>
    /// Cleared on the first answer to a question and when time runs out, so later clicks on the
    /// same question are ignored until startGame sets it again.
    /// </summary>
    bool isCanClick = true;

    /// <summary>
    /// Result of the latest answer, read by showAnswer to decide whether to launch the heart
    /// animation.
    /// </summary>
    bool isCorrect;

    // Use this for initialization
    void Start() {

        GUIAnimSystemFREE.Instance.m_AutoAnimation = false;

        genQuestion = new generateQuestionByGameTest();

        audioSource = GetComponent<AudioSource>();

        // resetGame only shows the intro popup; play begins when onClickNextGame is called.
        resetGame();
        musicInitHandler();

        Singleton<MuiscManager>.Instance.startMusic();
    }

    private void musicInitHandler() {
        // PlayerPrefs.GetFloat returns 0 when no volume was saved, and that value goes to both the
        // music manager and the slider.
        float volumeMusic = PlayerPrefs.GetFloat(PlayerPerfManager.KeyMusicVolume);
        Debug.Log("volumeMusic : " + volumeMusic);
        Singleton<MuiscManager>.Instance.updateVolume(volumeMusic);
        Singleton<ButtonUIManager>.Instance.SliderSound.value = volumeMusic;
    }

    public void resetGame() {

        Singleton<PopupGameExam1>.Instance.hideButtonMenu();

        // Score is reset only here, so it accumulates across all four rounds and each summary
        // shows a running total.
        gameCurrent = 1;
        score = 0;
        Singleton<GameExam1TextUIManager>.Instance.updateTextScore(score);

        gridButton.SetActive(false);

        isGamePause = true;
        Singleton<PopupGameExam1>.Instance.showPopup("บททดสอบภาษาอังกฤษ", "บททดสอบมีทั้งหมด 4 แบบ\nบทที่ 1 ทายคำศัพท์ให้ถูกต้อง\nบทที่ 2 ทายคำศัพท์จากความหมายให้ถูกต้อง\nบทที่ 3 ฟังคำศัพท์และทายคำศัพท์ที่ได้ยินให้ถูกต้อง\nบทที่ 4 ฟังคำศัพท์และทายความหมายให้ถูกต้อง\n\nตอบถูกได้รับข้อละ 1 คะแนน\nบททดสอบละ 60 วินาที\nถ้าพร้อมแล้ว \"แตะ\" เพื่อเริ่มได้เลย!");
    }

    private void initGameValue() {

        gridButton.SetActive(true);

        isGamePause = false;
        elapsedTime = 0;
        startGame();
    }

    private void startGame() {
        // Round 2 shows the meaning and asks for the word, so the speech button is hidden;
        // onClickBtSpeech also speaks nothing in that round.
        if (gameCurrent == 2) {
            btSpeech.SetActive(false);
        }
        else {
            btSpeech.SetActive(true);
        }
        isCanClick = true;
        genQuestion.generateGameTest(gameCurrent);

        txtQuestion.setText(genQuestion.GameQuestion + "?");
        bt1.setText(genQuestion.Choice1, genQuestion.Vocab1);
        bt2.setText(genQuestion.Choice2, genQuestion.Vocab2);
        bt3.setText(genQuestion.Choice3, genQuestion.Vocab3);
        bt4.setText(genQuestion.Choice4, genQuestion.Vocab4);

        // Copied after generation so chechkAnswer and the speech handler use the current question;
        // showAnswer also reads genQuestion's choices, which stay unchanged until the next
        // startGame.
        GameAnswerID = genQuestion.GameAnswerID;
        GameVocab = genQuestion.GameVocab;
        GameMean = genQuestion.GameMean;
    }

    public void updateGameScore() {
        score++;
        Singleton<GameExam1TextUIManager>.Instance.updateTextScore(score);
    }

    // Update is called once per frame
    void Update() {
        if (!isGamePause) {
            // times counts down from 60, and rounding to two decimals gives labels such as 59.99.
            elapsedTime += Time.deltaTime;
            times = gameTime - elapsedTime;
            showTime = System.Math.Round(times, 2).ToString();


            // A slightly negative time that rounds to 0 is still written here, but the branch
            // below replaces it with 0:00 in the same frame.
            if (Mathf.Round(times) >= 0) {
                txtTimes.setText(showTime);
            }


            // Runs once per round because it sets isGamePause, which stops the countdown until
            // onClickNextGame starts the next round.
            if (times <= 0) {
                txtTimes.setText("0:00");
                gridButton.SetActive(false);
                isGamePause = true;
                isCanClick = false;

                // The summary, and the gameCurrent increment inside it, happen 1.5 seconds after
                // time runs out.
                StartCoroutine(enuWaitShowPopup(1.5f));


                txtQuestion.setText(string.Empty);

                AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundYes);
                print("Game Over");
            }
        }
    }

    IEnumerator enuWaitShowPopup(float sec) {
        yield return new WaitForSeconds(sec);
        showPopupNextGame();
    }

    private void showPopupNextGame() {

        string title = string.Empty;
        string detail = string.Empty;
        // gameCurrent is the round just finished; case 4 also shows the reset, menu and
        // leaderboard buttons because no round follows it.
        switch (gameCurrent) {
            case 1:
                title = "สรุปคะแนน 1/4";
                detail = "บททดสอบที่ 1\nทำคะแนนรวมได้ " + score + " คะแนน\n\nบททดสอบถัดไป\n\n\"ทายคำศัพท์จากความหมายที่กำหนดให้\"\n\nถ้าพร้อมแล้ว \"แตะ\" เพื่อเริ่มได้เลย!";
                break;
            case 2:
                title = "สรุปคะแนน 2/4";
                detail = "บททดสอบที่ 2\nทำคะแนนรวมได้ " + score + " คะแนน\n\nบททดสอบถัดไป\n\n\"ทายคำศัพท์จากการฟัง\"\n\nถ้าพร้อมแล้ว \"แตะ\" เพื่อเริ่มได้เลย!";
                break;
            case 3:
                title = "สรุปคะแนน 3/4";
                detail = "บททดสอบที่ 3\nทำคะแนนรวมได้ " + score + " คะแนน\n\nบททดสอบถัดไป\n\n\"ทายความหมายจากการฟัง\"\n\nถ้าพร้อมแล้ว \"แตะ\" เพื่อเริ่มได้เลย!";
                break;
            case 4:
                Singleton<PopupGameExam1>.Instance.showButtonMenu();

                title = "สรุปคะแนน 4/4";
                detail = "สิ้นสุดบททดสอบ\n\nคะแนนรวมทำได้ " + score + " คะแนน\n\nระบบจะทำการบันทึกข้อมูล\nเพื่อจัดอันดับตารางคะแนน Leader Board\n";

                break;
        }
        Singleton<PopupGameExam1>.Instance.showPopup(title, detail);

        // After round 4 this reaches 5, which onClickNextGame treats as finished.
        gameCurrent++;
        print("end game test : " + gameCurrent);
    }

    //check answer
    public void onBtClick(AnimationButton bt) {
        chechkAnswer(bt);
    }

    private void chechkAnswer(AnimationButton bt) {

        // Runs before the isCanClick check, so every click, including late ones, shows the word
        // and its meaning; in round 2 it also speaks the word.
        txtQuestion.setText(GameVocab + " คือ " + GameMean);

        if (gameCurrent == 2) {
            EasyTTSUtil.SpeechAdd(GameVocab);
        }
        if (isCanClick) {
            isCanClick = false;

            isCorrect = false;

            string id = bt.Vocab.Id;
            // Buttons carry the VocabModel set on them in startGame, so the answer is matched by
            // Id, not by the text shown.
            if (id == gameAnswerID) {
                isCorrect = true;
                AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundCorrect);
                // A correct answer moves on after 1 second and a wrong one after 2.4 seconds,
                // while the wrong-answer popup shows.
                StartCoroutine(enuNextGame(1f));
            }
            else {
                AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundWrong);
                Singleton<PopupManager>.Instance.popWrong();
                StartCoroutine(enuNextGame(2.4f));
            }
            showAnswer();
        }
    }

    private void showAnswer() {
        // All four buttons are blanked first, then only the button whose Vocab Id matches the
        // answer gets its choice text back; the heart index passed is that button's position, 1 to
        // 4.
        bt1.setText(string.Empty);
        bt2.setText(string.Empty);
        bt3.setText(string.Empty);
        bt4.setText(string.Empty);
        if (gameAnswerID == bt1.Vocab.Id) {
            bt1.setText(genQuestion.Choice1);
            if (isCorrect) {
                Singleton<HearthAnimation>.Instance.popupHearth(1);
            }
        }
        if (gameAnswerID == bt2.Vocab.Id) {
            bt2.setText(genQuestion.Choice2);
            if (isCorrect) {
                Singleton<HearthAnimation>.Instance.popupHearth(2);
            }
        }
        if (gameAnswerID == bt3.Vocab.Id) {
            bt3.setText(genQuestion.Choice3);
            if (isCorrect) {
                Singleton<HearthAnimation>.Instance.popupHearth(3);
            }
        }
        if (gameAnswerID == bt4.Vocab.Id) {
            bt4.setText(genQuestion.Choice4);
            if (isCorrect) {
                Singleton<HearthAnimation>.Instance.popupHearth(4);
            }
        }
    }

    IEnumerator enuNextGame(float sec) {
        // Captures the round so a delayed call cannot start a question in a later round. For
        // example, a wrong answer at 59 seconds schedules 2.4 seconds ahead, by which time the
        // round has ended and isGamePause is set.
        int test = gameCurrent;
        yield return new WaitForSeconds(sec);
        if (!isGamePause && test == gameCurrent) {
            startGame();
        }
    }

    public void onClickNextGame() {

        // 5 means all four rounds are done; the popup stays open and only a click sound plays.
        if (gameCurrent >= 5) {
            AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundClick);
            return;
        }

        // initGameValue unpauses again and resets elapsedTime, so each round gets the full 60
        // seconds.
        isGamePause = true;
        Singleton<PopupGameExam1>.Instance.hidePopup();
        initGameValue();
    }
    public void onClickBtSpeech() {

        print("click speech at : " + gameCurrent);
        // Rounds 1, 3 and 4 replay the answer word; round 2 speaks nothing because its button is
        // hidden.
        switch (gameCurrent) {

            case 1:
                EasyTTSUtil.SpeechAdd(GameVocab);
                print("game 1 speech");
                break;
            case 2:
                print("game 2 speech");
                break;
            case 3:
                EasyTTSUtil.SpeechAdd(GameVocab);
                print("game 3 speech");
                break;
            case 4:
                EasyTTSUtil.SpeechAdd(GameVocab);
                print("game 4 speech");
                break;

        }
    }

    public void onClickLeaderBoard() {
    }

    static int GAME_TEST1 = 1, GAME_TEST2 = 2, GAME_TEST3 = 3, GAME_TEST4 = 4;
}
