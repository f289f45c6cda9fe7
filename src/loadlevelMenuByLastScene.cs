/*
 * Holds button handlers that load the level-selection or start scene by name and open store pages
 * from two public URL fields, which the Inspector can override.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

using UnityEngine.SceneManagement;

public class loadlevelMenuByLastScene : MonoBehaviour
{
    public string ANDROID_RATE_URL = "market://details?id=com.torraRen.RedBall6";
    public string Redball2url = "market://details?id=com.torraRen.RedBalll";



    public void goTolEvelmenu(){

    	SceneManager.LoadScene("LevelSelection");
    
    }


    public void goToStartmenu()
    {
    	SceneManager.LoadScene("StartScreen");
    }

    public void RateTheGame() {
        Application.OpenURL(ANDROID_RATE_URL);
    }

    public void MoreGame()
    {
        Application.OpenURL(Redball2url);
    }
}
