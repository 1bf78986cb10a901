using UnityEngine;

public class ItemTabShop : MonoBehaviour
{
    public MyWeapon _weaponData;
    public MyTool _toolData;
    public MyMonster _friendData;
    public MyMonster _boatData;
    public int _type;
    public int _index;
    public UIShopController _shopController;
    public GameObject _btnEquip;
    public GameObject[] btnUpgrade;
    public GameObject activeIcon;
    public UILabel _equipLabel;

    public void RefreshPriceColor() { }
    public void Refresh() { }
}
