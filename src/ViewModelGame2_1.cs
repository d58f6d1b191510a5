/*
 * Holds the state and display strings for a two-choice vocabulary quiz round. Start initializes
 * text-to-speech, records the starting life, reads the chosen mode codes (or defaults) and builds
 * the first question. setupQuestion draws words from VocabManager, fills the question, choice and
 * answer strings, and either speaks the word or hides the speak button, depending on the mode.
 * onClickCheckAnswer judges a tap, reports the result to ViewControllerGame2_1 and
 * SpriteControllerGame2_1, and blocks further taps until the next setupQuestion. Score, life and
 * the correct and wrong counts change through separate public methods, and updateGameOverText
 * turns them into the end-of-game strings.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ViewModelGame2_1 : Singleton<ViewModelGame2_1>
{
    /// <summary>
    /// The mode codes fall in separate ranges: choice types 1–3, speak types 11–12 and question
    /// types 21–25. SelectVocabCategoryManager stores these values, and this class compares against
    /// them.
    /// </summary>
    public static int TYPE_CHOICE_VOCAB = 1;
    public static int TYPE_CHOICE_MEAN = 2;
    public static int TYPE_CHOICE_MISSING_WORD = 3;

    public static int TYPE_SPEAK_QUESTION = 11;
    public static int TYPE_SPEAK_ANSWER = 12;

    public static int TYPE_QUESTION_VOCAB = 21;
    public static int TYPE_QUESTION_MEAN = 22;
    public static int TYPE_QUESTION_LISTEN_VOCAB_CHOOSE_VOCAB = 23;
    public static int TYPE_QUESTION_LISTEN_VOCAB_CHOOSE_MEAN = 24;
    public static int TYPE_QUESTION_VOCAB_MISSING = 25;

    private string strQuestion;
    private string strChoice1;
    private string strChoice2;
    private string strAnswerVocab;
    private string strIsAnswer;
    private string strAnswerMean;
    private string strLife;
    private string strFullQuestion;

    private string strIsAnswerChoice1;
    private string strIsAnswerChoice2;
    private string strScore;
    private string strStatus;

    private int currentChoiceType;
    private int currentSpeakChoiceType;
    private int currentQuestionType;

    /// <summary>
    /// Holds the words drawn for the current question; only the first two entries fill the choice
    /// buttons.
    /// </summary>
    private List<VocabModel> listVocab;

    /// <summary>
    /// A running total that setGameScore adds to; it is shown as StrScore when the next question is
    /// built.
    /// </summary>
    private float score;
    private float countWrong;
    private int countCorrect;
    private bool isGameOver;

    private string strGameOverTxt;
    private string strGameOverScore;
    private string strGameOverPercent;

	private VocabMissing vocabMissing;

	/// <summary>
	/// The number of words requested per question; the switch in setupQuestion uses indexes 0 and 1
	/// for the two choices.
	/// </summary>
	[SerializeField]
	int vocabSize = 2;
    [SerializeField]
    int sizeQuestion = 15;

    [SerializeField]
    private int life = 4;
    /// <summary>
    /// A copy of the inspector life, taken in Start so initValue can restore it for a new round.
    /// </summary>
    private int startLife;

    /// <summary>
    /// Gates taps: it is cleared after an answer is judged and set again by setupQuestion.
    /// </summary>
    private bool isCanClick = true;
    void Start()
    {
        // Text-to-speech is initialized with the en-US locale before setupQuestion can queue
        // speech. initValue must run before setupQuestion because the question and choice strings
        // depend on the current mode codes.
        EasyTTSUtil.Initialize("en-US");
        startLife = life;
        initValue();
        setupQuestion();
    }
    public void initValue()
    {
        score = 0.0f;
        CountCorrect = 0;
        life = startLife;
        countCorrect = 0;
        countWrong = 0;
        isGameOver = false;

        // When there is no SelectVocabCategoryManager instance, a fixed category is used with the
        // vocab-question, meaning-choice, speak-question mode. Here the category is selected
        // before initBasicVocabCategory runs, which is the reverse of the order in
        // SelectVocabCategoryManager.Start.
        if (SelectVocabCategoryManager.Instance == null)
        {
            VocabManager.Instance.selectVocabCategory("vocab_Verb600");
            VocabManager.Instance.initBasicVocabCategory();

            CurrentChoiceType = TYPE_CHOICE_MEAN;
            CurrentSpeakChoiceType = TYPE_SPEAK_QUESTION;
            CurrentQuestionType = TYPE_QUESTION_VOCAB;
        }
        else
        {
            // Copies the codes stored by SelectVocabCategoryManager.onClickSelectGameQuestionType;
            // that object persists across the scene load.
            CurrentChoiceType = SelectVocabCategoryManager.Instance.GameSelectChoiceType;
            CurrentSpeakChoiceType = SelectVocabCategoryManager.Instance.GameSelectSpeakChoiceType;
            CurrentQuestionType = SelectVocabCategoryManager.Instance.GameSelectQuestionType;
        }
        
    }
    public void updateAndNextQuestion()
    {
        setupQuestion();
    }
    /// <summary>
    /// Rebuilds every string for the next question. It re-enables tapping and passes false with
    /// TYPE_BT_CHOICE_ALL to disableButton.
    /// </summary>
    void setupQuestion()
    {
        IsCanClick = true;
        listVocab = VocabManager.Instance.getVocabRandomWithSize(vocabSize);
        SpriteControllerGame2_1.Instance.disableButton(false,currentQuestionType, SpriteControllerGame2_1.TYPE_BT_CHOICE_ALL);
        
        // Both status strings use values from before this question; for example, 3 correct in a
        // 15-question round gives "3/15".
        strScore = "Score : " + score;
        strStatus = CountCorrect + "/" + SizeQuestion;

        strLife = "Life : " + life;

        //for missing words
		vocabMissing = VocabManager.Instance.getMissingWordVocab(2);
        // In ordinary modes, the word whose IsAnswer is "1" supplies the answer, meaning and
        // question. In the missing-word mode, every pass writes the same values from vocabMissing,
        // so the drawn words only supply the IsAnswer flags.
        for (int i = 0; i < listVocab.Count; i++)
        {
            
            
            VocabModel model = listVocab[i];
			switch (i)
			{
			    case 0:
				StrChoice1 = getStringChoice(model, 1);
					strIsAnswerChoice1 = model.IsAnswer;
				break;
			    case 1:
				StrChoice2 = getStringChoice(model, 2);
					strIsAnswerChoice2 = model.IsAnswer;
                break;
                // Cases 2 and 3 fill no choice, so any word past the first two is not shown.
                case 2:

                break;
            case 3:

                break;
            }

            if(CurrentQuestionType != TYPE_QUESTION_VOCAB_MISSING)
            {
                if (model.IsAnswer == "1")
                {
                    StrAnswerVocab = model.Vocab;
                    StrAnswerMean = model.Mean;
                    StrIsAnswer = model.IsAnswer;
                    StrQuestion = getStringQuestion(model);
                    Debug.Log("AnserVocab = " + strAnswerVocab);

                }
            }
            else
            {
                StrAnswerVocab = vocabMissing.Answer;
                // Joins the full question and its meaning with a fixed separator word to form the
                // answer-meaning string.
                StrAnswerMean = vocabMissing.Fullquestion + " คือ "+ vocabMissing.Mean;
                StrFullQuestion = vocabMissing.Fullquestion;
                StrQuestion = getStringQuestion(model);
                
            }

        }


        // The answer word is spoken only in the speak-question mode, which also shows the replay
        // button.
        if (CurrentSpeakChoiceType == TYPE_SPEAK_QUESTION)
        {
            StartCoroutine(onSpeakVocab());
            GameVocab2VocabManager.Instance.showBtSpeak(true);
        }
        else
        {
            GameVocab2VocabManager.Instance.showBtSpeak(false);
        }
    }


    IEnumerator onSpeakVocab()
    {
        // WaitForSeconds uses scaled time, which GameVocab2VocabManager sets to 1.
        yield return new WaitForSeconds(0.1f);
        EasyTTSUtil.SpeechAdd(strAnswerVocab);
    }
    /// <summary>
    /// Adds to the score rather than replacing it; for example, two calls with 10 leave 20.
    /// </summary>
    public void setGameScore(float score)
    {
        this.score += score;
    }
    /// <summary>
    /// Adds the given amount to CountCorrect; the status string picks it up on the next
    /// setupQuestion.
    /// </summary>
    public void setGameStatus(int status)
    {
        CountCorrect += (status);
        
    }
    /// <summary>
    /// The life text is updated only while life stays at 0 or above, so once life drops to -1 the
    /// last shown text remains "Life : 0".
    /// </summary>
    public void updateLife()
    {
        Life--;
        if (Life >= 0)
        {
            StrLife = "Life : " + Life;
        }
    }
    public void onClickCheckAnswer(string MyIsAnswer, int whichBt, string textMyAnswer)
    {
        // Taps are ignored after game over, or once a tap has already been judged for this
        // question.
        if (!ViewModelGame2_1.Instance.isGameOver && ViewModelGame2_1.Instance.IsCanClick)
        {
            bool isCorrectAnswer = false;
            // The missing-word mode compares the tapped button's text with the answer word. Other
            // modes rely on the IsAnswer flag passed in, where "1" means correct.
            if(currentQuestionType == TYPE_QUESTION_VOCAB_MISSING)
            {
                if (textMyAnswer == StrAnswerVocab)
                {
                    isCorrectAnswer = true;
                }
            }
            else
            {
                if (MyIsAnswer == "1")
                {
                    isCorrectAnswer = true;
                    

                }
            }

            

            int whichBTDisable = whichBt;
            if (isCorrectAnswer)
            {
                SpriteControllerGame2_1.Instance.FlappyAttack();
                ViewControllerGame2_1.Instance.onCorrectAnswer();
                
            }
            else
            {
                CountWrong += 1;
                ViewControllerGame2_1.Instance.onInCorrectAnswer();

                // On a wrong tap, the other button's code is passed to disableButton; on a correct
                // tap, the tapped button's code is passed.
                if(whichBt == SpriteControllerGame2_1.TYPE_BT_CHOICE1)
                {
                    whichBTDisable = SpriteControllerGame2_1.TYPE_BT_CHOICE2;
                }
                else
                {
                    whichBTDisable = SpriteControllerGame2_1.TYPE_BT_CHOICE1;
                }
            }
			Debug.Log("My answer is = " + MyIsAnswer);
            ViewModelGame2_1.Instance.IsCanClick = false;
            SpriteControllerGame2_1.Instance.disableButton(true, ViewModelGame2_1.Instance.CurrentQuestionType, whichBTDisable);
        }
        else
        {
            Debug.Log("My answer is game over = " + MyIsAnswer + " | " + ViewModelGame2_1.Instance.isGameOver);
        }

        
    }

    /// <summary>
    /// Picks the prompt by question type. The two listening types show a fixed instruction. Any
    /// other type, including the missing-word type, uses vocabMissing.Question, so vocabMissing
    /// must be set first, as setupQuestion does.
    /// </summary>
    string getStringQuestion(VocabModel model)
    {
        string strQ = string.Empty;
        if(CurrentQuestionType == TYPE_QUESTION_VOCAB)
        {
            strQ = model.Vocab+"?";
        }
        else if(CurrentQuestionType == TYPE_QUESTION_MEAN)
        {
            strQ = model.Mean;
        }
        else if (CurrentQuestionType == TYPE_QUESTION_LISTEN_VOCAB_CHOOSE_VOCAB)
        {
            strQ = "เลือกคำศัพท์ที่ได้ยิน";
        }
        else if (CurrentQuestionType == TYPE_QUESTION_LISTEN_VOCAB_CHOOSE_MEAN)
        {
            strQ = "เลือกความหมายของคำศัพท์ที่ได้ยิน";
        }
        else
        {
            strQ = vocabMissing.Question;
        }
        return strQ;
    }
    /// <summary>
    /// Picks the choice text by choice type; the missing-word choice type uses pos to choose
    /// between vocabMissing.Choice1 and Choice2.
    /// </summary>
    string getStringChoice(VocabModel model, int pos)
    {
        string strQ = string.Empty;
        if (CurrentChoiceType == TYPE_CHOICE_VOCAB)
        {
            strQ = model.Vocab;
        }
        else if(CurrentChoiceType == TYPE_CHOICE_MEAN)
        {
            strQ = model.Mean;
        }
        else
        {
            if(pos == 1)
            {
                strQ = vocabMissing.Choice1;
            }else
            {
                strQ = vocabMissing.Choice2;
            }
        }
        return strQ;
    }

    public void updateGameOverText(bool isGameClear)
    {
        // The score string counts answered questions; for example, 12 correct and 3 wrong gives
        // "15/15".
        strGameOverScore = (CountCorrect + CountWrong) +"/"+ SizeQuestion;

        // For example, 12 correct and 3 wrong gives round(100 × 12 / 15) = 80. When isGameClear is
        // false, the percentage is forced to 0.
        float w = Mathf.Round(100.0f * CountCorrect / (CountCorrect + CountWrong));

        if (!isGameClear)
        {
            w = 0;

        }

        strGameOverPercent = ""+(w);
        if (isGameClear)
        {
            strGameOverTxt = "Game Clear";
        }
        else
        {
            strGameOverTxt = "Game Over";
        }
    }


	// Update is called once per frame
	void Update () 
	{
		
	}

    public string StrQuestion
    {
        get
        {
            return strQuestion;
        }

        set
        {
            strQuestion = value;
        }
    }

    public string StrChoice1
    {
        get
        {
            return strChoice1;
        }

        set
        {
            strChoice1 = value;
        }
    }

    public string StrChoice2
    {
        get
        {
            return strChoice2;
        }

        set
        {
            strChoice2 = value;
        }
    }

    public string StrAnswerVocab
    {
        get
        {
            return strAnswerVocab;
        }

        set
        {
            strAnswerVocab = value;
        }
    }

    public string StrIsAnswer
    {
        get
        {
            return strIsAnswer;
        }

        set
        {
            strIsAnswer = value;
        }
    }

    public string StrAnswerMean
    {
        get
        {
            return strAnswerMean;
        }

        set
        {
            strAnswerMean = value;
        }
    }

    public string StrScore
    {
        get
        {
            return strScore;
        }

        set
        {
            strScore = value;
        }
    }

    public string StrStatus
    {
        get
        {
            return strStatus;
        }

        set
        {
            strStatus = value;
        }
    }

    public string StrIsAnswerChoice1
    {
        get
        {
            return strIsAnswerChoice1;
        }

        set
        {
            strIsAnswerChoice1 = value;
        }
    }

    public string StrIsAnswerChoice2
    {
        get
        {
            return strIsAnswerChoice2;
        }

        set
        {
            strIsAnswerChoice2 = value;
        }
    }

    public int CountCorrect
    {
        get
        {
            return countCorrect;
        }

        set
        {
            countCorrect = value;
        }
    }

    public int Life
    {
        get
        {
            return life;
        }

        set
        {
            life = value;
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

    public bool IsCanClick
    {
        get
        {
            return isCanClick;
        }

        set
        {
            isCanClick = value;
        }
    }

    public int SizeQuestion
    {
        get
        {
            return sizeQuestion;
        }

        set
        {
            sizeQuestion = value;
        }
    }

    public int CurrentChoiceType
    {
        get
        {
            return currentChoiceType;
        }

        set
        {
            currentChoiceType = value;
        }
    }

    public int CurrentSpeakChoiceType
    {
        get
        {
            return currentSpeakChoiceType;
        }

        set
        {
            currentSpeakChoiceType = value;
        }
    }

    public int CurrentQuestionType
    {
        get
        {
            return currentQuestionType;
        }

        set
        {
            currentQuestionType = value;
        }
    }

    public string StrLife
    {
        get
        {
            return strLife;
        }

        set
        {
            strLife = value;
        }
    }

    public float CountWrong
    {
        get
        {
            return countWrong;
        }

        set
        {
            countWrong = value;
        }
    }

    public string StrGameOverTxt
    {
        get
        {
            return strGameOverTxt;
        }

        set
        {
            strGameOverTxt = value;
        }
    }

    public string StrGameOverScore
    {
        get
        {
            return strGameOverScore;
        }

        set
        {
            strGameOverScore = value;
        }
    }

    public string StrGameOverPercent
    {
        get
        {
            return strGameOverPercent;
        }

        set
        {
            strGameOverPercent = value;
        }
    }

    public string StrFullQuestion
    {
        get
        {
            return strFullQuestion;
        }

        set
        {
            strFullQuestion = value;
        }
    }
}
