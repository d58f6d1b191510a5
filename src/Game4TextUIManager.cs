/*
 * Writes Game 4's score, lives and progress texts and, at the end of a level, the summary,
 * percentage, star rating and unlock message, storing score, stars and the highest unlocked level
 * through PlayerPerfManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Game4TextUIManager : Singleton<Game4TextUIManager>
{

    [SerializeField]
    private Text txtScore;
    [SerializeField]
    private Text txtHearth;
    [SerializeField]
    private Text txtStatus;

    [SerializeField]
    private Text txtGameOverSummary;

    [SerializeField]
    private Text txtGameOver;
    [SerializeField]
    private Text txtGameOverPercent;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Every score change is saved under KeyScore plus "4", the same key Game4Manager.initGame
    /// reads back.
    /// </summary>
    public void updateTextScore(int score)
    {
        txtScore.text = "Score : " + score;

        string scoreKeyDef = "4";
        Singleton<PlayerPerfManager>.Instance.setInt(
            PlayerPerfManager.KeyScore + scoreKeyDef, score);
    }

    public void updateTextHearth(int life)
    {
        txtHearth.text = "x" + life;
    }

    public void updateTextGameStatus(int correct, int total)
    {
        txtStatus.text = correct + "/" + total;
    }

    public void updateGameOverText(bool isGameClear, int gameCorrect,
        int gameWrong, int gameTotal)
    {
        int currentLevel = PlayerPrefs.GetInt(PlayerPerfManager.KeyCurrentLevel);
        int currentSelectGame = PlayerPrefs.GetInt(PlayerPerfManager.KeyCurrentSelectGame);

        int levelMax = Singleton<PlayerPerfManager>.Instance.getInt(
            PlayerPerfManager.KeyLevelGameMax + currentSelectGame);


        Debug.Log("game clear : "
            + currentLevel
            + " | " + currentSelectGame
            + " | " + levelMax
            + " | " + "gameCorrect : " + gameCorrect
            + " | " + "gameWrong : " + gameWrong
            + " | " + "gameTotal : " + gameTotal);


        // int + int is added before the string concatenation, so 18 correct and 2 wrong of 20
        // shows "20/20".
        txtGameOverSummary.text = gameCorrect + gameWrong + "/" + gameTotal;

        // Integer division truncates before conversion: 2 wrong of 20 gives 100 - 10 = 90, and 1
        // wrong of 18 gives 100 - 5 = 95.
        float percent = 100 - gameWrong * 100 / gameTotal;

        if (!isGameClear)
        {
            percent = 0;
        }

        txtGameOverPercent.text = "" + percent;

        if (isGameClear)
        {
            // percent is a whole number, so the bands cover every value: 94 and above earns 3
            // stars, 85–93 earns 2, lower earns 1; 90 gives 2. The stored stars are overwritten on
            // each clear.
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

            Singleton<PlayerPerfManager>.Instance.setInt(
                PlayerPerfManager.KeyUnlockGame1StarLevel
                + "_" + currentSelectGame + "_" + currentLevel, star);

            // Only clearing the highest unlocked level of this game raises its KeyLevelGameMax by
            // one.
            if (currentLevel == levelMax)
            {
                txtGameOver.text = "Game Clear!\n\nLevel " + (currentLevel + 1) + " Has Been Unlocked!";
                Singleton<PlayerPerfManager>.Instance.setInt(
                PlayerPerfManager.KeyLevelGameMax + currentSelectGame, currentLevel + 1);

            }
            else
            {
                txtGameOver.text = "Game Clear!";
            }



        }


    }
}
