using UnityEngine;

/// <summary>
/// Asks the store for a product and, once it is paid, grants what the product id names. The
/// store answers later, so typeBuyWeapon and typeBuyTool may be set just after Buy is called.
/// </summary>
public class InAppController : MonoBehaviour
{
    public static int typeBuyWeapon;
    public static int typeBuyTool;

    // Set in the scene that has it: the HUD in GamePlay, the shop in SelectMap.
    public UIController _uiController;
    public UIShopController _shopController;

    public void Buy(string productId)
    {
        Billing.Purchase(productId, paid => OnPurchase(productId, paid));
    }

    void OnPurchase(string productId, bool paid)
    {
        if (!paid)
        {
            AudioController.Play("Error");
            AndroidMessage.Create("Opps", "Purchase failed!");
            return;
        }
        // The product name is the last part of the id, e.g. "8000coins" or "7vip".
        string product = productId.Substring(productId.LastIndexOf('.') + 1);
        switch (product)
        {
            case "8000coins":
            case "18000coins":
            case "50000coins":
            case "120000coins":
                StaticVariable.coin += Amount(product, "coins");
                break;
            case "8hearts":
            case "20hearts":
            case "45hearts":
                StaticVariable.heart += Amount(product, "hearts");
                break;
            case "1vip":
            case "7vip":
            case "30vip":
                StaticVariable.dayVip += Amount(product, "vip");
                break;
            case "morebullets":
                StaticVariable.countWeapon[typeBuyWeapon] += int.Parse(CSVReader.MyWeaponData[typeBuyWeapon]._buy_bullet);
                break;
            case "moretools":
                StaticVariable.countTool[typeBuyTool] += int.Parse(CSVReader.MyToolData[typeBuyTool]._store_count);
                break;
            case "cannon":
                StaticVariable.currentPlayerAnger = 100;
                if (_uiController != null)
                    _uiController.IncreaseAngerBar(0);
                break;
            case "witch":
                if (StaticVariable.levelFriendly[5] == 0)
                    StaticVariable.levelFriendly[5] = 1;
                break;
            case "women":
                _shopController.RefreshChar(2);
                break;
            case "christmas":
                _shopController.RefreshChar(3);
                break;
            default:
                Debug.Log("Unknown product " + productId);
                return;
        }
        AudioController.Play("bell");
        StaticVariable.isFirtPurchase = true;
        if (_shopController != null)
        {
            _shopController.RefreshPropsCurrency();
            // Only the open tab's rows are in arrItem; VIP (5) and heroes (6) have none.
            if (_shopController.indexTab >= 1 && _shopController.indexTab <= 4)
                _shopController.RefeshWeapon(_shopController.indexTab);
        }
    }

    static int Amount(string product, string unit)
    {
        return int.Parse(product.Substring(0, product.Length - unit.Length));
    }
}
