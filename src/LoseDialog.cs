/*
 * Runs when the lose dialog is shown: the gold collected in the level is added to the coin total
 * and displayed, and on bird stages items are handed back through the UI controller. Restart and
 * Home reset the time scale, stop all audio and load the gameplay or map-select scene.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class LoseDialog : MonoBehaviour {

    public UILabel _coinTxt;
    public UIController _uiController;

    void OnEnable()
    {
        StaticVariable.coin += _uiController.goldInMap;
        _coinTxt.text = _uiController.goldInMap + "";
        if(GameController.isStageBird)
        {
            _uiController.ReturnToolAndWeapon();
        }
    }

    public void Restart()
    {
        // Reback is skipped in endless mode; Home applies the same rule.
        if(!GameController.isEndless)
            _uiController.Reback();
        Time.timeScale = 1;

        AudioController.Play("Click");
        AudioController.StopAll(); 
        SceneManager.LoadScene ("GamePlay");

    }


    public void Home()
    {
        if(!GameController.isEndless)
            _uiController.Reback();
        Time.timeScale = 1;

        AudioController.Play("Click");
        AudioController.StopAll();
        SceneManager.LoadScene ("SelectMap");
    }

    public void CloseDialog()
    {
    }
}
