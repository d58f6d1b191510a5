/*
 * Describes one word list: its file name, a display name and three per-game values. The per-game
 * values are kept as strings and start as "0".
 */
using UnityEngine;

public class VocabList : MonoBehaviour {

    string filename;
    string thainame;
    string isUseGame1 = "0";
    string isUseGame2 = "0";
    string isUseGame3 = "0";



    public string getStringName()
    {


        // Builds the label from Thainame plus Filename from its seventh character onward, in
        // parentheses. For example, Thainame "name" and Filename "abcdefWords" give "name
        // (Words)". A Filename shorter than 6 characters throws ArgumentOutOfRangeException, and a
        // null Filename throws NullReferenceException.
        string fullName = thainame + " (" + Filename.Substring(6) + ")";


        return fullName;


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

    public string Thainame
    {
        get
        {
            return thainame;
        }

        set
        {
            thainame = value;
        }
    }

    public string IsUseGame1
    {
        get
        {
            return isUseGame1;
        }

        set
        {
            isUseGame1 = value;
        }
    }

    public string IsUseGame2
    {
        get
        {
            return isUseGame2;
        }

        set
        {
            isUseGame2 = value;
        }
    }

    public string IsUseGame3
    {
        get
        {
            return isUseGame3;
        }

        set
        {
            isUseGame3 = value;
        }
    }
}
