/*
 * Writes the score, lives, progress and game-over texts for the bird game and saves results: every
 * score update is stored, and a cleared round stores a star rating and may unlock the next level.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game3TextUIManager : Singleton<Game3TextUIManager>
{
    [SerializeField]
    private Text txtScore;

    [SerializeField]
    private Text txtLife;

    [SerializeField]
    private Text txtGameStatus;

    [SerializeField]
    private Text txtGameOver;

    [SerializeField]
    private Text txtGameOverSummary;

    [SerializeField]
    private Text txtGameOverPercent;

    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }

    public void updateTextScore(int score)
    {
        txtScore.text = "Score : " + score;

        // Uses the same key suffix rule as Game3Manager.initValue, so the saved score is what the
        // next round starts from.
        int gameidselect = PlayerPrefs.GetInt(PlayerPerfManager.KeyCurrentSelectGame);
        string activity = string.Empty;
        if (gameidselect >= 10 && gameidselect <= 14)
        {
            activity = "3";
        }
        Singleton<PlayerPerfManager>.Instance.setInt(PlayerPerfManager.KeyScore + activity, score);
    }

    public void updateTextLife(int life)
    {
        txtLife.text = "x" + life;
    }

    public void updateTextGameStatus(int correct, int total)
    {
        txtGameStatus.text = (correct) + "/" + (total);
    }

    public void updateGameOverText(bool isGameClear, int gameCorrect, int gameWrong, int gameTotal)
    {
        int gameLevel = PlayerPrefs.GetInt(PlayerPerfManager.KeyCurrentLevel);
        int gameidselect = PlayerPrefs.GetInt(PlayerPerfManager.KeyCurrentSelectGame);
        int max = Singleton<PlayerPerfManager>.Instance.getInt(PlayerPerfManager.KeyLevelGameMax + gameidselect);

        Debug.Log("game clear : " + gameLevel + " | " + gameidselect + " | " + max + " | gameCorrect : " + gameCorrect + " | gameWrong : " + gameWrong + " | gameTotal : " + gameTotal);
        // Answered count, correct plus wrong, over the total.
        txtGameOverSummary.text = (gameCorrect + gameWrong) + "/" + (gameTotal);

        // Integer division happens before the float assignment. With a total of 14, no wrong
        // answers give 100 and three stars, one gives 92 and two stars, and three give 78 and one
        // star.
        float percent = 100 * (gameTotal - gameWrong) / gameTotal;
        // A lost round shows 0 and saves no stars and no unlock.
        if (!isGameClear)
        {
            percent = 0;
        }

        txtGameOverPercent.text = string.Empty + percent;
        if (isGameClear)
        {
            int star = 1;
            if (percent >= 94)
            {
                star = 3;
            }
            else if (percent >= 85 && percent <= 93)
            {
                star = 2;
            }
            else
            {
                star = 1;
            }

            // One star value per game id and level; a later clear overwrites it.
            Singleton<PlayerPerfManager>.Instance.setInt(PlayerPerfManager.KeyUnlockGame1StarLevel + "_" + gameidselect + "_" + gameLevel, star);

            // set level complete game
            if (gameLevel == max)
            {
                // Clearing the highest unlocked level raises the stored maximum by one; replaying
                // a lower level leaves the maximum unchanged.
                txtGameOver.text = "Game Clear!\n\nLevel " + (gameLevel + 1) + " Has Been Unlocked!";
                Singleton<PlayerPerfManager>.Instance.setInt(PlayerPerfManager.KeyLevelGameMax + gameidselect, gameLevel + 1);
            }
            else
            {
                txtGameOver.text = "Game Clear!";
            }
        }
    }
}
