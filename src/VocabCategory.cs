/*
 * Holds one vocabulary category: the name of its word file, a display name and a numeric id. These
 * are set through the constructor or through the properties.
 */
using UnityEngine;

public class VocabCategory : MonoBehaviour {

   string vocabFileName;
   string cate_name;
   int  id;

    /// <summary>
    /// Copies all three arguments into the fields unchanged. A null file name or category name is
    /// stored as it is.
    /// </summary>
    public VocabCategory(string vocabFileName,string cate_name,int id)
    {

        this.vocabFileName = vocabFileName;
        this.cate_name = cate_name;
        this.id = id;
    }

    public string VocabFileName
    {
        get
        {
            return vocabFileName;
        }

        set
        {
            vocabFileName = value;
        }
    }

    public string Cate_name
    {
        get
        {
            return cate_name;
        }

        set
        {
            cate_name = value;
        }
    }

    public int Id
    {
        get
        {
            return id;
        }

        set
        {
            id = value;
        }
    }

    /// <summary>
    /// The category ids run from 1 for VOCAB_CATEGORY_VERB600 to 26 for VOCAB_CATEGORY_CONJUNCTION
    /// with no gaps or repeats. They are static fields, not constants, so their values can be
    /// reassigned at run time.
    /// </summary>
    public static int VOCAB_CATEGORY_VERB600 =1;
    public static int VOCAB_CATEGORY_LONGMAN2000 = 2;
    public static int VOCAB_CATEGORY_NOUN = 3;
    public static int VOCAB_CATEGORY_ABBREVIATION = 4;
    public static int VOCAB_CATEGORY_ADJECTIVE = 5;
    public static int VOCAB_CATEGORY_ADVERB = 6;
    public static int VOCAB_CATEGORY_AUXILIARIES =7;
    public static int VOCAB_CATEGORY_CU_TEP = 8;
    public static int VOCAB_CATEGORY_GRE = 9;
    public static int VOCAB_CATEGORY_IDIUM = 10;
    public static int VOCAB_CATEGORY_INTERJECTION = 11;
    public static int VOCAB_CATEGORY_OFTEN_USED = 12;
    public static int VOCAB_CATEGORY_OPPOSITE1 =13;
    public static int VOCAB_CATEGORY_OPPOSITE2 = 14;
    public static int VOCAB_CATEGORY_PHRASAL_VERBS = 15;
    public static int VOCAB_CATEGORY_PREFIX = 16;
    public static int VOCAB_CATEGORY_PREPOSITION = 17;
    public static int VOCAB_CATEGORY_PRONOUCE  =  18;
    public static int VOCAB_CATEGORY_SAT = 19;
    public static int VOCAB_CATEGORY_SLANG = 20;
    public static int VOCAB_CATEGORY_SUFFIX = 21;
    public static int VOCAB_CATEGORY_SYNONYMS = 22;
    public static int VOCAB_CATEGORY_TOEFL = 23;
    public static int VOCAB_CATEGORY_VERB = 24;
    public static int VOCAB_CATEGORY_VERB_TENSE = 25;
    public static int VOCAB_CATEGORY_CONJUNCTION = 26;


    
    
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
