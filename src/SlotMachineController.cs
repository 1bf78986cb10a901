/*
 * Runs a three-reel slot machine in the shop. Awake fills each reel with 20 randomly chosen prize
 * props. Slot charges 1000 coins, gives each reel a start speed and schedules StopMachine for 10
 * seconds later. Update slows each reel until it stops. StopMachine reads each reel's centered
 * prop, flies a copy toward a currency button and, when the tween ends, adds the prize to
 * StaticVariable. isSlot blocks a new spin or closing until StopMachine clears it.
 */
using UnityEngine;
using DG.Tweening;

public class SlotMachineController : MonoBehaviour {

    /// <summary>
    /// One entry per reel. centeredObject gives the prop that counts as that reel's result.
    /// </summary>
    public UICenterOnChild[] _gridItems;
    /// <summary>
    /// Spawn point for each reel's flying prize copy, by reel index.
    /// </summary>
    public Transform[] posIsn;
    public UIScrollView[] _scrollview;
    public GameObject _prop;
    public GameObject btnSlot;
    public Transform _shopBtn;
    public Transform _goldBtn;
    public Transform _energyBtn;
    public Transform _heartBtn;
    /// <summary>
    /// True from a paid spin until StopMachine runs. While true, Slot and CloseSlotMachine do
    /// nothing.
    /// </summary>
    bool isSlot = false;
    /// <summary>
    /// Current scroll speed per reel. Update lowers each speed by 2 per second until it reaches 0.
    /// </summary>
    float[] _speed = { 6, 8, 12 };
    /// <summary>
    /// Gold prizes by _typeChild. Repeated values weight the draw: 50 and 100 each fill 4 of 17
    /// slots, and 1000 fills 1 of 17.
    /// </summary>
    int[] _goldValue = { 50, 100, 150, 200, 250, 300, 1000, 500, 50, 350, 100, 50, 200, 100, 50, 100, 150};
    /// <summary>
    /// Scratch value shared by the Awake branches for the chosen prize index.
    /// </summary>
    int rdChild = 0;
    public UIShopController uiShopController;

    /// <summary>
    /// Builds 20 props for each of the 3 reels. For each prop, a roll of 0..99 picks the category:
    /// below 70 is gold (70%), 70..84 is weapon ammo (15%), 85..96 is tools (12%) and 97..99 is
    /// heart or energy (3%).
    /// </summary>
    void Awake() {
        for (int i = 0; i < 3; i++) {
            for (int j = 0; j < 20; j++) {
                GameObject _prIns = Instantiate(_prop);
                _prIns.name = j + "prop";
                _prIns.transform.parent = _gridItems[i].transform;
                // Resets local x to 0, so every prop lines up in its reel column.
                _prIns.transform.localPosition = new Vector3(0, _prIns.transform.localPosition.y, _prIns.transform.localPosition.z);
                int random = Random.Range(0, 100);
                if (random < 70) {
                    _prIns.GetComponent<PropSlotMachine>()._type = 1;
                    rdChild = Random.Range(0, _goldValue.Length);

                    _prIns.GetComponent<PropSlotMachine>()._typeChild = rdChild;
                    _prIns.GetComponent<PropSlotMachine>()._countTxt.text = "" + _goldValue[rdChild];
                }
                else if (random < 85) {
                    _prIns.GetComponent<PropSlotMachine>()._type = 2;
                    int count = 0;
                    for (int k = 0; k < StaticVariable.levelWeapon.Length; k++) {
                        if (StaticVariable.levelWeapon[k] > 0) {
                            count++;
                        }
                    }
                    // Picks 1 to count-1, because the maximum is excluded. count is the number of
                    // weapons with level above zero. The result is used directly as a weapon slot:
                    // three owned weapons give slot 1 or 2, whichever weapons those are.
                    rdChild = Random.Range(1, count);
                    _prIns.GetComponent<PropSlotMachine>()._typeChild = rdChild;
                    // Ammo amount comes from the weapon's "min_max" _lottery_bullet, with +1
                    // making max inclusive.
                    _prIns.GetComponent<PropSlotMachine>()._countTxt.text = "" + Random.Range(int.Parse(CSVReader.MyWeaponData[rdChild]._lottery_bullet.Split('_')[0]), int.Parse(CSVReader.MyWeaponData[rdChild]._lottery_bullet.Split('_')[1]) + 1);
                }
                else if (random < 97) {
                    int count = 0;
                    for (int k = 0; k < StaticVariable.levelTool.Length; k++) {
                        if (StaticVariable.levelTool[k] > 0) {
                            count++;
                        }
                    }
                    // Same slot choice as for weapons, based on the count of tools with level
                    // above zero.
                    rdChild = Random.Range(1, count);
                    _prIns.GetComponent<PropSlotMachine>()._typeChild = rdChild;
                    _prIns.GetComponent<PropSlotMachine>()._countTxt.text = "" + Random.Range(1, 4);
                    _prIns.GetComponent<PropSlotMachine>()._type = 3;
                }
                else {
                    // _typeChild 0 means heart and 1 means energy, as IncreaseValue reads it. The
                    // amount is 1 or 2.
                    rdChild = Random.Range(0, 2);
                    _prIns.GetComponent<PropSlotMachine>()._typeChild = rdChild;
                    _prIns.GetComponent<PropSlotMachine>()._countTxt.text = "" + Random.Range(1, 3);
                    _prIns.GetComponent<PropSlotMachine>()._type = 4;
                }
            }
        }
    }

