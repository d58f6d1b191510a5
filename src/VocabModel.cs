/*
 * Holds one vocabulary word: an id, the word, its meaning, a remember text, the file it came from
 * and an answer value. All are kept as strings behind plain properties.
 */
using UnityEngine;

public class VocabModel : MonoBehaviour {

    string id;
    string vocab;
    string mean;
    string remember;
    string filename;
    /// <summary>
    /// Starts as null, unlike the "0" defaults in VocabList, and nothing here sets it. Code that
    /// reads IsAnswer must therefore handle null.
    /// </summary>
    string isAnswer;

    public string IsAnswer
    {
        get
        {
            return isAnswer;
        }

        set
        {
            isAnswer = value;
        }
    }

    public string Id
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

    public string Vocab
    {
        get
        {
            return vocab;
        }

        set
        {
            vocab = value;
        }
    }

    public string Mean
    {
        get
        {
            return mean;
        }

        set
        {
            mean = value;
        }
    }

    public string Remember
    {
        get
        {
            return remember;
        }

        set
        {
            remember = value;
        }
    }

    public string Filename
    {
        get
        {
            return filename;
        }

        set
        {
            filename = value;
        }
    }
}
