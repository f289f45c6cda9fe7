/*
 * Drives the level-select menu. On Start it copies the progress arrays from
 * MyGameController.instance, hides the lock icons of unlocked levels, and shows a medal sprite for
 * each level that has one. It also restores the vibration button frame from PlayerPrefs. The
 * settings, credits and shop buttons each start a coroutine that plays a camera animation, hides
 * the main buttons, and after a delay hides the name labels and shows its panel. Each Back method
 * plays the return animation and restores the labels and buttons. CamAnim is assigned in Start, so
 * these buttons rely on Start having run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.Tools;
using MoreMountains.CorgiEngine;
using UnityEngine.UI;
 
namespace MoreMountains.CorgiEngine
{
public class MyLevelManger : MonoBehaviour 
{
	/// <summary>
	/// After InitializeLevelMenu these fields hold the same array instances as
	/// MyGameController.instance, so a change made through either side is seen by both.
	/// </summary>
	public bool[] forestlevels;
	public bool[] isGold;
	public bool[] isSilver;
	public bool[] isBronce;
 
	/// <summary>
	/// lockIcons is offset by one from the level index (lockIcons[j-1] belongs to level j), while
	/// gold lines up with isGold index for index.
	/// </summary>
	public GameObject[] lockIcons;
	public GameObject[] gold;
	public Sprite goldSprite;
	public Sprite silver;
	public Sprite bronce;
 
	public GameObject levelName;
	public GameObject LockedName;
 
	public GameObject OptionPanel;
	public GameObject ShopPanel;
	public GameObject AllButtonpanel;
	public GameObject BackButtonPanel;
	public GameObject backCreditBtn;
 
	Animator CamAnim;
	public GameObject Cam;
 
	public Sprite vibrateDisableFrame;
	public Sprite defaultVibrateFrame;
	public GameObject vibratebtnFrame;
	bool isVibrate;
	void Start () {
		InitializeLevelMenu ();
		CamAnim=Cam.GetComponent<Animator>();
 
		// Any stored value other than 1, including the default 0 when the key was never set, shows
		// the disabled frame.
		if (PlayerPrefs.GetInt("isVibrate")!=1) {
			vibratebtnFrame.GetComponent<Image> ().sprite = vibrateDisableFrame;			
		} else if (PlayerPrefs.GetInt("isVibrate")==1) {
			vibratebtnFrame.GetComponent<Image> ().sprite = defaultVibrateFrame;			
		}
	}
	 
	void Update () {
		 
	}
 
	public void loadLevel(){
		// Always loads the scene named "Level1", whatever progress has been saved.
		Singleton<LevelManager>.Instance.GotoLevel("Level1");
	}
 
	void InitializeLevelMenu()
	{
		forestlevels = MyGameController.instance.forestlevels;
		isGold = MyGameController.instance.isGold;
		isSilver = MyGameController.instance.isSilver;
		isBronce = MyGameController.instance.isBronce;
 
		// Starts at 1 because level 0 has no lock icon; for example, unlocking level index 2 hides
		// lockIcons[1].
		for (int j = 1; j < forestlevels.Length; j++)
		{
			if (forestlevels [j]) {
				lockIcons[j-1].SetActive (false);
			}
		}
 
		// isSilver and isBronce must be at least as long as isGold. Gold wins over silver, and
		// silver wins over bronze. A level with no medal leaves its object in its current state.
		for (int j = 0; j < isGold.Length; j++) {
			if (isGold [j]) {
				gold [j].gameObject.SetActive (true);
				gold [j].GetComponent<SpriteRenderer> ().sprite = goldSprite;
				Debug.Log ("GActive");	
			} else if (isSilver [j]) {
				gold [j].gameObject.SetActive (true);
				gold [j].GetComponent<SpriteRenderer> ().sprite = silver;
				Debug.Log ("GActive");	
			}else if (isBronce [j]) {
				gold [j].gameObject.SetActive (true);
				gold [j].GetComponent<SpriteRenderer> ().sprite = bronce;
				Debug.Log ("GActive");	
			}
		}
	}
 
	public void PressedSettingBtn()
	{
		StartCoroutine (SettingBtn ());
	}
 
	IEnumerator SettingBtn()
	{
		CamAnim.Play ("cameraMoveANimUI");
		AllButtonpanel.SetActive (false);
		// The labels are hidden 0.5s after the press, while the camera is still moving.
		yield return new WaitForSeconds(0.5f);
		levelName.SetActive (false);
		LockedName.SetActive (false);
		OptionPanel.SetActive (true);
		 
	}
 
	public void OptionBack()
	{
		CamAnim.Play ("OptioncameraMoveBack");
		levelName.SetActive (true);
		LockedName.SetActive (true);
		OptionPanel.SetActive (false);
		AllButtonpanel.SetActive (true);
	}
 
	public void PressedCreditBtn()
	{
		StartCoroutine (CreditBtn ());
	}
 
	IEnumerator CreditBtn()
	{
		CamAnim.Play ("cameraMoveForCredit");
		AllButtonpanel.SetActive (false);
		yield return new WaitForSeconds(0.5f);
		levelName.SetActive (false);
		LockedName.SetActive (false);
		// The credits back button appears 2.5s after the press, counting both waits.
		yield return new WaitForSeconds(2f);
		backCreditBtn.SetActive (true);
	}
 
	public void CreditBack()
	{
		CamAnim.Play ("cameraMoveForCreditBack");
		levelName.SetActive (true);
		LockedName.SetActive (true);
		AllButtonpanel.SetActive (true);
		backCreditBtn.SetActive (false);
	}
 
	public void PressedShopBtn()
	{
		StartCoroutine (ShopBtn ());
	}
 
	IEnumerator ShopBtn()
	{
		CamAnim.Play ("cameraMoveForShop");
		AllButtonpanel.SetActive (false);
		yield return new WaitForSeconds(0.5f);
		levelName.SetActive (false);
		LockedName.SetActive (false);
		 
		ShopPanel.SetActive (true);		 
	}
 
	public void ShopBack()
	{
		CamAnim.Play ("cameraMoveForShopBack");
		levelName.SetActive (true);
		LockedName.SetActive (true);
		ShopPanel.SetActive (false);
		AllButtonpanel.SetActive (true);
	}
 
	/// <summary>
	/// Toggles between on and off and writes the same value to both isVibrate and VibrateOn, so the
	/// two keys stay in step.
	/// </summary>
	public void vibrateBtn(){
		if (PlayerPrefs.GetInt ("isVibrate") != 1) {
			PlayerPrefs.SetInt ("isVibrate", 1);
			PlayerPrefs.SetInt ("VibrateOn", 1);
			vibratebtnFrame.GetComponent<Image> ().sprite = defaultVibrateFrame;
		}else if(PlayerPrefs .GetInt("isVibrate")==1){
			PlayerPrefs.SetInt ("isVibrate", 0);
			PlayerPrefs.SetInt ("VibrateOn", 0);
			vibratebtnFrame.GetComponent<Image> ().sprite = vibrateDisableFrame;		
		}
	}
}
}
