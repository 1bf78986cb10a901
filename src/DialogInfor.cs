/*
 * Fills an information dialog with the icon, name and description of one item. Callers set _type
 * (the category) and _index (the item inside it) before activating the object, because OnEnable
 * reads them when the dialog appears. The item tables below are parallel arrays: the same position
 * in a category's icon, name and description arrays describes the same item.
 */
using UnityEngine;

public class DialogInfor : MonoBehaviour {
    public UISprite _icon;
    public UILabel _name;
    public UILabel _des;

    public int _type;

    public int _index;

    /// <summary>
    /// Weapon tables have six entries each, so _index must be between 0 and 5 when _type is 1.
    /// </summary>
    string[] arrDesWeapon = { "Looking gorgeous, slow reload but attack a wider range.", "Fast attack spped and very suitable to close combatbut lacking of accuracy.", "So powerful and accurate, it is suitable to long distance attacks.", "Shot an arrow and attack multiple enemies.", "Let the enemy on fire. Weapons of mass destruction.", "The Ultimate Weapon of Mass Destruction, incredibly powerful." };
    string[] arrNameIconWeapon = { "handgun_1", "handgun_2", "handgun_4", "handgun_3", "handgun_0", "handgun_5" };
    string[] arrNameWeapon = { "ShotGun", "Pistol", "M16", "Crossbow", "FlameThrowers", "Gatling Gun" };

    /// <summary>
    /// Tool tables have seven entries each, so _index must be between 0 and 6 when _type is 2.
    /// </summary>
    string[] arrNameTool = { "Bomb", "Molotov cocktails", "Frost bottle", "Oil Drum", "Frozen Bomb", "Barrier", "Thundercloud" };
    string[] arrNameIconTool = { "icon_lei", "icon_oil", "icon_slow", "icon_barrel", "icon_frozen", "icon_stop", "icon_yun" };
    string[] arrDesTool = { "After throwing,it make an explosion. This bomb is suitable to deal with the pirates.", "After throwing,it will ignite enemies and continuous burning them.", "Make snow and slow down speed, attack speed off enemy.", "Throw a bucket, it make a huge explosion after get hit.", "Frozen enemy within range. You can attack them in this time.", "Perhaps the pirate is cruel but they still abide by traffic law.", "Electrocution all enemies below it." };

    /// <summary>
    /// Friend tables have six entries each, so _index must be between 0 and 5 when _type is 3.
    /// </summary>
    string[] arrDesFriend = { "Launch 3 artillery attack. Increased damage after upgrade", "Like sitting on your boat and help you hit the aircraft", "Melee attack. This is a your best friend.", "Range attack. Old sailor. He can shoot with his gun.", "Short range attack. She is best sword warrior.", "She is witch with magic and powerfull spell." };
    string[] arrNameFriend = { "Ultimate", "Octopus", "Spearman", "Sniper", "Knight", "Witch" };
    string[] arrNameIconFriends = { "bomb", "zhangyu", "changmao", "jianke", "jujishou", "mofashi" };

    /// <summary>
    /// Boat tables have four entries each. The first three items share one description, so _index
    /// must be between 0 and 3 when _type is 4.
    /// </summary>
    string[] arrNameIconBoat = { "jiaxue", "jiaxue2", "jiaxue3", "luzhang" };
    string[] arrNameBoat = { "Hull boat 1", "Hull boat 2", "Hull boat 3", "Spikes" };
    string[] arrDesUnlockBoat = { "Upgrade your hull boat and increase max value of health", "Upgrade your hull boat and increase max value of health", "Upgrade your hull boat and increase max value of health", "Protect hull boat and kill enemies near your boat" };
    /// <summary>
    /// Runs each time the dialog is shown. _type 1 is weapon, 2 is tool, 3 is friend and 4 is boat.
    /// Any other _type leaves whatever the dialog showed before. An _index past the chosen
    /// category's length throws IndexOutOfRangeException.
    /// </summary>
    void OnEnable() {
        switch (_type) {
            case 1:
                _icon.spriteName = arrNameIconWeapon[_index];
                _icon.MakePixelPerfect();
                _name.text = arrNameWeapon[_index];
                _des.text = arrDesWeapon[_index];
                break;
            case 2:
                _icon.spriteName = arrNameIconTool[_index];
                _icon.MakePixelPerfect();
                _name.text = arrNameTool[_index];
                _des.text = arrDesTool[_index];
                break;
            case 3:
                _icon.spriteName = arrNameIconFriends[_index];
                _icon.MakePixelPerfect();
                _name.text = arrNameFriend[_index];
                _des.text = arrDesFriend[_index];
                break;
            case 4:
                _icon.spriteName = arrNameIconBoat[_index];
                _icon.MakePixelPerfect();
                _name.text = arrNameBoat[_index];
                _des.text = arrDesUnlockBoat[_index];
                break;
        }
    }

    /// <summary>
    /// Only hides the dialog. _type and _index keep their values until a caller sets them again.
    /// </summary>
    public void CloseDialog() {
        gameObject.SetActive(false);
    }
}
