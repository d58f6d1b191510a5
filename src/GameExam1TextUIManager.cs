/*
 * Shows the quiz score and saves it as the best Exam1 score when it beats the stored one;
 * PlayerPrefs.GetInt returns 0 for an unset key, so the first positive score is saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameExam1TextUIManager : Singleton<GameExam1TextUIManager> {

    public Text txtScore;

    public void updateTextScore(int score) {
        txtScore.text = "Score : " + score;

        //check save data
        string subNameTestGame = "Exam1";
        string keyTestGame = PlayerPerfManager.KeyScore + subNameTestGame;

        int getTestGame = PlayerPrefs.GetInt(keyTestGame);

        if (score > getTestGame) {
            Singleton<PlayerPerfManager>.Instance.setInt(keyTestGame, score);
        }
    }

}
