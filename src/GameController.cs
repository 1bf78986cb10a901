using UnityEngine;
using DG.Tweening;

/// <summary>
/// The level (GamePlay, tag "GameController"): sets up what the player took along, keeps the
/// boat's health, throws the picked tool where the field is tapped and offers the revive when the
/// boat is sunk.
/// </summary>
public class GameController : MonoBehaviour
{
    public static bool isEndless;
    public static bool isStageBird;
    public static bool isWin;
    public static bool isLose;
    public static bool isFirstBird;
    public static bool FireAvaiable = true;
    public static int endlessIns;
    public bool isShowDialog;
    public bool isUseTool;
    /// <summary>
    /// The hero on the boat; enemy shots aim at its x.
    /// </summary>
    public GameObject _player;
    public PlayerController _playerController;
    public UIController _uiController;
    public RebornDialog _rebornDialog;
    public GameObject _toolPrefab;
    /// <summary>
    /// The ally units, indexed by FriendController._type; they start inactive.
    /// </summary>
    public GameObject[] _allies;
    public GameObject _spikes;
    public Transform _camera;
    public UISlider _healthBar;
    public UILabel _healthLabel;
    /// <summary>
    /// The tool picked with a tool button, thrown at the next tap on the field.
    /// </summary>
    public int _typeTool;
    float _health;
    float _healthMax;
    Tween _shakeTween;
    /// <summary>
    /// FriendController's _arrID: the monster id of each ally _type.
    /// </summary>
    string[] _allyID = { "2005", "2004", "2002", "2006", "2001" };

    void Awake()
    {
        // Statics outlive the scene: a level left during the ultimate or a throw must not start
        // with firing blocked.
        FireAvaiable = true;
        isUseTool = false;
        SetUpWeapons();
        SetUpTools();
        SetUpFriends();
        SetUpBoats();
    }

    void OnEnable()
    {
        EasyTouch.On_TouchDown += ThrowTool;
    }

    void OnDisable()
    {
        EasyTouch.On_TouchDown -= ThrowTool;
    }

    /// <summary>
    /// One weapon button and one magazine per selected weapon; a magazine is filled from the
    /// weapon's stock (BulletCap.SetCap) and only the one in hand is shown.
    /// </summary>
    void SetUpWeapons()
    {
        for (int slot = 0; slot < _uiController._bulletCaps.Length; slot++)
        {
            bool isSelected = slot < StaticVariable.selectedWeapon.Count;
            _uiController._weaponBtns[slot].gameObject.SetActive(isSelected);
            _uiController._bulletCaps[slot].gameObject.SetActive(isSelected && slot == 0);
            if (!isSelected)
            {
                continue;
            }
            int weapon = StaticVariable.selectedWeapon[slot];
            MyWeapon data = CSVReader.MyWeaponData[weapon];
            WeaponBtn btn = _uiController._weaponBtns[slot];
            btn.type = weapon;
            btn.GetComponent<UISprite>().spriteName = data._icon;
            BulletCap cap = _uiController._bulletCaps[slot];
            cap._type = slot;
            cap._uiController = _uiController;
            cap.GetIndex();
            // Clip type 1 is a single round (shotgun, crossbow), 2 a magazine that counts down.
            cap.isMachine = data._clip_type == "2";
            cap.SetCap(ConvertVariableScreen.ConvertBulletCapacity(data._clip, StaticVariable.levelWeapon[weapon]));
            if (!cap.isMachine)
            {
                cap.SetStartStatus(cap.cap == 0);
            }
        }
    }

    void SetUpTools()
    {
        for (int slot = 0; slot < _uiController._toolBtns.Length; slot++)
        {
            bool isSelected = slot < StaticVariable.selectedTool.Count;
            _uiController._toolBtns[slot].SetActive(isSelected);
            if (isSelected)
            {
                _uiController._toolBtns[slot].GetComponent<UISprite>().spriteName = CSVReader.MyToolData[StaticVariable.selectedTool[slot]]._icon;
            }
        }
        _uiController.RefreshTool();
    }

    /// <summary>
    /// Shop rows 1..5 are monster rows 1..5 (ids 2001, 2002, 2004, 2005, 2006); row 0 is the
    /// ultimate, not a unit. A selected row with a level above 0 shows its ally.
    /// </summary>
    void SetUpFriends()
    {
        foreach (int row in StaticVariable.selectedFriend)
        {
            if (row <= 0 || StaticVariable.levelFriendly[row] <= 0)
            {
                continue;
            }
            int type = System.Array.IndexOf(_allyID, CSVReader.MyMonsters[row]._id);
            if (type >= 0)
            {
                _allies[type].SetActive(true);
            }
        }
    }

