/*
 * Copies game values from GameManager into UI Text fields and, in the same calls, saves the score,
 * stars and unlocked level through PlayerPerfManager. The save keys join a base key with the game
 * id read from PlayerPrefs and, for stars, the level.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextUIManager : Singleton<TextUIManager> {

	[SerializeField]
	private Text txtCategory, txtHearth,txtGameStatus, txtGameOver, txtGameOverScoreSummary, txtGameOverTotalScore, txtHelp1,txtHelp2, txtLevel;
	

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void updateTextHelp1() {
		if(txtHelp1 != null) {
			txtHelp1.text = "x" + Singleton<GameManager>.Instance.help1Use;
		}
	}

	public void updateTextHelp2() {
		if(txtHelp2 != null) {
			txtHelp2.text = "x" + Singleton<GameManager>.Instance.help2Use;
		}
	}

	//Game Score
	public void UpdateTextGameScore()
	{
		txtCategory.text = "Score : "+Singleton<GameManager>.Instance.score;

		int currentSelectGame = PlayerPrefs.GetInt(PlayerPerfManager.KeyCurrentSelectGame);
		string subname = string.Empty;
		// Games 1 to 5 share the score key KeyScore plus "1"; a higher game id saves under the
		// bare KeyScore.
		if(currentSelectGame <= 5) {
			subname = "1";
		}

		Singleton<PlayerPerfManager>.Instance.setInt(PlayerPerfManager.KeyScore+subname, Singleton<GameManager>.Instance.score);
	}

	//Hearth life
	public void UpdateTextHearth(int live)
	{
		txtHearth.text = "x" + live;
	}

	public void updateGameStatusText(int countCorrect, int countTotal) {
		txtGameStatus.text = countCorrect + "/" + countTotal;
	}

	public void updateGameOverText(bool isGameClear) {
        

        int currentSelectGame = PlayerPrefs.GetInt(PlayerPerfManager.KeyCurrentSelectGame);
		// The summary shows answered questions (correct plus wrong) over the total, for example
		// 18/20.
		int checkAll = Singleton<GameManager>.Instance.countCorrect + Singleton<GameManager>.Instance.countWrong;
		txtGameOverScoreSummary.text = checkAll + "/" + Singleton<GameManager>.Instance.countTotal;
		// The score is 100 minus the wrong count. It is forced to 0 when the game is not cleared,
		// and in that case nothing is saved and txtGameOver keeps its old text.
		float percent = 100 - Singleton<GameManager>.Instance.countWrong;
		if(!isGameClear) {
			percent = 0;
		}
		txtGameOverTotalScore.text = string.Empty + percent;

		if(isGameClear) {
			int starUnlock = 1;
			// Examples: 3 wrong gives 97 and 3 stars, 10 wrong gives 90 and 2 stars, and 20 wrong
			// gives 80 and 1 star.
			if(percent >= 94) {
				starUnlock = 3;
			} else if(percent >= 85 && percent <= 93) {
				starUnlock = 2;
			} else {
				starUnlock = 1;
			}

			print ("game clear get " + starUnlock + " star # percent : " + percent);

			//Save
			Singleton<PlayerPerfManager>.Instance.setInt(PlayerPerfManager.KeyUnlockGame1StarLevel+"_"+currentSelectGame+"_"+Singleton<GameManager>.Instance.level,starUnlock);

			// Clearing a level equal to levelMax unlocks the next one, which is saved as level+1
			// under KeyLevelGameMax plus the game id.
			if(Singleton<GameManager>.Instance.level == Singleton<GameManager>.Instance.levelMax) {
				txtGameOver.text = "Game Clear!" + "\n\n" + "Level " + (Singleton<GameManager>.Instance.level+1) + " Has Been Unlocked!";

				//Unlock level
				int curSelectGame = PlayerPrefs.GetInt(PlayerPerfManager.KeyCurrentSelectGame);
				Singleton<PlayerPerfManager>.Instance.setInt(PlayerPerfManager.KeyLevelGameMax+curSelectGame, Singleton<GameManager>.Instance.level+1);
			} else {
				txtGameOver.text = "Game Clear!";
			}
		}
	}

	public void updateTextLevel (int selectLevel) {
		this.txtLevel.text = "Level : " + selectLevel;
	}
}
