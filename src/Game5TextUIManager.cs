/*
 * Writes the quiz's score, lives, progress and game-over texts to UI Text fields. It also persists
 * results through PlayerPerfManager: the score on every score update, and on a win a star rating
 * and possibly a new level unlock.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game5TextUIManager : Singleton<Game5TextUIManager> {

    public Text txtScore;
    public Text txtLife;
    public Text txtStatus;

    public Text txtGameOver;
    public Text txtGameOverSummary;
    public Text txtGameOverPercent;

    public void updateTextLife(int life) {
        this.txtLife.text = "x" + life;
    }

    public void updateTextScore(int score) {
        this.txtScore.text = "Score : " + score;
        // Saving here keeps the stored mode-5 score equal to whatever is displayed.
        string gamemode = 5 + "";
        string keyScore = PlayerPerfManager.KeyScore + gamemode;
        Singleton<PlayerPerfManager>.Instance.setInt(keyScore, score);
    }
    public void updateTextStatus(int correct, int total) {
        this.txtStatus.text = correct + "/" + total;
    }

    public void updateGameOverText(bool isGameClear, int gameCorrect, int gameWrong, int gameTotal) {
        int gameClear = PlayerPrefs.GetInt(PlayerPerfManager.KeyCurrentLevel);
        int gameMode = PlayerPrefs.GetInt(PlayerPerfManager.KeyCurrentSelectGame);
        int levelGameMax = Singleton<PlayerPerfManager>.Instance.getInt(PlayerPerfManager.KeyLevelGameMax + gameMode);

        Debug.Log("game clear : " + gameClear + " | " + gameMode + " | "
            + levelGameMax + " | gameCorrect : " + gameCorrect + " | gameWrong : " + gameWrong + " | gameTotal : " + gameTotal);

        // Integer addition runs before the string join, so the left side is the number of
        // questions answered, e.g. 20 correct and 2 wrong over 20 shows 22/20.
        txtGameOverSummary.text = gameCorrect + gameWrong + "/" + gameTotal;
        // Integer division truncates before the float conversion: 2 wrong of 20 gives 100 - 10 =
        // 90, and 1 wrong of 24 gives 100 - 4 = 96. A loss always shows 0.
        float percent = 100 - gameWrong * 100 / gameTotal;
        if (!isGameClear)
            percent = 0;
        this.txtGameOverPercent.text = string.Empty + percent;

        if (isGameClear) {
            int starlevel = 1;
            // Because percent is a whole number, 94 or more gives three stars, 85–93 gives two and
            // anything lower gives one; e.g. 90 gives two.
            if (percent >= 94) {
                starlevel = 3;
            } else if (percent >= 85 && percent <= 93) {
                starlevel = 2;
            } else {
                starlevel = 1;
            }

            Singleton<PlayerPerfManager>.Instance.setInt(PlayerPerfManager.KeyUnlockGame1StarLevel + "_" + gameMode + "_" + gameClear, starlevel);

            // Unlocks the next level only when the cleared level is the highest reached in this
            // mode, by storing level + 1 as the new maximum.
            if (gameClear == levelGameMax) {
                txtGameOver.text = "Game Clear!\n\nLevel " + (gameClear + 1) + " Has Been Unlocked!";
                Singleton<PlayerPerfManager>.Instance.setInt(PlayerPerfManager.KeyLevelGameMax + gameMode, gameClear + 1);
            } else {
                txtGameOver.text = "Game Clear!";
            }
        }
    }
}
