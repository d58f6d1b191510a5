/*
 * Runs one quiz round in which each right answer makes the player attack. On Start it clears the
 * texts, starts text-to-speech and (once) the music, hooks the player's attack event, loads the
 * level state from PlayerPrefs and removes leftover menu objects. Pressing start calls startGame,
 * which builds a question for the mode in currentSelectGame (1 to 5). A choice button sends its
 * pick to checkAnswer, which locks input, scores it through voidControlCorrect and reveals the
 * answer through showAnswer. It then schedules nextQuestion, which unlocks input and asks again
 * unless isGameOver was set by winning or by UpdateLife.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : Singleton<GameManager>
{
    /// <summary>
    /// Question line: startGame fills it per mode and then appends a question mark, and showAnswer
    /// may replace it after an answer.
    /// </summary>
    [SerializeField]
    Text txtQuestion;
    [SerializeField]
    Text txtChoice1;
    [SerializeField]
    Text txtChoice2;
    [SerializeField]
    Text txtChoice3;
    [SerializeField]
    Text txtChoice4;

    /// <summary>
    /// Only the alpha of this object's Image is changed, by handlerButtonSpeakHideOrShow; the
    /// object stays active.
    /// </summary>
    [SerializeField]
    GameObject btSpeakVocab;

    /// <summary>
    /// Question and button animators are moved in by startGame each question; the four text
    /// animators below are moved in again by showAnswer to reveal the right slot.
    /// </summary>
    [SerializeField]
    GUIAnimFREE animTextQuestion;
    [SerializeField]
    GUIAnimFREE animButton1;
    [SerializeField]
    GUIAnimFREE animButton2;
    [SerializeField]
    GUIAnimFREE animButton3;
    [SerializeField]
    GUIAnimFREE animButton4;

    [SerializeField]
    GUIAnimFREE animText1;
    [SerializeField]
    GUIAnimFREE animText2;
    [SerializeField]
    GUIAnimFREE animText3;
    [SerializeField]
    GUIAnimFREE animText4;


    /// <summary>
    /// Moved in by resetLevel and out by onClickStartGame, so it is visible exactly while the round
    /// waits to begin.
    /// </summary>
    [SerializeField]
    GUIAnimFREE btStartGame;


    AudioSource audioSource;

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
    /// Choice marked with IsAnswer "1" in the current list; checkAnswer compares its Id with
    /// selectVocab and showAnswer uses it to find the slot to reveal.
    /// </summary>
    VocabModel answerVocab;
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

    /// <summary>
    /// Choice behind the last pressed button, taken from listVocab by the button's index; modes 1
    /// to 4 compare it, mode 5 compares text instead.
    /// </summary>
    VocabModel selectVocab;

    /// <summary>
    /// Current mode 5 question, with four choice strings, the Answer string and an Id naming the
    /// correct slot as "0" to "3".
    /// </summary>
    VocabMissing vocabMisssing;

    /// <summary>
    /// Choices in the order they were written to the four buttons, so index 0 belongs to button 1
    /// and so on.
    /// </summary>
    List<VocabModel> listVocab;

    /// <summary>
    /// Input lock: checkAnswer clears it on each accepted press and only nextQuestion sets it back,
    /// after its delay.
    /// </summary>
    bool isCanClick = false;

    [SerializeField]
    PlayerLogic player;


    /// <summary>
    /// Starts false on each new instance; Start sets it so the music is started only on the first
    /// pass.
    /// </summary>
    [HideInInspector]
    public bool isGameLoad;

    public int level = 1;
    public int score;

    public int countCorrect;
    public int countWrong;

    /// <summary>
    /// Overwritten by resetLevel with 14 + level * 2, so the 15 here is only the value before the
    /// first reset.
    /// </summary>
    public int countTotal = 15;

    public int life = 3;
    public int help1Use = 3;
    public int help2Use = 3;


    /// <summary>
    /// While true, checkAnswer ignores presses; resetLevel and UpdateLife set it, and
    /// onClickStartGame clears it.
    /// </summary>
    public bool isPause;


    /// <summary>
    /// Quiz mode 1 to 5 that picks the question format in startGame, showAnswer and the speak
    /// button alpha; resetLevel loads it and turns a stored 0 into 1.
    /// </summary>
    int currentSelectGame = 1;
    public int CurrentSelectGame
    {
        get
        {
            return currentSelectGame;
        }

        set
        {
            currentSelectGame = value;
        }
    }

    /// <summary>
    /// Stops any speech still queued or playing when the application quits.
    /// </summary>
    private void OnApplicationQuit()
    {
        EasyTTSUtil.Stop();
    }

    // Start is called before the first frame update
    void Start()
    {
        txtQuestion.text = string.Empty;
        txtChoice1.text = string.Empty;
        txtChoice2.text = string.Empty;
        txtChoice3.text = string.Empty;
        txtChoice4.text = string.Empty;

        // Text-to-speech must be initialised before startGame or showAnswer queue words with
        // SpeechAdd.
        EasyTTSUtil.Initialize("en-US", null);

        
        if (!isGameLoad)
        {
            isGameLoad = true;
            MuiscManager.Instance.startMusic();
        }


        // The same AudioSource plays the answer sounds and has its volume set by
        // MuiscManager.updateVolume.
        AudioSource = GetComponent<AudioSource>();
        player.OnPlayerAttack += OnPlayerAttack;

        // Input starts unlocked, but checkAnswer still refuses presses while resetLevel leaves
        // isPause true.
        isCanClick = true;

        // resetLevel also calls initGameText; the second call below repeats it with the same
        // values.
        resetLevel();
        initGameText();

        animText1.MoveIn(GUIAnimSystemFREE.eGUIMove.Self);
        animText2.MoveIn(GUIAnimSystemFREE.eGUIMove.Self);
        animText3.MoveIn(GUIAnimSystemFREE.eGUIMove.Self);
        animText4.MoveIn(GUIAnimSystemFREE.eGUIMove.Self);

        deleteGameObject();
    }



    public string gameCategory = string.Empty;

    public int levelMax = 1;



    /// <summary>
    /// Removes objects with these names if the scene contains them, so they do not stay alive next
    /// to this round.
    /// </summary>
    private void deleteGameObject()
    {
        GameObject dropdowmManager = GameObject.Find("DrowdownCategoryManager");
        if (dropdowmManager != null)
        {
            Destroy(dropdowmManager);
        }

        GameObject levelSelectManager = GameObject.Find("LevelSelectManager");
        if (levelSelectManager != null)
        {
            Destroy(levelSelectManager);
        }

        GameObject adsmAnager = GameObject.Find("RewardManager");
        if(adsmAnager != null)
        {
            Destroy(adsmAnager);
        }
    }

    /// <summary>
    /// Unpauses before startGame so the first question's presses are accepted.
    /// </summary>
    public void onClickStartGame()
    {
        isPause = false;
        btStartGame.MoveOut(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
        startGame();
    }

    /// <summary>
    /// Restores the round to its start state: shows the start button, sets timeScale back to 1,
    /// pauses input and reloads level, score, mode and category from PlayerPrefs. Unset int keys
    /// read as 1 through PlayerPerfManager.getInt, so a fresh install starts at level 1 in mode 1.
    /// </summary>
    public void resetLevel()
    {
        btStartGame.MoveIn(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);

        Time.timeScale = 1.0f;
        isPause = true;
        isGameOver = false;

        level = PlayerPerfManager.Instance.getInt(PlayerPerfManager.KeyCurrentLevel);

        // A stored mode of 5 or below reads the score under KeyScore plus "1", any higher mode
        // under plain KeyScore; an unset key reads 0 here, which is not above 5.
        int selectGame = PlayerPrefs.GetInt(PlayerPerfManager.KeyCurrentSelectGame);
        string scoreSuffix = string.Empty;
        if (selectGame <= 5)
        {
            scoreSuffix = "1";
        }

        score = PlayerPerfManager.Instance.getInt(PlayerPerfManager.KeyScore + scoreSuffix);

        Debug.Log("score for game id : " + PlayerPerfManager.KeyScore + PlayerPrefs.GetInt(PlayerPerfManager.KeyCurrentSelectGame));

        countCorrect = 0;
        countWrong = 0;
        countTotal = 15;

        life = 3;

        help1Use = 3;
        help2Use = 3;

        gameCategory = PlayerPerfManager.Instance.getString(PlayerPerfManager.KeyGameCategory);

        currentSelectGame = PlayerPerfManager.Instance.getInt(PlayerPerfManager.KeyCurrentSelectGame);

        if (currentSelectGame == 0)
        {
            currentSelectGame = 1;
		}

        // Maximum level is saved per mode, e.g. mode 3 reads "KeyLevelGameMax3"; a stored 0 is
        // raised to 1 below.
        levelMax = PlayerPerfManager.Instance.getInt(PlayerPerfManager.KeyLevelGameMax + currentSelectGame);

        Debug.Log("CurrentSelectGame : " + currentSelectGame);

        handlerButtonSpeakHideOrShow();

        if(levelMax == 0) 
        {
            levelMax = 1;
        }

        // Must run before SpawnManager.resetLevel so the spawner resets with this level's
        // interval.
        spawnEnemyLevelSetting();

        // Correct answers needed to win grow with the level: level 1 needs 16, level 3 needs 20.
        countTotal = 14 + (level * 2);

        ButtonSkillManager.Instance.resetLevel();

        // Runs after countTotal and life are set so the HUD shows the new target and lives.
        initGameText();
        SpawnManager.Instance.resetLevel();

        musicInitHandler();
    }

    /// <summary>
    /// Applies the saved music volume (1.0 if never saved) to the music, to every game AudioSource
    /// and to the volume slider.
    /// </summary>
    private void musicInitHandler()
    {
        float volumeMusic = PlayerPerfManager.Instance.getFloat(PlayerPerfManager.KeyMusicVolume);

        Debug.Log("volumeMusic : " + volumeMusic);

        MuiscManager.Instance.updateVolume(volumeMusic);

        ButtonUIManager.Instance.SliderSound.value = volumeMusic;

    }

    /// <summary>
    /// Dims the speak button to alpha 0.3 in modes 2 and 5, the modes whose question startGame does
    /// not speak; all other modes, including unknown ones, get full alpha.
    /// </summary>
    private void handlerButtonSpeakHideOrShow()
    {
        Color alpha = btSpeakVocab.GetComponent<Image>().color;
        switch (currentSelectGame)
        {
            case 1:

                alpha.a = 1.0f;

                break;
            case 2:

                alpha.a = 0.3f;

                break;
            case 3:

                alpha.a = 1.0f;

                break;
            case 4:

                alpha.a = 1.0f;

                break;
            case 5:

                alpha.a = 0.3f;

                break;
            default:

                alpha.a = 1.0f;

                break;
        }

        btSpeakVocab.GetComponent<Image>().color = alpha;
	}

    /// <summary>
    /// Spawn interval shrinks by one per level and stops at 5: level 4 gives 11, level 12 gives 3
    /// which is raised to 5.
    /// </summary>
    void spawnEnemyLevelSetting()
    {
        float temp = 15.0f - level;

        if(temp <= 5)
        {
            temp = 5;
		}

        SpawnManager.Instance.setSpawnEnemyTime(temp);
    }

    /// <summary>
    /// Pushes lives, score, progress as countCorrect of countTotal, level and both help counters to
    /// the HUD.
    /// </summary>
    void initGameText()
    {
        TextUIManager.Instance.UpdateTextHearth(life);
        TextUIManager.Instance.UpdateTextGameScore();
        TextUIManager.Instance.updateGameStatusText(countCorrect,countTotal);
        TextUIManager.Instance.updateTextLevel(level);

        TextUIManager.Instance.updateTextHelp1();
        TextUIManager.Instance.updateTextHelp2();
    }

    void OnPlayerAttack()
    {
        player.ThrowArrow();
    }


    /// <summary>
    /// Moves the question and buttons in and fills them for the current mode: 1 shows the word and
    /// speaks it, with meanings as choices; 2 shows a meaning with words as choices and speaks
    /// nothing; 3 speaks the word under a fixed prompt with words as choices; 4 speaks the word
    /// under a fixed prompt with meanings as choices; 5 uses a missing-word question. The answer is
    /// the entry whose IsAnswer is "1".
    /// </summary>
    void startGame()
    {
        animTextQuestion.MoveIn(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);

        animButton1.MoveIn(GUIAnimSystemFREE.eGUIMove.Self);
        animButton2.MoveIn(GUIAnimSystemFREE.eGUIMove.Self);
        animButton3.MoveIn(GUIAnimSystemFREE.eGUIMove.Self);
        animButton4.MoveIn(GUIAnimSystemFREE.eGUIMove.Self);

        // With no category loaded yet, falls back to the "vocab_Verb600" category so there are
        // words to draw from.
        if (VocabManager.Instance.getSize() == 0)
        {
            VocabManager.Instance.selectVocabCategory("vocab_Verb600");
        }

        if (currentSelectGame == 1)
        {
            // Asks for four entries; if fewer come back, the unused buttons keep the text they
            // already had.
            listVocab = VocabManager.Instance.getVocabRandomWithSize(4);

            for (int i = 0; i < listVocab.Count; i++)
            {
                VocabModel temp = listVocab[i];

                switch (i)
                {
                    case 0:

                        txtChoice1.text = temp.Mean;

                        break;
                    case 1:

                        txtChoice2.text = temp.Mean;

                        break;
                    case 2:

                        txtChoice3.text = temp.Mean;

                        break;
                    case 3:

                        txtChoice4.text = temp.Mean;

                        break;

                }

                if (temp.IsAnswer == "1")
                {
                    EasyTTSUtil.SpeechAdd(temp.Vocab);
                    AnswerVocab = temp;
                    txtQuestion.text = temp.Vocab;
                }
            }
        }
        else if (currentSelectGame == 2)
        {
            listVocab = VocabManager.Instance.getVocabRandomWithSize(4);

            for (int i = 0; i < listVocab.Count; i++)
            {
                VocabModel temp = listVocab[i];

                switch (i)
                {
                    case 0:

                        txtChoice1.text = temp.Vocab;

                        break;
                    case 1:

                        txtChoice2.text = temp.Vocab;

                        break;
                    case 2:

                        txtChoice3.text = temp.Vocab;

                        break;
                    case 3:

                        txtChoice4.text = temp.Vocab;

                        break;

                }

                if (temp.IsAnswer == "1")
                {
                    AnswerVocab = temp;
                    txtQuestion.text = temp.Mean;
                }
            }
        }
        else if (currentSelectGame == 3)
        {
            listVocab = VocabManager.Instance.getVocabRandomWithSize(4);

            for (int i = 0; i < listVocab.Count; i++)
            {
                VocabModel temp = listVocab[i];

                switch (i)
                {
                    case 0:

                        txtChoice1.text = temp.Vocab;

                        break;
                    case 1:

                        txtChoice2.text = temp.Vocab;

                        break;
                    case 2:

                        txtChoice3.text = temp.Vocab;

                        break;
                    case 3:

                        txtChoice4.text = temp.Vocab;

                        break;

                }

                if (temp.IsAnswer == "1")
                {
                    EasyTTSUtil.SpeechAdd(temp.Vocab);
                    AnswerVocab = temp;
                    txtQuestion.text = "เลือกคำศัพท์ที่ได้ยิน";
                }
            }
        }
        else if (currentSelectGame == 4)
        {
            listVocab = VocabManager.Instance.getVocabRandomWithSize(4);

            for (int i = 0; i < listVocab.Count; i++)
            {
                VocabModel temp = listVocab[i];

                switch (i)
                {
                    case 0:

                        txtChoice1.text = temp.Mean;

                        break;
                    case 1:

                        txtChoice2.text = temp.Mean;

                        break;
                    case 2:

                        txtChoice3.text = temp.Mean;

                        break;
                    case 3:

                        txtChoice4.text = temp.Mean;

                        break;

                }

                if (temp.IsAnswer == "1")
                {
                    EasyTTSUtil.SpeechAdd(temp.Vocab);
                    AnswerVocab = temp;
                    txtQuestion.text = "เลือกความหมายของคำศัพท์ที่ได้ยิน";
                }
            }
        }
        else if (currentSelectGame == 5)
        {
            vocabMisssing = VocabManager.Instance.getMissingWordVocab();
            txtChoice1.text = vocabMisssing.Choice1;
            txtChoice2.text = vocabMisssing.Choice2;
            txtChoice3.text = vocabMisssing.Choice3;
            txtChoice4.text = vocabMisssing.Choice4;

            txtQuestion.text = vocabMisssing.Question;
        }

        // Every mode ends its question with a question mark, including the fixed prompts of modes
        // 3 and 4.
        txtQuestion.text = txtQuestion.text + "?";
    }

    /// <summary>
    /// Adds 5 lives and 5 uses of each help, e.g. 3 lives become 8, then refreshes the HUD.
    /// </summary>
    public void rewardGame()
    {
        life = life + 5;
        help1Use = help1Use + 5;
        help2Use = help2Use + 5;

        initGameText();

	}


    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Each button handler picks listVocab at its own index, then passes the mode 5 choice string
    /// or its own label text to checkAnswer.
    /// </summary>
    public void btn1Click()
    {
        Debug.Log("click at : " + txtChoice1.text);

        if (listVocab != null)
        {
            selectVocab = listVocab[0];
        }

        // Mode 5 is judged by the stored choice string, because its question does not come from
        // listVocab.
        if (currentSelectGame == 5)
        {
            checkAnswer(vocabMisssing.Choice1);
        }
        else
        {
            checkAnswer(txtChoice1.text);
        }
    }


    public void btn2Click()
    {
        Debug.Log("click at : " + txtChoice2.text);
        if (listVocab != null)
        {
            selectVocab = listVocab[1];
        }

        if (currentSelectGame == 5)
        {
            checkAnswer(vocabMisssing.Choice2);
        }
        else
        {
            checkAnswer(txtChoice2.text);
        }
    }
    public void btn3Click()
    {
        Debug.Log("click at : " + txtChoice3.text);
        if (listVocab != null)
        {
            selectVocab = listVocab[2];
        }

        if (currentSelectGame == 5)
        {
            checkAnswer(vocabMisssing.Choice3);
        }
        else
        {
            checkAnswer(txtChoice3.text);
        }
    }
    public void btn4Click()
    {
        Debug.Log("click at : " + txtChoice4.text);
        if (listVocab != null)
        {
            selectVocab = listVocab[3];
        }

        if (currentSelectGame == 5)
        {
            checkAnswer(vocabMisssing.Choice4);
        }
        else
        {
            checkAnswer(txtChoice4.text);
        }
    }



    /// <summary>
    /// Judges one press: modes 1 to 4 compare the chosen entry's Id with the answer's, mode 5
    /// compares the chosen text with vocabMisssing.Answer. Either way it plays feedback, updates
    /// the counters, reveals the answer and schedules the next question, 1.5 s after a right answer
    /// and 2.5 s after a wrong one.
    /// </summary>
    void checkAnswer(string textSelect)
    {
        bool isCanPress = !isPause && isCanClick;

        if (!isCanPress)
        {
            return;
        }

        // Locks input at once so presses during the feedback delay are ignored until nextQuestion
        // unlocks it.
        isCanClick = false;

        try
        {

            if (currentSelectGame != 5)
            {
                if (selectVocab.Id == AnswerVocab.Id)
                {
                    OnPlayerAttack();

                    PopupManager.Instance.popCorrect1();

                    AudioSource.PlayOneShot(SoundManager.Instance.SoundCorrect);

                    // The coroutine starts before voidControlCorrect may set isGameOver, but only
                    // reads that flag after its delay, so a winning answer ends the round without
                    // a new question.
                    StartCoroutine(nextQuestion(1.5f));

                    voidControlCorrect(true);
                }
                else
                {
                    voidControlCorrect(false);
                    AudioSource.PlayOneShot(SoundManager.Instance.SoundWrong);
                    PopupManager.Instance.popWrong();


                    StartCoroutine(nextQuestion(2.5f));

                }
            }
            else
            {
                Debug.Log("textSelect : " + textSelect + " | ans : " + vocabMisssing.Answer);

                if (textSelect == vocabMisssing.Answer)
                {
                    OnPlayerAttack();

                    PopupManager.Instance.popCorrect1();

                    AudioSource.PlayOneShot(SoundManager.Instance.SoundCorrect);

                    StartCoroutine(nextQuestion(1.5f));

                    voidControlCorrect(true);
                }
                else
                {
                    voidControlCorrect(false);
                    AudioSource.PlayOneShot(SoundManager.Instance.SoundWrong);
                    PopupManager.Instance.popWrong();

                    StartCoroutine(nextQuestion(2.5f));

                }
            }

            showAnswer();
        }
        catch (System.Exception e)
        {
            Debug.Log("error : " + e);

            StartCoroutine(nextQuestion(1.5f));
        }

    }


    /// <summary>
    /// Blanks all four choices and refills only the correct slot with its animation, showing the
    /// word in modes 2 and 3 and the meaning in modes 1 and 4. It then adds the mode's extra
    /// feedback: mode 2 speaks the word, modes 3 and 4 show word and meaning in the question line,
    /// mode 5 speaks and shows the full sentence with its meaning.
    /// </summary>
    void showAnswer()
    {
        txtChoice1.text = string.Empty;
        txtChoice2.text = string.Empty;
        txtChoice3.text = string.Empty;
        txtChoice4.text = string.Empty;


        if (currentSelectGame != 5)
        {
            for (int i = 0; i < listVocab.Count; i++)
            {
                VocabModel temp = listVocab[i];

                if (AnswerVocab.Id == temp.Id)
                {
                    if (currentSelectGame == 2 || currentSelectGame == 3)
                    {
                        switch (i)
                        {
                            case 0:
                                animText1.MoveIn(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
                                txtChoice1.text = temp.Vocab;
                                break;
                            case 1:
                                animText2.MoveIn(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
                                txtChoice2.text = temp.Vocab;
                                break;
                            case 2:
                                animText3.MoveIn(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
                                txtChoice3.text = temp.Vocab;
                                break;
                            case 3:
                                animText4.MoveIn(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
                                txtChoice4.text = temp.Vocab;
                                break;
                        }
                    }
                    else
                    {
                        switch (i)
                        {
                            case 0:
                                animText1.MoveIn(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
                                txtChoice1.text = temp.Mean;
                                break;
                            case 1:
                                animText2.MoveIn(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
                                txtChoice2.text = temp.Mean;
                                break;
                            case 2:
                                animText3.MoveIn(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
                                txtChoice3.text = temp.Mean;
                                break;
                            case 3:
                                animText4.MoveIn(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
                                txtChoice4.text = temp.Mean;
                                break;
                        }
                    }
                    
                }
            }
        }
        else
        {
            for (int i = 0; i < 4; i++)
            {
                // Mode 5 stores the correct slot as a string index, e.g. Id "2" reveals the answer
                // in the third choice.
                if (vocabMisssing.Id == (string.Empty + i))
                {
                    switch (i)
                    {
                        case 0:
                            animText1.MoveIn(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
                            txtChoice1.text = vocabMisssing.Answer;
                            break;
                        case 1:
                            animText2.MoveIn(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
                            txtChoice2.text = vocabMisssing.Answer;
                            break;
                        case 2:
                            animText3.MoveIn(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
                            txtChoice3.text = vocabMisssing.Answer;
                            break;
                        case 3:
                            animText4.MoveIn(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
                            txtChoice4.text = vocabMisssing.Answer;
                            break;
                    }
                }
            }
        }



        if (currentSelectGame == 2)
        {
            EasyTTSUtil.SpeechAdd(AnswerVocab.Vocab);
        }

        if (currentSelectGame == 3 || currentSelectGame == 4)
        {
            txtQuestion.text = answerVocab.Vocab + " คือ " + answerVocab.Mean;
        }

        if (currentSelectGame == 5)
        {
            EasyTTSUtil.SpeechAdd(vocabMisssing.Fullquestion);

            txtQuestion.text = vocabMisssing.Fullquestion + " คือ " + vocabMisssing.Mean;

            Debug.Log("show answer game 5 : " + vocabMisssing.Fullquestion);
            
        }
    }


    /// <summary>
    /// Waits the given seconds, unlocks input, and asks a new question only if the round has not
    /// ended meanwhile.
    /// </summary>
    IEnumerator nextQuestion(float times)
    {
        yield return new WaitForSeconds(times);

        isCanClick = true;

        if (!isGameOver)
        {
            startGame();
        }
    }


    /// <summary>
    /// Takes i lives away and shakes the camera with strength 5. The heart text is updated only
    /// while life is 0 or more, so an overshoot such as 1 - 2 = -1 is not shown; at 0 or below the
    /// round is paused and ended as a loss.
    /// </summary>
    public void UpdateLife(int i)
    {
        life -= i;
        CamShakeSimple.Instance.ShakeCamera(0.5f * 10);

        if (life >= 0)
        {
            TextUIManager.Instance.UpdateTextHearth(life);
        }

        if (life <= 0)
        {
            isPause = true;
            isGameOver = true;
            TextUIManager.Instance.updateGameOverText(false);
            ButtonUIManager.Instance.OnPopGameOver();

            EasyTTSUtil.SpeechAdd("Game Over");
        }
    }


    /// <summary>
    /// Set when the round is won in voidControlCorrect or lost in UpdateLife, and cleared by
    /// resetLevel; it stops nextQuestion from asking again.
    /// </summary>
    bool isGameOver;

    /// <summary>
    /// A right answer adds 1 to countCorrect and 5 to the score, e.g. 70 becomes 75, and reaching
    /// countTotal shows the win popup and ends the round. A wrong answer copies SpawnManager's
    /// SpawnTimesKnight into its Times, shakes the camera with strength 7 and counts the miss.
    /// </summary>
    private void voidControlCorrect(bool b)
    {
        if (b)
        {

            countCorrect++;
            score = score + 5;
            TextUIManager.Instance.UpdateTextGameScore();

            if (countCorrect >= countTotal)
            {
                TextUIManager.Instance.updateGameOverText(true);
                ButtonUIManager.Instance.OnPopGameOver();
                isGameOver = true;

                GameManager.Instance.AudioSource.PlayOneShot(SoundManager.Instance.SoundYes);
			}

            TextUIManager.Instance.updateGameStatusText(countCorrect, countTotal);
        }
        else
        {
            SpawnManager.Instance.Times = SpawnManager.Instance.SpawnTimesKnight;
            CamShakeSimple.Instance.ShakeCamera(0.7f * 10);
            countWrong++;
        }
    }
}
