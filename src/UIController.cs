using UnityEngine;
using DG.Tweening;

/// <summary>
/// The GamePlay HUD: the gold picked up, the anger bar, one magazine (BulletCap) and weapon button
/// per selected weapon, the tool buttons, and the dialogs (buy, win, reborn's store, lose, pause).
/// Magazine calls act on the weapon in hand, the slot last chosen with a weapon button.
/// </summary>
public class UIController : MonoBehaviour
{
    public int goldInMap;
    public InAppController _inappController;
    public AngerButton _angerBtn;
    public GameController _gameController;
    public PlayerController _playerController;
    public TutController _tutController;

    [Header("----------HUD--------")]
    public UILabel _goldLabel;
    public UISprite _angerBar;
    /// <summary>
    /// Per slot of StaticVariable.selectedWeapon.
    /// </summary>
    public BulletCap[] _bulletCaps;
    public WeaponBtn[] _weaponBtns;
    /// <summary>
    /// Per slot of StaticVariable.selectedTool, each with its count label.
    /// </summary>
    public GameObject[] _toolBtns;
    public UILabel[] _toolLabels;

    [Header("----------Dialogs--------")]
    public GameObject _winDialog;
    public GameObject _loseDialog;
    public GameObject _pauseDialog;
    public BuyItemInGameDialog _buyItemDialog;
    public GameObject _storeDialog;
    public GameObject _itemStore;
    public UISprite _iconStore;
    public Transform _posContent;

    int _indexWeapon;

    void Start()
    {
        // The stored anger is kept, and a full bar lights the button at once.
        _angerBtn.DeactiveSelf(true);
        IncreaseAngerBar(0);
        RefreshGold();
        // The hero holds the weapon of the first slot.
        if (StaticVariable.selectedWeapon.Count > 0 && StaticVariable.selectedWeapon[0] != _playerController._type)
        {
            _playerController.SwapWeapon(StaticVariable.selectedWeapon[0]);
        }
    }

    BulletCap CurrentCap()
    {
        return _bulletCaps[_indexWeapon];
    }

    public void RefreshGold()
    {
        _goldLabel.text = goldInMap + "";
    }

    public void RefreshTool()
    {
        for (int i = 0; i < _toolLabels.Length && i < StaticVariable.selectedTool.Count; i++)
        {
            _toolLabels[i].text = StaticVariable.countTool[StaticVariable.selectedTool[i]] + "";
        }
    }

    public void RefreshWeapon()
    {
        for (int i = 0; i < _weaponBtns.Length && i < StaticVariable.selectedWeapon.Count; i++)
        {
            _weaponBtns[i].Refresh();
        }
    }

    /// <summary>
    /// Anger rises up to 100; a full bar lights the ultimate's button.
    /// </summary>
    public void IncreaseAngerBar(int value)
    {
        StaticVariable.currentPlayerAnger = Mathf.Min(100, StaticVariable.currentPlayerAnger + value);
        _angerBar.fillAmount = StaticVariable.currentPlayerAnger / 100f;
        if (StaticVariable.currentPlayerAnger >= 100)
        {
            _angerBtn.ActiveSelf();
        }
    }

    /// <summary>
    /// Takes rounds from the stock of the weapon in that slot.
    /// </summary>
    public void DecreaseWeapon(int slot, int value)
    {
        int weapon = StaticVariable.selectedWeapon[slot];
        StaticVariable.countWeapon[weapon] = Mathf.Max(0, StaticVariable.countWeapon[weapon] - value);
        _weaponBtns[slot].Refresh();
    }

    public void Fire(bool isMachine)
    {
        CurrentCap().Fire(isMachine);
    }

    /// <summary>
    /// A single round needs a reload once fired, a magazine once empty.
    /// </summary>
    public bool CheckReload(bool isMachine)
    {
        return isMachine ? CurrentCap().cap <= 0 : CurrentCap().isFired;
    }

    /// <summary>
    /// Whether the weapon in hand has stock left to reload from.
    /// </summary>
    public bool CheckCapAvaiable()
    {
        return CurrentCap().IsCapAvaiable();
    }

    public bool CheckFull(bool isMachine)
    {
        return isMachine ? CurrentCap().cap >= CurrentCap().capMax : !CurrentCap().isFired;
    }

    /// <summary>
    /// A reload event: a single round (shotgun, crossbow) loads one, a magazine tops up from
    /// stock. The looping reload animations end here, as the weapon is loaded.
    /// </summary>
    public void CompleteReload(bool single)
    {
        if (single)
        {
            CurrentCap().Reload();
        }
        else
        {
            CurrentCap().ReloadMachine();
        }
        _weaponBtns[_indexWeapon].Refresh();
        _playerController.IDLE();
    }

    /// <summary>
    /// A weapon button: the hero takes the weapon of that slot, and its magazine is shown.
    /// </summary>
    public void SwapWeapon(int slot)
    {
        if (slot < 0 || slot >= StaticVariable.selectedWeapon.Count || GameController.isWin || GameController.isLose)
        {
            return;
        }
        AudioController.Play("Click");
        _indexWeapon = slot;
        for (int i = 0; i < _bulletCaps.Length; i++)
        {
            _bulletCaps[i].gameObject.SetActive(i == slot);
        }
        _playerController.SwapWeapon(StaticVariable.selectedWeapon[slot]);
    }