    /// <summary>
    /// Clears the spin flag each time the machine is shown. Speeds are left alone, because Slot
    /// sets them before any spin.
    /// </summary>
    void OnEnable() {
        isSlot = false;
    }

    /// <summary>
    /// Each reel scrolls by speed × deltaTime and slows by 2 per second. A start speed of 7
    /// therefore stops after 3.5 s. The highest start speed of 12 stops after 6 s, before
    /// StopMachine fires at 10 s.
    /// </summary>
    void Update() {
        if (isSlot) {
            for (int i = 0; i < _speed.Length; i++) {
                if (_speed[i] > 0) {
                    _speed[i] -= Time.deltaTime * 2;
                    _scrollview[i].restrictWithinPanel = true;
                    _scrollview[i].Scroll(_speed[i] * Time.deltaTime);
                }
                else {
                    _speed[i] = 0;
                    _scrollview[i].restrictWithinPanel = true;
                }
            }
        }
    }

    /// <summary>
    /// Spins only when idle and the player has at least 1000 coins. Start speeds are integers:
    /// 5..7, 8..9 and 11..12. With too few coins it opens store dialog 3 instead.
    /// </summary>
    public void Slot() {
        if (!isSlot) {
            if (StaticVariable.coin >= 1000) {
                // Flips the lever 180° and back, two yoyo loops of 0.3 s each.
                btnSlot.transform.DOLocalRotate(new Vector3(180, 0, 0), 0.3f).SetLoops(2, LoopType.Yoyo);
                // Prizes come from StopMachine on this 10 s timer, not from the reels reaching
                // zero speed.
                Invoke("StopMachine", 10);
                _speed[0] = Random.Range(5, 8);
                _speed[1] = Random.Range(8, 10);
                _speed[2] = Random.Range(11, 13);
                isSlot = true;
                StaticVariable.coin -= 1000;
                uiShopController.RefreshCurrency();
            }
            else {
                uiShopController.ShowStoreDialogStore(3);
            }
        }
    }
    /// <summary>
    /// Closing is refused while a spin is running, so a pending StopMachine always finds the
    /// machine open.
    /// </summary>
    public void CloseSlotMachine() {
        if (!isSlot) {
            gameObject.SetActive(false);
            isSlot = false;
        }
    }

    void StopMove1() {
        _scrollview[0].restrictWithinPanel = true;
        IncreasePropsItem(0);
    }

    void StopMove2() {
        _scrollview[1].restrictWithinPanel = true;
        IncreasePropsItem(1);
    }

    void StopMove3() {
        _scrollview[2].restrictWithinPanel = true;
        IncreasePropsItem(2);
    }

    /// <summary>
    /// Pays out all three reels in order, plays the stop sound and clears isSlot, which allows the
    /// next spin or closing.
    /// </summary>
    void StopMachine() {
        StopMove1();
        StopMove2();
        StopMove3();
        AudioController.Play("video6");
        isSlot = false;
    }

