/*
 * Starts the in-app purchase of the witch product through the shop controller, then hides both
 * this dialog and the witch button.
 */
using UnityEngine;

public class DialogBuyWitch : MonoBehaviour {

    public GameObject btnWicth;
    public UIShopController _uiShopController;

    public void BuyWitch() {
        _uiShopController._inappController.Buy("com.ffs.pirate.defense.witch");
        gameObject.SetActive(false);
        btnWicth.SetActive(false);
    }
}
