/*
 * Runs the category-selection screen and also carries the player's chosen quiz mode into the
 * practice scene. Start keeps one persistent instance, builds one button per vocabulary category,
 * and removes leftover objects from other screens. Picking a category passes its file name to
 * VocabManager and switches to the question-type panel. Picking a type stores three mode codes,
 * which ViewModelGame2_1.initValue reads after GamePractice1 loads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SelectVocabCategoryManager : Singleton<SelectVocabCategoryManager> {

    [SerializeField]
    private GameObject btVocabCategory;

    [SerializeField]
    private GameObject parent;

    [SerializeField]
    private GameObject panelGameQuestionType;
    private GUIAnimFREE panelGameQuestionTypeAnim;
    [SerializeField]
    private GameObject panelScrollVocabCategory;
    [SerializeField]
    private GameObject txtLoading;
    private VocabList selectVocabCategoryFileName;


    private List<VocabList> listVocab;


    /// <summary>
    /// These mode codes stay 0 until onClickSelectGameQuestionType sets them.
    /// </summary>
    private int gameSelectQuestionType;
    private int gameSelectSpeakChoiceType;
    private int gameSelectChoiceType;

    
    void Awake()
    {

    }
	// Use this for initialization
	void Start () {

        GUIAnimSystemFREE.Instance.m_AutoAnimation = true;
        // If a different instance already exists, its object is destroyed, so this newest copy is
        // the one kept. DontDestroyOnLoad then lets it outlive the scene change, so its mode codes
        // can still be read.
        if (Instance != this)
        {
            Destroy(Instance.gameObject);
        }
        DontDestroyOnLoad(gameObject);

        panelGameQuestionTypeAnim = panelGameQuestionType.GetComponent<GUIAnimFREE>();
        // The basic categories are initialized before the list is fetched from VocabManager.
        VocabManager.Instance.initBasicVocabCategory();

        listVocab = VocabManager.Instance.getListGameVocabCagegory();

        for (int i = 0; i < listVocab.Count; i++)
        {
            string fileName = listVocab[i].Filename;
            string strName = listVocab[i].Thainame;

            GameObject btn = Instantiate(btVocabCategory);
            Text text = btn.GetComponentInChildren<Text>();
            text.text = strName;

            // The text object's name carries the category file name. onClickSelectVocab reads it
            // back through txt.name, so the button's click event must pass this Text.
            text.name = fileName;
            // Passing false for worldPositionStays keeps the prefab's local layout under the
            // parent instead of keeping its world position.
            btn.transform.SetParent(parent.transform, false);

            btn.GetComponent<GUIAnimFREE>().MoveIn(GUIAnimSystemFREE.eGUIMove.Self);
        }

        GameObject m1 = GameObject.Find("Game2Menu");
        if (m1 != null)
        {
            Destroy(m1);
        }
        GameObject m2 = GameObject.Find("GamePractice1Manager");
        if (m2 != null)
        {
            Destroy(m2);
        }

        GameAdsManager.Instance.showBanner();

    }

    public int GameSelectQuestionType
    {
        get
        {
            return gameSelectQuestionType;
        }

        set
        {
            gameSelectQuestionType = value;
        }
    }

    public int GameSelectSpeakChoiceType
    {
        get
        {
            return gameSelectSpeakChoiceType;
        }

        set
        {
            gameSelectSpeakChoiceType = value;
        }
    }

    public int GameSelectChoiceType
    {
        get
        {
            return gameSelectChoiceType;
        }

        set
        {
            gameSelectChoiceType = value;
        }
    }

    // Update is called once per frame
    void Update () {
		
	}

    public void onClickBack()
    {
        // This load is synchronous, unlike the async loads used elsewhere.
        SceneManager.LoadScene("Game2Menu");
    }

    public void onClickSelectVocab(Text txt)
    {

        // The category is chosen in VocabManager before the type panel appears, and the scroll
        // list is hidden so only the type panel is shown.
        VocabManager.Instance.selectVocabCategory(txt.name);
        panelGameQuestionType.SetActive(true);
        panelGameQuestionTypeAnim.MoveIn(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
        panelScrollVocabCategory.SetActive(false);
        GameAdsManager.Instance.showFullScreenMod();

    }

    /// <summary>
    /// Maps button codes 1–5 to a question, choice and speak triple. For example, code 2 gives
    /// question 22 (meaning), choice 1 (vocab) and speak 12 (answer). Any other code leaves the
    /// previous triple in place, or zeros on first use.
    /// </summary>
    public void onClickSelectGameQuestionType(int type)
    {
        if(type == 1)
        {
            GameSelectQuestionType = ViewModelGame2_1.TYPE_QUESTION_VOCAB;
            GameSelectChoiceType = ViewModelGame2_1.TYPE_CHOICE_MEAN;
            GameSelectSpeakChoiceType = ViewModelGame2_1.TYPE_SPEAK_QUESTION;
        }
        else if(type == 2)
        {
            GameSelectQuestionType = ViewModelGame2_1.TYPE_QUESTION_MEAN;
            GameSelectChoiceType = ViewModelGame2_1.TYPE_CHOICE_VOCAB;
            GameSelectSpeakChoiceType = ViewModelGame2_1.TYPE_SPEAK_ANSWER;
        }else if(type == 3)
        {
            GameSelectQuestionType = ViewModelGame2_1.TYPE_QUESTION_LISTEN_VOCAB_CHOOSE_VOCAB;
            GameSelectChoiceType = ViewModelGame2_1.TYPE_CHOICE_VOCAB;
            GameSelectSpeakChoiceType = ViewModelGame2_1.TYPE_SPEAK_QUESTION;
        }
        else if (type == 4)
        {
            GameSelectQuestionType = ViewModelGame2_1.TYPE_QUESTION_LISTEN_VOCAB_CHOOSE_MEAN;
            GameSelectChoiceType = ViewModelGame2_1.TYPE_CHOICE_MEAN;
            GameSelectSpeakChoiceType = ViewModelGame2_1.TYPE_SPEAK_QUESTION;
        }else if(type == 5)
        {
            GameSelectQuestionType = ViewModelGame2_1.TYPE_QUESTION_VOCAB_MISSING;
            GameSelectChoiceType = ViewModelGame2_1.TYPE_CHOICE_MISSING_WORD;
            GameSelectSpeakChoiceType = ViewModelGame2_1.TYPE_SPEAK_ANSWER;
        }
        // The loading text is shown while GamePractice1 loads asynchronously, and the banner is
        // hidden before the full-screen ad request.
        panelGameQuestionType.SetActive(false);
        txtLoading.SetActive(true);
        SceneManager.LoadSceneAsync("GamePractice1");
        GameAdsManager.Instance.hideBanner();
        GameAdsManager.Instance.showFullScreenMod();
    }
}
