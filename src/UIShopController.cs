/*
 * Drives the level map and shop screen. Start resets match flags, keeps the music playing, scrolls
 * the map to the furthest unlocked level and starts a loop of background ships. Opening a shop tab
 * hides every panel and rebuilds one grid of ItemTabShop rows, each given its data, a type code
 * from 1 to 4 and an index, and collected into arrItem; RefeshWeapon then styles those rows and
 * the slot icons from the StaticVariable lists and levels for that type. Currency labels, the
 * store dialog, hero choice and level selection read or write StaticVariable, and several steps
 * advance TutController when its index matches.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.SceneManagement;

/// <summary>
/// 商店界面控制器
/// </summary>
public class UIShopController : MonoBehaviour
{
    public GameObject Shop;
    public GameObject _panelLevel;
    public GameObject _Ship;                     //船  
    public GameObject _buyWitchDialog;
    public GameObject _btnWitch;
    public Transform _panelBG;
    /// <summary>
    /// One map marker per level, indexed by level minus one; SetUpScrollMap reads entries up to
    /// index 53.
    /// </summary>
    public Transform[] posLevel;                 //地图位置
    public GameObject _light;                    //点亮按钮
    public UIScrollView _scrollMap;              //滚轮
    public GameObject[] _tabs;                   //页签

    public GameObject _itemShop;                 //商店中的道具 
    public Transform posWeaponGrid;              //武器复制父物体  
    public Transform posToolGrid;                //道具复制父物体
    public Transform posFriendGrid;              //士兵复制父物体
    public Transform posBoatGrid;                //船复制父物体  
    /// <summary>
    /// Rows of the tab currently shown; HideAllTab clears it and each ShowTab method refills it, so
    /// RefeshWeapon only acts on the open tab.
    /// </summary>
    public List<GameObject> arrItem = new List<GameObject>();
    public GameObject posTabWeapon;              //武器父物体内  
    public GameObject posTabTool;                //道具父物体内
    public GameObject posTabFriend;              //士兵父物体内
    public GameObject posTabBoat;                //船父物体内
    public GameObject posTabVip;                 //VIP父物体内
    public GameObject posTabHero;                //英雄父物体内

    /// <summary>
    /// Slot icons filled by RefeshWeapon in the order of the matching selected list; boats have no
    /// such array.
    /// </summary>
    public ItemSelected[] _selectedWeapon;       //武器选择
    public ItemSelected[] _selectedTool;         //道具选择
    public ItemSelected[] _selectedFriends;      //士兵选择 
    public ItemSelected[] _selectedBoat;         //船选择

    public UILabel _labelCoin;                   //金币
    public UILabel _labelEnergy;                 //能量
    public UILabel _labelHeart;                  //生命
    public UILabel _labelCoin1;                   //金币
    public UILabel _labelEnergy1;                 //能量
    public UILabel _labelHeart1;                  //生命



    public GameObject uiPropsIcon;               //VIP图标
    public CharShop[] arrCharShop;
    public UILabel propsLabel;                   //VIP天数显示
    /// <summary>
    /// Tab index last opened by ChoiceTab; it starts at 0, so ChoiceTab(0) does nothing until
    /// another tab has been chosen.
    /// </summary>
    private int indexCurrent;
    public GameObject _firstPurchaseBtn;
    public GameObject _dialogFirstGift;
    public GameObject _btnFirstGift;
    public GameObject _slotMachine;
    /// <summary>
    /// Tab code set by the ShowTab methods: 1 weapon, 2 tool, 3 soldier, 4 boat, 5 VIP, 6 hero, one
    /// more than the ChoiceTab index.
    /// </summary>
    public int indexTab;

 

    [Header("-------Store--------")]
    bool isShowStore;
    public GameObject _storeDialog;
    public GameObject _itemStore;
    public UISprite _iconStore;
    public Transform _posContent;
    public InAppController _inappController;
    public TutController _tutController;

    public GameObject _videoAdsDialog;
    public GameObject _dialogInfor;
    public GameObject[] btnGift;
    void Start()
    {
        GameController.isEndless = false;
        // Submits the total kill count to the Google Play leaderboard each time this screen
        // starts.
        SA_Singleton<GooglePlayManager>.Instance.SubmitScoreById("YOUR_LEADERBOARD_ID", StaticVariable.countKill);
        // Time scale 1 lets DOTween tweens and Invoke delays below run at normal speed.
        Time.timeScale = 1;
        // Music is only started when not already playing, so a track carried over from the
        // previous scene is not restarted.
        if (!AudioController.IsPlaying("BattleMusic"))
        {
            AudioController.PlayMusic("BattleMusic");
        }
        CSVReader.CheckLevelUnlock ();

        GameController.isStageBird = false;
        arrItem.Clear();
        SetUpScrollMap();
        RefreshCurrency();
        RefreshPropsCurrency();
        SpawnShip();
		// The witch button is shown only while levelFriendly[5] is 0.
		if (StaticVariable.levelFriendly[5] == 0) {
			_btnWitch.SetActive (true);
		} else {
			_btnWitch.SetActive (false);
		}
		if (StaticVariable.isGetFirtPurchase) {
			_btnFirstGift.SetActive(false);			
		}
        GameController.isWin = false;
        GameController.isLose = false;

        // Endless yoyo rotation of the first-purchase button between its current angle and -20
        // degrees about z, 0.3 s per swing.
        _firstPurchaseBtn.transform.DORotate(new Vector3(0, 0, -20), 0.3f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);

        // Tutorial
        if (TutController._tutIndex == 6) {
            _tutController.NextTutIndex(true);
        }

    }

    /// <summary>
    /// Spawns one ship that crosses the background and reschedules itself, so after the first call
    /// from Start a new ship appears every 5 to 20 seconds while the ones already moving finish
    /// their crossing.
    /// </summary>
    private void SpawnShip()
    {
        GameObject obj = Instantiate(_Ship);  //克隆船
        obj.transform.parent = _panelBG;                    //设置船的父物体
        // Integer Random.Range excludes the upper bound, so index is 0 or 1: a coin flip for the
        // direction of travel.
        int index = Random.Range(0, 2);                     //生成随机值
        if (index == 0)
        {
            // Start height is an integer from 200 to 299 in the panel's local space.
            obj.transform.localPosition = new Vector3(800f, Random.Range(200, 300), 0);       //设置船的本地位置
            obj.transform.localScale = Vector3.one;                               //设置船的本地缩放
            float x = Random.Range(20f, 25f);
            obj.transform.DOLocalMoveX(-800, x, false).SetEase(Ease.Linear);                  //从右往左移动
            // The ship is destroyed after the same x seconds its tween takes, when it reaches the
            // opposite side at ±800.
            Destroy(obj, x);
        }
        else
        {
            obj.transform.localPosition = new Vector3(-800f, Random.Range(200, 300), 0);      //设置船的本地位置
            // Negative x scale mirrors the ship horizontally for the left-to-right crossing.
            obj.transform.localScale = new Vector3(-1f, 1f, 1f);                              //设置船的本地缩放
            float x = Random.Range(20f, 25f);
            obj.transform.DOLocalMoveX(800f, x, false).SetEase(Ease.Linear);                  //从左往右移动
            Destroy(obj, x);
        }
        Invoke("SpawnShip", Random.Range(5f, 20f));
    }
    //显示武器的数值
    private void ShowTabWeapon()
    {
        // Destroy takes effect at the end of the frame, so childCount stays fixed while this loop
        // runs.
        for (int i = 0; i < posWeaponGrid.childCount; i++)
        {
            Destroy(posWeaponGrid.GetChild(i).gameObject);
        }

        // Six rows, one per entry 0 to 5 of CSVReader.MyWeaponData and of levelWeapon.
        for (int i = 0; i < 6; i ++)
        {
           
            GameObject obj = Instantiate(_itemShop);
            obj.transform.parent = posWeaponGrid;
            // Setting parent keeps world scale, so local scale is reset to one under the grid.
            obj.transform.localScale = Vector3.one;
            obj.GetComponent<ItemTabShop>()._weaponData = CSVReader.MyWeaponData[i];
            obj.GetComponent<ItemTabShop>()._type = 1;
            obj.GetComponent<ItemTabShop>()._index = i;
            obj.GetComponent<ItemTabShop>()._shopController = this;
            // Only weapon 0 has its equip collider turned off here, and RefeshWeapon also skips
            // styling the first weapon row.
            if (i == 0)
                obj.GetComponent<ItemTabShop>()._btnEquip.GetComponent<BoxCollider>().enabled = false;
            arrItem.Add(obj);
        }
        posWeaponGrid.gameObject.SetActive(true);
        posWeaponGrid.GetComponent<UIGrid>().enabled = true;
        RefeshWeapon(1);
        indexTab = 1;
        posTabWeapon.SetActive(true);

        // Tutorial
        if (TutController._tutIndex == 8) {
            // Tutorial step 9 is pointed at the first weapon row's first upgrade button before
            // advancing from step 8.
            _tutController._tutPos[9] = arrItem[0].GetComponent<ItemTabShop>().btnUpgrade[0].transform;
            _tutController.NextTutIndex(true);
        }
    }
    //显示道具的数值
    private void ShowTabTool()
    {
        for (int i = 0; i < posToolGrid.childCount; i++)
        {
            Destroy(posToolGrid.GetChild(i).gameObject);
        }

        // Seven rows match the seven entries of countTool and levelTool.
        for (int i = 0; i < 7; i++)
        {
            GameObject obj = Instantiate(_itemShop);
            obj.transform.parent = posToolGrid;
            obj.transform.localScale = Vector3.one;
            obj.GetComponent<ItemTabShop>()._toolData = CSVReader.MyToolData[i];
            obj.GetComponent<ItemTabShop>()._type = 2;
            obj.GetComponent<ItemTabShop>()._index = i;
            obj.GetComponent<ItemTabShop>()._shopController = this;
            // Every tool row's equip button has its collider disabled.
            obj.GetComponent<ItemTabShop>()._btnEquip.GetComponent<BoxCollider>().enabled = false;
            arrItem.Add(obj);
        }
        posToolGrid.gameObject.SetActive(true);
        posToolGrid.GetComponent<UIGrid>().enabled = true;
        RefeshWeapon(2);
        indexTab = 2;
        posTabTool.SetActive(true);
    }
    //显示士兵的数值
    private void ShowTabSoldier()
    {
        for (int i = 0; i < posFriendGrid.childCount; i++)
        {
            Destroy(posFriendGrid.GetChild(i).gameObject);
        }
        // Six rows read CSVReader.MyMonsters 0 to 5, matching the six levelFriendly entries.
        for (int i = 0; i < 6; i++)
        {
            GameObject obj = Instantiate(_itemShop);
            obj.transform.parent = posFriendGrid;
            obj.transform.localScale = Vector3.one;
            obj.GetComponent<ItemTabShop>()._friendData = CSVReader.MyMonsters[i];
            obj.GetComponent<ItemTabShop>()._type = 3;
            obj.GetComponent<ItemTabShop>()._index = i;
            obj.GetComponent<ItemTabShop>()._shopController = this;
            obj.GetComponent<ItemTabShop>()._btnEquip.GetComponent<BoxCollider>().enabled = false;

            arrItem.Add(obj);
        }
        posFriendGrid.gameObject.SetActive(true);
        posFriendGrid.GetComponent<UIGrid>().enabled = true;
        RefeshWeapon(3);
        indexTab = 3;
        posTabFriend.SetActive(true);
    }
    //显示船的数值
    private void ShowTabBoat()
    {
        for (int i = 0; i < posBoatGrid.childCount; i++)
        {
            Destroy(posBoatGrid.GetChild(i).gameObject);
        }
        // Boats sit at MyMonsters indices 6 to 9; row i reads posBoat[i] but keeps _index i, so
        // boat 0 is MyMonsters[6] yet uses levelBoat[0] and selectedBoat value 0.
        int[] posBoat = { 6, 7, 8, 9 };
        for (int i = 0; i < 4; i++)
        {
            GameObject obj = Instantiate(_itemShop);
            obj.transform.parent = posBoatGrid;
            obj.transform.localScale = Vector3.one;
            obj.GetComponent<ItemTabShop>()._boatData = CSVReader.MyMonsters[posBoat[i]];
            obj.GetComponent<ItemTabShop>()._type = 4;
            obj.GetComponent<ItemTabShop>()._index = i;
            obj.GetComponent<ItemTabShop>()._shopController = this;
            obj.GetComponent<ItemTabShop>()._btnEquip.GetComponent<BoxCollider>().enabled = false;
            arrItem.Add(obj);
        }
        posBoatGrid.gameObject.SetActive(true);
        posBoatGrid.GetComponent<UIGrid>().enabled = true;
        RefeshWeapon(4);
        indexTab = 4;
        posTabBoat.SetActive(true);
    }

    public void ShowDialogInfor(int _type, int _index)
    {
        _dialogInfor.GetComponent<DialogInfor>()._type = _type;
        _dialogInfor.GetComponent<DialogInfor>()._index = _index;
        _dialogInfor.SetActive(true);
    }
    public void BackHome()
    {
        AudioController.Play("Click");
        SceneManager.LoadScene("MainMenu");
    }
    //显示VIP
    private void ShowTabVip()
    {
        // VIP and hero tabs are fixed panels that build no rows, so arrItem stays empty after
        // HideAllTab.
        posTabVip.gameObject.SetActive(true);
        indexTab = 5;
	}
	//显示英雄
	private void ShowTabHero(){
		posTabHero.gameObject.SetActive (true);	
		indexTab = 6;
	}
	public void ShowWitchDialog(){
		AudioController.Play("OpenStore");
		_buyWitchDialog.SetActive (true);
    }
    public void HideDialogWitch() {
        AudioController.Play("Click");
        _buyWitchDialog.SetActive(false);
    }
	public void BuyWitch(){
	}

    private void HideAllTab()
    {
        // Clearing arrItem only drops references; the row objects stay in their grids until the
        // next ShowTab call for that grid destroys them.
        arrItem.Clear();
        posTabWeapon.SetActive(false);
        posTabTool.SetActive(false);
        posTabFriend.SetActive(false);
        posTabBoat.SetActive(false);
        posTabVip.SetActive(false);
        posTabHero.SetActive(false);
    }

    /*********************REFRESH********************/
    public void RefeshWeapon(int type)
    {
        List<int> selectedItems = new List<int>();
        ItemSelected[] _icons = null;
        int[] itemLevels = null;
        if (type == 1)
        {
            selectedItems = StaticVariable.selectedWeapon;
            itemLevels = StaticVariable.levelWeapon;
            _icons = _selectedWeapon;             //武器图标
        }
        else if (type == 2)
        {
            selectedItems = StaticVariable.selectedTool;
            itemLevels = StaticVariable.levelTool;
            _icons = _selectedTool;              //道具图标
        }
        else if (type == 3)
        {
            selectedItems = StaticVariable.selectedFriend;
            itemLevels = StaticVariable.levelFriendly;
            _icons = _selectedFriends;             //士兵图标
        }
        else if (type == 4)
        {
            // Boats leave _icons null, so the slot icon loop below is skipped.
            itemLevels = StaticVariable.levelBoat;
            selectedItems = StaticVariable.selectedBoat;
        }
        foreach (GameObject item in arrItem)
        {
            ItemTabShop itemTab = item.GetComponent<ItemTabShop>();
            itemTab.RefreshPriceColor();
            // For weapons and soldiers (types 1 and 3) the first row gets no equip styling; tools
            // and boats style every row.
            if (item != arrItem[0] || type == 2 || type == 4)
            {
                // A selected index gets the active icon and a purple "Equiped" button; otherwise a
                // level above 0 gives a yellow "Equip" button and a level of 0 leaves the button
                // as it was. Example: levelTool {1,0,...} with nothing selected makes tool 0
                // yellow and leaves tools 1 to 6 unchanged.
                if (selectedItems.Contains(itemTab._index))
                    itemTab.activeIcon.SetActive(true);
                else
                    itemTab.activeIcon.SetActive(false);
                if (selectedItems.Contains(itemTab._index))
                {
                    itemTab._btnEquip.GetComponent<UISprite>().spriteName = "iconbg_purple";
                    itemTab._btnEquip.GetComponent<UIButton>().normalSprite = "iconbg_purple";
                    itemTab._equipLabel.text = "Equiped";
                }
                else if (itemLevels[itemTab._index] > 0)
                {
                    itemTab._btnEquip.GetComponent<UISprite>().spriteName = "iconbg_yellow";
                    itemTab._btnEquip.GetComponent<UIButton>().normalSprite = "iconbg_yellow";
                    itemTab._equipLabel.text = "Equip";
                }
                itemTab._btnEquip.GetComponent<UISprite>().MakePixelPerfect();
            }
            itemTab.Refresh();
        }

        if (type != 4 && _icons != null)
        {
            // Slot i shows the i-th selected item: with three icons and selectedWeapon [2,0],
            // slots 0 and 1 show weapons 2 and 0 and slot 2 is hidden.
            for (int i = 0; i < _icons.Length; i++)
            {
                if (i < selectedItems.Count)
                {
                    _icons[i]._icon.SetActive(true);
                    _icons[i].Refresh(selectedItems[i], type);
                }
                else
                    _icons[i]._icon.SetActive(false);
            }
        }
        // Labels are refreshed as well, since a row action may have changed coins.
        RefreshCurrency();
    }

    //刷新数值
    public void RefreshCurrency()
    {
        // The same three values are written to both label sets so they stay in step.
        _labelCoin.text = StaticVariable.coin + "";
        _labelEnergy.text = StaticVariable.energy + "";
        _labelHeart.text = StaticVariable.heart + "";
        _labelCoin1.text = StaticVariable.coin + "";
        _labelEnergy1.text = StaticVariable.energy + "";
        _labelHeart1.text = StaticVariable.heart + "";
    }	
	public void ShowDialogAds(){
        // Every gift button is hidden before the video ads dialog opens.
        foreach (GameObject item in btnGift)
        {
            item.SetActive(false);
        }
		_videoAdsDialog.SetActive (true);	
	}
	//显示材料数值
	public void ShowDialogBuyCoin(int type){
        // Only the first label set is updated here; the store then opens on the coin page (type 3)
        // unless it is already open.
        _labelCoin.text = StaticVariable.coin + "";
        _labelEnergy.text = StaticVariable.energy + "";
        _labelHeart.text = StaticVariable.heart + "";
        if (!isShowStore)
        {
            ShowStoreDialogStore(3);
        }
    }
    //刷新VIP数值
    public void RefreshPropsCurrency()
    {
        // The VIP icon and remaining-day count show only while dayVip is above 0; at 0 or below
        // the label is emptied.
        if (StaticVariable.dayVip > 0)
        {
            uiPropsIcon.SetActive(true);
            propsLabel.text = StaticVariable.dayVip + "";
        }
        else
        {
            uiPropsIcon.SetActive(false);
            propsLabel.text = string.Empty;
        }
        RefreshCurrency();
    }
    public void BuyProp(int type)
    {
        AudioController.Play("Click");
        // Types 1 to 3 each start an in-app purchase through _inappController with a different
        // product ID; type 4 grants 3000 coins, 2 hearts and 5 of tool 0 at once.
        switch (type)
        {
            case 1:
                _inappController.Buy("com.welritec.pirate.defense.1vip");
                break;
            case 2:
                _inappController.Buy("com.welritec.pirate.defense.7vip");
                break;
            case 3:
                _inappController.Buy("com.welritec.pirate.defense.30vip");
                break;
            case 4:
                StaticVariable.coin += 3000;
                StaticVariable.heart += 2;
                StaticVariable.countTool[0] += 5;
                break;
            default:
                break;
        }
        // Labels are refreshed for every type, which shows the type 4 grant immediately.
        RefreshPropsCurrency();
    }

    //选择英雄
    public void ChoiceCharacter(int type)
    {
        AudioController.Play("Weapon");
        switch (type)
        {
            case 1:
                StaticVariable.choiceChar[0] = 2;
                if (StaticVariable.choiceChar[1] == 2) StaticVariable.choiceChar[1] = 1;
                if (StaticVariable.choiceChar[2] == 2) StaticVariable.choiceChar[2] = 1;
                break;
            case 2:
                if (StaticVariable.choiceChar[1] != 0)
                {
                    StaticVariable.choiceChar[0] = 1;
                    StaticVariable.choiceChar[1] = 2;
                    if (StaticVariable.choiceChar[2] == 2) StaticVariable.choiceChar[2] = 1;
                }
                else
                {
                    _inappController.Buy("com.welritec.pirate.defense.women");
                }
                break;
            case 3:
                if (StaticVariable.choiceChar[2] != 0)
                {
                    StaticVariable.choiceChar[0] = 1;
                    if (StaticVariable.choiceChar[1] == 2) StaticVariable.choiceChar[1] = 1;
                    StaticVariable.choiceChar[2] = 2;
                }
                else
                {
                    _inappController.Buy("com.welritec.pirate.defense.christmas");
                }
                break;
            default:
                break;
        }
        // Every CharShop view is redrawn, even when a purchase was started instead of a change.
        foreach (CharShop charShop in arrCharShop)
        {
            charShop.Refresh();
        }
    }
    public void RefreshChar(int index)
    {
        switch (index)
        {
            case 2:
                StaticVariable.choiceChar[0] = 1;
                StaticVariable.choiceChar[1] = 2;
                if (StaticVariable.choiceChar[2] == 2) StaticVariable.choiceChar[2] = 1;
                break;
            case 3:
                StaticVariable.choiceChar[0] = 1;
                if (StaticVariable.choiceChar[1] == 2) StaticVariable.choiceChar[1] = 1;
                StaticVariable.choiceChar[2] = 2;
                break;
            default:
                break;
        }
        foreach (CharShop charShop in arrCharShop)
        {
            charShop.Refresh();
        }
    }
    //选择页签
    public void ChoiceTab(int index)
    {
        AudioController.Play("Click");
        if (index != indexCurrent)
        {
            for (int i = 0; i < _tabs.Length; i++)
            {
                if (i != index)
                {
                    _tabs[i].GetComponent<TabButton>().DeActiveSelf();
                }
                else
                {
                    _tabs[i].GetComponent<TabButton>().ActiveSelf();
                }
            }
            indexCurrent = index;
            HideAllTab();
            switch (index)
            {
                case 0:
                    ShowTabWeapon();
                    break;
                case 1:
                    ShowTabTool();
                    // Tutorial steps 10 to 14 each advance only when the tab matching that step is
                    // opened.
                    if (TutController._tutIndex == 10) {
                        _tutController.NextTutIndex(true);
                    }
                    break;
                case 2:
                    ShowTabSoldier();
                    if (TutController._tutIndex == 11)
                    {
                        _tutController.NextTutIndex(true);
                    }
                    break;
                case 3:
                    ShowTabBoat();
                    if (TutController._tutIndex == 12)
                    {
                        _tutController.NextTutIndex(true);
                    }
                    break;
				case 4:
					ShowTabVip ();
                    if (TutController._tutIndex == 13)
                    {
                        _tutController.NextTutIndex(true);
                    }
                    break;
                case 5:
                    ShowTabHero();
                    if (TutController._tutIndex == 14)
                    {
                        _tutController.NextTutIndex(true);
                    }
                    break;
                default:
                    break;
            }
        }
    }

    private void SetUpScrollMap()
    {
        if (StaticVariable._levelUnlock > 4)
        {
            GameObject light = Instantiate(_light);
            if (StaticVariable._levelUnlock > 54)
            {
                light.transform.parent = posLevel[53];
                light.transform.localScale = Vector3.one;      
                light.transform.localPosition = Vector3.zero;
                _scrollMap.MoveRelative(new Vector3(-posLevel[53].localPosition.x, _scrollMap.transform.position.y, 0));
            }
            else
            {
                light.transform.parent = posLevel[StaticVariable._levelUnlock - 1];
                light.transform.localScale = Vector3.one;
                light.transform.localPosition = Vector3.zero;
                _scrollMap.MoveRelative(new Vector3(-posLevel[StaticVariable._levelUnlock - 1].localPosition.x, _scrollMap.transform.position.y, 0));
            }
        }
    }
    public void ShowSlotMachine() {
        AudioController.Play("Click");
        _slotMachine.SetActive(true);
    }
    public void CloseShop()
    {
        AudioController.Play("Click");
        Shop.SetActive(false);
        _panelLevel.SetActive(true);
		if (StaticVariable.levelFriendly[5] == 0) {
			_btnWitch.SetActive (true);
		} else {
			_btnWitch.SetActive (false);
		}

        //TUT
        if (TutController._tutIndex == 15)
        {
            // While only level 1 is unlocked, tutorial step 16 has its target cleared before
            // advancing from step 15.
            if (StaticVariable._levelUnlock < 2)
                _tutController._tutPos[16] = null;
            _tutController.NextTutIndex(true);
        }
		// Hiding tabs last also clears arrItem, so the closed shop keeps no rows for RefeshWeapon.
		HideAllTab();
    }
    public void ShowShop()
    {
        AudioController.Play("Click");
        //              TUT
        if (TutController._tutIndex == 7) {
            // Tutorial step 7 advances when the shop opens.
            _tutController.NextTutIndex(true);
        }
        Shop.SetActive(true);
        _panelLevel.SetActive(false);
        HideAllTab();
        // The weapon tab is built directly because ChoiceTab(0) returns early when indexCurrent is
        // already 0; when it is not, ChoiceTab hides everything and builds the weapon grid again.
        ShowTabWeapon();
        ChoiceTab(0);
        indexCurrent = 0;
        _tabs[0].GetComponent<TabButton>().ActiveSelf();
    }

    /***************Select Level********************/
    public void SelectLevel(int level)
    {
        AudioController.Play("EnterLevel");
        if (level == 150)
        {
            if (StaticVariable._levelUnlock > 30)
            {
                GameController.isEndless = true;
                StaticVariable._selectMap = 30;
            }
            else
            {
                AndroidMessage.Create("Warring", "Pass level 30 to unlock Endless mode");
                return;
            }
        }
        else
        {
            StaticVariable._selectMap = level - 1;
        }


        //              TUT
        if (TutController._tutIndex == 0)
        {
            _tutController.NextTutIndex(false);
        }
        if (TutController._tutIndex == 16)
        {
            _tutController.NextTutIndex(false);
        }

        SceneManager.LoadScene("LoadGamePlay");
    }
    public void BuyFirstGift()
    {
        _dialogFirstGift.SetActive(true);
    }
    public void CloseFirstGift() {
        AudioController.Play("Click");
        _dialogFirstGift.SetActive(false);
        // The first-gift button is removed only once isGetFirtPurchase has been set.
        if (StaticVariable.isGetFirtPurchase) {
            _btnFirstGift.SetActive(false);
        }
    }

    /**************************Store************************/
    public void ShowStoreDialogStore(int type)
    {
        // Opens the store, marks it shown and scales it to full size over 1 s with an OutBack
        // ease, then fills it for the given type.
        AudioController.Play("OpenStore");
        _storeDialog.SetActive(true);
        isShowStore = true;
        _storeDialog.transform.DOScale(Vector3.one,1f).SetEase(Ease.OutBack);
        SettingDialogStore(type);
    }
    public void HideDialogStore()
    {
        AudioController.Play("Click");
        // The flag is cleared so ShowDialogBuyCoin may open the store again; the dialog is
        // deactivated and a 1 s shrink tween toward zero is started.
        isShowStore = false;
        _storeDialog.SetActive(false);
        _storeDialog.transform.DOScale(Vector3.zero, 1).SetEase(Ease.OutBack);
    }
    private void SettingDialogStore(int type)
    {
        int numberItem = 0;
        switch (type)
        {
            case 1:
                _iconStore.spriteName = "oilbottle";
                _iconStore.MakePixelPerfect();
                numberItem = 2;
                break;
            case 2:
                _iconStore.spriteName = "bread";
                _iconStore.MakePixelPerfect();
                numberItem = 3;
                break;
            case 3:
                _iconStore.spriteName = "glodcoin";
                _iconStore.MakePixelPerfect();
                numberItem = 4;
                break;
            default:
                break;
        }

        for (int i = 0; i < _posContent.childCount; i++)
        {
            Destroy(_posContent.GetChild(i).gameObject);
        }
        for (int i = 0; i < numberItem; i++)
        {
            GameObject obj = Instantiate(_itemStore);
            // Each row receives its type and position i through SetIcon and shares this screen's
            // InAppController for purchases.
            obj.GetComponent<ItemStore>().SetIcon(type,i);
            obj.GetComponent<ItemStore>()._inappController = _inappController;
            obj.GetComponent<ItemStore>().type = type;
            obj.transform.parent = _posContent;
            // Parent is set before scale is reset, since reparenting keeps world scale.
            obj.transform.localScale = Vector3.one;
        }
        _posContent.GetComponent<UIGrid>().enabled = true;
    }
}
