/*
 * Keeps the player's progress and music setting: the current level, which of the ten levels are
 * open and the medal won on each. The first instance to wake loads them from PlayerPrefs, and they
 * are written back only when Save is called.
 */
using UnityEngine;

public class MyGameController : MonoBehaviour
{
    /// <summary>
    /// Only the first instance to wake sets this. Later ones return at once and load nothing.
    /// </summary>
    public static MyGameController instance;

    public bool isMusicOn = true;
    public float musicTime;
    public int currentLevel = 1;

    /// <summary>
    /// Index i stands for level i + 1.
    /// </summary>
    public bool[] forestlevels = new bool[10];
    public bool[] isGold = new bool[10];
    public bool[] isSilver = new bool[10];
    public bool[] isBronce = new bool[10];

    private void Awake()
    {
        if (instance != null)
        {
            return;
        }
        instance = this;
        // A missing key means music on and level 1.
        isMusicOn = PlayerPrefs.GetInt("isMusicOn", 1) == 1;
        currentLevel = PlayerPrefs.GetInt("currentLevel", 1);
        for (int i = 0; i < forestlevels.Length; i++)
        {
            // Level 1 is always open: it has no lock icon.
            forestlevels[i] = i == 0 || PlayerPrefs.GetInt("forestlevels" + i) == 1;
            isGold[i] = PlayerPrefs.GetInt("isGold" + i) == 1;
            isSilver[i] = PlayerPrefs.GetInt("isSilver" + i) == 1;
            isBronce[i] = PlayerPrefs.GetInt("isBronce" + i) == 1;
        }
    }

    /// <summary>
    /// musicTime is not saved: it only carries the music's position from one scene to the next.
    /// </summary>
    public void Save()
    {
        PlayerPrefs.SetInt("isMusicOn", isMusicOn ? 1 : 0);
        PlayerPrefs.SetInt("currentLevel", currentLevel);
        for (int i = 0; i < forestlevels.Length; i++)
        {
            // Each key ends in the index, so level 3's gold is stored under isGold2.
            PlayerPrefs.SetInt("forestlevels" + i, forestlevels[i] ? 1 : 0);
            PlayerPrefs.SetInt("isGold" + i, isGold[i] ? 1 : 0);
            PlayerPrefs.SetInt("isSilver" + i, isSilver[i] ? 1 : 0);
            PlayerPrefs.SetInt("isBronce" + i, isBronce[i] ? 1 : 0);
        }
    }
}
