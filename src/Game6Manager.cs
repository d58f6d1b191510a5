/*
 * Runs one round of a vocabulary matching game. Four draggable players each carry a random word,
 * four question texts show those words' meanings, and the round is judged when all four drop boxes
 * are filled, the check button is pressed, or a 30-second timer runs out. Start resets the round
 * and schedules startGame, which scatters the players and loads words through startGame2. Player
 * collisions report to setVisibleClound, which records each box's word and calls doShowAnswer once
 * four are filled. After the reveal, clicking all four top clouds brings up Next, and
 * onClickCheckAnswer then leads to continueGame, which resets and starts again.
 */
using DG.Tweening;
using GameSettingSystemFree;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SocialPlatforms.Impl;
using UnityEngine.UI;

public class Game6Manager : Singleton<Game6Manager>
{
    public Button btTopCloud1;
    public Button btTopCloud2;
    public Button btTopCloud3;
    public Button btTopCloud4;
    public Button btOkAnswer;
    public GUIAnimFREE animCloud1;
    public GUIAnimFREE animCloud2;
    public GUIAnimFREE animCloud3;
    public GUIAnimFREE animCloud4;
    public GUIAnimFREE animButtonOk;
    public GUIAnimFREE status1;
    public GUIAnimFREE status2;
    public GUIAnimFREE status3;
    public GUIAnimFREE status4;
    public Text txtGameAnswerHint;

    private AudioSource audioSource;
    /// <summary>
    /// Incremented in onClickCloundAnswer each time a click finds four distinct clouds recorded.
    /// </summary>
    private int countGameEnd = 0;
    /// <summary>
    /// Net count of box-enter reports minus box-exit reports; it is changed only in
    /// setVisibleClound and triggers the reveal at four or more.
    /// </summary>
    private int countFillCompleted = 0;
    private List<VocabModel> listVocab;
    private VocabModel vocab1, vocab2, vocab3, vocab4;
    string choice1, choice2, choice3, choice4;
    string gameQuestion;

    /// <summary>
    /// Expected word for each box, copied from Vocab1..Vocab4 in startGame2; box N is correct when
    /// it holds word N, whose meaning TextQuestionN shows.
    /// </summary>
    string answer1, answer2, answer3, answer4;
    /// <summary>
    /// Word of the player last reported on box N, or empty after that player leaves; compared with
    /// answerN in actionCheckAnswer.
    /// </summary>
    string Myanswer1 = string.Empty, Myanswer2 = string.Empty, Myanswer3 = string.Empty, Myanswer4 = string.Empty;
    /// <summary>
    /// Distinct ids (1 to 4) of top clouds clicked after the reveal; duplicates are dropped by
    /// addToListClickAnswer.
    /// </summary>
    List<int> listClick = new List<int>();
    public Game6PlayerLogic player1, player2, player3, player4;

    public Text TextQuestion1;
    public Text TextQuestion2;
    public Text TextQuestion3;
    public Text TextQuestion4;
    /// <summary>
    /// Set by doShowAnswer and cleared by resetGame, so the reveal runs at most once per round and
    /// onClickCheckAnswer switches from checking to continuing.
    /// </summary>
    private bool isShowAnswer = false;
    // ตัวแปรเวลา
    private int score = 0;
    /// <summary>
    /// Seconds elapsed since resetGame; timesCount is the remaining time, GAME_TIMES minus times.
    /// </summary>
    private float times = 0;
    private float timesCount = 0;
    private float GAME_TIMES = 30f;
    /// <summary>
    /// While true, Update stops advancing the timer; set on timeout and on reveal, cleared by
    /// resetGame.
    /// </summary>
    private bool isGamePause = false;
    /// <summary>
    /// Filled in startGame2 from the drawn word whose IsAnswer is "1"; if several match, the last
    /// one wins, and if none match, the previous values remain.
    /// </summary>
    public string GameAnswerID { get; private set; }
    public string GameMean { get; private set; }
    public string GameVocab { get; private set; }
    public VocabModel Vocab1 { get => vocab1; set => vocab1 = value; }
    public VocabModel Vocab2 { get => vocab2; set => vocab2 = value; }
    public VocabModel Vocab3 { get => vocab3; set => vocab3 = value; }
    public VocabModel Vocab4 { get => vocab4; set => vocab4 = value; }
    public string GameQuestion { get => gameQuestion; set => gameQuestion = value; }
    public string Choice1 { get => choice1; set => choice1 = value; }
    public string Choice2 { get => choice2; set => choice2 = value; }
    public string Choice4 { get => choice4; set => choice4 = value; }
    public string Choice3 { get => choice3; set => choice3 = value; }
    public AudioSource AudioSource { get => audioSource; set => audioSource = value; }

