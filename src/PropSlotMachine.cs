/*
 * On start, picks the icon sprite from _type and _typeChild, then resizes both icons to their
 * sprite size.
 */
using UnityEngine;

public class PropSlotMachine : MonoBehaviour {
	public int 			_type;
	public int 			_typeChild;
	public UILabel 		_countTxt;
	public UISprite 	_icon;
	public UISprite 	_bgIcon;

	string[] _nameIconWeapon=new string[]{ "handgun_1","handgun_2","handgun_4","handgun_3","handgun_0","handgun_5"	};
	string[] _nameIconTool=new string[]{"icon_lei","icon_oil","icon_slow","icon_barrel","icon_frozen","icon_stop","icon_yun"	};
	string[] _nameIconProps=new string[]{"bread","energy_2"	};
	// Use this for initialization
	void Start () {
		// Type 1 uses a fixed coin sprite; types 2 to 4 index a name array by _typeChild, which
		// must lie inside it, e.g. 0 to 5 for weapons.
		switch(_type)
		{
			case 1:	_icon.spriteName="coin_1"; 				break;
			case 2: _icon.spriteName=_nameIconWeapon[_typeChild];	break;
			case 3: _icon.spriteName=_nameIconTool[_typeChild];	break;
			case 4: _icon.spriteName=_nameIconProps[_typeChild];	break;
		}
		_icon.MakePixelPerfect();
		_bgIcon.MakePixelPerfect();
	}
	
	// Update is called once per frame
	void Update () {

	}
}
