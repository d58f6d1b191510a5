/*
 * Singleton view for the game. It copies strings from the ViewModelGame2_1 singleton into UI
 * labels, forwards answer clicks to that model, and handles correct and wrong answers. Each answer
 * reveals the solution and, unless the game is lost, loads the next question after a delay through
 * delayForNewQuestion, which advances the model before refreshing the labels. Game over fills the
 * summary labels, plays a sound and opens the game over popup two seconds later.
 */
using UnityEngine;
using System.Collections;
using Spine;
using Spine.Unity;
using GUIAnimatorFREE.Demo;
using UnityEngine.UI;

public class ViewControllerGame2_1 : Singleton<ViewControllerGame2_1>
{


    [SerializeField]
    private Text txtChoice1;

    [SerializeField]
    private Text txtChoice2;

    [SerializeField]
    private Text txtQuestion;

    [SerializeField]
    private Text txtScore;

    [SerializeField]
    private Text txtStatus;

    [SerializeField]
    private Text txtLife;

    [SerializeField]
    private Text txtGameOver;

    [SerializeField]
    private Text txtGameOverSummary;

    [SerializeField]
    private Text txtGameOverPercent; 
    // Use this for initialization
    void Start()
    {
        txtQuestion.text = string.Empty;
        txtScore.text = string.Empty;
        txtStatus.text = string.Empty;
        txtChoice1.text = string.Empty;
        txtChoice2.text = string.Empty;
        txtLife.text = string.Empty;
        setupUI();
    }


    public void setupUI()
    {

        txtQuestion.text = Singleton<ViewModelGame2_1>.Instance.StrQuestion;
        txtChoice1.text = Singleton<ViewModelGame2_1>.Instance.StrChoice1;
        txtChoice2.text = Singleton<ViewModelGame2_1>.Instance.StrChoice2;
        txtLife.text = Singleton<ViewModelGame2_1>.Instance.StrLife;
        txtScore.text = Singleton<ViewModelGame2_1>.Instance.StrScore;
        txtStatus.text = Singleton<ViewModelGame2_1>.Instance.StrStatus;

    }

    public void onClickBtChoice1()
    {

        // Passes the choice's answer flag, the button constant from SpriteControllerGame2_1 and
        // the label text shown to the player.
        Singleton<ViewModelGame2_1>.Instance.onClickCheckAnswer(Singleton<ViewModelGame2_1>.Instance.StrIsAnswerChoice1, SpriteControllerGame2_1.TYPE_BT_CHOICE1, txtChoice1.text);

    }

    public void onClickBtChoice2()
    {
        Singleton<ViewModelGame2_1>.Instance.onClickCheckAnswer(Singleton<ViewModelGame2_1>.Instance.StrIsAnswerChoice2, SpriteControllerGame2_1.TYPE_BT_CHOICE2, txtChoice2.text);
    }

    public void onCorrectAnswer()
    {

         Singleton<GameVocab2VocabManager>.Instance.AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundCorrect);

