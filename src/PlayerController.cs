/*
 * Controls the player's gunner: touches on the object named BG start a weapon animation, and Spine
 * events from that animation spawn bullets, refill ammo and decide when firing may resume. _type
 * selects the weapon (0 Shotgun, 1 Pistol, 2 M16, 3 Bow, 4 Frame, 5 Galtingun) and the matching
 * posFireArr entry. _isAttack and GameController.FireAvaiable gate new shots: an attack or a
 * reload sets _isAttack, and IDLE, the "reload" event or a "chuyen" event clears it. IDLE also
 * schedules AutoReload after two seconds of rest. Separate paths throw tools through "Dap bomm"
 * and fire the ultimate cannon volley through "Dap bom".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Spine.Unity;
using DG.Tweening;
using HutongGames.PlayMaker;

public class PlayerController : MonoBehaviour {
    public GameObject bullet;
    public GameObject bulletArrow;
    public GameObject bulletNormal;
    public GameObject bulletFrame;
    /// <summary>
    /// Fire point of the current weapon; Awake and SwapWeapon keep it in step with _type.
    /// </summary>
    Transform posFire;
    public Transform[] posFireArr;
    public GameObject skinChristmas;
    public bool _isAttack;
    public GameController _gameController;
    SkeletonAnimation _animationController;
    public int _type;
    /// <summary>
    /// Screen-space position of the last tap; FireBullet converts it to world space.
    /// </summary>
    public Vector3 _posAttack;
    /// <summary>
    /// posToolFire and _typeTool are set by MakeTool and used when the "Dap bomm" attack event
    /// throws the tool.
    /// </summary>
    Vector3 posToolFire;
    int _typeTool;
    public UIController uiController;
    [Header("----------Ultimate--------")]
    public GameObject _bulletCannon;
    public GameObject _exCannon;
    PoolableReference<AudioObject> introLoopOutroAudio;
    /// <summary>
    /// Counts taps during tutorial step 1.
    /// </summary>
    int countAttack;
    public TutController _tutController;

    private void Awake()
    {
        _animationController = GetComponent<SkeletonAnimation>();
        _type = 0;
        // Sets weapon 0 and its fire point before Start or any touch handler runs.
        posFire = posFireArr[_type];
    }

    // Use this for initialization
    void Start () {
        // The first character slot whose choiceChar value is 2 picks the skin, so choiceChar {0,
        // 2, 0} gives "Pirate 2". Reset rebuilds the skeleton so that the new initial skin takes
        // effect.
        for (int i = 0; i < StaticVariable.choiceChar.Length; i++)
        {
            if (StaticVariable.choiceChar[i] == 2)
            {
                _animationController.initialSkinName = "Pirate "+(i+1);
                _animationController.Reset();
                break;
            }
        }
        if (_animationController.initialSkinName=="Pirate 3")
        {
            skinChristmas.SetActive(true);
        }
        else
        {
            skinChristmas.SetActive(false);
        }
        // Starts on the shotgun idle loop to match _type 0.
        _animationController.state.SetAnimation(0, "Shotgun dung im", true);
        _animationController.state.Complete += CompleteAnimation;
        _animationController.state.Event += SpineEventAnimation;
    }
    private void OnEnable()
    {
        // Touch handlers are added on enable and removed on disable, so a disabled player ignores
        // touches and re-enabling does not add them twice.
        EasyTouch.On_TouchDown += Fire;
        EasyTouch.On_TouchUp += CancelFire;
    }
    private void OnDisable()
    {
        EasyTouch.On_TouchDown -= Fire;
        EasyTouch.On_TouchUp -= CancelFire;
    }
    private void CancelFire(Gesture gesture)
    {
        // Only the Frame weapon keeps firing while the touch is held; lifting the finger stops the
        // repeating FrameAttack and allows new attacks.
        if (_type==4)
        {
            _isAttack = false;
            CancelInvoke("FrameAttack");
        }
    }
    public void SwapWeapon(int type)
    {
        // Switching weapons moves the fire point and goes straight to that weapon's idle, which
        // also cancels pending flame ticks and restarts the AutoReload timer.
        _type = type;
        posFire = posFireArr[type];
        IDLE();
        _isAttack = false;
    }
    public void Reload()
    {
        // Runs only when CheckCapAvaiable is true. It stops flame ticks first and sets _isAttack,
        // so taps are ignored until the "reload" event clears it.
        if (uiController.CheckCapAvaiable())
        {
            CancelInvoke("FrameAttack");
            _isAttack = true;
            switch (_type)
            {
                case 1:
                    _animationController.state.SetAnimation(0, "Pistol reload", false);
                    break;
                case 0:
                    // Shotgun and Bow reloads loop, so their "reload" event repeats until another
                    // animation replaces them; the other reloads play once.
                    _animationController.state.SetAnimation(0, "Shotgun reload", true);

                    break;
                case 2:
                    _animationController.state.SetAnimation(0, "M16 reload", false);
                    break;
                case 4:
                    _animationController.state.SetAnimation(0, "Frame reload", false);
                    break;
                case 3:
                    _animationController.state.SetAnimation(0, "Bow reload", true);
                    break;
                case 5:
                    _animationController.state.SetAnimation(0, "Galtingun reload", false);
                    break;
                default:
                    break;
            }
        }
    }

    public void FireAnim()
    {
        bool isCap = false;
        // Shotgun and Bow pass false to the UIController checks and every other weapon passes
        // true; AutoReload uses the same split.
        if (_type == 3 || _type == 0)
        {
            isCap = false;
        }
        else
        {
            isCap = true;
        }
        // A shot starts when CheckCapAvaiable is true or CheckReload reports that no reload is
        // due; otherwise the buy dialog opens, except in bird stages.
        if (uiController.CheckCapAvaiable() || !uiController.CheckReload(isCap))
        {

            switch (_type)
            {

                case 1:
                    _animationController.state.SetAnimation(0, "Pistol attack", false);
                    // Pistol calls Fire(true) twice per shot. Frame makes no call here because
                    // FrameAttack calls Fire on each tick.
                    uiController.Fire(true);
                    uiController.Fire(true);
                    _isAttack = true;
                    break;
                case 0:
                    _animationController.state.SetAnimation(0, "Shotgun attack", false);
                    uiController.Fire(false);
                    _isAttack = true;
                    break;
                case 2:
                    _animationController.state.SetAnimation(0, "M16 attack", false);
                    uiController.Fire(true);
                    _isAttack = true;
                    break;
                case 4:
                    _animationController.state.SetAnimation(0, "Frame attack", false);
                    _isAttack = true;
                    break;
                case 3:
                    _animationController.state.SetAnimation(0, "Bow attack", false);
                    uiController.Fire(false);
                    _isAttack = true;
                    break;
                case 5:
                    _animationController.state.SetAnimation(0, "Galtingun attack", false);
                    uiController.Fire(true);
                    _isAttack = true;
                    break;
                default:
                    break;
            }
        }
        else
        {
            if (!GameController.isStageBird)
            {
                uiController.ShowDialogBuyItem(0, _type);
            }
        }
    }
    void AutoReload()
    {
        bool isCap = false;
        if (_type==0||_type==3)
        {
            isCap = false;
        }
        else
        {
            isCap = true;
        }
        if (!uiController.CheckFull(isCap))
        {
            Reload();
        }
    }
    public void IDLE()
    {
        // Cancels pending reloads and flame ticks before rescheduling, so repeated IDLE calls
        // leave at most one pending AutoReload.
        CancelInvoke("AutoReload");
        CancelInvoke("FrameAttack");
        // Each idle restarts the two-second AutoReload timer.
        Invoke("AutoReload",2);
        switch (_type)
        {
            case 1:
                _animationController.state.SetAnimation(0, "Pistol dung im", true);
                break;
            case 0:
                _animationController.state.SetAnimation(0, "Shotgun dung im",  true);
                break;
            case 2:
                _animationController.state.SetAnimation(0, "M16 dung im",  true);
                break;
            case 4:
                _animationController.state.SetAnimation(0, "Frame dung im",  true);
                break;
            case 3:
                _animationController.state.SetAnimation(0, "Bow dung im",  true);
                break;
            case 5:
                _animationController.state.SetAnimation(0, "Galtingun dung im",  true);
                break;
            default:
                break;
        }
        // Returning to idle allows firing again, including after an ultimate that set FireAvaiable
        // to false.
        _isAttack = false;
        GameController.FireAvaiable = true;
    }
    public void DapBom()
    {
        if (!GameController.isWin&&!GameController.isLose)
        {
            // At tutorial step 2, anger is set to 100 before the tutorial advances; 100 is the
            // threshold MakeUltimate checks.
            if (TutController._tutIndex==2)
            {
                StaticVariable.currentPlayerAnger = 100;
                _tutController.NextTutIndex(true);
            }
            // The tool itself is created by this animation's "attack" event from the values stored
            // by MakeTool, and the animation's completion returns the player to idle.
            _animationController.state.SetAnimation(0, "Dap bomm", false);
            CancelInvoke("AutoReload");
        }

    }
    private void Fire(Gesture gesture)
    {
        // A tap fires only outside the first bird stage, before a win or a loss, on the BG object,
        // while no attack or reload is running and firing is allowed.
        if (!GameController.isFirstBird&&!GameController.isWin &&!GameController.isLose&& gesture.pickedObject!=null && gesture.pickedObject.name=="BG"&&!_isAttack && GameController.FireAvaiable)
        {
            // Taps whose world x is -3.2 or less are ignored.
            if (Camera.main.ScreenToWorldPoint(gesture.position).x>-3.2f)
            {
                if (TutController._tutIndex==1)
                {
                    countAttack++;
                    // While step 1 is active, the tutorial advances from the fourth tap on.
                    if (countAttack>3)
                    {
                        _tutController.NextTutIndex(true);
                    }
                }
                
                _posAttack = gesture.position;
                FireAnim();
                // Stops the idle reload timer so a reload does not start mid-attack; the next IDLE
                // schedules it again.
                CancelInvoke("AutoReload");
            }
        }
    }
    void FireBullet(int type,Vector3 pos, int count, int levelBullet)
    {
        if (GameController.FireAvaiable && !GameController.isWin && !GameController.isLose)
        {
            // type indexes CSVReader.MyBullets by position, not by id, so the row order of that
            // table decides each weapon's stats.
            MyBullet _myBullet = CSVReader.MyBullets[type];
            // Prefab choice: rows flagged _fly_to_end use the arrow, row 2 (used by FrameAttack)
            // uses the flame, and all others use the normal bullet.
            if (int.Parse(_myBullet._fly_to_end) == 1)
            {
                bullet = bulletArrow;
            }
            else if (type == 2)
            {
                bullet = bulletFrame;
            }
            else
            {
                bullet = bulletNormal;
            }
            for (int i = 0; i < count; i++)
            {
                GameObject _bullet = Instantiate(bullet, posFire.position, transform.rotation);
                // Each pellet aims at the tap point, moved on a random side by a random amount
                // between half of the converted _off_set_min and half of the converted _offset.
                // With converted x values of 20 and 60 and a tap at x = 600, x lands in 610–630 or
                // 570–590. The z of 10 is the distance from the camera for ScreenToWorldPoint.
                Vector3 newTarget = Random.Range(0, 2) == 0 ? Camera.main.ScreenToWorldPoint(new Vector3(pos.x + Random.Range(ConvertVariableScreen.ConvertOffset(_myBullet._off_set_min).x / 2, ConvertVariableScreen.ConvertOffset(_myBullet._offset).x / 2), pos.y + Random.Range(ConvertVariableScreen.ConvertOffset(_myBullet._off_set_min).y / 2, ConvertVariableScreen.ConvertOffset(_myBullet._offset).y / 2), 10)) : Camera.main.ScreenToWorldPoint(new Vector3(pos.x - Random.Range(ConvertVariableScreen.ConvertOffset(_myBullet._off_set_min).x / 2, ConvertVariableScreen.ConvertOffset(_myBullet._offset).x / 2), pos.y - Random.Range(ConvertVariableScreen.ConvertOffset(_myBullet._off_set_min).y / 2, ConvertVariableScreen.ConvertOffset(_myBullet._offset).y / 2), 10));
                FsmVector3 target = _bullet.GetComponent<PlayMakerFSM>().FsmVariables.GetFsmVector3("Target");
                target.Value = newTarget;
                if (_myBullet != null)
                {
                    _bullet.GetComponent<Bullet>().critChance = int.Parse(_myBullet._crit);
                    _bullet.GetComponent<Bullet>().isScale = int.Parse(_myBullet._fadeout);
                    FsmFloat speed = _bullet.GetComponent<PlayMakerFSM>().FsmVariables.GetFsmFloat("Speed");
                    FsmFloat damage = _bullet.GetComponent<PlayMakerFSM>().FsmVariables.GetFsmFloat("Damage");
                    float multi = 1;
                    // Character bonus: choiceChar[1] == 2 gives 1.2x damage, otherwise
                    // choiceChar[2] == 2 gives 1.5x, so a base of 50 becomes 60 or 75. Slot 1 is
                    // checked first.
                    if (StaticVariable.choiceChar[1]==2)
                    {
                        multi = 1.2f;
                    }else if (StaticVariable.choiceChar[2] == 2)
                    {
                        multi = 1.5f;
                    }
                    _bullet.GetComponent<Bullet>()._damageBullet = ConvertVariableScreen.GetDamageBullet(_myBullet._attack, levelBullet)*multi;
                    damage.Value = ConvertVariableScreen.GetDamageBullet(_myBullet._attack, levelBullet) * multi;
                    speed.Value = ConvertVariableScreen.ConvertFloat(float.Parse(_myBullet._speed));
                    _bullet.GetComponent<Bullet>().posExplosion = newTarget;
                    // Arrow-type bullets are rotated to face the aim point, launched by physics
                    // with force 1000 and removed after 2 seconds.
                    if (int.Parse(_myBullet._fly_to_end) == 1)
                    {
                        Vector3 diference = newTarget - posFire.position;
                        float zRotation = Mathf.Atan2(diference.y, diference.x) * Mathf.Rad2Deg - 90f;
                        _bullet.GetComponent<Bullet>().isFlyToEnd = int.Parse(_myBullet._fly_to_end);
                        Vector3 direction = Quaternion.AngleAxis(zRotation, Vector3.forward) * new Vector3(0, 1, 1);
                        _bullet.transform.rotation = Quaternion.AngleAxis(zRotation, Vector3.forward);
                        _bullet.GetComponent<Rigidbody2D>().AddForce(direction*1000);
                        Destroy(_bullet, 2f);
                    }
                }
            }
        }
    }
    void CompleteAnimation(Spine.AnimationState state, int index, int loop)
    {
        // Each attack completion goes to idle first, which clears _isAttack; Reload then sets it
        // again if CheckReload says a reload is due. Shotgun and Bow pass false and the rest pass
        // true.
        if (state.ToString() == "Shotgun attack" )
        {
            IDLE();
            if (uiController.CheckReload(false))
            {
                Reload();
            }
            else
            {
                _isAttack = false;
            }
        }
        else if (state.ToString() == "Dap bomm")
        {
            // Both the tool throw and the ultimate end in idle, but only the tool throw clears
            // isUseTool.
            GameController.FireAvaiable = true;
            IDLE();
            _gameController.isUseTool = false;
        }
        else if (state.ToString() == "Dap bom")
        {
            GameController.FireAvaiable = true;
            IDLE();
        }
        else if (state.ToString() == "Pistol attack")
        {
            IDLE();
            if (uiController.CheckReload(true))
            {
                Reload();
            }
            else
            {
                _isAttack = false;
            }
        }
        else if (state.ToString() == "M16 attack")
        {
            IDLE();
            if (uiController.CheckReload(true))
            {
                Reload();
            }
            else
            {
                _isAttack = false;
            }
        }
        else if (state.ToString() == "Frame attack")
        {
            IDLE();
            CancelInvoke("FrameAttack");
            if (uiController.CheckReload(true))
            {
                Reload();
            }
            else
            {
                _isAttack = false;
            }
        }
        else if (state.ToString() == "Bow attack")
        {
            IDLE();
            if (uiController.CheckReload(false))
            {
                Reload();
            }
            else
            {
                _isAttack = false;
            }
        }
        else if (state.ToString() == "Galtingun attack")
        {
            IDLE();
            if (uiController.CheckReload(true))
            {
                Reload();
            }
            else
            {
                _isAttack = false;
            }
        }
    }
    void SpineEventAnimation(Spine.AnimationState state, int trackIndex, Spine.Event _event)
    {
        // Shots leave the gun on the "attack" event, so the sound and the bullets match the
        // animation frame.
        if (_event.ToString() =="attack")
        {
            if (state.ToString() == "Shotgun attack")
            {
                int i = Random.Range(0, 3);
                switch (i)
                {
                    case 0:
                        AudioController.Play("ShotGunFire1");
                        break;
                    case 1:
                        AudioController.Play("ShotGunFire2");
                        break;
                    case 2:
                        AudioController.Play("ShotGunFire3");
                        break;
                    default:
                        break;
                }
                // The Shotgun fires five pellets from bullet row 0. Each weapon pairs a bullet row
                // with a levelWeapon entry: Pistol 1/1, M16 3/2, Frame 2/4, Bow 4/3, Galtingun
                // 5/5.
                FireBullet(0, _posAttack, 5, StaticVariable.levelWeapon[0]);
            }
            else if (state.ToString() == "Pistol attack")
            {
                int i = Random.Range(0, 3);
                switch (i)
                {
                    case 0:
                        AudioController.Play("doubleGun1");
                        break;
                    case 1:
                        AudioController.Play("doubleGun2");
                        break;
                    case 2:
                        AudioController.Play("doubleGun3");
                        break;
                    default:
                        break;
                }
                FireBullet(1, _posAttack, 1, StaticVariable.levelWeapon[1]);
            }
            else if (state.ToString() == "M16 attack")
            {
                AudioController.Play("M16");
                FireBullet(3, _posAttack, 1, StaticVariable.levelWeapon[2]);
            }
            else if (state.ToString() == "Frame attack")
            {

                // Frame starts a repeating FrameAttack every 0.1 seconds. The IsInvoking check
                // stops repeated events from stacking more ticks, and the ticks run until
                // touch-up, a reload or idle cancels them.
                if (!IsInvoking("FrameAttack"))
                {
                    InvokeRepeating("FrameAttack", 0, 0.1f);
                }
            }
            else if (state.ToString() == "Bow attack")
            {
                FireBullet(4, _posAttack, 1, StaticVariable.levelWeapon[3]);
                AudioController.Play("ArrowAttack");
            }
            else if (state.ToString() == "Galtingun attack")
            {
                AudioController.Play("machineGun");
                FireBullet(5, _posAttack, 1, StaticVariable.levelWeapon[5]);
            }
            // Checked apart from the weapon chain: the tool throw's attack event clears isUseTool
            // and has GameController create the tool at posToolFire.
            if (state.ToString() == "Dap bomm")
            {
                _gameController.isUseTool = false;
                AudioController.Play("ThowTool");
                GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>().MakeTool(posToolFire, _typeTool);
            }

        }
        else if (_event.ToString() == "reload")
        {
            // Cap-type weapons refill with CompleteReload(false) and Shotgun and Bow with
            // CompleteReload(true); after either, firing is allowed again.
            if ((state.ToString() == "Pistol reload") || (state.ToString() == "M16 reload")
                 || (state.ToString() == "Frame reload") || (state.ToString() == "Galtingun reload")
                )
            {
                if (state.ToString() != "Pistol reload")
                {
                    AudioController.Play("ShotGunReload");
                }
                else
                {
                    AudioController.Play("doubleGunAddBullet");
                }
                uiController.CompleteReload(false);
            }
            if ((state.ToString() == "Shotgun reload") || (state.ToString() == "Bow reload"))
            {
                uiController.CompleteReload(true);
                AudioController.Play("ShotGunReload");
            }
            GameController.FireAvaiable = true;
            _isAttack = false;
        }
        else if (_event.ToString() == "chuyen")
        {
            // On "chuyen", a reload starts at once if one is due; otherwise Pistol and Frame clear
            // _isAttack, so a new tap can replace the running animation.
            if (uiController.CheckReload(true))
            {
                Reload();
            }
            else
            {
                if (state.ToString() == "Pistol attack" || state.ToString() == "Frame attack")
                {
                    _isAttack = false;
                }
            }
        }
    }
    void FrameAttack()
    {
        // Each flame tick spends ammo through Fire(true); when a reload is due, Reload cancels
        // this repeating call itself.
        if (uiController.CheckReload(true))
        {
            Reload();
        }
        else
        {
            uiController.Fire(true);
            AudioController.Play("Spitfire");
            FireBullet(2, _posAttack, 1, StaticVariable.levelWeapon[4]);
        }
    }
    public void MakeTool(Vector3 pos, int type)
    {
        posToolFire = pos;
        _typeTool = type;
        // Spends one tool of the given type; the throw happens later, in the "Dap bomm" event.
        StaticVariable.countTool[type]--;
    }
    public void MakeUltimate()
    {
        // The ultimate needs anger of 100 or more. It plays "Dap bom", disables firing until that
        // animation's completion calls IDLE, and starts the volley 1.5 seconds later.
        if (StaticVariable.currentPlayerAnger >= 100)
        {
            AudioController.Play("ultimate1");
            if (TutController._tutIndex==3)
            {
                _tutController.NextTutIndex(true);
            }
            _animationController.state.SetAnimation(0, "Dap bom", false);
            uiController._angerBtn.DeactiveSelf(false);
            GameController.FireAvaiable = false;
            Invoke("PlayUltimate", 1.5f);
        }
        else
        {
            if (!GameController.isStageBird)
            {
                uiController.ShowDialogBuyItem(2, 2);
            }
        }
    }
    void PlayUltimate()
    {
        AudioController.Play("ultimate2");
        StartCoroutine("Ultimate");
    }
    IEnumerator Ultimate()
    {
        // One second after PlayUltimate, three volleys fire one second apart, so the first shells
        // launch 2.5 seconds after MakeUltimate and 18 shells are fired in total.
        yield return new WaitForSeconds(1);

        for (int i = 0; i < 3; i++)
        {
            MakeBullet();
            yield return new WaitForSeconds(1);
        }
    }
    void MakeBullet()
    {
        for (int j = 0; j < 6; j++)
        {
            // Six shells start from (-7, 5, 0). Shell j lands at x = -2.7 + j times a random
            // 1.45–1.65 (j = 3 gives 1.65 to 2.25), at a random y between -2 and -0.8 that is also
            // used for z. Later shells fly longer, from 0.8 seconds for j = 0 to 1.8 seconds for j
            // = 5. The lambda captures this iteration's shell.
            GameObject _bullet = Instantiate(_bulletCannon, new Vector3(-7, 5, 0), _bulletCannon.transform.rotation);
            float y = Random.Range(-0.8f, -2f);
            _bullet.transform.DOMove(new Vector3(-2.7f + j * Random.Range(1.45f, 1.65f), y, y), 0.8f + j * 0.2f).SetEase(Ease.Linear).OnComplete(() => Explosion(_bullet));

        }
    }
    void Explosion(GameObject _bullet)
    {
        // Skips shells destroyed before their tween finished; Unity's equality treats a destroyed
        // object as null.
        if (_bullet != null)
        {
            _gameController.ShakeCamera(0.05f);
            int i = Random.Range(0, 3);
            switch (i)
            {
                case 0:
                    AudioController.Play("ultimateEx1");
                    break;
                case 1:
                    AudioController.Play("ultimateEx2");
                    break;
                case 2:
                    AudioController.Play("ultimateEx3");
                    break;
                default:
                    break;
            }
            GameObject _exBullet = Instantiate(_exCannon, _bullet.transform.position, _bulletCannon.transform.rotation);
            // The damage area is a rectangle centred on the explosion. Its size uses integer math
            // first: on a 1920-pixel-wide screen, 350 * 1920 / 1280 = 525 before
            // ConvertFloatWidth, and the division drops any remainder.
            Rect initialExplosion = new Rect(_exBullet.transform.position, new Vector2(ConvertVariableScreen.ConvertFloatWidth(350 * Screen.width / 1280), ConvertVariableScreen.ConvertFloatHeight(350 * Screen.height / 720)));
            initialExplosion.center = _exBullet.transform.position;
            for (int j = 0; j < SpawnController.listCurrentEnemy.Count; j++)
            {
                if (SpawnController.listCurrentEnemy[j] != null)
                {
                    if (initialExplosion.Contains(SpawnController.listCurrentEnemy[j].transform.position))
                    {
                        // Damage grows with levelFriendly[0]: level 2 gives 90 + 2 * 130 = 350.
                        SpawnController.listCurrentEnemy[j].GetComponent<MonsterController>().DamageEnemy(90 + StaticVariable.levelFriendly[0] * 130, false);
                    }
                }
            }
            // The explosion object lives one second, while the shell is removed at once.
            Destroy(_exBullet, 1f);
            Destroy(_bullet);
        }
    }
}