    /// <summary>
    /// A tool button: picks the tool of that slot, thrown at the next tap on the field
    /// (GameController); with none left it offers to buy more.
    /// </summary>
    public void UseTool(int slot)
    {
        if (slot < 0 || slot >= StaticVariable.selectedTool.Count || GameController.isWin || GameController.isLose)
        {
            return;
        }
        AudioController.Play("Click");
        int type = StaticVariable.selectedTool[slot];
        if (StaticVariable.countTool[type] <= 0)
        {
            ShowDialogBuyItem(1, type);
            return;
        }
        _gameController._typeTool = type;
        _gameController.isUseTool = true;
    }

    /// <summary>
    /// Opens a dialog with its pop-in; the tween runs on unscaled time, as the game is paused.
    /// </summary>
    void OpenDialog(GameObject dialog)
    {
        dialog.SetActive(true);
        dialog.transform.localScale = Vector3.zero;
        dialog.transform.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBack).SetUpdate(true);
    }

    void Pause()
    {
        Time.timeScale = 0;
        _gameController.isShowDialog = true;
    }

    /// <summary>
    /// type 0 weapon, 1 tool, 2 ultimate (BuyItemInGameDialog); its close resumes the game.
    /// </summary>
    public void ShowDialogBuyItem(int type, int index)
    {
        if (_gameController.isShowDialog)
        {
            return;
        }
        OpenDialog(_buyItemDialog.gameObject);
        _buyItemDialog.ChangeDialogContent(type, index);
        Pause();
    }

    /// <summary>
    /// The level is won: the win dialog pays out (WinDialog). Time runs on, as its counters are
    /// scaled-time tweens.
    /// </summary>
    public void ShowDialogWin()
    {
        if (_winDialog.activeSelf)
        {
            return;
        }
        GameController.isWin = true;
        _gameController.isShowDialog = true;
        if (TutController._tutIndex == 4)
        {
            _tutController.NextTutIndex(false);
        }
        OpenDialog(_winDialog);
    }

    /// <summary>
    /// The end of the revive's countdown, or its close: the lose dialog, which pays the gold
    /// picked up each time it opens, so it opens once.
    /// </summary>
    public void ShowDialogGameOver()
    {
        if (_loseDialog.activeSelf)
        {
            return;
        }
        GameController.isLose = true;
        OpenDialog(_loseDialog);
        Pause();
    }

    public void ShowDialogPause()
    {
        if (_gameController.isShowDialog || GameController.isWin || GameController.isLose)
        {
            return;
        }
        AudioController.Play("Click");
        OpenDialog(_pauseDialog);
        Pause();
    }

    /// <summary>
    /// The store over the revive: type 1 energy (2 packs), 2 hearts (3), 3 coins (4).
    /// </summary>
    public void ShowStoreDialogStore(int type)
    {
        AudioController.Play("OpenStore");
        OpenDialog(_storeDialog);
        Pause();
        int numberItem = 0;
        switch (type)
        {
            case 1:
                _iconStore.spriteName = "oilbottle";
                numberItem = 2;
                break;
            case 2:
                _iconStore.spriteName = "bread";
                numberItem = 3;
                break;
            case 3:
                _iconStore.spriteName = "glodcoin";
                numberItem = 4;
                break;
            default:
                break;
        }
        _iconStore.MakePixelPerfect();
        for (int i = 0; i < _posContent.childCount; i++)
        {
            Destroy(_posContent.GetChild(i).gameObject);
        }
        for (int i = 0; i < numberItem; i++)
        {
            GameObject obj = Instantiate(_itemStore);
            obj.GetComponent<ItemStore>().SetIcon(type, i);
            obj.GetComponent<ItemStore>()._inappController = _inappController;
            obj.transform.parent = _posContent;
            obj.transform.localScale = Vector3.one;
        }
        _posContent.GetComponent<UIGrid>().enabled = true;
    }

    /// <summary>
    /// Closes the store; the dialog under it (the revive) keeps the game paused.
    /// </summary>
    public void HideDialogStore()
    {
        AudioController.Play("Click");
        _storeDialog.SetActive(false);
    }

    /// <summary>
    /// On leaving a level: the rounds left in the magazines go back to their weapons' stock.
    /// </summary>
    public void Reback()
    {
        for (int slot = 0; slot < _bulletCaps.Length && slot < StaticVariable.selectedWeapon.Count; slot++)
        {
            BulletCap cap = _bulletCaps[slot];
            int weapon = StaticVariable.selectedWeapon[slot];
            if (cap.isMachine)
            {
                StaticVariable.countWeapon[weapon] += cap.cap;
            }
            else if (!cap.isFired)
            {
                StaticVariable.countWeapon[weapon] += 1;
            }
            cap.cap = 0;
            cap.isFired = true;
        }
    }

    /// <summary>
    /// For the bird stage, which nothing starts (BirdController): its rounds go back as on
    /// leaving any level.
    /// </summary>
    public void ReturnToolAndWeapon()
    {
        Reback();
    }
}
