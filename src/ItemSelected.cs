/*
 * Sets a selected-item icon sprite from a category and an index.
 */
using UnityEngine;

public class ItemSelected : MonoBehaviour {
    public GameObject _icon;
    string[] arrNameIconWeapon = { "handgun_1", "handgun_2", "handgun_4", "handgun_3", "handgun_0", "handgun_5" };
    string[] arrNameWeapon = { "ShotGun", "Pistol", "M16", "Crossbow", "FlameThrowers", "Gatling Gun" };

    string[] arrNameIconTool = { "icon_lei", "icon_oil", "icon_slow", "icon_barrel", "icon_frozen", "icon_stop", "icon_yun" };
    string[] arrNameTool = { "Bomb", "Molotov cocktails", "Frost bottle", "Oil Drum", "Frozen Bomb", "Barrier", "Thundercloud" };

    string[] arrNameIconFriends = { "bomb", "zhangyu", "changmao", "jianke", "jujishou", "mofashi" };


    /// <summary>
    /// type 1 reads weapon icons (0..5), 2 reads tool icons (0..6) and 3 reads friend icons (0..5).
    /// Any other type leaves the icon unchanged. Each branch resizes the sprite to its native size
    /// after the swap.
    /// </summary>
    public void Refresh(int index, int type) {
        if (type == 1) {
            _icon.GetComponent<UISprite>().spriteName = arrNameIconWeapon[index];
            _icon.GetComponent<UISprite>().MakePixelPerfect();
        }
        else if (type == 2) {
            _icon.GetComponent<UISprite>().spriteName = arrNameIconTool[index];
            _icon.GetComponent<UISprite>().MakePixelPerfect();
        }
        else if (type == 3) {
            _icon.GetComponent<UISprite>().spriteName = arrNameIconFriends[index];
            _icon.GetComponent<UISprite>().MakePixelPerfect();
        }
    }
}
