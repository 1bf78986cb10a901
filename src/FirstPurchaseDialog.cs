/*
 * Grants hearts, five of tool 0 and 3000 coins when StaticVariable.isFirtPurchase is set.
 * Otherwise it plays an error sound and asks for a purchase. Messages appear in Vietnamese when
 * the system language is Vietnamese.
 */
using UnityEngine;

public class FirstPurchaseDialog : MonoBehaviour {
    public UIShopController _uiController;

    public void GetFirstPurchase() {
        if (StaticVariable.isFirtPurchase) {
            AudioController.Play("bell");
            if (Application.systemLanguage == SystemLanguage.Vietnamese) {
                AndroidMessage.Create("Chúc mừng", "Bạn đã nhận thành công");
            }
            else {
                AndroidMessage.Create("Succesful", "Get succesful Gift");
            }
            StaticVariable.isGetFirtPurchase = true;
            StaticVariable.heart += 2;
            StaticVariable.countTool[0] += 5;
            StaticVariable.coin += 3000;
            _uiController.RefreshCurrency();
            _uiController.RefeshWeapon(2);
        }
        else {
            AudioController.Play("Error");
            if (Application.systemLanguage == SystemLanguage.Vietnamese) {
                AndroidMessage.Create("Opps", "Dường như bạn chưa thanh toán vật phẩm nào!");
            }
            else {
                AndroidMessage.Create("Error", "Please make first purchase!");
            }
        }
        // Runs in both branches, so the gift dialog always closes after a press.
        _uiController.CloseFirstGift(); 

    }
}
