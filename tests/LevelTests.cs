// A level (waves and shots, losing, pause, and the set-up of allies and boats) as a player runs it
// from the map, then the rules of the HUD, shots, props and boat they rest on.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Example;
using UnityEngine;
using Xunit;

public class LevelTests
{
    // A run that starts level `level` from the map with seed 1 (or `seed`) and plays the lines.
    static string Level(int level, params string[] lines) => Seeded(1, level, lines);

    /// <summary>
    /// Starts from the map scene and selects the level before the given lines, then asserts that
    /// nothing printed an error.
    /// </summary>
    static string Seeded(int seed, int level, params string[] lines)
    {
        return Play.NoError(Play.Run(new[] { "seed " + seed, "scene SelectMap", "click UIShopController.SelectLevel " + level }.Concat(lines).ToArray()));
    }

    /// <summary>
    /// Parses with the invariant culture, so a printed "45.5" reads the same on any machine locale.
    /// </summary>
    static float F(string output, string path) => float.Parse(Play.Value(output, path), System.Globalization.CultureInfo.InvariantCulture);

    /// <summary>
    /// Returns the first component of type T on any object the shell lists. First throws if there
    /// is none.
    /// </summary>
    static T One<T>() where T : Component => Shell.Objects().Select(go => go.GetComponent<T>()).First(c => c != null);

