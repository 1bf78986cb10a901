/*
 * Tracks one weapon slot's loaded ammunition and shows it as a label and fill bar. The slot finds
 * its weapon index in StaticVariable.selectedWeapon by its type, then SetCap loads a magazine from
 * the shared countWeapon stock, or grants it free in endless mode. Single-shot weapons toggle a
 * bullet icon through Fire, SetStartStatus and Reload, while machine weapons count cap down and
 * refill it from stock in ReloadMachine. Stock taken on reload goes through
 * UIController.DecreaseWeapon.
 */
using UnityEngine;

public class BulletCap : MonoBehaviour
{
	public GameObject iconBullet;
	public bool isFired;
	public UILabel _label;
	public UISprite _bulleIcon;
	public int cap;
	public int capMax;
	public UIController _uiController;
	public int _type;
	public int _index;
	public bool isMachine;

	// Use this for initialization
	void Start ()
	{
		GetIndex ();
	}

	public void GetIndex ()
	{
		_index = StaticVariable.selectedWeapon [_type];
	}
	
	public void Refresh ()
	{
		_label.text = "x " + cap;
		_bulleIcon.fillAmount = (float)cap / capMax;
	}

	public void SetCap (int capSet)
	{
		capMax = capSet;
		if (!GameController.isEndless) {
			// Takes a full magazine from stock when there is enough, otherwise empties the stock
			// into it: with 3 in stock and capSet 10, cap becomes 3, stock 0, and the bar shows
			// 0.3.
			if (StaticVariable.countWeapon [_index] >= capSet) {
				cap = capSet;
				StaticVariable.countWeapon [_index] -= capSet;
			} else
			{
				cap = StaticVariable.countWeapon [_index];
				StaticVariable.countWeapon [_index] = 0;
			}
		} else
			cap = capSet;
		_bulleIcon.fillAmount = (float)cap / capMax;
		_label.text = "x " + cap;
	}

	public void Fire (bool isMachine)
	{
		if(!isMachine)
		{
			iconBullet.SetActive (false);
			isFired = true;
		}else
		{
			cap--;
			// Clamped so the label and fill never go negative when firing on an empty magazine.
			if(cap < 0)
				cap = 0;
			_bulleIcon.fillAmount = (float)cap / capMax;
			_label.text = "x " + cap;
		}
	}

	public void SetStartStatus (bool status)
	{
		isFired = status;
		if (status) {
			iconBullet.SetActive (false);
		} else {
			iconBullet.SetActive (true);
		}
	}
	public bool IsCapAvaiable ()
	{
		if (StaticVariable.countWeapon [_index] > 0)
			return true;
		else
			return false;
	}
	public void Reload ()
	{
		iconBullet.SetActive (true);
		isFired = false;
		// Weapon index 0 is never charged for a reload; other weapons take one unit, and only
		// while some stock remains.
		if (StaticVariable.countWeapon [_index] > 0 && _index != 0) {
			_uiController.DecreaseWeapon (_type, 1);
		}
	}

	public void ReloadMachine ()
	{
		if (StaticVariable.countWeapon [_index] > 0) {
			// Tops up only the missing rounds: cap 4 of capMax 10 with 20 in stock passes 6 to
			// DecreaseWeapon and fills to 10; with 2 in stock cap becomes 6 and the whole 2 is
			// passed on.
			if (StaticVariable.countWeapon [_index] >= (capMax - cap)) {
				_uiController.DecreaseWeapon (_type, capMax - cap);
				cap = capMax;
			} else {
				cap = cap + StaticVariable.countWeapon [_index];
				_uiController.DecreaseWeapon (_type, StaticVariable.countWeapon [_index]);
			}
		}
		_bulleIcon.fillAmount = (float)cap / capMax;
		_label.text = "x " + cap;
	}
}
