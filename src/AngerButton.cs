/*
 * Switches the anger button between its charged and idle looks: ActiveSelf turns on every effect
 * object and shows the bomb sprite, while DeactiveSelf turns them off, restores the idle sprite
 * and redraws the anger bar through the UI controller.
 */
using UnityEngine;
using DG.Tweening;

public class AngerButton : MonoBehaviour {

    public GameObject[] _effect;
    public GameObject _icon;
    public UIController _uiController;
    
	public void ActiveSelf () {
        foreach(GameObject ob in _effect)
        {
            ob.SetActive(true);
            _icon.GetComponent<UISprite>().spriteName = "bomb";
            _icon.GetComponent<UISprite>().MakePixelPerfect();
        }
	}
	
	public void DeactiveSelf (bool isStart) {
        foreach (GameObject ob in _effect)
        {
            ob.SetActive(false);
            _icon.GetComponent<UISprite>().spriteName = "anger2";
            _icon.GetComponent<UISprite>().MakePixelPerfect();
            // A start-of-level call keeps the stored anger; any other call clears the anger total
            // before the bar is redrawn.
            if(!isStart)
                StaticVariable.currentPlayerAnger = 0;
            _uiController.IncreaseAngerBar(0);
        }
	}
}