    // Start is called before the first frame update
    void Start()
    {
        AudioSource = GetComponent<AudioSource>();
        txtGameAnswerHint.gameObject.SetActive(false);
        // Turns off automatic animation so clouds and the OK button move only through the explicit
        // MoveIn and MoveOut calls below.
        GUIAnimSystemFREE.Instance.m_AutoAnimation = false;
        resetGame();
        // The half-second delay lets the reset take effect before players are placed and words are
        // loaded.
        Invoke("startGame", 0.5f);
        musicInitHandler();
        Singleton<MuiscManager>.Instance.startMusic();
    }

    private void musicInitHandler()
    {
        // PlayerPrefs.GetFloat returns 0 when the key has never been saved, which starts the music
        // muted and the slider at zero.
        float val = PlayerPrefs.GetFloat(PlayerPerfManager.KeyMusicVolume);
        Debug.Log("volumeMusic : " + val);
        Singleton<MuiscManager>.Instance.updateVolume(val);
        Singleton<ButtonUIManager>.Instance.SliderSound.value = val;
    }

    // Update is called once per frame
    void Update()
    {
        if (!isGamePause)
        {
            // Example: 12.5 seconds after a reset, times is 12.5 and the display shows 17.5
            // seconds remaining.
            times += Time.deltaTime;
            timesCount = GAME_TIMES - times;
            Singleton<Game6TextUIManager>.Instance.updateTextTimes(timesCount);
            // Clamps the display to 0 and pauses before revealing, so this branch runs once per
            // round even though timesCount keeps going below zero.
            if (timesCount <= 0)
            {
                Singleton<Game6TextUIManager>.Instance.updateTextTimes(0);
                isGamePause = true;
                Singleton<Game6Manager>.Instance.AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundWrong);
                doShowAnswer();
            }
        }
    }

    public void increaseScore(int point)
    {
        // updateTextScore also saves the new total under the game 6 score key, so the score
        // carries over into the next round.
        score += point;
        Singleton<Game6TextUIManager>.Instance.updateTextScore(score);
    }

    private void doShowAnswer()
    {
        // Guard keeps repeated triggers (timeout, fourth fill, button press) from rechecking or
        // replaying the heart animations.
        if (!isShowAnswer)
        {
            isGamePause = true;
            isShowAnswer = true;
            txtGameAnswerHint.gameObject.SetActive(true);
            actionCheckAnswer();
            // Freezing all four players stops further collisions from changing Myanswer values
            // after they have been judged.
            player1.setPlayerCanMove(false);
            player2.setPlayerCanMove(false);
            player3.setPlayerCanMove(false);
            player4.setPlayerCanMove(false);
        }
    }


    public void resetGame()
    {
        isGamePause = false;
        times = 0;
        listClick.Clear();
        status1.gameObject.SetActive(false);
        status2.gameObject.SetActive(false);
        status3.gameObject.SetActive(false);
        status4.gameObject.SetActive(false);

        player1.setPlayerCanMove(true);
        player2.setPlayerCanMove(true);
        player3.setPlayerCanMove(true);
        player4.setPlayerCanMove(true);

        // Restores the button's check label, which showButtonNext replaces with "Next" after a
        // reveal.
        btOkAnswer.GetComponentInChildren<Text>().text = "ตรวจคำตอบ";
        animButtonOk.MoveOut();
        animCloud1.MoveOut();
        animCloud2.MoveOut();
        animCloud3.MoveOut();
        animCloud4.MoveOut();

        // Top clouds start dimmed to 0.3 alpha; onClickCloundAnswer brightens each as it is
        // clicked.
        setAlphaButton(btTopCloud1, false);
        setAlphaButton(btTopCloud2, false);
        setAlphaButton(btTopCloud3, false);
        setAlphaButton(btTopCloud4, false);

        // Passing false makes players fully opaque, undoing the dimming that actionCheckAnswer
        // applies to wrong answers.
        alphaPlayer(player1, false);
        alphaPlayer(player2, false);
        alphaPlayer(player3, false);
        alphaPlayer(player4, false);

        isShowAnswer = false;

        // set score
        string gameID = "6";
        // Reloads the saved game 6 score so it persists across rounds; updateTextScore then writes
        // the same value back.
        score = Singleton<PlayerPerfManager>.Instance.getInt(PlayerPerfManager.KeyScore + gameID);
        Singleton<Game6TextUIManager>.Instance.updateTextScore(score);

    }
    /// <summary>
    /// Called by a player on entering (isVisible true) or leaving (false) box boxID; playerID is
    /// not read, and the vocab argument is dereferenced in every branch.
    /// </summary>
    public void setVisibleClound(int playerID, int boxID, bool isVisible, VocabModel vocab)
    {
        switch (boxID)
        {
            case 1:
                if (isVisible)
                {
                    Myanswer1 = vocab.Vocab;
                    countFillCompleted++;
                    status1.gameObject.SetActive(true);
                }
                else
                {
                    Myanswer1 = string.Empty;
                    countFillCompleted--;
                    status1.gameObject.SetActive(false);
                }
                print("Fill myanswer1 : " + vocab.Vocab + " boxID : " + boxID);
                break;
            case 2:
                if (isVisible)
                {
                    Myanswer2 = vocab.Vocab;
                    countFillCompleted++;
                    status2.gameObject.SetActive(true);
                }
                else
                {
                    Myanswer2 = string.Empty;
                    countFillCompleted--;
                    status2.gameObject.SetActive(false);
                }
                print("Fill myanswer2 : " + vocab.Vocab + " boxID : " + boxID);
                break;
            case 3:
                if (isVisible)
                {
                    Myanswer3 = vocab.Vocab;
                    countFillCompleted++;
                    status3.gameObject.SetActive(true);
                }
                else
                {
                    Myanswer3 = string.Empty;
                    countFillCompleted--;
                    status3.gameObject.SetActive(false);
                }
                print("Fill myanswer3 : " + vocab.Vocab + " boxID : " + boxID);
                break;
            case 4:
                if (isVisible)
                {
                    Myanswer4 = vocab.Vocab;
                    countFillCompleted++;
                    status4.gameObject.SetActive(true);
                }
                else
                {
                    Myanswer4 = string.Empty;
                    countFillCompleted--;
                    status4.gameObject.SetActive(false);
                }
                print("Fill myanswer4 : " + vocab.Vocab + " boxID : " + boxID);
                break;
        }

        // Example: three players resting in boxes give a count of 3; a fourth entry makes 4 and
        // reveals at once. Below four, the OK button is hidden unless the answers are already
        // showing.
        if (countFillCompleted >= 4)
        {
            if (!isShowAnswer)
            {
                doShowAnswer();
            }
        }
        else
        {
            if (!isShowAnswer)
            {
                btOkAnswer.gameObject.SetActive(false);
                animButtonOk.MoveOut();
            }
        }
    }
    private void startGame()
    {
        // Int Random.Range excludes its upper bound, so this picks 1 to 4, and 4 lands in default.
        int randomPost = Random.Range(1, 5);
        switch (randomPost)
        {
            case 1:
                // Each layout puts the players at y 0, 1, 2, 3 and only shuffles their x positions
                // among -1, 1, 2 and 3.
                player1.transform.position = new Vector3(-1f, 0, 0f);
                player2.transform.position = new Vector3(1f, 1, 0f);
                player3.transform.position = new Vector3(2f, 2, 0f);
                player4.transform.position = new Vector3(3f, 3, 0f);
                break;
            case 2:
                player1.transform.position = new Vector3(3f, 0, 0f);
                player2.transform.position = new Vector3(2f, 1, 0f);
                player3.transform.position = new Vector3(1f, 2, 0f);
                player4.transform.position = new Vector3(-1f, 3, 0f);
                break;
            case 3:
                player1.transform.position = new Vector3(3f, 0, 0f);
                player2.transform.position = new Vector3(-1f, 1, 0f);
                player3.transform.position = new Vector3(1f, 2, 0f);
                player4.transform.position = new Vector3(2f, 3, 0f);
                break;
            default:
                player1.transform.position = new Vector3(2f, 0, 0f);
                player2.transform.position = new Vector3(3f, 1, 0f);
                player3.transform.position = new Vector3(-1f, 2, 0f);
                player4.transform.position = new Vector3(1f, 3, 0f);
                break;
        }
        jumpPlayer(player1.GetComponent<Rigidbody2D>());
        jumpPlayer(player2.GetComponent<Rigidbody2D>());
        jumpPlayer(player3.GetComponent<Rigidbody2D>());
        jumpPlayer(player4.GetComponent<Rigidbody2D>());
        // Words are loaded after positioning, so each player's text is set while it is already
        // moving.
        startGame2();
    }

    private void startGame2()
    {
        // Falls back to a default category when none has been loaded, so a four-word draw is
        // possible.
        if (Singleton<VocabManager>.Instance.getSize() == 0)
        {
            Singleton<VocabManager>.Instance.selectVocabCategory("vocab_Verb600");
        }
        listVocab = Singleton<VocabManager>.Instance.getVocabRandomWithSize(4);
        // Index i maps to slot i + 1, so player N, choice N and question text N all share the same
        // word.
        for (int i = 0; i < listVocab.Count; i++)
        {
            VocabModel vocab = listVocab[i];
            switch (i)
            {
                case 0:
                    Vocab1 = vocab;
                    Choice1 = vocab.Mean;
                    player1.setVocab(Vocab1);
                    break;
                case 1:
                    Vocab2 = vocab;
                    Choice2 = vocab.Mean;
                    player2.setVocab(Vocab2);
                    break;
                case 2:
                    Vocab3 = vocab;
                    Choice3 = vocab.Mean;
                    player3.setVocab(Vocab3);
                    break;
                case 3:
                    Vocab4 = vocab;
                    Choice4 = vocab.Mean;
                    player4.setVocab(Vocab4);
                    break;
            }
            if (vocab.IsAnswer == "1")
            {
                GameQuestion = vocab.Vocab;
                GameVocab = vocab.Vocab;
                GameMean = vocab.Mean;
                GameAnswerID = vocab.Id;
                Debug.Log("id : " + listVocab[i].Id + " | vocab : " + listVocab[i].Vocab + " | mean : " + listVocab[i].Mean);
            }
        }

        // Reads Vocab1 to Vocab4 directly, so all four slots must be filled by the loop above.
        TextQuestion1.text = Vocab1.Mean;
        TextQuestion2.text = Vocab2.Mean;
        TextQuestion3.text = Vocab3.Mean;
        TextQuestion4.text = Vocab4.Mean;
        
        btTopCloud1.GetComponentInChildren<Text>().text = vocab1.Vocab;
        btTopCloud2.GetComponentInChildren<Text>().text = vocab2.Vocab;
        btTopCloud3.GetComponentInChildren<Text>().text = vocab3.Vocab;
        btTopCloud4.GetComponentInChildren<Text>().text = vocab4.Vocab;

        answer1 = Vocab1.Vocab;
        answer2 = Vocab2.Vocab;
        answer3 = Vocab3.Vocab;
        answer4 = Vocab4.Vocab;

    }

    private void jumpPlayer(Rigidbody2D body)
    {
        float j = 500f;
        // Adds an independent random force between -500 and 500 on each axis to scatter the
        // players at the start.
        body.AddForce(new Vector2(Random.Range(-j, j), Random.Range(-j, j)));
    }

    public void onClickCheckAnswer()
    {
        AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundClick);
        // The same button checks before the reveal and, once showButtonNext has relabelled it
        // "Next", starts a new round after 0.7 seconds.
        if (!isShowAnswer)
        {
            doShowAnswer();
        }
        else
        {
            StartCoroutine(enuContinueGame());
        }

    }

    private IEnumerator enuContinueGame()
    {
        yield return new WaitForSeconds(0.7f);
        continueGame();
    }

    private void actionCheckAnswer()
    {
        // Hides the OK button and brings in all four clouds, which then wait to be clicked through
        // onClickCloundAnswer.
        animButtonOk.MoveOut();
        animCloud1.MoveIn();
        animCloud2.MoveIn();
        animCloud3.MoveIn();
        animCloud4.MoveIn();
        // An empty box leaves Myanswer empty, which never equals a loaded word, so it scores as
        // wrong.
        if (answer1 == Myanswer1)
        {
            popHearth(1, true);
        }
        else
        {
            // Wrong answers dim player N, the player that carried word N, to 0.3 alpha; correct
            // ones leave it opaque.
            alphaPlayer(player1, true);
            popHearth(1, false);
        }
        if (answer2 == Myanswer2)
        {
            popHearth(2, true);
        }
        else
        {
            alphaPlayer(player2, true);
            popHearth(2, false);
        }
        if (answer3 == Myanswer3)
        {
            popHearth(3, true);
        }
        else
        {
            alphaPlayer(player3, true);
            popHearth(3, false);
        }
        if (answer4 == Myanswer4)
        {
            popHearth(4, true);
        }
        else
        {
            alphaPlayer(player4, true);
            popHearth(4, false);
        }

    }
    public void continueGame()
    {
        // resetGame must run first, since it clears isShowAnswer, listClick and the timer before
        // startGame loads new words.
        resetGame();
        startGame();
    }

    private IEnumerator showButtonNext(float v)
    {
        yield return new WaitForSeconds(v);
        btOkAnswer.gameObject.SetActive(true);
        btOkAnswer.GetComponentInChildren<Text>().text = "Next";
        animButtonOk.MoveIn();
    }

    private void popHearth(int pos, bool isCorrect)
    {
        // pos is the box number 1 to 4, passed through unchanged.
        Singleton<Game6HearthAnimation>.Instance.popupHearth(pos, isCorrect);
    }

    public void onClickCloundSpeak(int id)
    {
        switch (id)
        {
            case 1:
                // Only speaks the word; unlike onClickCloundAnswer, it does not record a click or
                // change the cloud's alpha.
                EasyTTSUtil.SpeechAdd(Vocab1.Vocab);
                break;
            case 2:
                EasyTTSUtil.SpeechAdd(Vocab2.Vocab);
                break;
            case 3:
                EasyTTSUtil.SpeechAdd(Vocab3.Vocab);
                break;
            case 4:
                EasyTTSUtil.SpeechAdd(Vocab4.Vocab);
                break;
        }
    }

    public void onClickCloundAnswer(int id)
    {

        switch (id)
        {
            case 1:
                EasyTTSUtil.SpeechAdd(Vocab1.Vocab);
                setAlphaButton(btTopCloud1, true);
                addToListClickAnswer(1);
                break;
            case 2:
                EasyTTSUtil.SpeechAdd(Vocab2.Vocab);
                setAlphaButton(btTopCloud2, true);
                addToListClickAnswer(2);
                break;
            case 3:
                EasyTTSUtil.SpeechAdd(Vocab3.Vocab);
                setAlphaButton(btTopCloud3, true);
                addToListClickAnswer(3);
                break;
            case 4:
                EasyTTSUtil.SpeechAdd(Vocab4.Vocab);
                setAlphaButton(btTopCloud4, true);
                addToListClickAnswer(4);
                break;
        }

        // The count is checked after every click, so each further click while four are recorded
        // shows Next again and increments countGameEnd again.
        if (listClick.Count == 4)
        {
            txtGameAnswerHint.gameObject.SetActive(false);
            StartCoroutine(showButtonNext(0f));
            countGameEnd++;
        }
    }

    private void addToListClickAnswer(int id)
    {
        // Keeps listClick distinct, so repeated clicks on the same cloud never reach the count of
        // four early.
        if (!listClick.Contains(id))
        {
            listClick.Add(id);
        }
    }

    private void setAlphaButton(Button bt, bool v)
    {
        Color col = bt.GetComponent<Image>().color;
        if (v)
        {
            // Clicked clouds become fully opaque; unclicked ones stay at 0.3.
            col.a = 1f;
        }
        else
        {
            col.a = 0.3f;
        }
        bt.GetComponent<Image>().color = col;
    }
    private void alphaPlayer(Game6PlayerLogic player, bool alpha)
    {
        Color col = player.GetComponent<SpriteRenderer>().color;
        // Reversed from setAlphaButton: false makes the player opaque and true dims it.
        if (!alpha)
        {
            col.a = 1f;
        }
        else
        {
            col.a = 0.3f;
        }
        player.GetComponent<SpriteRenderer>().color = col;
    }

}
