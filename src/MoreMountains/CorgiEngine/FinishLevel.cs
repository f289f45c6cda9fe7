/*
 * Ends a level when this button-activated zone fires. It shows a win panel with the points and the
 * star count, then plays three win sounds across timed pauses. It records a gold, silver or bronze
 * medal for the current level, unlocks the next level, saves, and loads the scene named LevelName.
 * Progress and scores are read and written through the shared MyGameController.instance and
 * myGameplayManger.instance objects.
 */
using System.Collections;
using System.Collections.Generic;
using MoreMountains.Tools;
using MoreMountains.CorgiEngine;
using UnityEngine;
namespace MoreMountains.CorgiEngine
{	
	[AddComponentMenu("Corgi Engine/Spawn/Finish Level")]
	public class FinishLevel : ButtonActivated
	{
		public string LevelName;

		public GameObject levelWinPanel;
		GameObject PlayerObject;
		public AudioClip[] LevelWinFx;
		private void Start()
		{
			// The lookup runs once at Start, so an object with this exact name must already exist;
			// the coroutine later hides it.
			PlayerObject=GameObject.Find("Sphere (1)");
		}
		public override void TriggerButtonAction()
		{
			// When CheckNumberOfUses returns false, neither the base action nor the win sequence
			// runs.
			if (!CheckNumberOfUses())
				return;
			base.TriggerButtonAction();
			GoToNextLevel ();
			ZoneActivated ();
		}
		/// <summary>
		/// Shows the win panel, then loads LevelName
		/// </summary>
		 public virtual void GoToNextLevel()
		{
			StartCoroutine(ActiveLevelWinPanel());
		}
	 
		IEnumerator ActiveLevelWinPanel()
		{
			bgAudioSourse.instane.musicStop();
			MyGameController.instance.musicTime = 0;
	 
			// LevelWinFx needs at least three clips: index 0 plays at once, index 1 after 1s, and
			// index 2 after 3s.
			SoundManager.Instance.PlaySound (LevelWinFx[0], transform.position);
	 
			myGameplayManger.instance.WinPointText.text = GameManager.Instance.Points.ToString ("00000");
			myGameplayManger.instance.winStarText.text = myGameplayManger.instance.playerStar+"/10";
	 
			levelWinPanel.SetActive (true);
			PlayerObject.SetActive(false);
	 
			yield return new WaitForSeconds(1f);
			SoundManager.Instance.PlaySound (LevelWinFx[1],transform.position);
			// Medal tiers: 10 stars gives gold, 7 to 9 gives silver, and anything lower gives
			// bronze. currentLevel is 1-based here, so 8 stars on level 2 sets isSilver[1].
			if (myGameplayManger.instance.playerStar == 10) {
				MyGameController.instance.isGold [MyGameController.instance.currentLevel - 1] = true;
	 
			} else if (myGameplayManger.instance.playerStar >=7) {
				MyGameController.instance.isSilver [MyGameController.instance.currentLevel - 1] = true;
			} else if (myGameplayManger.instance.playerStar >=0){
				MyGameController.instance.isBronce [MyGameController.instance.currentLevel - 1] = true;
			}
	 
			yield return new WaitForSeconds(2f);
			SoundManager.Instance.PlaySound (LevelWinFx[2],transform.position);
			yield return new WaitForSeconds(0.8f);
	 
			if (Singleton<LevelManager>.Instance != null) {
				// nextLevel is the index of the next level: finishing level 3 unlocks index 3. Nothing is
				// unlocked past the last level.
				int nextLevel = MyGameController.instance.currentLevel ;
	 
				if (nextLevel < MyGameController.instance.forestlevels.Length) {
					MyGameController.instance.forestlevels [nextLevel] = true;
				}
	 
				// Incremented after the unlock so that the saved currentLevel already points at
				// the level being loaded.
				MyGameController.instance.currentLevel++;
				MyGameController.instance.Save ();
				Singleton<LevelManager>.Instance.GotoLevel (LevelName);
			}
	 
	 
			else {
				// Without a LevelManager the scene still loads, but nothing is unlocked or saved
				// and currentLevel stays unchanged; only the in-memory medal flag set above is
				// kept.
				LoadingSceneManager.LoadScene (LevelName); }
		}
	}
}
