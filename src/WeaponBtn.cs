/*
 * Shows the shared countWeapon stock for one weapon type on its button and can add to that stock;
 * for type 0 the label is hidden from Start onward.
 */
using UnityEngine;

public class WeaponBtn : MonoBehaviour
{
	public int type;
	public UILabel _txt;
	
	// Use this for initialization
	void Start ()
	{
		_txt.text = StaticVariable.countWeapon [type] + "";
		if (type == 0)
			_txt.gameObject.SetActive (false);
	}
	public void IncreaseCap(int value)
	{
		StaticVariable.countWeapon [type] += value;
		_txt.text = StaticVariable.countWeapon [type] + "";
	}

	public void Refresh ()
	{
		_txt.text = StaticVariable.countWeapon [type] + "";
	}

}