    /// <summary>
    /// Reads the centered prop of the given reel and clones the prop prefab at that reel's spawn
    /// point. It copies the prize data onto the clone and tweens the clone for 1 s to the matching
    /// button: gold to the gold button, weapon and tool to the shop button, heart or energy to
    /// their own buttons. IncreaseValue then applies the prize.
    /// </summary>
    void IncreasePropsItem(int index) {
        PropSlotMachine _propMachine = _gridItems[index].centeredObject.GetComponent<PropSlotMachine>();
        switch (_propMachine._type) {
            case 1:
                GameObject _goldIns = Instantiate(_prop);
                _goldIns.transform.parent = posIsn[index];
                _goldIns.transform.localPosition = Vector3.zero;
                // The callback captures the reel's own prop, not the clone, so IncreaseValue reads
                // the prize values from the reel.
                _goldIns.transform.DOMove(_goldBtn.position, 1).OnComplete(delegate() { IncreaseValue(1, _propMachine, _goldIns); });
                _goldIns.GetComponent<PropSlotMachine>()._type = 1;
                // Turns off the clone's 2D collider so its flight raises no trigger contacts.
                _goldIns.GetComponent<BoxCollider2D>().enabled = false;
                _goldIns.GetComponent<PropSlotMachine>()._typeChild = _propMachine._typeChild;
                _goldIns.GetComponent<PropSlotMachine>()._countTxt.text = _propMachine._countTxt.text;
                break;
            case 2:
                GameObject _weaponIns = Instantiate(_prop);
                _weaponIns.transform.parent = posIsn[index];
                _weaponIns.transform.localPosition = Vector3.zero;
                _weaponIns.transform.DOMove(_shopBtn.transform.position, 1).OnComplete(delegate() { IncreaseValue(2, _propMachine, _weaponIns); });
                _weaponIns.GetComponent<PropSlotMachine>()._type = 2;
                _weaponIns.GetComponent<BoxCollider2D>().enabled = false;
                _weaponIns.GetComponent<PropSlotMachine>()._typeChild = _propMachine._typeChild;
                _weaponIns.GetComponent<PropSlotMachine>()._countTxt.text = _propMachine._countTxt.text;
                break;
            case 3:
                GameObject _toolIns = Instantiate(_prop);
                _toolIns.transform.parent = posIsn[index];
                _toolIns.transform.localPosition = Vector3.zero;
                _toolIns.transform.DOMove(_shopBtn.transform.position, 1).OnComplete(delegate() { IncreaseValue(3, _propMachine, _toolIns); });
                _toolIns.GetComponent<PropSlotMachine>()._type = 3;
                _toolIns.GetComponent<BoxCollider2D>().enabled = false;
                _toolIns.GetComponent<PropSlotMachine>()._typeChild = _propMachine._typeChild;
                _toolIns.GetComponent<PropSlotMachine>()._countTxt.text = _propMachine._countTxt.text;
                break;
            case 4:
                GameObject _propsIns = Instantiate(_prop);
                _propsIns.transform.parent = posIsn[index];
                _propsIns.transform.localPosition = Vector3.zero;
                // _typeChild 0 is a heart prize, so it flies to the heart button. Any other value
                // flies to energy.
                if (_propMachine._typeChild == 0) {
                    _propsIns.transform.DOMove(_heartBtn.transform.position, 1).OnComplete(delegate() { IncreaseValue(4, _propMachine, _propsIns); });
                }
                else {
                    _propsIns.transform.DOMove(_energyBtn.transform.position, 1).OnComplete(delegate() { IncreaseValue(4, _propMachine, _propsIns); });
                }
                _propsIns.GetComponent<PropSlotMachine>()._type = 4;
                _propsIns.GetComponent<PropSlotMachine>()._typeChild = _propMachine._typeChild;
                _propsIns.GetComponent<PropSlotMachine>()._countTxt.text = _propMachine._countTxt.text;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Gold is added from _goldValue by _typeChild. The other prizes parse the amount shown on the
    /// prop's label. For example, a weapon prop labelled 12 with _typeChild 2 adds 12 to
    /// countWeapon[2]. Afterwards the currency display refreshes and the flying clone is destroyed.
    /// </summary>
    void IncreaseValue(int type, PropSlotMachine _propMachine, GameObject _propIns) {
        switch (type) {
            case 1:
                StaticVariable.coin += _goldValue[_propMachine._typeChild];
                break;
            case 2:
                StaticVariable.countWeapon[_propMachine._typeChild] += int.Parse(_propMachine._countTxt.text);
                break;
            case 3:
                StaticVariable.countTool[_propMachine._typeChild] += int.Parse(_propMachine._countTxt.text);
                break;
            case 4:
                if (_propMachine._typeChild == 0) {
                    StaticVariable.heart += int.Parse(_propMachine._countTxt.text);
                }
                else {
                    StaticVariable.energy += int.Parse(_propMachine._countTxt.text);
                }
                break;
            default:
                break;
        }
        // Finds the shop controller by its UIController tag at payout time, instead of using the
        // uiShopController field.
        GameObject.FindGameObjectWithTag("UIController").GetComponent<UIShopController>().RefreshCurrency();
        Destroy(_propIns);
    }
}
