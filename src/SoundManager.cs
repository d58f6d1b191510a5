/*
 * Holds the sound effect clips assigned in the Inspector and exposes them read-only, except
 * SoundYes, which can also be replaced at run time. GameManager plays SoundCorrect, SoundWrong and
 * SoundYes through its own AudioSource, so their loudness follows that source's volume.
 */
using UnityEngine;

public class SoundManager : Singleton<SoundManager>
{
    [SerializeField]
    AudioClip soundCorrect;
    public AudioClip SoundCorrect
    {
        get
        {
            return soundCorrect;
        }
    }

    [SerializeField]
    AudioClip soundWrong;
    public AudioClip SoundWrong
    {
        get
        {
            return soundWrong;
        }
    }

    [SerializeField]
    AudioClip soundHit1;
    public AudioClip SoundHit1
    {
        get
        {
            return soundHit1;
        }
    }

    [SerializeField]
    AudioClip soundHit2;
    public AudioClip SoundHit2
    {
        get
        {
            return soundHit2;
        }
    }

    [SerializeField]
    AudioClip soundHealthFail;
    public AudioClip SoundHealthFail
    {
        get
        {
            return soundHealthFail;
        }
    }

    [SerializeField]
    AudioClip soundClick;
    public AudioClip SoundClick
    {
        get
        {
            return soundClick;
        }
    }

    [SerializeField]
    AudioClip soundYes;
    public AudioClip SoundYes
    {
        get
        {
            return soundYes;
        }

        set
        {
            soundYes = value;
        }
    }

    [SerializeField]
    AudioClip soundLoop;
    public AudioClip SoundLoop
    {
        get
        {
            return soundLoop;
        }
    }
}
