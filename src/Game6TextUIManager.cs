/*
 * Shows the game 6 score and countdown, and saves each displayed score under the game 6 score key
 * so Game6Manager can reload it on every reset.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game6TextUIManager : Singleton<Game6TextUIManager>
{
    [SerializeField] private Text txtScore;
    [SerializeField] private Text txtTimes;

    public void updateTextScore(int score)
    {
        txtScore.text = "Score : " + score;

        // set score
        string gameID = "6";
        string key = PlayerPerfManager.KeyScore + gameID;
        // Saves on every display, so a score shown here is also the score restored on the next
        // reset.
        Singleton<PlayerPerfManager>.Instance.setInt(key, score);
    }

    public void updateTextTimes(float times)
    {
        // Rounds to two decimals; for example 17.4567 is shown as 17.46.
        string str = System.Math.Round(times, 2).ToString();
        txtTimes.text = "" + str;
    }
}
