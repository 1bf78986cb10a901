/*
 * Fills and drives the in-game purchase dialog for a weapon, a tool or the ultimate attack.
 * ChangeDialogContent stores the category and item index and picks the matching icon, name and
 * description from parallel lookup tables. Buy later reads that same stored pair to start the
 * in-app purchase and record the chosen item, then closes. Closing scales the panel to zero on
 * unscaled time and only afterwards restores the time scale and clears the game controller's
 * dialog flag.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class BuyItemInGameDialog : MonoBehaviour
{
    public UIController _uiController;
    public UILabel _title;
    public UILabel _name;
    public UILabel _des;
    public UILabel _price;
    public UISprite _icon;
    public GameController _gameController;
    private int type;
    private int _index;
    /// <summary>
    /// The weapon tables are parallel: one index selects the description, icon and name, so all
    /// three arrays must keep the same order and length of six.
    /// </summary>
    private string[] arrDesWeapon = new string[]{
        "Looking gorgeous, slow reload but attack a wider range.",
        "Fast attack speed and very suitable to close combatbut lacking of accuracy.",
        "So powerful and accurate, it is suitable to long distance attacks.",
        "Shot an arrow and attack multiple enemies.",
        "Let the enemy on fire. Weapons of mass destruction.",
        "The Ultimate Weapon of Mass Destruction, incredibly powerful."
    };
    private string desUltimate = "Launch 3 artillery attack.";
    private string[] arrNameIconWeapon = new string[]{
        "handgun_1",
        "handgun_2",
        "handgun_4",
        "handgun_3",
        "handgun_0",
        "handgun_5"
    };
    private string[] arrNameWeapon = new string[]{
        "ShotGun",
        "Pistol",
        "M16",
        "Crossbow",
        "FlameThrowers",
        "Gatling Gun"
    };
    /// <summary>
    /// The three tool tables hold seven entries each and are indexed together in the same way.
    /// </summary>
    private string[] arrNameTool = new string[]{
        "Bomb",
        "Molotov cocktails",
        "Frost bottle",
        "Oil Drum",
        "Frozen Bomb",
        "Barrier",
        "Thundercloud"
    };
    private string[] arrTitle = new string[]{
        "Shop Weapons",
        "Shop Tools",
        "Shop Ultimate",
    };
    private string[] arrDesTool = new string[]{
        "After throwing,it make an explosion. This bomb is suitable to deal with the pirates.",
        "After throwing,it will ignite enemies and continuous burning them.",
        "Make snow and slow down speed, attack speed off enemy.",
        "Throw a bucket, it make a huge explosion after get hit.",
        "Frozen enemy within range. You can attack them in this time.",
        "Perhaps the pirate is cruel but they still abide by traffic law.",
        "Electrocution all enemies below it."
    };
    private string[] arrNameIconTool = new string[]{
        "icon_lei",
        "icon_oil",
        "icon_slow",
        "icon_barrel",
        "icon_frozen",
        "icon_stop",
        "icon_yun",
    };

    public void ChangeDialogContent(int type, int index)
    {
        _index = index;
        this.type = type;
        // The category indexes arrTitle first, as 0 weapon, 1 tool, 2 ultimate, so a type outside
        // 0 to 2 throws here before the switch runs.
        _title.text = arrTitle[type];
        switch (type)
        {
            case 0://weapon
                BuyWeapon(index);
                break;
            case 1://tool
                BuyTool(index);
                break;
            case 2://anger
                BuyAnger();
				break;
        }
    }

    public void CloseDialog()
    {
        AudioController.Play("Click");
        // SetUpdate(true) runs the shrink on unscaled time, so it still plays while timeScale is
        // 0; Closed runs only when it finishes.
        transform.DOScale(Vector3.zero, 0.3f).OnComplete(Closed).SetUpdate(true);
    }

    private void Closed()
    {
        Time.timeScale = 1;
        _gameController.isShowDialog = false;
        gameObject.SetActive(false);
    }

    public void Buy()
    {
        AudioController.Play("Click");
        // Uses the type and index saved by the most recent ChangeDialogContent, so that call must
        // come before Buy.
        switch (type)
        {
            case 0:
                _uiController._inappController.Buy("com.example.pirate.defense.morebullets");
                // InAppController keeps the chosen item index in static fields; the ultimate
                // branch records none.
                InAppController.typeBuyWeapon = _index;
                break;
            case 1:
                _uiController._inappController.Buy("com.example.pirate.defense.moretools");
                InAppController.typeBuyTool = _index;
                break;
            case 2:
                _uiController._inappController.Buy("com.example.pirate.defense.cannon");
                break;
        }
        CloseDialog();
    }

    private void BuyWeapon(int index)
    {
        _icon.spriteName = arrNameIconWeapon[index];
        _icon.MakePixelPerfect();
        _des.text = arrDesWeapon[index];
        _name.text = arrNameWeapon[index];
    }

    private void BuyTool(int index)
    {
        _icon.spriteName = arrNameIconTool[index];
        _icon.MakePixelPerfect();
        _des.text = arrDesTool[index];
        _name.text = arrNameTool[index];
    }

    private void BuyAnger()
    {
        // The ultimate uses fixed texts and the same bomb sprite the anger button shows when
        // charged.
        _icon.spriteName = "bomb";
        _icon.MakePixelPerfect();
        _des.text = desUltimate;
        _name.text = "Ultimate";
    }
}
