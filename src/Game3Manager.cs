/*
 * Runs a round of the bird vocabulary quiz. It reads the mode (10 to 14) and level from saved
 * preferences, then waits for a tapped bird to call updateQuestion, which fills the question and
 * four buttons and makes that bird CurrentTarget. Clicks go through checkAnswer, which kills the
 * target or costs a life. handlerCorrectIncorrect then updates counters, score and game over. When
 * the target is destroyed, targetDeadShowAnswer leaves only the right button lit. These steps
 * share listVocab, AnswerVocab, vocabMisssing and gameidselect, so updateQuestion must run before
 * any answer is checked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;

public class Game3Manager : Singleton<Game3Manager>
{
    /// <summary>
    /// Cleared by initValue and set by gameOver; Game3SpawnManager stops spawning while it is true.
    /// </summary>
    private bool isPause;
    private AudioSource audioSource;

    [SerializeField]
    private Button bt1;

    [SerializeField]
    private Button bt2;

    [SerializeField]
    private Button bt3;

    [SerializeField]
    private Button bt4;

    [SerializeField]
    private Text txtQuestion;

    [SerializeField]
    private Button btSpeak;

    /// <summary>
    /// Missing-word question, set only in mode 14, where it takes the place of AnswerVocab for
    /// checking and revealing.
    /// </summary>
    private VocabMissing vocabMisssing;
    private FlappyGame3 currentTarget;

    /// <summary>
    /// The four entries of the current question in button order; it is null until the first bird is
    /// tapped, which the click handlers check.
    /// </summary>
    private List<VocabModel> listVocab;
    private Text txtChoice1;
    private Text txtChoice2;
    private Text txtChoice3;
    private Text txtChoice4;
    /// <summary>
    /// Entry marked as the answer in modes 10 to 13; null in mode 14.
    /// </summary>
    private VocabModel answerVocab;
    /// <summary>
    /// Lives left. Starts at 5, drops on a wrong click or an escaped bird, and is clamped to 0 at
    /// game over.
    /// </summary>
    private int gameLife;
    private int gameScore;
    private int gameCorrect;
    private int gameWrong;
    /// <summary>
    /// Correct answers needed to clear the round, derived from the level in initValue.
    /// </summary>
    private int gameTotal;

    /// <summary>
    /// Selected mode read from PlayerPrefs; it decides what updateQuestion shows, how checkAnswer
    /// compares and which text is revealed.
    /// </summary>
    private int gameidselect;
    private int gameLevel;

    /// <summary>
    /// Cleared by gameOver so no further answer is accepted.
    /// </summary>
    private bool isCanClick;

    public bool IsPause
    {
        get
        {
            return isPause;
        }

        set
        {
            isPause = value;
        }
    }

    public VocabModel AnswerVocab
    {
        get
        {
            return answerVocab;
        }

        set
        {
            answerVocab = value;
        }
    }

    public FlappyGame3 CurrentTarget
    {
        get
        {
            return currentTarget;
        }

        set
        {
            currentTarget = value;
        }
    }

    public AudioSource AudioSource
    {
        get
        {
            return audioSource;
        }

        set
        {
            audioSource = value;
        }
    }

    /// <summary>
    /// Called by a bird that escaped. Game over fires at zero or below, and the life is clamped to
    /// 0 so the display never goes negative.
    /// </summary>
    public void DecreaseLife()
    {
        Singleton<Game3Manager>.Instance.AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundHealthFail);
        gameLife--;
        if (gameLife <= 0)
        {
            gameOver(false);
            gameLife = 0;
        }
        Singleton<Game3TextUIManager>.Instance.updateTextLife(gameLife);
    }

    // Use this for initialization
    void Start()
    {
        Singleton<Game3AnimationHandler>.Instance.animationTxtQuestion(true);
        AudioSource = GetComponent<AudioSource>();
        IsPause = false;

        // Choice texts are the Text components under each button. Clearing them makes checkAnswer
        // ignore clicks before a question exists.
        txtChoice1 = bt1.GetComponentInChildren<Text>();
        txtChoice2 = bt2.GetComponentInChildren<Text>();
        txtChoice3 = bt3.GetComponentInChildren<Text>();
        txtChoice4 = bt4.GetComponentInChildren<Text>();

        txtChoice1.text = string.Empty;
        txtChoice2.text = string.Empty;
        txtChoice3.text = string.Empty;
        txtChoice4.text = string.Empty;

        // initValue must run before the mode check below because it is what reads gameidselect.
        initValue();
        Singleton<MuiscManager>.Instance.startMusic();

        // Modes 11 and 14 have no spoken word, so the speak button is dimmed there; onClickSpeak
        // makes the same check.
        if (gameidselect == 11 || gameidselect == 14)
        {
            enableDisbleBtSpeak(false);
        }
        else
        {
            enableDisbleBtSpeak(true);
        }

        musicInitHandler();
        deleteGameObject();
    }

    /// <summary>
    /// Removes objects left from earlier scenes, found by name; any that are absent are skipped.
    /// </summary>
    private void deleteGameObject()
    {
        // delete VocabCategory manager
        GameObject vocabCategory = GameObject.Find("DrowdownCategoryManager");
        if (vocabCategory != null)
        {
            Destroy(vocabCategory);
        }

        // delete level manager
        GameObject levelManager = GameObject.Find("LevelSelectManager");
        if (levelManager != null)
        {
            Destroy(levelManager);
        }

        // delete reward manager
        GameObject rewardManager = GameObject.Find("RewardManager");
        if (rewardManager != null)
        {
            Destroy(rewardManager);
        }
    }

    private void musicInitHandler()
    {
        // The saved music volume is applied to the player and to the slider so the two agree at
        // start.
        float keepVolume = Singleton<PlayerPerfManager>.Instance.getFloat(PlayerPerfManager.KeyMusicVolume);

        Debug.Log("volumeMusic : " + keepVolume);
        Singleton<MuiscManager>.Instance.updateVolume(keepVolume);
        Singleton<ButtonUIManager>.Instance.SliderSound.value = keepVolume;
    }

    /// <summary>
    /// Changes only the alpha, 1 when shown and 0.3 when dimmed; whether a click does anything is
    /// decided in onClickSpeak.
    /// </summary>
    private void enableDisbleBtSpeak(bool visible)
    {
        Color c = btSpeak.GetComponent<Image>().color;
        if (visible)
        {
            c.a = 1.0f;
        }
        else
        {
            c.a = 0.3f;
        }

        btSpeak.GetComponent<Image>().color = c;
    }

    /// <summary>
    /// Restarts the round without reloading the scene: buttons return to full opacity with empty
    /// texts, the start prompt is restored, all birds are destroyed and initValue reloads the
    /// counters.
    /// </summary>
    public void resetGame()
    {
        DisabledButton(true, bt1, txtChoice1);
        DisabledButton(true, bt2, txtChoice2);
        DisabledButton(true, bt3, txtChoice3);
        DisabledButton(true, bt4, txtChoice4);
        txtQuestion.text = "กดที่นก Flappy เพื่อเริ่มเล่น!";

        txtChoice1.text = string.Empty;
        txtChoice2.text = string.Empty;
        txtChoice3.text = string.Empty;
        txtChoice4.text = string.Empty;

        Singleton<Game3SpawnManager>.Instance.resetGame();
        initValue();
    }

    private void initValue()
    {
        // Normal time scale is restored on each start and reset.
        Time.timeScale = 1.0f;
        IsPause = false;
        isCanClick = true;

        gameidselect = PlayerPrefs.GetInt(PlayerPerfManager.KeyCurrentSelectGame);

        String activity = string.Empty;
        // Modes 10 to 14 store their score under KeyScore with the suffix 3, and any other id uses
        // KeyScore alone. The saved score is loaded, so it carries over between rounds.
        if (gameidselect >= 10 && gameidselect <= 14)
        {
            activity = "3";
        }

        gameScore = Singleton<PlayerPerfManager>.Instance.getInt(PlayerPerfManager.KeyScore + activity);
        gameLevel = Singleton<PlayerPerfManager>.Instance.getInt(PlayerPerfManager.KeyCurrentLevel);

        gameCorrect = 0;
        gameWrong = 0;
        gameLife = 5;

        // A missing level reads as 0 and is treated as level 1. gameTotal is 12 plus twice the
        // level, so level 1 needs 14 correct answers and level 5 needs 22.
        if (gameLevel == 0)
        {
            gameLevel = 1;
        }
        gameTotal = 12 + (gameLevel * 2);

        Debug.Log("Game3 : gameID : " + gameidselect + " | gameLevel : " + gameLevel);

        Singleton<Game3TextUIManager>.Instance.updateTextGameStatus(gameCorrect, gameTotal);
        Singleton<Game3TextUIManager>.Instance.updateTextLife(gameLife);
        Singleton<Game3TextUIManager>.Instance.updateTextScore(gameScore);
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Fills the screen for a newly tapped bird. Buttons go back to full opacity first because
    /// earlier answers may have dimmed them.
    /// </summary>
    public void updateQuestion(List<VocabModel> listVocab, FlappyGame3 currentTarget)
    {
        DisabledButton(true, bt1, txtChoice1);
        DisabledButton(true, bt2, txtChoice2);
        DisabledButton(true, bt3, txtChoice3);
        DisabledButton(true, bt4, txtChoice4);

        // Kept for the click handlers and for targetDeadShowAnswer, which only acts on this bird.
        this.listVocab = listVocab;
        this.CurrentTarget = currentTarget;

        // Mode 10: buttons show meanings, the question shows the word, and the word is spoken.
        if (gameidselect == 10)
        {
            for (int i = 0; i < listVocab.Count; i++)
            {
                VocabModel vocab = listVocab[i];
                switch (i)
                {
                    case 0:
                        txtChoice1.text = vocab.Mean;
                        break;

                    case 1:
                        txtChoice2.text = vocab.Mean;
                        break;

                    case 2:
                        txtChoice3.text = vocab.Mean;
                        break;

                    case 3:
                        txtChoice4.text = vocab.Mean;
                        break;
                }

                // IsAnswer is compared with the string 1; the entry marked that way becomes
                // AnswerVocab and supplies the question.
                if (vocab.IsAnswer == "1")
                {
                    EasyTTSUtil.SpeechAdd(vocab.Vocab);
                    AnswerVocab = vocab;
                    txtQuestion.text = vocab.Vocab;
                }
            }
        }
        else if (gameidselect == 11)
        {
            // Mode 11: buttons show words and the question shows the meaning, with no speech.
            for (int i = 0; i < listVocab.Count; i++)
            {
                VocabModel vocab = listVocab[i];
                switch (i)
                {
                    case 0:
                        txtChoice1.text = vocab.Vocab;
                        break;

                    case 1:
                        txtChoice2.text = vocab.Vocab;
                        break;

                    case 2:
                        txtChoice3.text = vocab.Vocab;
                        break;

                    case 3:
                        txtChoice4.text = vocab.Vocab;
                        break;
                }

                if (vocab.IsAnswer == "1")
                {
                    AnswerVocab = vocab;
                    txtQuestion.text = vocab.Mean;
                }
            }
        }
        else if (gameidselect == 12)
        {
            // Mode 12: buttons show words; the word is only spoken, and the question is a fixed
            // prompt.
            for (int i = 0; i < listVocab.Count; i++)
            {
                VocabModel vocab = listVocab[i];
                switch (i)
                {
                    case 0:
                        txtChoice1.text = vocab.Vocab;
                        break;

                    case 1:
                        txtChoice2.text = vocab.Vocab;
                        break;

                    case 2:
                        txtChoice3.text = vocab.Vocab;
                        break;

                    case 3:
                        txtChoice4.text = vocab.Vocab;
                        break;
                }

                if (vocab.IsAnswer == "1")
                {
                    EasyTTSUtil.SpeechAdd(vocab.Vocab);
                    AnswerVocab = vocab;
                    txtQuestion.text = "เลือกคำศัพท์ที่ได้ยินให้ถูกต้อง!";
                }
            }
        }
        else if (gameidselect == 13)
        {
            // Mode 13: buttons show meanings; the word is spoken, and the question is a fixed
            // prompt.
            for (int i = 0; i < listVocab.Count; i++)
            {
                VocabModel vocab = listVocab[i];
                switch (i)
                {
                    case 0:
                        txtChoice1.text = vocab.Mean;
                        break;

                    case 1:
                        txtChoice2.text = vocab.Mean;
                        break;

                    case 2:
                        txtChoice3.text = vocab.Mean;
                        break;

                    case 3:
                        txtChoice4.text = vocab.Mean;
                        break;
                }

                if (vocab.IsAnswer == "1")
                {
                    EasyTTSUtil.SpeechAdd(vocab.Vocab);
                    AnswerVocab = vocab;
                    txtQuestion.text = "เลือกความหมายจากคำศัพท์ที่ได้ยิน!";
                }
            }
        }
        else if (gameidselect == 14)
        {
            // Mode 14: the question and choices come from a missing-word item, so AnswerVocab is
            // cleared and checkAnswer compares text instead.
            vocabMisssing = Singleton<VocabManager>.Instance.getMissingWordVocab();
            txtChoice1.text = vocabMisssing.Choice1;
            txtChoice2.text = vocabMisssing.Choice2;
            txtChoice3.text = vocabMisssing.Choice3;
            txtChoice4.text = vocabMisssing.Choice4;
            txtQuestion.text = vocabMisssing.Question;
            AnswerVocab = null;
        }

        // Appended in every mode, including after the fixed prompts.
        txtQuestion.text = txtQuestion.text + "?";

        Singleton<Game3AnimationHandler>.Instance.animationTxtQuestion(true);
        Singleton<Game3AnimationHandler>.Instance.animationButtonChoice(true);
    }

    /// <summary>
    /// Button n checks listVocab[n-1], matching the order updateQuestion used to fill it. In mode
    /// 14 the entry is passed but only the button text is compared.
    /// </summary>
    public void onClickBt1()
    {
        if (listVocab != null)
            checkAnswer(listVocab[0], bt1, txtChoice1);
    }

    public void onClickBt2()
    {
        if (listVocab != null)
            checkAnswer(listVocab[1], bt2, txtChoice2);
    }

    public void onClickBt3()
    {
        if (listVocab != null)
            checkAnswer(listVocab[2], bt3, txtChoice3);
    }

    public void onClickBt4()
    {
        if (listVocab != null)
            checkAnswer(listVocab[3], bt4, txtChoice4);
    }

    private void checkAnswer(VocabModel v, Button bt, Text txtChoice)
    {
        // An empty text means the button was cleared by an earlier answer or no question exists
        // yet, so the click is ignored. Once the target is destroyed, Unity's null comparison
        // makes CurrentTarget read as null and clicks stop.
        if (CurrentTarget != null && isCanClick && txtChoice.text != string.Empty)
        {
            bool isCorrect = false;
            // Modes 10 to 13 match by Id; mode 14 matches the button text against the missing
            // word's answer.
            if (gameidselect != 14 && AnswerVocab.Id == v.Id)
            {
                isCorrect = true;
            }
            else if (gameidselect == 14 && txtChoice.text == vocabMisssing.Answer)
            {
                isCorrect = true;
            }

            if (isCorrect)
            {
                Singleton<Game3Manager>.Instance.AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundCorrect);
                // Marks the bird dead. Its next Update destroys it and calls targetDeadShowAnswer,
                // which writes the correct text back.
                currentTarget.setDie();
                // All buttons are dimmed and cleared, then only the clicked one returns to full
                // opacity. Its text comes back when the bird's death triggers
                // targetDeadShowAnswer.
                DisabledButton(false, bt1, txtChoice1);
                DisabledButton(false, bt2, txtChoice2);
                DisabledButton(false, bt3, txtChoice3);
                DisabledButton(false, bt4, txtChoice4);
                DisabledButton(true, bt, txtChoice);

                // After a correct answer, mode 11 speaks the word, modes 12 and 13 show the word
                // and its meaning in the question, and mode 14 speaks and shows the full sentence
                // with its meaning.
                switch (gameidselect)
                {
                    case 10:
                        break;

                    case 11:
                        EasyTTSUtil.SpeechAdd(v.Vocab);
                        break;

                    case 12:
                        txtQuestion.text = v.Vocab + " คือ " + v.Mean;
                        break;

                    case 13:
                        txtQuestion.text = v.Vocab + " คือ " + v.Mean;
                        break;

                    case 14:
                        EasyTTSUtil.SpeechAdd(vocabMisssing.Fullquestion);
                        txtQuestion.text = vocabMisssing.Fullquestion + " คือ " + vocabMisssing.Mean;
                        break;
                }

                handlerCorrectIncorrect(true);
            }
            else
            {
                Singleton<Game3Manager>.Instance.AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundWrong);
                // Only the clicked button is dimmed and cleared, so its empty text blocks a second
                // click while the other buttons stay available.
                gameLife--;
                gameWrong++;
                DisabledButton(false, bt, txtChoice);
                handlerCorrectIncorrect(false);
                Singleton<CamShakeSimple>.Instance.ShakeCamera(10);
            }
        }
    }

    /// <summary>
    /// Checks for game over first, so losing the last life on a wrong click ends the round. On a
    /// correct answer, gameCorrect reaching gameTotal clears the round; at level 1 the fourteenth
    /// correct answer does it. Texts are refreshed last.
    /// </summary>
    public void handlerCorrectIncorrect(bool isCorrect)
    {
        if (gameLife <= 0)
        {
            gameOver(false);
            gameLife = 0;
        }

        if (isCorrect)
        {
            // The 10 points land one second later, so the refresh below still shows the old score
            // until the coroutine updates it.
            StartCoroutine(IenuUpdateScore());
            gameCorrect++;
            if (gameCorrect >= gameTotal)
            {
                gameOver(true);
            }
        }
        else
        {
        }
        Singleton<Game3TextUIManager>.Instance.updateTextGameStatus(gameCorrect, gameTotal);
        Singleton<Game3TextUIManager>.Instance.updateTextLife(gameLife);
        Singleton<Game3TextUIManager>.Instance.updateTextScore(gameScore);
    }

    private IEnumerator IenuUpdateScore()
    {
        yield return new WaitForSeconds(1);
        gameScore = gameScore + 10;
        Singleton<Game3TextUIManager>.Instance.updateTextScore(gameScore);
    }

    /// <summary>
    /// b is true for a cleared round and false for lost lives. Setting IsPause stops
    /// Game3SpawnManager, and clearing isCanClick stops checkAnswer.
    /// </summary>
    private void gameOver(bool b)
    {
        IsPause = true;
        isCanClick = false;

        Singleton<Game3TextUIManager>.Instance.updateGameOverText(b, gameCorrect, gameWrong, gameTotal);
        Singleton<ButtonUIManager>.Instance.OnPopGameOver();

        if (b)
        {
            Singleton<Game3Manager>.Instance.AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundYes);
        }
        else
        {
            Singleton<Game3Manager>.Instance.AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundHealthFail);
        }
    }

    /// <summary>
    /// False dims the button to alpha 0.3 and clears its text, which also makes checkAnswer ignore
    /// it. True only restores full alpha and leaves the text as it is.
    /// </summary>
    private void DisabledButton(bool isVisible, Button bt, Text txtChoice)
    {
        if (!isVisible)
        {
            Color c = bt.GetComponent<Image>().color;
            c.a = 0.3f;
            bt.GetComponent<Image>().color = c;
            txtChoice.text = string.Empty;
        }
        else
        {
            Color c = bt.GetComponent<Image>().color;
            c.a = 1f;
            bt.GetComponent<Image>().color = c;
        }
    }

    /// <summary>
    /// Runs for every bird being destroyed but acts only for the current target, whether it was
    /// shot or escaped. It goes through handlerCorrectIncorrect with false, which only checks lives
    /// and refreshes texts, then dims all buttons and shows the answer on its own button.
    /// </summary>
    public void targetDeadShowAnswer(FlappyGame3 fp)
    {
        if (CurrentTarget != null && (CurrentTarget == fp))
        {
            handlerCorrectIncorrect(false);
            Debug.Log("target dead show answer");
            DisabledButton(false, bt1, txtChoice1);
            DisabledButton(false, bt2, txtChoice2);
            DisabledButton(false, bt3, txtChoice3);
            DisabledButton(false, bt4, txtChoice4);

            // In modes 10 to 13 the first entry with IsAnswer 1 picks the button, and the text
            // written is the same field updateQuestion used for that mode.
            if (gameidselect != 14)
            {
                for (int i = 0; i < fp.ListVocab.Count; i++)
                {
                    VocabModel vocab = fp.ListVocab[i];
                    string isAnswer = vocab.IsAnswer;
                    if (isAnswer == "1")
                    {
                        switch (i)
                        {
                            case 0:
                                DisabledButton(true, bt1, txtChoice1);
                                switch (gameidselect)
                                {
                                    case 10:
                                        txtChoice1.text = vocab.Mean;
                                        break;

                                    case 11:
                                        txtChoice1.text = vocab.Vocab;
                                        break;

                                    case 12:
                                        txtChoice1.text = vocab.Vocab;
                                        break;

                                    case 13:
                                        txtChoice1.text = vocab.Mean;
                                        break;

                                    case 14:
                                        break;
                                }
                                break;

                            case 1:
                                DisabledButton(true, bt2, txtChoice2);
                                switch (gameidselect)
                                {
                                    case 10:
                                        txtChoice2.text = vocab.Mean;
                                        break;

                                    case 11:
                                        txtChoice2.text = vocab.Vocab;
                                        break;

                                    case 12:
                                        txtChoice2.text = vocab.Vocab;
                                        break;

                                    case 13:
                                        txtChoice2.text = vocab.Mean;
                                        break;

                                    case 14:
                                        break;
                                }
                                break;

                            case 2:
                                DisabledButton(true, bt3, txtChoice3);
                                switch (gameidselect)
                                {
                                    case 10:
                                        txtChoice3.text = vocab.Mean;
                                        break;

                                    case 11:
                                        txtChoice3.text = vocab.Vocab;
                                        break;

                                    case 12:
                                        txtChoice3.text = vocab.Vocab;
                                        break;

                                    case 13:
                                        txtChoice3.text = vocab.Mean;
                                        break;

                                    case 14:
                                        break;
                                }
                                break;

                            case 3:
                                DisabledButton(true, bt4, txtChoice4);
                                switch (gameidselect)
                                {
                                    case 10:
                                        txtChoice4.text = vocab.Mean;
                                        break;

                                    case 11:
                                        txtChoice4.text = vocab.Vocab;
                                        break;

                                    case 12:
                                        txtChoice4.text = vocab.Vocab;
                                        break;

                                    case 13:
                                        txtChoice4.text = vocab.Mean;
                                        break;

                                    case 14:
                                        break;
                                }
                                break;
                        }

                        break;
                    }
                }
            }
            else if (gameidselect == 14)
            {
                // In mode 14 the missing-word Id, compared with the strings 0 to 3, picks the
                // button; for example, Id 2 restores the third button with the answer text.
                for (int i = 0; i < 4; i++)
                {
                    if (vocabMisssing.Id == string.Empty + i)
                    {
                        switch (i)
                        {
                            case 0:
                                DisabledButton(true, bt1, txtChoice1);
                                txtChoice1.text = vocabMisssing.Answer;
                                break;

                            case 1:
                                DisabledButton(true, bt2, txtChoice2);
                                txtChoice2.text = vocabMisssing.Answer;
                                break;

                            case 2:
                                DisabledButton(true, bt3, txtChoice3);
                                txtChoice3.text = vocabMisssing.Answer;
                                break;

                            case 3:
                                DisabledButton(true, bt4, txtChoice4);
                                txtChoice4.text = vocabMisssing.Answer;
                                break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Replays the answer word for the current target in modes 10, 12 and 13; modes 11 and 14 are
    /// skipped, matching the dimmed speak button set in Start.
    /// </summary>
    public void onClickSpeak()
    {
        if (CurrentTarget != null)
        {
            if (gameidselect != 11 && gameidselect != 14)
            {
                Singleton<Game3Manager>.Instance.AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundClick);
                EasyTTSUtil.SpeechAdd(AnswerVocab.Vocab);
            }
        }
    }
}
