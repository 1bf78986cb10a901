using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One row of the shop tabs: _type 1 weapon, 2 tool, 3 ally, 4 boat, and _index its place in the
/// matching StaticVariable level and selected lists. Its data row gives the costs and max level.
/// </summary>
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
    /// <summary>
    /// 0 the upgrade button (owned, below max level), 1 the unlock button (locked, sold for coins).
    /// </summary>
    public GameObject[] btnUpgrade;
    public GameObject activeIcon;
    public UILabel _equipLabel;

    public UISprite _icon;
    public UILabel _levelLabel;
    public UILabel _countLabel;                  //库存
    public UILabel _priceLabel;

    /// <summary>
    /// Red price when the coins fall short of it.
    /// </summary>
    public void RefreshPriceColor()
    {
        _priceLabel.color = StaticVariable.coin < Price() ? new Color(1, 0, 0, 1) : new Color(1, 1, 1, 1);
    }

    public void Refresh()
    {
        int level = Levels()[_index];
        int maxLevel = int.Parse(Column("max"));
        _icon.spriteName = Column("icon");
        _icon.MakePixelPerfect();
        _levelLabel.text = "Lv." + level + "/" + maxLevel;
        // Only weapons and tools have a stock.
        _countLabel.gameObject.SetActive(_type == 1 || _type == 2);
        if (_type == 1)
            _countLabel.text = "x" + StaticVariable.countWeapon[_index];
        else if (_type == 2)
            _countLabel.text = "x" + StaticVariable.countTool[_index];
        btnUpgrade[0].SetActive(level > 0 && level < maxLevel);
        btnUpgrade[1].SetActive(level == 0 && CanUnlock());
        _priceLabel.text = (level == 0 && !CanUnlock()) || level >= maxLevel ? string.Empty : Price() + "";
        // The first weapon (always carried) and the first ally (the ultimate, fired from the anger
        // bar) keep their equip button off, as RefeshWeapon leaves them unstyled; the others can
        // be pressed once owned.
        if (_index != 0 || _type == 2 || _type == 4)
            _btnEquip.GetComponent<BoxCollider>().enabled = level > 0;
    }

    /// <summary>
    /// At level 0 it unlocks the row, then raises its level up to the max, paying Price in coins;
    /// short of coins the coin store opens.
    /// </summary>
    public void Upgrade()
    {
        AudioController.Play("Click");
        // Tutorial
        if (TutController._tutIndex == 9 && _type == 1 && _index == 0)
        {
            _shopController._tutController.NextTutIndex(true);
        }
        int[] levels = Levels();
        if (levels[_index] == 0 ? !CanUnlock() : levels[_index] >= int.Parse(Column("max")))
            return;
        int price = Price();
        if (StaticVariable.coin < price)
        {
            AudioController.Play("Error");
            _shopController.ShowDialogBuyCoin(_type);
            return;
        }
        StaticVariable.coin -= price;
        levels[_index]++;
        _shopController.RefeshWeapon(_type);
    }

    /// <summary>
    /// Adds the row to the selected list while a slot is free, or takes it out again.
    /// </summary>
    public void Equip()
    {
        // The button is off while the row is locked, and always for the first weapon and ally.
        if (!_btnEquip.GetComponent<BoxCollider>().enabled)
            return;
        AudioController.Play("Weapon");
        List<int> selected = Selected();
        if (selected.Contains(_index))
            selected.Remove(_index);
        else if (selected.Count < Slots().Length)
            selected.Add(_index);
        _shopController.RefeshWeapon(_type);
    }

    public void ShowInfor()
    {
        AudioController.Play("Click");
        _shopController.ShowDialogInfor(_type, _index);
    }

    /// <summary>
    /// Unlock cost type "2" unlocks for its unlock coins, "1" (also granted on passing its level)
    /// for one upgrade's cost; "3" is only sold in the store.
    /// </summary>
    bool CanUnlock()
    {
        return Column("unlockType") != "3";
    }

    int Price()
    {
        if (Levels()[_index] == 0 && Column("unlockType") == "2")
            return int.Parse(Column("unlockCost"));
        return int.Parse(Column("upgradeCost"));
    }

    int[] Levels()
    {
        switch (_type)
        {
            case 1: return StaticVariable.levelWeapon;
            case 2: return StaticVariable.levelTool;
            case 3: return StaticVariable.levelFriendly;
            default: return StaticVariable.levelBoat;
        }
    }

    List<int> Selected()
    {
        switch (_type)
        {
            case 1: return StaticVariable.selectedWeapon;
            case 2: return StaticVariable.selectedTool;
            case 3: return StaticVariable.selectedFriend;
            default: return StaticVariable.selectedBoat;
        }
    }

    ItemSelected[] Slots()
    {
        switch (_type)
        {
            case 1: return _shopController._selectedWeapon;
            case 2: return _shopController._selectedTool;
            case 3: return _shopController._selectedFriends;
            default: return _shopController._selectedBoat;
        }
    }

    /// <summary>
    /// The same column of whichever data row this is.
    /// </summary>
    string Column(string name)
    {
        if (_type == 1)
        {
            switch (name)
            {
                case "max": return _weaponData._max_level;
                case "icon": return _weaponData._icon;
                case "unlockType": return _weaponData._unlock_cost_type;
                case "unlockCost": return _weaponData._unlock_cost;
                default: return _weaponData._upgrade_cost;
            }
        }
        if (_type == 2)
        {
            switch (name)
            {
                case "max": return _toolData._max_level;
                case "icon": return _toolData._icon;
                case "unlockType": return _toolData._unlock_cost_type;
                case "unlockCost": return _toolData._unlock_cost;
                default: return _toolData._upgrade_cost;
            }
        }
        MyMonster data = _type == 3 ? _friendData : _boatData;
        switch (name)
        {
            case "max": return data._max_level;
            case "icon": return data._icon;
            case "unlockType": return data._unlock_cost_type;
            case "unlockCost": return data._unlock_cost;
            default: return data._upgrade_cost;
        }
    }
}