    /// <summary>
    /// The boat's health is the map's hp plus the hulls' (boats 0..2, monster rows 6..8, by their
    /// level); boat 3 is the spikes. For example, hull 1 at level 1 adds 50.
    /// </summary>
    void SetUpBoats()
    {
        _healthMax = float.Parse(CSVReader.MyWaves[StaticVariable._selectMap]._hp);
        foreach (int boat in StaticVariable.selectedBoat)
        {
            if (StaticVariable.levelBoat[boat] <= 0)
            {
                continue;
            }
            if (boat == 3)
            {
                _spikes.SetActive(true);
            }
            else
            {
                _healthMax += ConvertVariableScreen.GetHPMonsters(CSVReader.MyMonsters[6 + boat]._hp, StaticVariable.levelBoat[boat]);
            }
        }
        _health = _healthMax;
        RefreshHealth();
    }

    void RefreshHealth()
    {
        _healthBar.value = _health / _healthMax;
        _healthLabel.text = Mathf.RoundToInt(_health) + "/" + Mathf.RoundToInt(_healthMax);
    }

    public void DamagePlayer(float damage)
    {
        // A sunk boat waits for the revive or the game over.
        if (isWin || isLose || _health <= 0)
        {
            return;
        }
        _health -= damage;
        if (_health <= 0)
        {
            _health = 0;
            isUseTool = false;
            _rebornDialog.gameObject.SetActive(true);
            _rebornDialog.transform.localScale = Vector3.one;
            _rebornDialog.ChangeDialogContent();
            Time.timeScale = 0;
            isShowDialog = true;
        }
        RefreshHealth();
    }

    /// <summary>
    /// A health prop mends the boat, up to its full health.
    /// </summary>
    public void HealPlayer(float value)
    {
        if (_health > 0)
        {
            _health = Mathf.Min(_healthMax, _health + value);
            RefreshHealth();
        }
    }

    /// <summary>
    /// Every live enemy dies as if its health ran out. The revive (RebornDialog) calls it with the
    /// boat sunk, so the boat also comes back at full health.
    /// </summary>
    public void KillAllEnemy()
    {
        foreach (GameObject enemy in SpawnController.listCurrentEnemy.ToArray())
        {
            // An enemy spawned this frame has not started yet; it is still off screen.
            if (enemy == null || enemy.GetComponent<PlayMakerFSM>().ActiveStateName == "")
            {
                continue;
            }
            MonsterController monster = enemy.GetComponent<MonsterController>();
            if (!monster.isDead)
            {
                monster.NextRound();
            }
        }
        if (_health <= 0)
        {
            _health = _healthMax;
            isShowDialog = false;
            RefreshHealth();
        }
    }

    public void ShakeCamera(float time)
    {
        _shakeTween.Kill(true);
        Vector3 pos = _camera.position;
        _shakeTween = _camera.DOMove(new Vector3(pos.x + 0.1f, pos.y + 0.1f, pos.z), time / 2).SetLoops(2, LoopType.Yoyo);
    }

    public void MakeTool(Vector3 pos, int type)
    {
        GameObject tool = Instantiate(_toolPrefab, pos, _toolPrefab.transform.rotation);
        tool.GetComponent<ToolController>()._type = type;
    }

    /// <summary>
    /// With a tool picked (UIController.UseTool), a tap on the field throws it there: the hero
    /// spends it and plays the throw, whose "attack" event makes the tool (MakeTool). This handler
    /// is added before the hero's, so clearing FireAvaiable keeps the same tap from firing; the
    /// end of the throw gives it back.
    /// </summary>
    void ThrowTool(Gesture gesture)
    {
        if (isUseTool && !isWin && !isLose && gesture.pickedObject != null && gesture.pickedObject.name == "BG")
        {
            isUseTool = false;
            FireAvaiable = false;
            Vector3 pos = Camera.main.ScreenToWorldPoint(gesture.position);
            _playerController.MakeTool(new Vector3(pos.x, pos.y, 0), _typeTool);
            _playerController.DapBom();
            _uiController.RefreshTool();
        }
    }
}
