/*
 * Holds one floating word and judges letter taps against it. getTextVocabToUnderLine builds two
 * strings of equal length, the spaced uppercase word and a matching blank pattern, and checkVocab
 * fills the blanks as letters match. A full match calls IncreateScoreAndDestroy. 0.1 s after each
 * tap, one word's waitForDecision turns the manager's shared per-tap count into either a wrong
 * guess or a score pop-up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnemyButtonScript : MonoBehaviour
{
    private string vocab;
    private string mean;

    [SerializeField]
    private UnityEngine.UI.Text txtUp;

    [SerializeField]
    private UnityEngine.UI.Text txtDown;

    [SerializeField]
    private UnityEngine.UI.Image imageSpeak;

    /// <summary>
    /// Set to VocabGameLength once no blanks remain, which triggers the solve; a solved word takes no
    /// more letters.
    /// </summary>
    private int countCorrect = 0;

    private int countWrong = 0;

    private int vocabGameLength;

    private List<string> listCorrect = new List<string>();

    /// <summary>
    /// Letters already scored for this word, so tapping a matched letter again gives no more
    /// points.
    /// </summary>
    private List<string> listWordAddScore = new List<string>();

    private bool isCanSpeak = true;

    /// <summary>
    /// Both start empty, and getTextVocabToUnderLine appends to them; spawnEnemy calls it once per
    /// word.
    /// </summary>
    private string initWord = string.Empty;

    private string initVocab = string.Empty;

    #region getter setter

    public string Vocab { get => vocab; set => vocab = value; }
    public string Mean { get => mean; set => mean = value; }
    public UnityEngine.UI.Text TxtUp { get => txtUp; set => txtUp = value; }
    public UnityEngine.UI.Text TxtDown { get => txtDown; set => txtDown = value; }
    public string InitVocab { get => initVocab; set => initVocab = value; }
    public string InitWord { get => initWord; set => initWord = value; }
    public int CountCorrect { get => countCorrect; set => countCorrect = value; }
    public int CountWrong { get => countWrong; set => countWrong = value; }
    public int VocabGameLength { get => vocabGameLength; set => vocabGameLength = value; }

    #endregion getter setter

    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }

    /// <summary>
    /// For cat, InitVocab becomes "C A T" and InitWord "_ _ _". Letters are separated by single
    /// spaces, so both strings have 2n − 1 characters and share positions. A space in the word
    /// stays a space in the pattern, and the pattern is what gets shown on screen.
    /// </summary>
    public string getTextVocabToUnderLine(string text)
    {
        vocabGameLength = text.Length;
        int lengthtxt = text.Length;

        char[] array = text.ToCharArray();
        for (int i = 0; i < lengthtxt; i++)
        {
            InitVocab += array[i].ToString().ToUpper();
            if(array[i] == ' ')
            {
                InitWord += " ";
            }
            else
            {
                InitWord += "_";
            }
            if (i != lengthtxt - 1)
            {
                InitVocab += " ";
                InitWord += " ";
            }
        }
        Debug.Log("initVocab : " + InitVocab + " | " + InitWord);
        return InitWord;
    }

    /// <summary>
    /// Modes 8 and 9 turn this off, which also makes OnSpeakClick silent.
    /// </summary>
    public void setShowSpeak(bool isShow)
    {
        isCanSpeak = isShow;
        imageSpeak.gameObject.SetActive(isShow);
    }

    public void OnSpeakClick(EnemyButtonScript obj)
    {
        if (isCanSpeak)
        {
            EasyTTSUtil.SpeechAdd(vocab);
        }
    }
    /// <summary>
    /// Letters come from the button labels, uppercase A to Z, so Vocab is uppercased first. A hit
    /// raises the manager's per-tap count, shared by all words, and copies the letter into every
    /// matching position of InitWord: with "C A T", tapping A turns "_ _ _" into "_ A _". A miss
    /// only raises CountWrong, which here just logs at 7; lives are charged through
    /// waitForDecision.
    /// </summary>
    public void checkVocab(string searchChar)
    {
        if (CountCorrect >= VocabGameLength)
        {
            return;
        }
        Vocab = Vocab.ToUpper();
        string txt = InitWord;
        if (vocab.Contains(searchChar))
        {
            //check is correct in roll
            Singleton<Game2Manager>.Instance.CountIsCorrectRound++;

            //set alphabet is Correct in round of this object
            if (!listCorrect.Contains(searchChar))
            {
                listCorrect.Add(searchChar);
            }

            //check correct from alpabet
            txt = string.Empty;
            char[] arrayVocab = initVocab.ToCharArray();
            char[] arrayIntW = InitWord.ToCharArray();
            for (int x = 0; x < InitVocab.Length; x++)
            {
                if (searchChar == arrayVocab[x].ToString())
                {
                    arrayIntW[x] = char.Parse(searchChar);
                }
                else
                {
                    if(arrayVocab[x] == ' ')
                    {
                        arrayIntW[x] = ' ';
                    }
                }
                txt += arrayIntW[x].ToString();
                InitWord = txt;
            }
        }
        else
        {
            CountWrong++;
        }

        //check is correct all alphabet in vocab
        if (InitWord.IndexOf('_') == -1)
        {
            CountCorrect = VocabGameLength;
        }

        TxtUp.text = InitWord;
        if (CountWrong >= 7)
        {
            Debug.Log("exceed 7 word guess");
        }
        if (CountCorrect >= VocabGameLength)
        {
            Debug.Log("kill vocab");
            Singleton<Game2Manager>.Instance.IncreateScoreAndDestroy(this);
        }

        StartCoroutine(waitForDecision(searchChar));

    }

    /// <summary>
    /// Of all the words checking this tap, the first to run after 0.1 s that holds the letter, or
    /// the first at all when no word matched, sees IsClickButton false, claims the tap and judges it
    /// once. If no word matched, it counts a wrong guess; otherwise it queues a 10-point pop-up at
    /// this word when the letter is new for it. The shared count is then zeroed for the next tap.
    /// </summary>
    private IEnumerator waitForDecision(string search)
    {
        yield return new WaitForSeconds(0.1f);
        if (!Singleton<Game2Manager>.Instance.IsClickButton && (Singleton<Game2Manager>.Instance.CountIsCorrectRound == 0 || Vocab.Contains(search)))
        {
            Singleton<Game2Manager>.Instance.IsClickButton = true;
            Debug.Log("countCorrect : " + CountCorrect + " | wrong : " + CountWrong + " | gameEnd : " + VocabGameLength + " | countIsCorrectRound : " + Singleton<Game2Manager>.Instance.CountIsCorrectRound);
            if (Singleton<Game2Manager>.Instance.CountIsCorrectRound == 0)
            {
                Singleton<Game2Manager>.Instance.DecreaseGuess();
                Singleton<Game2Manager>.Instance.AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundWrong);
            }
            else if (!listWordAddScore.Contains(search))
            {
                listWordAddScore.Add(search);

                Singleton<Game2Manager>.Instance.PopScoreText(this.gameObject.transform.localPosition);
                Singleton<Game2Manager>.Instance.AudioSource.PlayOneShot(Singleton<SoundManager>.Instance.SoundCorrect);
            }
            Singleton<Game2Manager>.Instance.CountIsCorrectRound = 0;
        }
    }
}
