/*
 * Runs the Game 4 round loop and holds its shared state. initGame loads level, mode, stored score
 * and maximum level from preferences, resets lives and counters and shows the rules popup.
 * startGame draws one random vocabulary entry, has CreateButtonVocab spawn its buttons and blank
 * question, and shows or speaks it by mode. Click handlers call updateTextQustion for a correct
 * word or GameWrongAction for a wrong one, and they share ListVocab, GamePositionWord,
 * GameQuestion and ListBtComponent with the spawner.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Game4Manager : Singleton<Game4Manager>
{
    [SerializeField]
    private GameObject BtSpeak;
    [SerializeField]
    private Text txtQuestion;
    [SerializeField]
    private Text txtMean;

    [SerializeField]
    private Text txtSpeech;

    [SerializeField]
    private GUIAnimFREE animTxtQuestion;
    [SerializeField]
    private GUIAnimFREE animTxtMean;


    private string gameVocab;
    private string gameMean;
    private string gameQuestion;
    private List<string> listVocab = new List<string>();


    public int score;
    public int countCorrect;
    public int countWrong;
    /// <summary>
    /// Phrases to solve for a level win; initGame replaces it with 14 + level * 2, e.g. 20 at level
    /// 3.
    /// </summary>
    public int countTotal = 15;

    private int gameidselect;

    public int level = 1;

    public int life = 3;
    private int gamePositionWord;
    /// <summary>
    /// Read from the same preference key as gameidselect, but through PlayerPerfManager; it selects
    /// the per-game maximum-level key.
    /// </summary>
    private int currentSelectGame = 1;
    private int levelMax;


    private bool isGameOver;
    private AudioSource audioSource;
    private List<BtComponent> listBtComponent = new List<BtComponent>();


    /// <summary>
    /// Replay budget for mode 16; reset only in initGame, so it spans the whole level rather than
    /// one round.
    /// </summary>
    private int speechCount = 3;
    public int GamePositionWord
    {
        get
        {
            return gamePositionWord;
        }

        set
        {
            gamePositionWord = value;
        }
    }

    public bool IsGameOver
    {
        get
        {
            return isGameOver;
        }

        set
        {
            isGameOver = value;
        }
    }

    public List<string> ListVocab
    {
        get
        {
            return listVocab;
        }

        set
        {
            listVocab = value;
        }
    }

    public string GameQuestion
    {
        get
        {
            return gameQuestion;
        }

        set
        {
            gameQuestion = value;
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

    public List<BtComponent> ListBtComponent
    {
        get
        {
            return listBtComponent;
        }

        set
        {
            listBtComponent = value;
        }
    }

    /// <summary>
    /// Mode 15 replays the phrase without limit. Mode 16 decrements before speaking, so from 3 the
    /// presses show x2, then x1, and the third speaks, hides the button and clears the counter:
    /// three replays in all. Other modes do nothing.
    /// </summary>
    internal void speakClick()
    {
        switch (gameidselect)
        {
            case 15:
                EasyTTSUtil.SpeechAdd(gameVocab);

                break;
            case 16:
                speechCount--;
                if (speechCount >= 0)
                {
                    EasyTTSUtil.SpeechAdd(gameVocab);
                    txtSpeech.text = "x" + speechCount;

                }

                if (speechCount <= 0)
                {
                    BtSpeak.SetActive(false);
                    txtSpeech.text = string.Empty;
                }

                break;
        }
    }

    void Start()
    {
        // Text-to-speech is set up for US English before initGame and startGame can queue speech.
        EasyTTSUtil.Initialize("en-US", null);
        AudioSource = GetComponent<AudioSource>();
        GUIAnimSystemFREE.Instance.m_AutoAnimation = false;
        Singleton<MuiscManager>.Instance.startMusic();
        initGame();
    }

    private void OnApplicationQuit()
    {
        EasyTTSUtil.Stop();
    }

    private void initGame()
    {
        txtQuestion.text = string.Empty;
        IsGameOver = false;

        level = Singleton<PlayerPerfManager>.Instance.getInt(
            PlayerPerfManager.KeyCurrentLevel);

        gameidselect = PlayerPrefs.GetInt(PlayerPerfManager.KeyCurrentSelectGame);

        // Score key suffix for this game, matching the one Game4TextUIManager.updateTextScore
        // saves under, so the score carries over between levels.
        string strScore = "4";
        speechCount = 3;
        BtSpeak.SetActive(true);
        GamePositionWord = 0;

        life = 3;

        score = Singleton<PlayerPerfManager>.Instance.getInt(
            PlayerPerfManager.KeyScore + strScore);

        countCorrect = 0;
        countWrong = 0;
        countTotal = 15;
        currentSelectGame = Singleton<PlayerPerfManager>.Instance.getInt(
            PlayerPerfManager.KeyCurrentSelectGame);

        levelMax = Singleton<PlayerPerfManager>.Instance.getInt(
            PlayerPerfManager.KeyLevelGameMax + currentSelectGame);

        countTotal = 14 + level * 2;

        musicInitHandler();



        Singleton<Game4TextUIManager>.Instance.updateTextGameStatus(countCorrect, countTotal);
        Singleton<Game4TextUIManager>.Instance.updateTextHearth(life);
        Singleton<Game4TextUIManager>.Instance.updateTextScore(score);
        // No round starts here: the popup's next button, through the click handler's
        // onBtShowAnswerNext, is what calls startGame.
        switch (gameidselect)
        {
            case 15:
                Singleton<Game4PopupAnswerLogic>.Instance.popAnswer("การเล่นเกม!", "ให้ผู้เล่นฟังเสียง และทายคำศัพท์ที่ได้ยินให้ถูกต้อง ตอบถูกได้รับ 5 คะแนน\nเกม Over เมื่อตอบผิด 3 ครั้ง");

                break;
            case 16:
                Singleton<Game4PopupAnswerLogic>.Instance.popAnswer("การเล่นเกม!", "ให้ผู้เล่นหาคำศัพท์ที่ถูกต้อง จากความหมายที่กำหนดให้ ตอบถูกได้รับ 5 คะแนน\nเกม Over เมื่อตอบผิด 3 ครั้ง");

                break;
        }
    }
    private void musicInitHandler()
    {
        float volumeMusic = Singleton<PlayerPerfManager>.Instance.getFloat(PlayerPerfManager.KeyMusicVolume);
        Debug.Log("volumeMusic : " + volumeMusic);
        Singleton<MuiscManager>.Instance.updateVolume(volumeMusic);
        Singleton<ButtonUIManager>.Instance.SliderSound.value = volumeMusic;
    }

    #region Handle With Game Over
    /// <summary>
    /// Clears the word buttons and shows the mode-15 rules, then reinitializes; initGame shows its
    /// own rules popup again for modes 15 and 16, replacing these texts.
    /// </summary>
    public void resetGame()
    {
        deleteOldGameObject();
        Singleton<Game4PopupAnswerLogic>.Instance.popAnswer("การเล่นเกม!", "ให้ผู้เล่นฟังเสียง และทายคำศัพท์ที่ได้ยินให้ถูกต้อง ตอบถูกได้รับ 5 คะแนน\nเกม Over เมื่อตอบผิด 3 ครั้ง");

        initGame();
    }

    private void deleteOldGameObject()
    {
        int oldSize = listBtComponent.Count;
        if (oldSize > 0)
        {
            // Iterates a copy so removing from the list inside the loop is allowed; entries Unity
            // already reports as destroyed compare equal to null and stay in the list.
            foreach (BtComponent btComponent in ListBtComponent.ToArray())
            {
                if (btComponent != null)
                {
                    ListBtComponent.Remove(btComponent);

                    Destroy(btComponent.gameObject);
                }
            }
        }

    }
    #endregion


    // Update is called once per frame
    void Update()
    {
    }

    public void startGame()
    {
        // generateVocab appends blanks to GameQuestion, so it and the word index must be reset
        // before each round.
        GameQuestion = string.Empty;

        GamePositionWord = 0;

        // Falls back to the "vocab_Idiom" category when no vocabulary is loaded.
        if (Singleton<VocabManager>.Instance.getSize() == 0)
        {
            Singleton<VocabManager>.Instance.selectVocabCategory("vocab_Idiom");
        }

        List<VocabModel> listRadio = Singleton<VocabManager>.Instance.getVocabRandomWithSizeNoSpace(1);

        // Only this second draw is used; indexing [0] needs the call to return at least one entry.
        listRadio = Singleton<VocabManager>.Instance.getVocabRandomWithSizeNoSpace(1);

        VocabModel model = listRadio[0];
        gameVocab = model.Vocab;
        gameMean = model.Mean;
        Singleton<CreateButtonVocab>.Instance.generateVocab(gameVocab);


        txtQuestion.text = GameQuestion;

        print("gameidselect : " + gameidselect);
        // Mode 15 shows the meaning and speaks the phrase at once; mode 16 shows the meaning and
        // leaves speech to the limited speak button.
        switch (gameidselect)
        {
            case 15:
                txtMean.text = string.Empty;
                txtMean.text = gameMean;
                txtSpeech.text = string.Empty;

                EasyTTSUtil.SpeechAdd(gameVocab);

                break;
            case 16:
                txtMean.text = gameMean;

                break;
        }

        animTxtQuestion.MoveIn(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
        animTxtMean.MoveIn(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);

    }




    /// <summary>
    /// Rebuilds the question from ListVocab, spelling out words at indices up to GamePositionWord
    /// and blanks after: for kick/the/bucket at position 1 it gives "kick the _".
    /// </summary>
    public void updateTextQustion(string text)
    {

        animTxtQuestion.MoveIn(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
        GameQuestion = string.Empty;
        for (int i = 0; i < ListVocab.Count; i++)
        {
            if (i <= GamePositionWord)
            {

                GameQuestion += ListVocab[i];

            }
            else
            {
                GameQuestion += "_";
            }

            if (i != ListVocab.Count - 1)
            {
                GameQuestion += " ";
            }

        }

        txtQuestion.text = GameQuestion;

        // Each correct word is worth 5 points, saved at once by updateTextScore.
        score += 5;
        Singleton<Game4TextUIManager>.Instance.updateTextScore(score);

        // Last word of the phrase: counts one solved phrase, then ends the level once countCorrect
        // reaches countTotal or else shows the answer popup whose next button starts the next
        // round; all remaining buttons, including the distractor, are destroyed.
        if (GamePositionWord == ListVocab.Count - 1)
        {
            txtQuestion.text = string.Empty;
            txtMean.text = string.Empty;

            countCorrect++;
            Singleton<Game4TextUIManager>.Instance.updateTextGameStatus(countCorrect, countTotal);
            if (countCorrect >= countTotal)
            {
                GameOver(true);
            }
            else
            {
                Singleton<Game4PopupAnswerLogic>.Instance.popAnswer(gameVocab, gameMean);

            }


            deleteOldGameObject();

        }

        Game4Manager.Instance.AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundCorrect);
    }

    /// <summary>
    /// Each wrong click shakes the camera, plays the wrong sound and costs one life; starting from
    /// 3, the third mistake sets IsGameOver, which makes the click handlers ignore further clicks,
    /// and shows the failure popup. life is clamped to 0 for the heart display.
    /// </summary>
    public void GameWrongAction()
    {
        Singleton<CamShakeSimple>.Instance.ShakeCamera(8f);

        Game4Manager.Instance.AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundWrong);

        life -= 1;
        countWrong++;

        if (life <= 0)
        {
            IsGameOver = true;
            GameOver(false);
            life = 0;
        }

        Singleton<Game4TextUIManager>.Instance.updateTextHearth(life);

    }

    /// <summary>
    /// Fills the summary texts before showing the game-over popup, then plays the clear or fail
    /// sound.
    /// </summary>
    private void GameOver(bool isClearLevel)
    {
        Singleton<Game4TextUIManager>.Instance.updateGameOverText(isClearLevel,
            countCorrect, countWrong, countTotal);
        Singleton<ButtonUIManager>.Instance.OnPopGameOver();
        if (isClearLevel)
        {
            Game4Manager.Instance.AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundYes);
        }
        else
        {
            Game4Manager.Instance.AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundHealthFail);
        }
    }
}
