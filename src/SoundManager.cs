/*
 * Keeps one persistent audio object: the first instance becomes the static instance and survives
 * scene loads, and later copies destroy themselves. The static MusicState and SoundState record
 * whether music plays and whether answer effects play.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundManager : MonoBehaviour {

    public static SoundManager instance;

    public AudioSource musicSource;

    public static bool MusicState = true;

    public static bool SoundState = true;

    public AudioSource RightAnswerSource;
    public AudioSource WrongAnswerSource;

    // Use this for initialization
    void Awake () {

        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
        

        DontDestroyOnLoad(gameObject);
    }

    public void PlayMusic()
    {
        musicSource.Play();
        DontDestroyOnLoad(gameObject);
    }

    public void MuteMusic()
    {
        // Mutes from the old state, then flips it: true (playing) mutes the source and leaves
        // MusicState false.
        musicSource.mute = MusicState;
        MusicState = (!MusicState);
    }

    public void PlayRightSound()
    {
        if (SoundState)
        {
            RightAnswerSource.Play();
        }
        
    }

    public void PlayWrongSound()
    {
        if (SoundState)
        {
            WrongAnswerSource.Play();
        }

    }



}
