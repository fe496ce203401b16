/*
 * Keeps trophy flags and counters in PlayerPrefs through one instance that survives scene loads.
 * Awake loads trophyCounter and levelCounter. CheckLevels raises levelCounter and grants the level
 * trophies. UnlockAcheivment stores a trophy once and counts it, and CheckPlatinum grants trophy
 * 11 when the count reaches exactly 11.
 */
using UnityEngine;

class TrophyManager : MonoBehaviour
{
    #region Singleton
    private static TrophyManager instance = null;
    public static TrophyManager Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        Debug.Log("instance = " + this);
        if (instance != null)
        {
            Debug.Log("inside the instance != null if statement doing nothing");
            return;
        }
        instance = this;

        DontDestroyOnLoad(this.gameObject);

        trophyCounter = PlayerPrefs.GetInt("trophyCounter", 0);
        // levelCounter starts at 1, so the fourth CheckLevels call reaches 5 and grants trophy 2,
        // and the ninth reaches 10 and grants trophy 3.
        levelCounter = PlayerPrefs.GetInt("levelCounter", 1);
    }
    #endregion

    private int trophyCounter;
    private int levelCounter;

    #region Level controll
    public void CheckLevels()                   //Will check if a level is done
    {
        levelCounter++;
        if (levelCounter == 5)
            UnlockAcheivment(2);
        if (levelCounter == 10)
            UnlockAcheivment(3);
        if (levelCounter == 15)
            UnlockAcheivment(4);
        if (levelCounter == 20)
            UnlockAcheivment(5);

        PlayerPrefs.SetInt("levelCounter", levelCounter);
    }
    #endregion
    #region Achivements Controller
    public void UnlockAcheivment(int trophy)
    {
        // A trophy already stored as 1 is skipped, so repeated requests do not raise trophyCounter
        // again.
        int alreadyUnlocked = PlayerPrefs.GetInt("trophy" + trophy, 0);

        if (alreadyUnlocked == 1)
            return;

        switch (trophy)
        {
            case 1:
                PlayerPrefs.SetInt("trophy" + trophy, 1);
                break;
            case 2:
                PlayerPrefs.SetInt("trophy" + trophy, 1);
                break;
            case 3:
                PlayerPrefs.SetInt("trophy" + trophy, 1);
                break;
            case 4:
                PlayerPrefs.SetInt("trophy" + trophy, 1);
                break;
            case 5:
                PlayerPrefs.SetInt("trophy" + trophy, 1);
                break;
            case 6:
                PlayerPrefs.SetInt("trophy" + trophy, 1);
                break;
            case 7:
                PlayerPrefs.SetInt("trophy" + trophy, 1);
                break;
            case 8:
                PlayerPrefs.SetInt("trophy" + trophy, 1);
                break;
            case 9:
                PlayerPrefs.SetInt("trophy" + trophy, 1);
                break;
            case 10:
                PlayerPrefs.SetInt("trophy" + trophy, 1);
                break;
            // Case 11 stores nothing here; its flag is set only by CheckPlatinum.
            case 11:
                break;
        }
        // The count rises once for every call that passes the check above.
        trophyCounter++;
        PlayerPrefs.SetInt("trophyCounter", trophyCounter);
        CheckPlatinum();
    }
    private void CheckPlatinum()
    {
        if (trophyCounter == 11)
            PlayerPrefs.SetInt("trophy11", 1);
    }
    #endregion
}
