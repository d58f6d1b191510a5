/*
 * Writes the game's numbers into the screen texts and, on game over, records progress. Showing a
 * score also saves it to PlayerPrefs. The game-over text stores stars and unlocks the next level
 * when the played level is the highest unlocked.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game2TextUIManager : Singleton<Game2TextUIManager>
{
    [SerializeField]
    private UnityEngine.UI.Text txtGuess;

    [SerializeField]
    private UnityEngine.UI.Text txtHearth;

    [SerializeField]
    private UnityEngine.UI.Text txtScore;

    [SerializeField]
    private UnityEngine.UI.Text txtTimes;

    [SerializeField]
    private UnityEngine.UI.Text txtGameStatus;

    [SerializeField]
    private UnityEngine.UI.Text txtGameOver;

    [SerializeField]
    private UnityEngine.UI.Text txtGameOverScoreSummary;

    [SerializeField]
    private UnityEngine.UI.Text txtGameOverTotalScore;

    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }

    public void updateTextGuess(string text)
    {
        txtGuess.text = text;
    }

    public void updateTextLife(string text)
    {
        txtHearth.text = text;
    }

    /// <summary>
    /// Every score shown is also saved, under KeyScore plus "2" for games 6 to 9, the same key
    /// Game2Manager.Start reads. The score must be a whole-number string, or int.Parse throws.
    /// </summary>
    public void updateTextScore(string score)
    {
        txtScore.text = "Score : " + score;
        int gameidselect = PlayerPrefs.GetInt(PlayerPerfManager.KeyCurrentSelectGame);
        string key = string.Empty;
        if(gameidselect >= 6 && gameidselect <= 9)
        {
            key = "2";
        }
        int _score = int.Parse(score);
        PlayerPrefs.SetInt(PlayerPerfManager.KeyScore + key, _score);
        print("update score : " + _score + " perf : " + PlayerPerfManager.KeyScore + key);
    }

    public void updateGameTimes(float sec)
    {
        // Rounded to two decimals, so 87.4567 shows as 87.46.
        txtTimes.text = System.Math.Round(sec, 2).ToString();
    }

    public void updateTextGameStatus(int pass, int total)
    {
        txtGameStatus.text = pass + "/" + total;
    }

    /// <summary>
    /// The summary shows correct over total, with 100 for a win and 0 for a loss; a loss leaves the
    /// headline text unchanged. A win stores 3 stars for this game and level. If the level equals
    /// the stored maximum, the maximum rises by one: clearing level 2 with maximum 2 unlocks level
    /// 3, while replaying level 1 only shows Game Clear.
    /// </summary>
    public void updateGameOverText(bool isGameClear, int gameCorrect, int gameTotal)
    {
        int levelNow = PlayerPrefs.GetInt(PlayerPerfManager.KeyCurrentLevel);
        int gameidselect = PlayerPrefs.GetInt(PlayerPerfManager.KeyCurrentSelectGame);

        int levelMax = Singleton<PlayerPerfManager>.Instance.getInt(PlayerPerfManager.KeyLevelGameMax + gameidselect);

        Debug.Log("game clear : " + levelNow + " | " + gameidselect + " | " + levelMax);

        txtGameOverScoreSummary.text = gameCorrect + "/" + gameTotal;

        float percentage = 100;
        if (!isGameClear)
        {
            percentage = 0;
        }
        txtGameOverTotalScore.text = "" + percentage;

        if (isGameClear)
        {
            int starCount = 3;
            Singleton<PlayerPerfManager>.Instance.setInt(PlayerPerfManager.KeyUnlockGame1StarLevel + "_" + gameidselect + "_" + levelNow, starCount);
            if (levelNow == levelMax)
            {
                txtGameOver.text = "Game Clear!" + "\n\n" + "Level " + (levelNow + 1) + " Has Been Unlocked!";
                Singleton<PlayerPerfManager>.Instance.setInt(PlayerPerfManager.KeyLevelGameMax + gameidselect, levelNow + 1);
            }
            else
            {
                txtGameOver.text = "Game Clear!";
            }
        }
    }
}
