using UnityEngine;

public class UIController : MonoBehaviour
{
    public int goldInMap;
    public InAppController _inappController;
    public AngerButton _angerBtn;

    public void IncreaseAngerBar(int value) { }
    public void DecreaseWeapon(int slot, int value) { }
    public void Fire(bool isMachine) { }
    public bool CheckReload(bool isMachine) { return false; }
    public bool CheckCapAvaiable() { return false; }
    public bool CheckFull(bool isMachine) { return false; }
    public void CompleteReload(bool single) { }
    public void ShowDialogBuyItem(int type, int index) { }
    public void ShowDialogWin() { }
    public void ShowDialogGameOver() { }
    public void ShowStoreDialogStore(int type) { }
    public void Reback() { }
    public void ReturnToolAndWeapon() { }
}
