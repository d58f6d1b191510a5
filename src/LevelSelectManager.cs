/*
 * Builds the level-select screen for the game id stored under KeyCurrentSelectGame and routes taps
 * to the matching scene. Start hides the top panel for some ids, parks the reward panel off-screen
 * and creates the level buttons. It also destroys manager objects left over from earlier game
 * scenes and refreshes the reward button. Level buttons pass their label to OnButtonClick, which
 * records the level and loads the game scene. rewardSuccess writes the reward key that both this
 * screen and DrowdownCategoryManager test to unlock content.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class LevelSelectManager : Singleton<LevelSelectManager> {

	[SerializeField]
	private  Canvas canvas;
	[SerializeField]
	private GameObject ParentButton;
	[SerializeField]
	private GameObject BtReward;
	[SerializeField]
	private Button levelButton;
	[SerializeField]
	private Button btExam;
	private float startX;
	private float startY;
	[SerializeField]
	private Sprite star1;
	[SerializeField]
	private Sprite star2;
	[SerializeField]
	private Sprite star3;
	[SerializeField]
	private Sprite starUnlock;
	[SerializeField]
	private Sprite starLock;

	private int levelMax;
	private GameObject gameManager;
	[SerializeField]
	private GUIAnimFREE PanelReward;
	private Button btReward;

	[SerializeField]
	private Text txtRewardTimeLeft;

	private int gameidSelect;
	private bool isClickOkBuyReward;

	public Text TxtRewardTimeLeft {
		get {
			return this.txtRewardTimeLeft;
		}
		set {
			txtRewardTimeLeft = value;
		}
	}

	void Awake(){

		GUIAnimSystemFREE.Instance.m_AutoAnimation = true;
	}

	// Use this for initialization
	void Start () {
		InvisiblePanelTop();

		PanelReward.MoveOut (GUIAnimSystemFREE.eGUIMove.SelfAlignToBottom);


		createLevelButton ();
		// Manager objects from earlier game scenes are looked up by exact name and destroyed when
		// present. A missing one is only logged or skipped.
		gameManager = GameObject.Find ("GameManager");
		if (gameManager == null) {
			Debug.Log ("Game Manager is null");
		} else {
			Destroy(gameManager);
			Debug.Log("Game Manager is not null then destroy");
		}

		GameObject game2Manager = GameObject.Find ("Game2Manager");
		if (game2Manager != null) {
			Destroy (game2Manager);
		}

		GameObject game3Manager = GameObject.Find ("Game3Manager");
		if (game3Manager != null) {
			Destroy (game3Manager);
		}

		GameObject game4Manager = GameObject.Find ("Game4Manger");
		if (game4Manager != null) {
			Destroy (game4Manager);
		}

		GameObject game5Manager = GameObject.Find ("Game5Manager");
		if (game5Manager != null) {
			Destroy (game5Manager);
		} 

		GameObject game6Manager = GameObject.Find ("Game6Manager");
		if (game6Manager != null) {
			Destroy (game6Manager);
		}

		GameObject exam1Manager = GameObject.Find ("GameExam1Manager");
		if (exam1Manager != null) {
			Destroy (exam1Manager);
		}

        

        Singleton<DateManager>.Instance.setStartRewardDate();
        updateButtonRewardShow();
    }

    private void InvisiblePanelTop()
    {
        gameidSelect = PlayerPrefs.GetInt(PlayerPerfManager.KeyCurrentSelectGame);
        print("game id select : " + gameidSelect);
        // Game ids 15 through 18 hide the top panel. Find only sees active objects, so PanelTop
        // must be active when this runs.
        if (gameidSelect >= 15 && gameidSelect <= 18)
        {
            GameObject PanelTop = GameObject.Find("PanelTop");
            PanelTop.SetActive(false);

        }
    }

    public void updateButtonRewardShow()
    {
        // Only the key's presence matters: with a reward stored, the time-left text replaces the
        // reward button.
        bool exist = PlayerPrefs.HasKey(PlayerPerfManager.KeyDateRewardVocabCategory);
        if (exist)
        {
            TxtRewardTimeLeft.gameObject.SetActive(true);
            BtReward.gameObject.SetActive(false);
        }
        else
        {
            TxtRewardTimeLeft.gameObject.SetActive(false);
            BtReward.gameObject.SetActive(true);
        }
    }

	public void onClickButtonGoToExam(){
		int gameidSelect = PlayerPrefs.GetInt (PlayerPerfManager.KeyCurrentSelectGame);
		if (gameidSelect == 111) {
			SceneManager.LoadScene("GameExam1");
		} else if(gameidSelect == 24) {
			SceneManager.LoadScene ("Game6_MatchingVocab");
		
		}
	}



	private void createLevelButton(){


		 int gameidSelect = PlayerPrefs.GetInt (PlayerPerfManager.KeyCurrentSelectGame);
		// Ids 111 and 24 get a single start button and no level grid; id 24 also relabels that
		// button.
		if (gameidSelect == 111 || gameidSelect == 24) {
			btExam.gameObject.SetActive (true);
			if (gameidSelect == 24) {
				
				btExam.GetComponentInChildren<Text> ().text = "เริ่มเกม!";
			}
		} else {
			btExam.gameObject.SetActive (false);
			levelMax = Singleton<PlayerPerfManager>.Instance.getInt (PlayerPerfManager.KeyLevelGameMax + gameidSelect);
			// A stored max of 0 means no progress yet, so level 1 is opened and saved.
			if (levelMax == 0) {
				PlayerPrefs.SetInt (PlayerPerfManager.KeyLevelGameMax + gameidSelect, 1);
				levelMax = 1;
			}

	
			int curLevel = Singleton<PlayerPerfManager>.Instance.getInt (PlayerPerfManager.KeyCurrentLevel);

			Debug.Log ("levelMax : " + levelMax + " | curLevel : " + curLevel);
			// Fifteen buttons are laid out in rows of five. x runs -422, -208, 6, 220, 434 and
			// resets after every fifth button while y drops by 195, giving rows at 159, -36 and
			// -231.
			startX = -422.000f;
			startY = 159.0f;
			for (int i = 1; i <= 15; i++) {
		
				// Stars are read per game and level, and an unset 0 shows as one star.
				int getStar = Singleton<PlayerPerfManager>.Instance.getInt (PlayerPerfManager.KeyUnlockGame1StarLevel + "_"+ gameidSelect +"_"+ i);
				if (getStar == 0) {
					getStar = 1;
				}
		
				Button objectLevel = Instantiate (levelButton, new Vector3 (startX, startY, 0), Quaternion.identity) as Button;
				objectLevel.name = "btLevel" + i;
				startX += 214.00f;
				if (i % 5 == 0) {
					startX = -422.000f;
					startY -= 195.00000f;
				}
			
				// The highest unlocked level shows the open sprite, earlier levels show their
				// stars, and later levels show the lock.
				if (levelMax == i) {
					objectLevel.GetComponent<Image> ().sprite = starUnlock;
				} else if (i < levelMax) {
					switch (getStar) {
					case 1:
						objectLevel.GetComponent<Image> ().sprite = star1;
						break;
					case 2:
						objectLevel.GetComponent<Image> ().sprite = star2;
						break;
					case 3:
						objectLevel.GetComponent<Image> ().sprite = star3;
						break;
					default:
						objectLevel.GetComponent<Image> ().sprite = star1;
						break;
					}
	
			
				} else {
					objectLevel.GetComponent<Image> ().sprite = starLock;
			
				}
		
			
				Text text = objectLevel.GetComponentInChildren<Text> (); 
				text.text = i.ToString ();
		
				// With worldPositionStays false, the coordinates passed to Instantiate become
				// positions relative to ParentButton.
				objectLevel.transform.SetParent (this.ParentButton.transform, false);
			}
		}

	}

	
	// Update is called once per frame
	void Update () {

	}

	public void OnButtonClick (Text level) {
		// The label text is the level number. It is saved as the current level even when that
		// level is still locked.
		int levelSelect = int.Parse (level.text);
		Singleton<PlayerPerfManager> .Instance.setInt (PlayerPerfManager.KeyCurrentLevel , levelSelect);
		if (levelSelect <= levelMax) {
			int gameidSelect = PlayerPrefs.GetInt (PlayerPerfManager.KeyCurrentSelectGame);
			// The id ranges do not overlap, so at most one scene loads; ids 17 and 18 match none
			// of them.
			if (gameidSelect <= 5) {
			    SceneManager.LoadScene ("Game1");
			}

			if (gameidSelect >= 6 && gameidSelect <= 9) {

				SceneManager.LoadScene ("Game2");
			}

			if (gameidSelect >= 10 && gameidSelect <= 14) {
				SceneManager.LoadScene ("Game3");
			}

			if (gameidSelect >= 15 && gameidSelect <= 16) {
				SceneManager.LoadScene ("Game4");
			} 

			if (gameidSelect >= 19 && gameidSelect <= 23) {
				SceneManager.LoadScene ("Game5_SimpleVocab");
			}

			if (gameidSelect == 24) {
				SceneManager.LoadScene ("Game6_MatchingVocab");
			}

			if (gameidSelect == 111) {
				SceneManager.LoadScene ("GameExam1");
			} 

		
		} else {

		}
	}
  

	public void onCLickBuyReward(){
		

		this.PanelReward.gameObject.SetActive (true);
		this.PanelReward.MoveIn (GUIAnimSystemFREE.eGUIMove.SelfAlignToBottom);
	}

	public void onCLickCloseBuyReward(){
		

		
		this.PanelReward.MoveOut (GUIAnimSystemFREE.eGUIMove.SelfAlignToBottom);
	
	  }

	/// <summary>
	/// The flag is cleared again when the app resumes from pause.
	/// </summary>
	public void onOkBuyReward (){
		if (!isClickOkBuyReward) {
			isClickOkBuyReward = true;
		}
			
			
		this.PanelReward.MoveOut (GUIAnimSystemFREE.eGUIMove.SelfAlignToBottom);
	}

	public void rewardSuccess(){
		
		// The key must be written before the two refresh calls, since both decide by HasKey on it.
		// The stored value is the current time in DateTime.ToBinary form, as a string.
		PlayerPrefs.SetString (PlayerPerfManager.KeyDateRewardVocabCategory , DateTime.Now.ToBinary ().ToString());
        Singleton<DateManager>.Instance.setStartRewardDate();
        Singleton<LevelSelectManager>.Instance.updateButtonRewardShow ();
		Singleton<DrowdownCategoryManager> .Instance.setupDropdownCategory ();
		print ("rewardSuccessUnlock");
	}

	public void onDeleteReward(){
		

		Singleton<DateManager>.Instance.deleteDateReward ();
	}

	void OnApplicationPause(bool pause) {
		if (pause) {
		

				
		}else {
			isClickOkBuyReward = false;
	}}
}
