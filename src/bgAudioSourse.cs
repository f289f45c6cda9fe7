/*
 * Plays background music from this object's AudioSource and keeps a button sprite in step: sprite
 * 0 means playing, sprite 1 stopped. Start restores the on/off choice and play position from
 * MyGameController.instance. Stops save the position in time so later plays resume there.
 * musicStop and musicPlay pause and resume without changing the saved choice, while both button
 * handlers flip it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class bgAudioSourse : MonoBehaviour
{
    public static bgAudioSourse instane;

    AudioSource bgMusic;

    float time;

    [SerializeField] Button musicBtn;

    [SerializeField] Sprite[] musicBtnSprites;

    private void Awake()
    {
        // Only the first instance becomes the shared reference; later copies still run but aren't
        // reachable through instane.
        if (instane == null)
        {
            instane = this;
        }
        bgMusic = GetComponent<AudioSource>();
    }

    void Start()
    {
        if (MyGameController.instance.isMusicOn)
        {
            bgMusic.time = MyGameController.instance.musicTime;
            bgMusic.Play();
            musicBtn.image.sprite = musicBtnSprites[0];
        }
        else
        {
            bgMusic.Stop();
            musicBtn.image.sprite = musicBtnSprites[1];
        }
    }

    void Update()
    {

    }

    public void MusicButton()
    {
        // Decides by actual playback, not by isMusicOn, and never calls Save.
        if (bgMusic.isPlaying)
        {
            MyGameController.instance.isMusicOn = false;
            musicBtn.image.sprite = musicBtnSprites[1];
            time = bgMusic.time;
            bgMusic.Stop();
        }
        else
        {
            musicBtn.image.sprite = musicBtnSprites[0];
            bgMusic.time = time;
            bgMusic.Play();
            MyGameController.instance.isMusicOn = true;
        }
    }

    public void musicStop()
    {
        if (bgMusic.isPlaying)
        {

            musicBtn.image.sprite = musicBtnSprites[1];
            time = bgMusic.time;
            // Also stores the position in the controller so a later Start resumes from it;
            // isMusicOn stays unchanged.
            MyGameController.instance.musicTime = bgMusic.time;
            bgMusic.Stop();
        }
    }
    public void musicPlay()
    {
        // Resumes only if the user's choice is on, so this never undoes a button stop.
        if (!bgMusic.isPlaying && MyGameController.instance.isMusicOn)
        {
            musicBtn.image.sprite = musicBtnSprites[0];
            bgMusic.time = time;
            bgMusic.Play();

        }
    }

    public void BGMusicButton()
    {
        // Decides by the saved flag rather than isPlaying, and persists the new choice.
        if (MyGameController.instance.isMusicOn )
        {
            musicBtn.image.sprite = musicBtnSprites[1];
            time = bgMusic.time;
            bgMusic.Stop();
            MyGameController.instance.isMusicOn = false;
            MyGameController.instance.Save();
        }
        else
        {
            musicBtn.image.sprite = musicBtnSprites[0];
            bgMusic.time = time;
            bgMusic.Play();
            MyGameController.instance.isMusicOn = true;
            MyGameController.instance.Save();
        }
    }
}
