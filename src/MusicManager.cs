/*
 * Keeps one looping music player alive across scene loads and picks its clip from the current
 * scene's name. The first instance to wake becomes Instance and is kept through loads. Play stops
 * the current track, sets the clip from getAudio and starts it looping.
 */
using UnityEngine;


[RequireComponent(typeof(AudioSource))]
class MusicManager : MonoBehaviour
{

    private static MusicManager instance = null;
    public static MusicManager Instance
    {
        get
        {
            return instance;
        }
    }

    public AudioClip MenuMusic;		//Main Menu Audio Source
    public AudioClip level1to5;		
    public AudioClip level6to10;
    public AudioClip challenge;

    private int currentLevel;
    private int pastLevel;

    void Awake()
    {
        Debug.Log("instance = " + this);
        // A later copy leaves Instance pointing at the first one and is not marked to survive
        // loads.
        if (instance != null)
        {
            Debug.Log("inside the instance != null if statement doing nothing");
            return;
        }
        instance = this;

        DontDestroyOnLoad(this.gameObject);
    }
    public void Play()
    {
        currentLevel = Application.loadedLevel;

        Stop();
        // RequireComponent guarantees this object has the AudioSource used here.
        audio.clip = getAudio(Application.loadedLevelName);
        audio.loop = true;
        audio.Play();
    }

    public void Stop()
    {
        audio.Stop();
    }

    /// <summary>
    /// Maps scene names to clips: level1 to level5, level11 to level15 and levelWEB use level1to5,
    /// and level6 to level10 and level16 to level20 use level6to10. challenge and mainMenu have
    /// their own clips, and any other name returns null.
    /// </summary>
    private AudioClip getAudio(string level)
    {
        switch (level)
        {
            case "challenge":
                return challenge;

            case "mainMenu":
                return MenuMusic;
            // levelWEB plays the first group's clip too.
            case "levelWEB":
                return level1to5;
            case "level1":
                return level1to5;
            case "level2":
                return level1to5;
            case "level3":
                return level1to5;
            case "level4":
                return level1to5;
            case "level5":
                return level1to5;
            case "level6":
                return level6to10;
            case "level7":
                return level6to10;
            case "level8":
                return level6to10;
            case "level9":
                return level6to10;
            case "level10":
                return level6to10;
            case "level11":
                return level1to5;
            case "level12":
                return level1to5;
            case "level13":
                return level1to5;
            case "level14":
                return level1to5;
            case "level15":
                return level1to5;
            case "level16":
                return level6to10;
            case "level17":
                return level6to10;
            case "level18":
                return level6to10;
            case "level19":
                return level6to10;
            case "level20":
                return level6to10;

            default:
                return null;
        }
    }
}
