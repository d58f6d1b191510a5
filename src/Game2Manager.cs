/*
 * Runs one session of the word game. Start loads the chosen game mode, level and saved score from
 * PlayerPrefs, and the start button spawns one floating word per round. Letter taps reach each
 * word's checkVocab, which reports back through DecreaseGuess, PopScoreText and
 * IncreateScoreAndDestroy. Seven wrong guesses or a timeout cost a life, and the game ends when no
 * lives remain or every word is solved. A solved word is destroyed after a delay and the next one
 * spawns a little later, with letter input locked in between.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Game2Manager : Singleton<Game2Manager>
{
    /// <summary>
    /// Starts at 3. DecreaseGuess removes one for every seven wrong guesses, and a timeout counts
    /// as seven.
    /// </summary>
    private int gameLife = 3;
    /// <summary>
    /// Seconds allowed per word. computeGameTotalAndTimesByLevel overwrites this from the level
    /// before any round runs.
    /// </summary>
    private float gameTime = 2 * 1 * 60;

    /// <summary>
    /// Random spawn area for words, in parentEnemy's local space, because spawned words are
    /// re-parented without keeping their world position.
    /// </summary>
    [SerializeField]
    private float BoundMinX;

    [SerializeField]
    private float BoundMinY;

    [SerializeField]
    private float BoundMaxX;

    [SerializeField]
    private float BoundMaxY;

    [SerializeField]
    private EnemyButtonScript btEnemy;

    [SerializeField]
    private GameObject parentEnemy;

    [SerializeField]
    private GUIAnimFREE txtScoreSpacial;

    [SerializeField]
    private GUIAnimFREE panelCountStartGame;
    
    public bool IsCanClickButton { get; internal set; }

    [SerializeField]
    private UnityEngine.UI.Text txtCountStartGame;

    [SerializeField]
    private GameObject panelTxtScoreSpacial;

    [SerializeField]
    private GUIAnimFREE animPanelTextTopLeft;
    
    private List<EnemyButtonScript> listBtEnemy = new List<EnemyButtonScript>();

    private List<UnityEngine.UI.Button> listBtAlphabet = new List<UnityEngine.UI.Button>();

    private AudioSource audioSource;

    /// <summary>
    /// Wrong taps in the current round, shared by every word; reaching 7 costs a life.
    /// </summary>
    private int CountGuessWrong = 0;

    /// <summary>
    /// Words solved since the last ResetButton; compared with ListBtEnemy.Count to tell when the
    /// round is over.
    /// </summary>
    private int countTimesCorrect = 0;

    private int score = 0;

    private int gameCorrect = 0;

    private int gameTotal;

    private int gameLevel;

    private int gameidselect;

    private float CountDownSeconds;

    private float startTime;

    private bool isStartTime;

    private int countIsCorrectRound;

    private float Timeleft;

    private List<GUIAnimFREE> listTextScoreSpacial = new List<GUIAnimFREE>();

    public List<EnemyButtonScript> ListBtEnemy { get => listBtEnemy; set => listBtEnemy = value; }
    public List<UnityEngine.UI.Button> ListBtAlphabet { get => listBtAlphabet; set => listBtAlphabet = value; }
    public AudioSource AudioSource { get => audioSource; set => audioSource = value; }
    public int CountIsCorrectRound { get => countIsCorrectRound; set => countIsCorrectRound = value; }
    /// <summary>
    /// Cleared by each letter tap and set by the waitForDecision that claims the tap, so a tap is
    /// judged once however many words are on screen.
    /// </summary>
    public bool IsClickButton { get; internal set; }
    public int Score { get => score; set => score = value; }

    /// <summary>
    /// After a 0.01 s wait, starts the timer afresh, hides the countdown panel and spawns the first
    /// word.
    /// </summary>
    private IEnumerator delayStartGame()
    {
        float timesDelay = 0.01f;
        yield return new WaitForSeconds(timesDelay);
        resetTimes();
        panelCountStartGame.MoveOut();
        spawnEnemy();
    }

    public void onClickStartGame()
    {
        StartCoroutine(delayStartGame());
    }
    
    private void Awake() {
    }
    /// <summary>
    /// Acts only when words are on screen. It destroys them all, shows the countdown panel again
    /// and restores the level goal, timer, lives and guess counts; Score is kept. The nested
    /// resetGame call finds the list empty and returns at once.
    /// </summary>
    public void resetGame()
    {
        if (ListBtEnemy.Count > 0)
        {
            foreach (EnemyButtonScript enemy in ListBtEnemy.ToArray())
            {
                ListBtEnemy.Remove(enemy);
                Destroy(enemy.gameObject);
            }
            panelCountStartGame.gameObject.SetActive(true);
            panelCountStartGame.MoveIn();

            gameCorrect = 0;
            gameLevel = PlayerPrefs.GetInt(PlayerPerfManager.KeyCurrentLevel);
            computeGameTotalAndTimesByLevel();
            resetTimes();
            gameidselect = PlayerPrefs.GetInt(PlayerPerfManager.KeyCurrentSelectGame);
            gameLevel = PlayerPrefs.GetInt(PlayerPerfManager.KeyCurrentLevel);
            gameLife = 3;
            IsCanClickButton = true;
            resetCountGuess();
            ResetButton();
            resetGame();
            Singleton<Game2TextUIManager>.Instance.updateTextLife("x: " + gameLife);
            Singleton<Game2TextUIManager>.Instance.updateTextGameStatus(gameCorrect, gameTotal);
        }
    }

    private void Start()
    {

        panelCountStartGame.gameObject.SetActive(true);
        panelCountStartGame.MoveIn();
        EasyTTSUtil.Initialize("en-US", null);
        AudioSource = GetComponent<AudioSource>();
        animPanelTextTopLeft.MoveIn();
        IsCanClickButton = true;
        gameCorrect = 0;
        CountDownSeconds = gameTime;
        startTime = Time.time;
        gameidselect = PlayerPrefs.GetInt(PlayerPerfManager.KeyCurrentSelectGame);
        gameLevel = PlayerPrefs.GetInt(PlayerPerfManager.KeyCurrentLevel);
        computeGameTotalAndTimesByLevel();
        // Games 6 to 9 keep their score under KeyScore + "2" and all others under KeyScore alone;
        // updateTextScore uses the same rule when it saves.
        string key = string.Empty;
        if (gameidselect >= 6 && gameidselect <= 9)
        {
            key = "2";
        }
        Score = PlayerPrefs.GetInt(PlayerPerfManager.KeyScore + key);
        print("score : " + Score + " perf : " + PlayerPerfManager.KeyScore + key);
        // updateTextScore also writes this score back to PlayerPrefs.
        Singleton<Game2TextUIManager>.Instance.updateTextScore(Singleton<Game2Manager>.Instance.Score.ToString());
        Singleton<MuiscManager>.Instance.startMusic();
        Singleton<Game2TextUIManager>.Instance.updateTextLife("x: " + gameLife);
        Singleton<Game2TextUIManager>.Instance.updateTextGameStatus(gameCorrect, gameTotal);
        musicInitHandler();
        deleteGameObject();
    }

    private void deleteGameObject()
    {
        GameObject dropdown= GameObject.Find("DrowdownCategoryManager");
        if(dropdown != null)
        {
            Destroy(dropdown);
        }
        GameObject levelselect = GameObject.Find("LevelSelectManager");
        if (levelselect != null)
        {
            Destroy(levelselect);
        }
        GameObject reward = GameObject.Find("RewardManager");
        if (reward != null)
        {
            Destroy(reward);
        }
    }

    private void musicInitHandler()
    {
        float volumeMusic = PlayerPrefs.GetFloat(PlayerPerfManager.KeyMusicVolume);
        Debug.Log("volumeMusic : " + volumeMusic);
        Singleton<MuiscManager>.Instance.updateVolume(volumeMusic);
        Singleton<ButtonUIManager>.Instance.SliderSound.value = volumeMusic;
    }

    /// <summary>
    /// The level sets both goal and time: words to clear = 8 + 2 × level, and seconds per word =
    /// 132 − 10 × level, never under 30. Level 3 gives 14 words at 102 s; level 11 would give 22 s,
    /// which is raised to 30.
    /// </summary>
    private void computeGameTotalAndTimesByLevel()
    {
        gameTotal = 8 + gameLevel * 2;
        gameTime = (132) - gameLevel * 10;

        if (gameTime <= 30)
        {
            gameTime = 30;
        }
        Debug.Log("select gameid : " + gameidselect + " | gameLevel : " + gameLevel + " | gameTiem : "+gameTime);
    }

    private void Update()
    {
        if (isStartTime && ListBtEnemy.Count > 0)
        {
            Timeleft = Time.time - startTime;
            //Info Timer
            float seconds = gameTime - Timeleft;
            // A timeout is charged as a full set of wrong guesses. Setting 7 makes DecreaseGuess
            // reach 8, take a life and reset the count, and then the timer restarts for the same
            // word. Once no lives remain the timer stops. With no word on screen nothing is timed.
            if (seconds <= 0)
            {
                CountGuessWrong = 7;
                DecreaseGuess();
                resetTimes();
                if (gameLife <= 0)
                {
                    isStartTime = false;
                }
                return;
            }
            else
            {
                // Shows 0 instead of a leftover under half a second once the game is lost.
                if (gameLife <= 0 && System.Math.Round(seconds) <= 0)
                {
                    Singleton<Game2TextUIManager>.Instance.updateGameTimes(0);
                }
                else
                {
                    Singleton<Game2TextUIManager>.Instance.updateGameTimes(seconds);
                }
            }
        }

        // Each finished score pop-up is worth 10 points; the array copy lets the loop remove
        // entries.
        if (listTextScoreSpacial.Count > 0)
        {
            foreach (GUIAnimFREE anim in listTextScoreSpacial.ToArray())
            {
                if (anim != null)
                {
                    if (anim.m_MoveIn.Done)
                    {
                        Singleton<Game2Manager>.Instance.Score += 10;
                        Singleton<Game2TextUIManager>.Instance.updateTextScore(Singleton<Game2Manager>.Instance.Score.ToString());
                        Destroy(anim.gameObject);
                        listTextScoreSpacial.Remove(anim);
                    }
                }
            }
        }
        
        if (Input.GetMouseButtonDown(0))
        {
        }
    }

    private GUIAnimFREE anim;

    /// <summary>
    /// Spawns a score label that animates in from the given position, taken as a local position
    /// under panelTxtScoreSpacial; _position is only logged. Points are added in Update once the
    /// move-in finishes, so scoring trails the animation.
    /// </summary>
    public void PopScoreText(Vector3 position)
    {
        Vector3 _position = Camera.main.ScreenToWorldPoint(position);
        Debug.Log("pop at " + position + " | " + _position);
        anim = Instantiate(txtScoreSpacial, new Vector3(-3.6f, 335, 0), Quaternion.identity);
        anim.gameObject.transform.SetParent(panelTxtScoreSpacial.transform, false);
        anim.m_MoveIn.MoveFrom = GUIAnimFREE.ePosMove.LocalPosition;
        anim.m_MoveIn.Position = position;
        anim.m_MoveIn.Enable = true;
        anim.MoveIn(GUIAnimSystemFREE.eGUIMove.Self);
        listTextScoreSpacial.Add(anim);
    }

    /// <summary>
    /// Creates one word at a random point inside the bounds, fills it from VocabManager and adds it
    /// to ListBtEnemy. Nothing happens when no word template is assigned.
    /// </summary>
    private void spawnEnemy()
    {
        if (btEnemy != null)
        {
            float x = UnityEngine.Random.Range(BoundMinX, BoundMaxX);
            float y = UnityEngine.Random.Range(BoundMinY, BoundMaxY);

            EnemyButtonScript enemy = Instantiate(btEnemy, new Vector3(x, y, 0), Quaternion.identity) as EnemyButtonScript;
            if(Singleton<VocabManager>.Instance.getSize() == 0)
            {
                Singleton<VocabManager>.Instance.selectVocabCategory("vocab_Verb600");
            }
            List<VocabModel> list = Singleton<VocabManager>.Instance.getVocabRandomWithSizeNoSpace(1);
            list = Singleton<VocabManager>.Instance.getVocabRandomWithSizeNoSpace(1);
            VocabModel val = list[0];

            enemy.Vocab = val.Vocab;
            enemy.Mean = val.Mean;

            string temp = enemy.getTextVocabToUnderLine(enemy.Vocab);

            enemy.TxtDown.text = enemy.Mean;
            enemy.TxtUp.text = temp;

            ListBtEnemy.Add(enemy);
            Debug.Log("random at : " + x + " | " + y + " | " + enemy.Vocab + " | " + enemy.Mean);
            enemy.gameObject.SetActive(true);
            // False keeps x and y as the local position inside parentEnemy.
            enemy.gameObject.transform.SetParent(parentEnemy.transform, false);

            // Game mode: 6 reads the word aloud, 7 reads it and hides the meaning, 8 removes the
            // speak button, and 9 removes it and hides the meaning. Other ids keep both.
            switch (gameidselect)
            {
                case 6:
                    EasyTTSUtil.SpeechAdd(enemy.Vocab);
                    break;
                case 7:
                    EasyTTSUtil.SpeechAdd(enemy.Vocab);
                    enemy.TxtDown.text = string.Empty;
                    break;
                case 8:
                    enemy.setShowSpeak(false);
                    break;
                case 9:
                    enemy.setShowSpeak(false);
                    enemy.TxtDown.text = string.Empty;
                    break;
                default:
                    break;
            }

            StartCoroutine(forceToRandomPosition(enemy));
        }
    }

    /// <summary>
    /// After 1.5 s, pushes the word with a random force whose x and y each fall between −300 and
    /// 600, so pushes lean toward the positive axes. A word destroyed in the meantime is skipped.
    /// </summary>
    private IEnumerator forceToRandomPosition(EnemyButtonScript obj)
    {
        yield return new WaitForSeconds(1.5f);
        float force = 300;
        float ranX = UnityEngine.Random.Range(-force, force * 2);
        float ranY = UnityEngine.Random.Range(-force, force * 2);
        if (obj != null)
        {
            obj.GetComponent<Rigidbody2D>().AddForce(new Vector2(ranX, ranY));
        }
    }

    public void ResetButton()
    {
        CountGuessWrong = 0;
        countTimesCorrect = 0;
        CountIsCorrectRound = 0;
        IsCanClickButton = true;
        resetCountGuess();
        disableOrEnableAlphabetButton(true);
    }

    /// <summary>
    /// Counts one wrong guess for the round. At 7 the camera shakes, a life is lost, the game ends
    /// as a loss if none remain, and the count starts over.
    /// </summary>
    public void DecreaseGuess()
    {
        CountGuessWrong++;
        Singleton<Game2TextUIManager>.Instance.updateTextGuess("Wrong : " + CountGuessWrong + " / " + 7);
        if (CountGuessWrong >= 7)
        {
            Singleton<CamShakeSimple>.Instance.ShakeCamera(10f);
            audioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundHealthFail);
            gameLife--;
            Singleton<Game2TextUIManager>.Instance.updateTextLife("x: " + gameLife);
            if (gameLife <= 0)
            {
                handlerGameOver(false);
            }
            resetCountGuess();
        }
    }

    private void resetCountGuess()
    {
        CountGuessWrong = 0;
        Singleton<Game2TextUIManager>.Instance.updateTextGuess("Wrong : " + CountGuessWrong + " / " + 7);
    }

    /// <summary>
    /// The 2.4 s wait is longer than the 2.2 s before delayDestroy removes the solved word, so the
    /// next word appears after the old one is gone.
    /// </summary>
    private IEnumerator IenuGameNext()
    {
        yield return new WaitForSeconds(2.4f);
        ResetButton();
        spawnEnemy();
    }

    /// <summary>
    /// Called by a word once all its letters are shown. It restores the meaning hidden in modes 7
    /// and 9, queues a 10-point pop-up, counts the solve, stops the timer and reads the word aloud.
    /// Reaching gameTotal ends the game as a win.
    /// </summary>
    public void IncreateScoreAndDestroy(EnemyButtonScript gameObject)
    {
        gameObject.TxtDown.text = gameObject.Mean;
        PopScoreText(gameObject.transform.localPosition);
        gameCorrect++;
        Singleton<Game2TextUIManager>.Instance.updateTextGameStatus(gameCorrect, gameTotal);
        isStartTime = false;
        countTimesCorrect++;
        EasyTTSUtil.SpeechAdd(gameObject.Vocab);
        if (gameCorrect >= gameTotal)
        {
            handlerGameOver(true);
        }
        // When every word on screen is solved, letter input is locked and dimmed, the next round
        // is queued unless the game is won, and the solved word is pushed upward.
        if (countTimesCorrect >= ListBtEnemy.Count)
        {
            IsCanClickButton = false;
            disableOrEnableAlphabetButton(false);
            if (gameCorrect < gameTotal)
            {
                StartCoroutine(IenuGameNext());
            }
            gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 200));

        }
        StartCoroutine(delayDestroy(gameObject));
    }

    private void handlerGameOver(bool isWinner)
    {
        isStartTime = false;
        Singleton<Game2TextUIManager>.Instance.updateGameOverText(isWinner, gameCorrect, gameTotal);
        Singleton<ButtonUIManager>.Instance.OnPopGameOver();
    }

    /// <summary>
    /// Destroy takes effect at the end of the frame, so the explosion can still read the word's
    /// position after the call.
    /// </summary>
    private IEnumerator delayDestroy(EnemyButtonScript gameObject)
    {
        yield return new WaitForSeconds(2.2f);
        AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundHit1);
        resetTimes();
        if (gameObject != null)
        {
            ListBtEnemy.Remove(gameObject);
            Destroy(gameObject.gameObject);
            Singleton<PopupManager>.Instance.popExplode(gameObject.transform.position);
        }
    }

    private void resetTimes()
    {
        startTime = Time.time;
        CountDownSeconds = gameTime;
        isStartTime = true;
    }

    /// <summary>
    /// Only the opacity changes, to 0.3 or 1; whether taps count is governed by IsCanClickButton.
    /// </summary>
    private void disableOrEnableAlphabetButton(bool isEnable)
    {
        foreach (var item in Singleton<Game2Manager>.Instance.ListBtAlphabet)
        {
            if (!isEnable)
            {
                Color color = item.GetComponent<Image>().color;
                color.a = 0.3f;
                item.GetComponent<Image>().color = color;
            }
            else
            {
                Color color = item.GetComponent<Image>().color;
                color.a = 1f;
                item.GetComponent<Image>().color = color;
            }
        }
    }

    private void OnApplicationQuit()
    {
        EasyTTSUtil.Stop();
    }

}
