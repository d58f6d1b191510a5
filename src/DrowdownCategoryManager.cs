/*
 * Fills the category dropdown from VocabManager and starts loading the chosen word list in the
 * background, showing a loading panel until the load finishes. setupDropdownCategory picks the
 * basic or the full category set, depending on whether the reward key exists. It keeps
 * vocabsUseInGame index-aligned with the dropdown options. onDropDownSelect and Start create a
 * JobLoadVocab, and Update polls it each frame to restore the buttons. The last choice persists in
 * PlayerPrefs under KeyVocabGame1Select.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

public class DrowdownCategoryManager : Singleton<DrowdownCategoryManager> {

	[SerializeField]
	private Dropdown dropdown;
	private List<VocabList> vocabs;
	/// <summary>
	/// Same order and length as the dropdown options, so a dropdown value indexes straight into
	/// this list.
	/// </summary>
	private List<VocabList> vocabsUseInGame;
	private int lastSelect;
	[SerializeField]
	private GameObject parentButton;
	[SerializeField]
	private GameObject panelLoad;
	/// <summary>
	/// Non-null only while a load is in progress; Update clears it once the load is done.
	/// </summary>
	private JobLoadVocab job;

    public void loadBasicCategoryDropdown()
    {
        Singleton<VocabManager>.Instance.initBasicVocabCategory();
    }

    public void loadAllCategoryDropdown()
    {
        Singleton<VocabManager>.Instance.initAllVocabCategory();
    }


	void Awake () {
	   
		setupDropdownCategory();

		panelLoad.gameObject.SetActive (false);
	}

  

    public void setupDropdownCategory()
    {
        if (dropdown != null)
        {
            dropdown.ClearOptions();
        }

        // Any stored reward date unlocks all categories; the stored value itself is not read here.
        bool isUnlock = PlayerPrefs.HasKey(PlayerPerfManager.KeyDateRewardVocabCategory);

        Debug.Log("isUnlock : " + isUnlock);

        if (!isUnlock)
        {
            Debug.Log("load basic vocab : " + isUnlock);
            loadBasicCategoryDropdown();
        }
        else
        {
            loadAllCategoryDropdown();
            Debug.Log("load all vocab : " + isUnlock);
        }

        vocabsUseInGame = new List<VocabList>();
        vocabs = Singleton<VocabManager>.Instance.ListVocabList;
        foreach (VocabList vocabList in vocabs)
        {
            // Only lists flagged with the string "1" appear, which is why indices in vocabs and in
            // the dropdown can differ.
            if (vocabList.IsUseGame1 == "1")
            {
                vocabsUseInGame.Add(vocabList);
                string nameCate = vocabList.getStringName();
                dropdown.options.Add(new Dropdown.OptionData() { text = nameCate });
            }
        }

        checkLastSelect();
        dropdown.value = lastSelect;

        dropdown.RefreshShownValue();
    }

	private void checkLastSelect(){
		
		// Defaults to 0. When the key is missing, 0 is also written back so later reads find it.
		lastSelect = 0;
		bool ishasKey = PlayerPrefs.HasKey (PlayerPerfManager.KeyVocabGame1Select);
		if (!ishasKey) {
			
			PlayerPrefs.SetInt (PlayerPerfManager.KeyVocabGame1Select, 0);
		} else {
			lastSelect = PlayerPrefs.GetInt (PlayerPerfManager.KeyVocabGame1Select);
		}

	}



	void Update(){
		// job.Update() returns true once the load has finished. The buttons come back and the job
		// is dropped, so this branch runs only once per load.
		if (job != null && job.Update ()) {
			Debug.Log ("finish load vocab update ui here");
			parentButton.gameObject.SetActive (true);
			panelLoad.gameObject.SetActive (false);
			job = null;
		}
	}

	void Start(){

		int gameidSelect = PlayerPrefs.GetInt (PlayerPerfManager.KeyCurrentSelectGame);
		// Game ids 15 and 16 skip the dropdown and load the idiom list at once, storing its dropdown
		// position as the selected index.
		if (gameidSelect >= 15 && gameidSelect <= 16) {
			Debug.Log ("Load Game 4 with gameidSelect : " + gameidSelect);
			TextAsset json = Resources.Load (Path.Combine("JSON" , "vocab_Idiom")) as TextAsset;
			job = new JobLoadVocab ();
			job.RawJsonText = json.text;
			job.Start ();

			parentButton.gameObject.SetActive (false);
			panelLoad.gameObject.SetActive (true);
			PlayerPrefs.SetInt (PlayerPerfManager.KeyVocabGame1Select, vocabsUseInGame.FindIndex (v => v.Filename == "vocab_Idiom"));
		}
	}

	public void onDropDownSelect(){
		if (vocabs != null) {
			
			Debug.Log ("onDropDownSelect : " + dropdown.value + " | vocabs not null"); 

			VocabList vocabSelect = vocabsUseInGame [dropdown.value];

			Singleton<VocabManager>.Instance.VocabFilenameSelect = vocabSelect.Filename;
			checkLastSelect ();
			// Reloads when nothing is loaded yet or when the pick differs from the stored one.
			// checkLastSelect must run before the SetInt below. With 2 stored and 4 picked, the
			// list loads and then 4 is stored; picking 4 again with data present loads nothing.
			if (Singleton<VocabManager>.Instance.getSize () == 0 || dropdown.value != lastSelect) {

				TextAsset json = Resources.Load (Path.Combine ("JSON", vocabSelect.Filename)) as TextAsset;
				job = new JobLoadVocab ();
				job.RawJsonText = json.text;
				job.Start ();

				parentButton.gameObject.SetActive (false);
				panelLoad.gameObject.SetActive (true);
			} else {
				
			}

			PlayerPrefs.SetInt (PlayerPerfManager.KeyVocabGame1Select, dropdown.value);



			Debug.Log ("select : " + vocabSelect.getStringName () + " | pos : " + vocabSelect.Filename); 
		} else {
			Debug.Log ("onDropDownSelect : " + dropdown.value + " | vocabs is null");
		}
	}

	public void onClickBackButton(){
		SceneManager.LoadScene ("GameMenu");
	} 


}
