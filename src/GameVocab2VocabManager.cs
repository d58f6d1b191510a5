/*
 * Supports the practice scene. It restores normal time scale, starts background music at the saved
 * volume, and shows, hides or handles the speak button that replays the answer word.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameVocab2VocabManager : Singleton<GameVocab2VocabManager> {
    private AudioSource audioSource;
    [SerializeField]
    private GameObject btSpeak;
    public AudioSource AudioSource
    {
        get
        {
            return audioSource;
        }

        set
        {
            audioSource = value;
        }
    }

    void Awake () {
		
	}
	
	// Use this for initialization
	void Start () {

        Time.timeScale = 1;

        musicInitHandler();
    }
    
    void musicInitHandler()
    {
        AudioSource = GetComponent<AudioSource>();
        MuiscManager.Instance.startMusic();
        // GetFloat returns 0 when the key was never saved, so in that case updateVolume receives
        // 0.
        float volumeMusic = PlayerPrefs.GetFloat(PlayerPerfManager.KeyMusicVolume);

        Debug.Log("volumeMusic : " + volumeMusic);

        MuiscManager.Instance.updateVolume(volumeMusic);
    }
    public void onClickSpeak()
    {
        // The word is replayed only in the speak-question mode; ViewModelGame2_1.setupQuestion
        // hides the button in the other mode.
        if(ViewModelGame2_1.Instance.CurrentSpeakChoiceType == ViewModelGame2_1.TYPE_SPEAK_QUESTION)
        {
            EasyTTSUtil.SpeechAdd(ViewModelGame2_1.Instance.StrAnswerVocab);
        }
    }
    public void showBtSpeak(bool isShow)
    {
        btSpeak.SetActive(isShow);
    }
    // Update is called once per frame
    void Update () {
		
	}
}