    /// <summary>
    /// Reads the private _health field by reflection. The (float) cast unboxes, so it succeeds only
    /// while that field is a float.
    /// </summary>
    static float Health() => (float)typeof(GameController).GetField("_health", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(One<GameController>());

    [Fact]
    public void Waves_WalkInStopAtRangeHitTheBoatAndFollowTheConditions()
    {
        // Enemies are read at 3 s, while they walk in, and at 9 s, when they stand at range. Then
        // the first wave is cleared and the list is read again.
        string output = Level(1, "wait 3", "get SpawnController.listCurrentEnemy", "wait 6", "get SpawnController.listCurrentEnemy",
            "get GameController._health", "click GameController.KillAllEnemy", "wait 4", "get SpawnController.listCurrentEnemy");
        // Only the printed list lines, in the order they were read.
        string[] lists = output.Split('\n').Where(l => l.StartsWith("SpawnController.listCurrentEnemy")).ToArray();
        Assert.Contains("= 2 [MonsterController(Clone) (active) at (3.46,", lists[0]);
        // Split yields one more part than matches, so this counts both enemies standing at x -2.9.
        Assert.Equal(2, lists[1].Split("at (-2.9,").Length - 1);
        // Enemies standing at range have already hit the boat.
        Assert.True(F(output, "GameController._health") < 100);
        // Map 1: wave 2 (three pirates) waits until wave 1 is cleared.
        Assert.Contains("= 3 [", lists[2]);

        // Map 6's bomb carrier keeps heading for the random point it was given, off its own row.
        output = Level(6, "wait 2", "get MonsterController.isBoom", "get MonsterController._target.Value", "wait 1", "get MonsterController._target.Value");
        string[] targets = Play.Values(output, "MonsterController._target.Value");
        // The target read twice, 1 s apart, must be the same point.
        Assert.Equal(("True", targets[0]), (Play.Value(output, "MonsterController.isBoom"), targets[1]));
        Assert.DoesNotContain("(-4, ", targets[0]);
    }

    [Fact]
    public void Shooting_FiresFivePelletsHurtsTheEnemyAndReloadsTheShell()
    {
        // One tap fires a shell. After 0.2 s a pellet and the cap are read; after another 0.4 s
        // the damage number and enemy health; 1 s later the cap again.
        string output = Level(1, "wait 3", "tap 900 240", "wait 0.2", "get Bullet#4.isFlyToEnd", "get BulletCap.isFired",
            "wait 0.4", "get HealthText._value", "get MonsterController._localHealth", "wait 1", "get BulletCap.isFired");
        // One of three fire sounds is chosen at random, hence the character class.
        Assert.Matches("sound: ShotGunFire[123]", output);
        Assert.Equal("0", Play.Value(output, "Bullet#4.isFlyToEnd"));
        Assert.Equal("12", Play.Value(output, "HealthText._value"));
        Assert.True(F(output, "MonsterController._localHealth") < 45.5f);
        // Takes the word after "=" from each cap line, with Trim removing '\r'. The cap is fired
        // right after the tap and reloaded within the next second.
        Assert.Equal(new[] { "True", "False" }, output.Split('\n').Where(l => l.StartsWith("BulletCap.isFired")).Select(l => l.Split(' ')[2].Trim()));
        Assert.Contains("sound: ShotGunReload", output);
    }

    [Fact]
    public void M16_FiresFromItsMagazineReloadsFromStockThenOffersToBuy()
    {
        // Run directly without NoError, so the later assert checks for errors instead. Slot 1
        // holds the M16, its magazine is set to one round, and taps go on until it and its stock
        // are empty.
        string output = Play.Run("seed 1", "scene SelectMap", "set StaticVariable.selectedWeapon 0,2", "set StaticVariable.countWeapon 50,0,32,0,0,0",
            "click UIShopController.SelectLevel 1", "click UIController.SwapWeapon 1", "wait 3", "set BulletCap#1.cap 1", "tap 900 240", "wait 1.5",
            "get BulletCap#1.cap", "get StaticVariable.countWeapon", "tap 900 240", "wait 0.5", "tap 900 240", "wait 0.5", "tap 900 240",
            "get BuyItemInGameDialog._name.text", "get Time.timeScale", "click BuyItemInGameDialog.Buy", "wait 0.5", "get Time.timeScale");
        Assert.DoesNotContain("error:", output);
        Assert.Contains("sound: M16", output);
        Assert.Equal(("2", "[49, 0, 0, 0, 0, 0]"), (Play.Value(output, "BulletCap#1.cap"), Play.Value(output, "StaticVariable.countWeapon")));
        Assert.Equal("M16", Play.Value(output, "BuyItemInGameDialog._name.text"));
        // The host reports the purchase as unpaid, yet the dialog still closes.
        Assert.Contains("purchase: com.example.pirate.defense.morebullets not paid", output);
        // The game is paused while the offer is shown and runs again after Buy.
        Assert.Equal(new[] { "0", "1" }, output.Split('\n').Where(l => l.StartsWith("Time.timeScale")).Select(l => l.Split(' ')[2].Trim()));
    }

    [Fact]
    public void Killing_DropsAPropDrainsTheBarAndWinningPaysAndUnlocks()
    {
        // Seed 2 with a VIP day. One shot kills an enemy, its prop is tapped at (895, 212), the
        // rest are cleared, and the win dialog is read before BackHome.
        string output = Seeded(2, 1, "set StaticVariable.dayVip 1", "wait 3", "tap 900 240", "wait 1", "get SpawnController.listCurrentEnemy",
            "get SpawnController._progressBar.value", "get Prop:PropsDrop._value", "tap 895 212", "get UIController.goldInMap",
            "click GameController.KillAllEnemy", "wait 4", "click GameController.KillAllEnemy", "wait 3", "get WinDialog._coinBonus.text",
            "get StaticVariable.coin", "get StaticVariable._levelUnlock", "get StaticVariable.countWeapon", "click WinDialog.BackHome");
        Assert.StartsWith("1 [", Play.Value(output, "SpawnController.listCurrentEnemy"));
        // The bar matches 4 of map 1's 5 enemies left, 4 / 5 = 0.8. The prop's 10 went straight
        // into the level's gold.
        Assert.Equal(("0.8", "10", "10"), (Play.Value(output, "SpawnController._progressBar.value"), Play.Value(output, "Prop:PropsDrop._value"), Play.Value(output, "UIController.goldInMap")));
        // 10 picked up + 60 for the level + the VIP bonus of both.
        Assert.Equal(("70", "6140", "2"), (Play.Value(output, "WinDialog._coinBonus.text"), Play.Value(output, "StaticVariable.coin"), Play.Value(output, "StaticVariable._levelUnlock")));
        // Read on the win dialog, the stock still shows the shell fired.
        Assert.Equal("[49, 0, 0, 0, 0, 0]", Play.Value(output, "StaticVariable.countWeapon"));
        Assert.Contains("scene: SelectMap", output);
        // Read after BackHome, the first weapon's stock is back at 50.
        Assert.Equal(50, StaticVariable.countWeapon[0]);
    }

    [Fact]
    public void Losing_OffersARevivePerHeartThenTheStoreAndGameOverPaysOnce()
    {
        // The boat sinks by 16 s and the revive offer pauses time. One revive restores full
        // health, spends a heart and clears the enemies. After a second sinking with no hearts
        // left, ReBorn opens the store instead; closing everything shows game over, then Restart.
        string output = Level(1, "set UIController.goldInMap 25", "wait 16", "get RebornDialog.gameObject", "get Time.timeScale",
            "click RebornDialog.ReBorn", "wait 2", "get GameController._health", "get StaticVariable.heart", "get SpawnController.listCurrentEnemy",
            "wait 14", "set StaticVariable.heart 0", "click RebornDialog.ReBorn", "get StoreContent:Transform.childCount",
            "click UIController.HideDialogStore", "click RebornDialog.CloseDialog", "wait 1", "get LoseDialog.gameObject", "wait 12",
            "get StaticVariable.coin", "click LoseDialog.Restart");
        Assert.Equal(("RebornDialog (active) at (0, 0)", "0"), (Play.Value(output, "RebornDialog.gameObject"), Play.Value(output, "Time.timeScale")));
        // Reviving clears the field and costs one heart.
        Assert.Equal(("100", "2", "0 []"), (Play.Value(output, "GameController._health"), Play.Value(output, "StaticVariable.heart"), Play.Value(output, "SpawnController.listCurrentEnemy")));
        // Coin is read 12 s after game over, so any second payment would have shown.
        Assert.Equal(("3", "6025"), (Play.Value(output, "StoreContent:Transform.childCount"), Play.Value(output, "StaticVariable.coin")));
        Assert.StartsWith("LoseDialog (active)", Play.Value(output, "LoseDialog.gameObject"));
        // Restart reloads GamePlay, the last thing the run prints.
        Assert.EndsWith("scene: GamePlay", output.TrimEnd());

        // Nothing is clicked here. The revive countdown shows 9 and, 10 s later, game over comes
        // on its own.
        output = Level(1, "set UIController.goldInMap 25", "wait 16", "get RebornDialog._coutDown.text", "wait 10", "get LoseDialog.gameObject",
            "get StaticVariable.coin");
        // Timing out pays the same coin as choosing game over.
        Assert.Equal(("9", "6025"), (Play.Value(output, "RebornDialog._coutDown.text"), Play.Value(output, "StaticVariable.coin")));
        Assert.StartsWith("LoseDialog (active)", Play.Value(output, "LoseDialog.gameObject"));
    }

    [Fact]
    public void Pause_StopsTimeTogglesAudioResumesAndLeaves()
    {
        string output = Level(1, "wait 2", "click UIController.ShowDialogPause", "get Time.timeScale", "click PauseController.ClickMusic",
            "click PauseController.ClickSound", "get StaticVariable.isMusic", "get StaticVariable.isSound");
        // Both toggles were on when the level opened, so one click each turns them off.
        Assert.Equal(("0", "False", "False"), (Play.Value(output, "Time.timeScale"), Play.Value(output, "StaticVariable.isMusic"), Play.Value(output, "StaticVariable.isSound")));
        // Turning them off also silences both audio categories.
        Assert.Equal((0f, 0f), (AudioController.GetCategoryVolume("Music"), AudioController.GetCategoryVolume("Sounds")));
        // Same run: music is toggled back on, the game resumes, and Restart and Map each reopen
        // the pause first.
        output = Play.Then("click PauseController.ClickMusic", "click PauseController.ClickResume", "get Time.timeScale",
            "click UIController.ShowDialogPause", "click PauseController.ClickRestart", "click UIController.ShowDialogPause", "click PauseController.ClickMap");
        // Only music was toggled back, so its volume alone is checked.
        Assert.Equal((1f, "1"), (AudioController.GetCategoryVolume("Music"), Play.Value(output, "Time.timeScale")));
        Assert.Contains("scene: GamePlay", output);
        Assert.Contains("scene: SelectMap", output);
    }

    [Fact]
    public void EnemyShots_TheGunnerAndBoss3HitTheBoat()
    {
        // The gunner's shot is caught in flight at 5.7 s, then health is read once it has had time
        // to land.
        string output = Level(3, "wait 5.7", "get BulletEnemy.isAttackPlayer", "get BulletEnemy._damage", "wait 0.7", "get GameController._health");
        Assert.Equal(("True", "7"), (Play.Value(output, "BulletEnemy.isAttackPlayer"), Play.Value(output, "BulletEnemy._damage")));
        // The health shows one or two hits of 7 from 100, that is 93 or 86.
        Assert.Contains(Play.Value(output, "GameController._health"), new[] { "93", "86" });

        // Boss 303 alone on map 3: it throws its ball (BulletBoss3) at the boat for its skill's 50.
        CSVReader.MyWaves[2]._monsters = "303";
        CSVReader.MyWaves[2]._conds = "0_0";
        output = Play.Then("scene GamePlay", "wait 7", "get BulletBoss3._damage", "wait 1.5", "get GameController._health");
        // One throw of 50 leaves the boat at 100 - 50 = 50.
        Assert.Equal(("50", "50"), (Play.Value(output, "BulletBoss3._damage"), Play.Value(output, "GameController._health")));
        Assert.Contains("sound: BarrelEx", output);
    }

    [Fact]
    public void Loadout_SetsUpWeaponsToolsAlliesAndBoatsAndThrowsTools()
    {
        // Two tools, four allies and two levelled boats are chosen before the level. Tool slot 0
        // is thrown at (900, 240) and slot 1 is then clicked with no stock.
        string output = Play.Run("seed 1", "scene SelectMap", "set StaticVariable.selectedTool 0,3", "set StaticVariable.selectedFriend 0,1,2,4",
            "set StaticVariable.levelFriendly 1,1,0,0,2,0", "set StaticVariable.selectedBoat 0,3", "set StaticVariable.levelBoat 1,0,0,1",
            "click UIShopController.SelectLevel 1", "get GameController._healthMax", "get XienController.gameObject", "get ToolBtn1:UISprite.spriteName",
            "get ToolBtn2:UISprite.gameObject", "get WeaponBtn#1.gameObject", "wait 1", "click UIController.UseTool 0", "tap 900 240", "wait 0.4",
            "get ToolController._type", "get StaticVariable.countTool", "get UIController._toolLabels", "click UIController.UseTool 1",
            "get BuyItemInGameDialog._name.text");
        Assert.DoesNotContain("error:", output);
        Assert.Equal(("150", "icon_barrel"), (Play.Value(output, "GameController._healthMax"), Play.Value(output, "ToolBtn1:UISprite.spriteName")));
        Assert.StartsWith("XienController (active)", Play.Value(output, "XienController.gameObject"));
        Assert.StartsWith("ToolBtn2 (inactive)", Play.Value(output, "ToolBtn2:UISprite.gameObject"));
        Assert.StartsWith("WeaponBtn (inactive)", Play.Value(output, "WeaponBtn#1.gameObject"));
        // Rows 1 (2001, the octopus: type 4) and 4 (2005, the knight: type 0) have levels; row 2 has none.
        Assert.Equal(new[] { 0, 4 }, Shell.Objects().Select(go => go.GetComponent<FriendController>()).Where(f => f != null && f.gameObject.activeInHierarchy).Select(f => f._type).OrderBy(t => t));
        Assert.Contains("sound: ThowTool", output);
        // The throw used one of slot 0's tools.
        Assert.Equal(("0", "[2, 0, 0, 0, 0, 0, 0]"), (Play.Value(output, "ToolController._type"), Play.Value(output, "StaticVariable.countTool")));
        // The second slot holds tool 3, which has no stock, so clicking it offers the oil drum for
        // sale.
        Assert.Equal("Oil Drum", Play.Value(output, "BuyItemInGameDialog._name.text"));
    }

    [Fact]
    public void Rules_MagazinesAngerAndReback()
    {
        // The crossbow is in slot 0 and the gatling in slot 1, with stock 50 for weapon 0 and 150
        // for the gatling.
        Play.Run("seed 1", "scene SelectMap", "set StaticVariable.selectedWeapon 3,5", "set StaticVariable.countWeapon 50,0,0,0,0,150",
            "click UIShopController.SelectLevel 1");
        UIController ui = One<UIController>();
        // The two magazines, in slot order.
        BulletCap bow = ui._bulletCaps[0], gatling = ui._bulletCaps[1];
        // The crossbow had no stock: an empty single round; the gatling filled its 100 from 150.
        Assert.Equal((true, false, 50), (bow.isFired, ui.CheckFull(false), StaticVariable.countWeapon[5]));
        // The crossbow now needs a reload but has nothing to fire.
        Assert.True(ui.CheckReload(false) && !ui.CheckCapAvaiable());
        Play.Then("click UIController.SwapWeapon 1");
        // Each Fire(true) spends one gatling shell, 100 to 98.
        ui.Fire(true);
        ui.Fire(true);
        Assert.Equal((98, false, false), (gatling.cap, ui.CheckFull(true), ui.CheckReload(true)));
        // Two takes of 80 from a stock of 50 leave 0, not a negative count.
        ui.DecreaseWeapon(1, 80);
        ui.DecreaseWeapon(1, 80);
        Assert.Equal(0, StaticVariable.countWeapon[5]);
        // Reback returns the gatling's 98 unfired shells to stock, 0 + 98. The crossbow's empty
        // round adds nothing.
        ui.Reback();
        Assert.Equal((98, 0), (StaticVariable.countWeapon[5], StaticVariable.countWeapon[3]));

        StaticVariable.currentPlayerAnger = 95;
        // 95 + 30 stops at 100, and a full bar switches the button icon.
        ui.IncreaseAngerBar(30);
        Assert.Equal((100, "bomb"), (StaticVariable.currentPlayerAnger, ui._angerBtn._icon.GetComponent<UISprite>().spriteName));
        // Firing the ultimate empties the bar and restores the icon.
        Play.Then("click PlayerController.MakeUltimate");
        Assert.Equal((0, "anger2"), (StaticVariable.currentPlayerAnger, ui._angerBtn._icon.GetComponent<UISprite>().spriteName));
    }

    [Fact]
    public void Rules_ShotsHitOnlyInsideABodyAndCritsDouble()
    {
        Level(1, "wait 3");
        GameObject enemy = SpawnController.listCurrentEnemy[0];
        MonsterController monster = enemy.GetComponent<MonsterController>();
        // Shots are built from the player's own shell prefab so that Hit runs the real damage
        // code.
        GameObject prefab = One<PlayerController>().bulletNormal;
        // Builds a shell that bursts at the given point for 10 damage with the given crit chance,
        // without firing it.
        Bullet Shot(Vector3 at, int crit)
        {
            Bullet b = UnityEngine.Object.Instantiate(prefab).GetComponent<Bullet>();
            b.posExplosion = at;
            b._damageBullet = 10;
            b.critChance = crit;
            return b;
        }
        float before = monster._localHealth;
        // A burst 0.7 to the side lies outside the body and changes nothing.
        Shot(enemy.transform.position + new Vector3(0.7f, 0, 0), 0).Hit();
        Assert.Equal(before, monster._localHealth);
        Shot(enemy.transform.position + new Vector3(0.5f, 1f, 0), 0).Hit();
        Shot(enemy.transform.position, 100).Hit();
        // The burst at (0.5, 1) hits for 10 and the 100% crit for 2 × 10, 30 in all.
        Assert.Equal(before - 30, monster._localHealth);
        // The crit shows a marked damage number of 20.
        Assert.Contains(Shell.Objects(), go => go.GetComponent<HealthText>() is HealthText t && t.isCrit && t._value == 20);
    }

    [Fact]
    public void Rules_TheBoatSinksOnceHealsToItsMaxAndPropsGiveTheirKind()
    {
        Play.Run("seed 1", "scene SelectMap", "set StaticVariable.selectedTool 2", "set StaticVariable.selectedWeapon 0,1",
            "click UIShopController.SelectLevel 1");
        GameController game = One<GameController>();
        // 100 - 30 + 50 would be 120, but healing stops at the maximum of 100.
        game.DamagePlayer(30);
        game.HealPlayer(50);
        Assert.Equal(100, Health());
        // The first blow sinks the boat and pauses the game; the next leaves both at 0.
        game.DamagePlayer(120);
        game.DamagePlayer(10);
        Assert.Equal((0f, 0f), (Health(), Time.timeScale));

        UIController ui = One<UIController>();
        GameObject prefab = One<SpawnController>()._prop;
        SpawnController.countPropBoss = 10;
        // Builds a prop of the given kind and clicks it twice; the asserts then show each prop
        // paying out only once.
        void Pick(int type, int value, bool boss)
        {
            PropsDrop p = UnityEngine.Object.Instantiate(prefab).GetComponent<PropsDrop>();
            (p._type, p._value, p._uiController, p.isBossProp) = (type, value, ui, boss);
            p.ClickProp();
            p.ClickProp();
        }
        // Stock before the picks, to check gains rather than totals.
        int heart = StaticVariable.heart, energy = StaticVariable.energy, pistol = StaticVariable.countWeapon[1];
        Pick(2, 2, false);
        Pick(4, 1, false);
        Pick(5, 0, false);
        Pick(1, 2, true);
        Pick(6, 40, true);
        // Gold starts at 0 in a level, so 40 shows the boss prop of 40 paid once, not twice.
        Assert.Equal((2, energy + 1, heart + 2, 40), (StaticVariable.countTool[2], StaticVariable.energy, StaticVariable.heart, ui.goldInMap));
        // The pistol stock gain is random, hence a range.
        Assert.InRange(StaticVariable.countWeapon[1] - pistol, 5, 10);
    }
}
