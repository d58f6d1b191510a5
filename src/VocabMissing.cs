/*
 * Holds one fill-in quiz item, with every part kept as a string. The parts are a question, four
 * choices, the answer, an id, a full question and a meaning, each read and written through a
 * property without checks.
 */
using UnityEngine;

public class VocabMissing : MonoBehaviour {

    string question;  // = question
    string choice1; // = choice 1..
    string choice2;
    string choice3;
    string choice4;
    /// <summary>
    /// Holds the number of the correct choice as text, "1" to "4", or "0" when there is no answer.
    /// Nothing here parses or checks it, so callers must compare it as a string or convert it
    /// themselves.
    /// </summary>
    string answer;  // = choice no... 1..4  or 0 for not ans.
    string id;
    string fullquestion; // = full question
    string mean;   


    public string Question
    {
        get
        {
            return question;
        }

        set
        {
            question = value;
        }
    }

    public string Choice1
    {
        get
        {
            return choice1;
        }

        set
        {
            choice1 = value;
        }
    }

    public string Choice2
    {
        get
        {
            return choice2;
        }

        set
        {
            choice2 = value;
        }
    }

    public string Choice3
    {
        get
        {
            return choice3;
        }

        set
        {
            choice3 = value;
        }
    }

    public string Choice4
    {
        get
        {
            return choice4;
        }

        set
        {
            choice4 = value;
        }
    }

    public string Answer
    {
        get
        {
            return answer;
        }

        set
        {
            answer = value;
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

    public string Fullquestion
    {
        get
        {
            return fullquestion;
        }

        set
        {
            fullquestion = value;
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
}
