/*
 * Holds a gift entry's button sprite, icon sprite and count label; it has no behavior of its own.
 */
using UnityEngine;

public class GiftInGiftCode : MonoBehaviour {
    public UISprite btnGift;
    public UISprite icon;
    public UILabel count;
}
