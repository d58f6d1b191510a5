/*
 * Plays the background music on this object's AudioSource and keeps one volume for the music, each
 * known game manager's AudioSource and the saved setting. startMusic picks a clip and applies the
 * saved volume; updateVolume is the single place that changes the volume and stores it.
 */
using UnityEngine;

public class MuiscManager : Singleton<MuiscManager>
{
    AudioSource music;

    [SerializeField]
    AudioClip[] musicGame;

    void Awake()
    {
        // The AudioSource is fetched in Awake so it exists before any other script's Start calls
        // startMusic.
        music = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    public void startMusic()
    {
        // The int overload excludes 3, so rd is 0, 1 or 2: the second clip plays for 1 in 3 starts
        // and the first for the other 2; the array needs at least two clips.
        int rd = Random.Range(0, 3);
        if(rd == 1)
        {
            music.clip = musicGame[1];
        }
        else
        {
            music.clip = musicGame[0];
        }

        music.Play();

        // Saved volume, 1.0 if never set, is applied through updateVolume and copied to the slider
        // so both agree.
        float currentSound = PlayerPerfManager.Instance.getFloat(PlayerPerfManager.KeyMusicVolume);
        MuiscManager.Instance.updateVolume(currentSound);
        ButtonUIManager.Instance.SliderSound.value = currentSound;
    }

    public void pauseMusic()
    {
        music.Pause();
    }

    /// <summary>
    /// Sets the music volume, then the AudioSource of each game manager that exists and has one,
    /// and finally saves the value so the next start reads it.
    /// </summary>
    public void updateVolume(float val)
    {
        music.volume = val;

        if (GameManager.Instance != null && GameManager.Instance.AudioSource != null)
        {
            GameManager.Instance.AudioSource.volume = val;
        }

        if (Game2Manager.Instance != null && Game2Manager.Instance.AudioSource != null)
        {
            Game2Manager.Instance.AudioSource.volume = val;
        }   

        if (Game3Manager.Instance != null && Game3Manager.Instance.AudioSource != null)
        {
            Game3Manager.Instance.AudioSource.volume = val;
        }   

        if (Game4Manager.Instance != null && Game4Manager.Instance.AudioSource != null)
        {
            Game4Manager.Instance.AudioSource.volume = val;
        }

        if (GameExam1Manager.Instance != null && GameExam1Manager.Instance.AudioSource != null)
        {
            GameExam1Manager.Instance.AudioSource.volume = val;
        }

        if (Game5Manager.Instance != null && Game5Manager.Instance.AudioSource != null)
        {
            Game5Manager.Instance.AudioSource.volume = val;
        }

        if (Game6Manager.Instance != null && Game6Manager.Instance.AudioSource != null)
        {
            Game6Manager.Instance.AudioSource.volume = val;
        }

        if(GameVocab2VocabManager.Instance != null && GameVocab2VocabManager.Instance.AudioSource != null)
        {
            GameVocab2VocabManager.Instance.AudioSource.volume = val;
        }

        PlayerPerfManager.Instance.setFloat(PlayerPerfManager.KeyMusicVolume, val);

    }
}
