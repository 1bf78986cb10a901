/*
 * Handles the pause panel's sound toggles and its map, restart and resume buttons. CheckSound runs
 * on each enable and after each toggle, making the off markers and the Music and Sounds category
 * volumes match the StaticVariable flags. Going to the map or restarting first calls Reback
 * outside endless mode and returns items on bird stages, then resets timeScale to 1 and stops all
 * audio before loading a scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseController : MonoBehaviour
{
	public UIController _uiController;
	public GameController _gameController;
	public GameObject soundOff;
	public GameObject musicOff;

	void OnEnable ()
	{
		CheckSound ();
	}

	void CheckSound ()
	{
		if (StaticVariable.isMusic) {
			musicOff.SetActive (false);
			AudioController.SetCategoryVolume ("Music", 1);
		} else {
			musicOff.SetActive (true);
			AudioController.SetCategoryVolume ("Music", 0);
		}
		if (StaticVariable.isSound) {
			soundOff.SetActive (false);
			AudioController.SetCategoryVolume ("Sounds", 1);
		} else {
			soundOff.SetActive (true);
			AudioController.SetCategoryVolume ("Sounds", 0);
		}
	}

	public void ClickMusic()
	{
		// The flag is flipped first so CheckSound applies the new state to both the marker and the
		// volume.
		StaticVariable.isMusic = !StaticVariable.isMusic;
		CheckSound ();
	}

	public void ClickSound()
	{
		StaticVariable.isSound = !StaticVariable.isSound;
		CheckSound ();
	}

	public void ClickMap ()
	{
		if (!GameController.isEndless)
			_uiController.Reback ();
		if(GameController.isStageBird)
		{
			_uiController.ReturnToolAndWeapon();
		}
		Time.timeScale = 1;
		AudioController.Play ("Click");
		AudioController.StopAll (); 
		SceneManager.LoadScene ("SelectMap");
	}
	
	public void ClickRestart ()
	{
		if (!GameController.isEndless)
			_uiController.Reback ();
		if(GameController.isStageBird)
		{
			_uiController.ReturnToolAndWeapon();
		}

		Time.timeScale = 1;
		AudioController.Play ("Click");
		AudioController.StopAll (); 
		_gameController.isShowDialog = false;
		SceneManager.LoadScene ("GamePlay");
	}

	public void ClickResume ()
	{
		// Resuming only unpauses and hides the panel; the running scene is kept.
		Time.timeScale = 1;
		AudioController.Play ("Click");
		_gameController.isShowDialog = false;
		gameObject.SetActive (false);
	}
}
