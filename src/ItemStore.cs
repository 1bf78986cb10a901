/*
 * Shows one store pack and starts its purchase. SetIcon fills the icon, amount and price from the
 * tables below and stores type and level. Buy later uses those stored values to pick the product
 * ID.
 */
using UnityEngine;

public class ItemStore : MonoBehaviour {

    public int type;
    public int index;

    public UILabel _value;
    public UILabel _price;
    public UISprite _icon;

    public InAppController _inappController;

    /// <summary>
    /// Amount and price tables are parallel by level. For example, level 2 of coins is 50000 for
    /// 4.99.
    /// </summary>
    int[] coinValue = { 8000, 18000, 50000, 120000 };
    string[] coinPrice = { "0.99", "1.99", "4.99", "9.99" };

    int[] energyValue = { 10, 20 };
    string[] energyPrice = { "0.99", "1.99" };

    int[] heartValue = { 8, 20, 45 };
    string[] heartPrice = { "1.99", "4.99", "9.99" };

    string[] nameIconGold = { "coin_1", "coin_2", "coin_3", "coin_4" };
    string[] nameIconEnergy = { "oilbottle", "energy_2" };
    string[] nameIconHeart = { "bread", "reborn_2", "reborn_3" };

    /// <summary>
    /// Product IDs follow the same order as heartValue and coinValue. Position 1 of coinID is
    /// therefore the 18000-coin pack.
    /// </summary>
    string[] heartID = { "com.ffs.pirate.defense.8hearts", "com.ffs.pirate.defense.20hearts", "com.ffs.pirate.defense.45hearts" };
    string[] coinID = { "com.ffs.pirate.defense.8000coins", "com.ffs.pirate.defense.18000coins", "com.ffs.pirate.defense.50000coins", "com.ffs.pirate.defense.120000coins" };

    /// <summary>
    /// type 1 is energy (levels 0..1), 2 is hearts (0..2) and 3 is coins (0..3). A level outside
    /// that range throws. The parameter shadows the field, so this.type is needed to store it.
    /// </summary>
    public void SetIcon(int type, int level) {
        index = level;
        this.type = type;
        switch (type) {
            case 1:
                _icon.spriteName = nameIconEnergy[level];
                _value.text = energyValue[level].ToString();
                _price.text = energyPrice[level];
                break;
            case 2:
                _icon.spriteName = nameIconHeart[level];
                _value.text = heartValue[level].ToString();
                _price.text = heartPrice[level];
                break;
            case 3:
                _icon.spriteName = nameIconGold[level];
                _value.text = coinValue[level].ToString();
                _price.text = coinPrice[level];
                break;
        }
        _icon.MakePixelPerfect();
    }

    public void Buy() {
        AudioController.Play("Click");
        switch (type) {
            case 1:

                break;
            // Buys the heart pack at the level stored by the last SetIcon call.
            case 2:
                _inappController.Buy(heartID[index]);
                break;
            case 3:
                _inappController.Buy(coinID[index]);
                break;
        }
    }
}