        Singleton<ViewModelGame2_1>.Instance.setGameScore(10f);
        Singleton<ViewModelGame2_1>.Instance.setGameStatus(1);
        Singleton<PopupManager>.Instance.popCorrect1();
        // Reaching SizeQuestion correct answers only sets IsGameOver here. The delayed next
        // question and the answer reveal below are still started.
        if (Singleton<ViewModelGame2_1>.Instance.CountCorrect >= Singleton<ViewModelGame2_1>.Instance.SizeQuestion)
        {
            Singleton<ViewModelGame2_1>.Instance.IsGameOver = true;
            Debug.Log("Game Now Is Over");
        }
        else
        {

        }
        StartCoroutine(delayForNewQuestion(1.9f));
        StartCoroutine(updateTxtAnwer(0.0f)); 

    }

    public void onInCorrectAnswer()
    {
        Singleton<GameVocab2VocabManager>.Instance.AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundWrong);
        Singleton<ViewModelGame2_1>.Instance.updateLife();
        updateTxtLife();
        Singleton<PopupManager>.Instance.popWrong();
        // At zero lives no next question is scheduled, and onGameOver takes over. Otherwise the
        // next question comes after 2.9 s, one second later than after a correct answer.
        if (Singleton<ViewModelGame2_1>.Instance.Life <= 0)
        {
            onGameOver(false);
        }
        else
        {
            StartCoroutine(delayForNewQuestion(2.9f));
        }

        StartCoroutine(updateTxtAnwer(0.0f));

    }

    IEnumerator updateTxtAnwer(float times)
    {
        yield return new WaitForSeconds(times);
        // The revealed answer replaces the question text. Missing-vocab questions show only the
        // meaning; every other type shows the vocab and the meaning joined by a fixed Thai word.
        if (Singleton<ViewModelGame2_1>.Instance.CurrentQuestionType
            == ViewModelGame2_1.TYPE_QUESTION_LISTEN_VOCAB_CHOOSE_VOCAB)
        {
            txtQuestion.text = Singleton<ViewModelGame2_1>.Instance.StrAnswerVocab + " คือ " + Singleton<ViewModelGame2_1>.Instance.StrAnswerMean;
        }
        else if (Singleton<ViewModelGame2_1>.Instance.CurrentQuestionType
            == ViewModelGame2_1.TYPE_QUESTION_LISTEN_VOCAB_CHOOSE_MEAN)
        {
            txtQuestion.text = Singleton<ViewModelGame2_1>.Instance.StrAnswerVocab + " คือ " + Singleton<ViewModelGame2_1>.Instance.StrAnswerMean;
        }
        else if (Singleton<ViewModelGame2_1>.Instance.CurrentQuestionType
            == ViewModelGame2_1.TYPE_QUESTION_VOCAB_MISSING)
        {
            txtQuestion.text = Singleton<ViewModelGame2_1>.Instance.StrAnswerMean;
        }
        else{
            txtQuestion.text = Singleton<ViewModelGame2_1>.Instance.StrAnswerVocab + " คือ " + Singleton<ViewModelGame2_1>.Instance.StrAnswerMean;
        }

        Debug.Log("Print Answer");
        yield return new WaitForSeconds(0.6f);


        Debug.Log("Print Time to speak Answer");

        // After 0.6 s, and only when the model's speak type is TYPE_SPEAK_ANSWER, text-to-speech
        // reads the full question for missing-vocab questions and the vocab alone otherwise.
        if (Singleton<ViewModelGame2_1>.Instance.CurrentSpeakChoiceType == ViewModelGame2_1.TYPE_SPEAK_ANSWER)
        {
            if (Singleton<ViewModelGame2_1>.Instance.CurrentQuestionType
                == ViewModelGame2_1.TYPE_QUESTION_VOCAB_MISSING)
            {
                EasyTTSUtil.SpeechAdd(Singleton<ViewModelGame2_1>.Instance.StrFullQuestion);
            }
            else {
                EasyTTSUtil.SpeechAdd(Singleton<ViewModelGame2_1>.Instance.StrAnswerVocab);
            }
        }
    }


    IEnumerator onDelayGameOver()
    {
        // Clicks are blocked at once, before the 2 s wait. WaitForSeconds uses scaled time, so the
        // slowdown to 0.4 set afterwards stretches later waits: a 1.2 s wait then lasts 3 s of
        // real time.
        Singleton<ViewModelGame2_1>.Instance.IsCanClick = false;
        yield return new WaitForSeconds(2f);
        Time.timeScale = 0.4f;
        Singleton<ButtonUIManager>.Instance.OnPopGameOver();
    }

    private void updateTxtLife()
    {
        txtLife.text = Singleton<ViewModelGame2_1>.Instance.StrLife;
    }

    
    IEnumerator delayForNewQuestion(float times)
    {
        yield return new WaitForSeconds(times); 
        // The model must advance before setupUI, or the labels would show the old question.
        Singleton<ViewModelGame2_1>.Instance.updateAndNextQuestion();
        setupUI();
    }


    public void onGameOver(bool isCompleteLevel)
    {
        // The model builds the game over strings from isCompleteLevel first, so updateTxtGameOver
        // copies the finished text.
        Singleton<ViewModelGame2_1>.Instance.updateGameOverText(isCompleteLevel);
        updateTxtGameOver();

        StartCoroutine(onDelayGameOver());

        if (isCompleteLevel)
        {
            Singleton<GameVocab2VocabManager>.Instance.AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundYes);
        }
        else
        {
            Singleton<GameVocab2VocabManager>.Instance.AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundHit2);
        }

    }

    private void updateTxtGameOver()
    {
        txtGameOver.text = Singleton<ViewModelGame2_1>.Instance.StrGameOverTxt;
        txtGameOverSummary.text = Singleton<ViewModelGame2_1>.Instance.StrGameOverScore;
        txtGameOverPercent.text = Singleton<ViewModelGame2_1>.Instance.StrGameOverPercent;
    }

    public void continueGame()
    {
        // Restarts play: resets the model and the mummy, then loads a question after 1.2 s.
        Singleton<ViewModelGame2_1>.Instance.initValue();
        Singleton<SpriteControllerGame2_1>.Instance.initPositionTinyMummy1();
       
        StartCoroutine(delayForNewQuestion(1.2f)); 
    }



    // Update is called once per frame
    void Update()
    {
        
    }
}
