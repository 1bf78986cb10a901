// The ultimate, a boss level, endless mode and the tutorial from the start, as a player runs them.
using System;
using System.IO;
using System.Linq;
using Example;
using Xunit;

public class FlowTests
{
    /// <summary>
    /// Plays the script through Play.Run, which resets every game static and loads the first scene
    /// before the lines run, then fails the test if any printed line holds "error:".
    /// </summary>
    static string Run(params string[] lines) => Play.NoError(Play.Run(lines));

    /// <summary>
    /// Counts output lines that begin with the prefix. A trailing '\r' does not matter because only
    /// the start of each line is compared.
    /// </summary>
    static int Count(string text, string line) => text.Split('\n').Count(l => l.StartsWith(line));

    [Fact]
    public void Ultimate_BelowFullOffersToBuyWhenFullThreeVolleysOfSixShells()
    {
        // Level 1 is started from the map. MakeUltimate is clicked while anger is below full,
        // which opens the buy offer that is then closed. Anger is set to 99 and two shots are
        // fired. The icon and anger are read before and after a second MakeUltimate, then again
        // after waits of 3 s and 4 s.
        string output = Run("seed 1", "scene SelectMap", "click UIShopController.SelectLevel 1", "wait 3", "click PlayerController.MakeUltimate",
            "get BuyItemInGameDialog._name.text", "click BuyItemInGameDialog.CloseDialog", "wait 0.5", "set StaticVariable.currentPlayerAnger 99",
            "tap 900 240", "wait 1", "tap 900 240", "wait 1", "get StaticVariable.currentPlayerAnger", "get Icon:UISprite.spriteName",
            "click PlayerController.MakeUltimate", "get PlayerController:SkeletonAnimation.state",
            "get Icon:UISprite.spriteName", "wait 3", "get StaticVariable.currentPlayerAnger", "wait 4", "get HealthText._value");
        // The first MakeUltimate, with the bar not full, opened the buy dialog for the ultimate
        // instead of firing.
        Assert.Equal("Ultimate", Play.Value(output, "BuyItemInGameDialog._name.text"));
        // The kill filled the bar and lit the button; firing empties it.
        Assert.Equal(new[] { "100", "0" }, Play.Values(output, "StaticVariable.currentPlayerAnger"));
        // Read once while the bar is full and once right after firing, in that order.
        Assert.Equal(new[] { "bomb", "anger2" }, Play.Values(output, "Icon:UISprite.spriteName"));
        // The animation state is read right after the second MakeUltimate, so it shows the firing
        // clip.
        Assert.Equal("Dap bom", Play.Value(output, "PlayerController:SkeletonAnimation.state"));
        // 1.5 s + 1 s before the first shells land; then 3 x 6 blasts of 90 + 130 x level 1.
        string fired = output.Substring(output.IndexOf("PlayerController:SkeletonAnimation.state"));
        // The window runs from the state read up to the first anger read after firing. It
        // therefore covers just the icon read and the 3-second wait.
        string first3s = fired.Substring(0, fired.IndexOf("StaticVariable.currentPlayerAnger"));
        // Within that first window only the launch sound may appear, not a single blast.
        Assert.Contains("sound: ultimate2", first3s);
        Assert.Equal(0, Count(first3s, "sound: ultimateEx"));
        // Counted over everything after firing, so all 18 blasts must land within the 3 s and 4 s
        // of waiting.
        Assert.Equal(18, Count(fired, "sound: ultimateEx"));
        // Value keeps only the last printed damage number, which is one blast's 90 + 130 × 1 =
        // 220.
        Assert.Equal("220", Play.Value(output, "HealthText._value"));
    }

    [Fact]
    public void BossLevel_WarningBossBarChestPropsAndWinOnTheLastBossProp()
    {
        // The boss map and strong, levelled boats are set directly, with the tutorial at step 4,
        // and the script enters GamePlay without the map. Four KillAllEnemy clears leave only the
        // boss. Its health is then set to 1500 and later to 1 before each shot, with the bar read
        // after each.
        string output = Run("seed 1", "set StaticVariable._selectMap 17", "set StaticVariable.selectedBoat 0,1,2", "set StaticVariable.levelBoat 30,30,30,0",
            "set TutController._tutIndex 4", "scene GamePlay", "get SpawnController._bossWarring", "wait 3", "get SpawnController._bossWarring", "wait 6",
            "click GameController.KillAllEnemy", "wait 7", "click GameController.KillAllEnemy", "wait 7", "click GameController.KillAllEnemy", "wait 7",
            "click GameController.KillAllEnemy", "wait 10", "get SpawnController.listCurrentEnemy", "get MonsterController.isBoss",
            "set MonsterController._localHealth 1500", "set MonsterController._health.Value 1500", "tap 380 400", "wait 1",
            "get SpawnController._progressBar.value", "get ProgressValue:UILabel.text",
            "set MonsterController._localHealth 1", "set MonsterController._health.Value 1", "tap 380 400", "wait 1",
            "get SpawnController._progressBar.value", "get GameController.isWin", "wait 2", "touch Chest", "wait 1");
        // The warning is shown when the scene opens and is hidden 3 s later.
        Assert.Equal(new[] { "BossWarning (active) at (0, 0)", "BossWarning (inactive) at (0, 0)" }, Play.Values(output, "SpawnController._bossWarring"));
        // After the four clears, the lone remaining enemy must be the boss.
        Assert.Equal(("1 [MonsterController(Clone) (active) at (-2.6, -1.1)]", "True"), (Play.Value(output, "SpawnController.listCurrentEnemy"), Play.Value(output, "MonsterController.isBoss")));
        // The bar is the boss's health over its table hp (3000).
        float bar = float.Parse(Play.Values(output, "SpawnController._progressBar.value")[0], System.Globalization.CultureInfo.InvariantCulture);
        // Before the shot, 1500 / 3000 = 0.5, and one shot takes a little off, so the bar ends
        // just under half.
        Assert.InRange(bar, 0.48f, 0.5f);
        // The label is the bar times 100, cut to an int by the cast, plus "%". For example, 0.49
        // gives "49%".
        Assert.Equal((int)(bar * 100) + "%", Play.Value(output, "ProgressValue:UILabel.text"));
        // Value returns the last bar read, the one taken after the killing shot at health 1.
        Assert.Equal(("0", "True"), (Play.Value(output, "SpawnController._progressBar.value"), Play.Value(output, "GameController.isWin")));
        // The static is read straight from the class after the run, once the chest has been
        // touched.
        int props = SpawnController.countPropBoss;
        Assert.InRange(props, 8, 10);
        // Hp props carry the hp range of the boss's reward row, 10 to 20, not its gold.
        PropsDrop[] hp = Shell.Objects().Select(go => go.GetComponent<PropsDrop>()).Where(p => p != null && p.isBossProp && p._type == 7).ToArray();
        Assert.NotEmpty(hp);
        Assert.All(hp, p => Assert.InRange(p._value, 10, 20));
        // Enemies' drops lie about too, before the boss props; the last boss prop wins the level
        // and ends the tutorial's step 4.
        int all = Shell.Objects().Count(go => go.GetComponent<PropsDrop>() != null);
        // Continues the same run without a reset. It touches all props but one, reads the win
        // dialog, then touches the last prop and reads the dialog again.
        output = Play.Then(Enumerable.Repeat("touch Prop", all - 1).Concat(new[] { "get WinDialog.gameObject", "touch Prop", "get WinDialog.gameObject",
            "get TutController._tutIndex", "get StaticVariable.arrBossFirst" }).ToArray());
        // Split(' ')[1] keeps only the "(active)" or "(inactive)" word after the object's name.
        Assert.Equal(new[] { "(inactive)", "(active)" }, Play.Values(output, "WinDialog.gameObject").Select(w => w.Split(' ')[1]));
        // The tutorial moves on from the index 4 set at the start to 5.
        Assert.Equal(("5", "[True, False, False]"), (Play.Value(output, "TutController._tutIndex"), Play.Value(output, "StaticVariable.arrBossFirst")));
    }

    [Fact]
    public void Endless_EnemiesWithoutEndHarderEveryTenABossAtFiftyLosingPaysWithoutReback()
    {
        // Selecting level 150 from the map leaves _selectMap at 30. The enemy count and difficulty
        // are read after 15 s and again after 65 s.
        string output = Run("seed 1", "set StaticVariable._levelUnlock 31", "set StaticVariable.selectedBoat 0,1,2", "set StaticVariable.levelBoat 100,100,100,0",
            "scene SelectMap", "click UIShopController.SelectLevel 150", "get StaticVariable._selectMap", "wait 15", "get GameController.endlessIns",
            "get StaticVariable._difficultMap", "wait 50", "get GameController.endlessIns", "get StaticVariable._difficultMap");
        Assert.Equal("30", Play.Value(output, "StaticVariable._selectMap"));
        int[] ins = Play.Values(output, "GameController.endlessIns").Select(int.Parse).ToArray();
        int[] difficulty = Play.Values(output, "StaticVariable._difficultMap").Select(int.Parse).ToArray();
        // The failure message lists both counts.
        Assert.True(ins[0] > 10 && ins[1] > 51, string.Join(",", ins));
        // Difficulty rises by one every ten enemies, using integer division. For example, 11
        // enemies gives 1 + 10 / 10 = 2, and 52 gives 1 + 51 / 10 = 6.
        Assert.Equal(ins.Select(n => 1 + (n - 1) / 10), difficulty);
        // The spawn list is read from the static after the run, at the 65-second point.
        Assert.Contains(SpawnController.listCurrentEnemy, e => e.GetComponent<MonsterController>().isBoss);

        // Weak default boats let the boat sink. No revive is taken, the game-over dialog opens on
        // its own, and Home is clicked.
        output = Run("seed 1", "set StaticVariable._levelUnlock 31", "scene SelectMap", "click UIShopController.SelectLevel 150",
            "set UIController.goldInMap 25", "wait 12", "get RebornDialog.gameObject", "wait 11", "get LoseDialog.gameObject", "get StaticVariable.coin",
            "click LoseDialog.Home", "get StaticVariable.countWeapon");
        // Sinking first offers the revive.
        Assert.StartsWith("RebornDialog (active)", Play.Value(output, "RebornDialog.gameObject"));
        // The game-over dialog appears once the revive offer has run out.
        Assert.StartsWith("LoseDialog (active)", Play.Value(output, "LoseDialog.gameObject"));
        // Endless magazines take nothing from stock, and nothing goes back.
        Assert.Equal(("6025", "[50, 0, 0, 0, 0, 0]"), (Play.Value(output, "StaticVariable.coin"), Play.Value(output, "StaticVariable.countWeapon")));
    }

    [Fact]
    public void Tutorial_StepsAcrossMapLevelAndShopWithThePointerOnEachTarget()
    {
        // Read after each stage to record the tutorial step and where the pointer is.
        string[] step = { "get TutController._tutIndex", "get TutController._hand" };
        // Taps the fire field and waits 1 s, repeated four times below.
        string[] shot = { "tap 640 600", "wait 1" };
        string output = Run(new[] { "seed 1", "scene SelectMap" }.Concat(step)
            .Concat(new[] { "click UIShopController.SelectLevel 1" }).Concat(step).Concat(new[] { "wait 3" })
            .Concat(Enumerable.Repeat(shot, 4).SelectMany(s => s)).Concat(step)
            .Concat(new[] { "click UIController.UseTool 0", "tap 800 320", "wait 1" }).Concat(step)
            .Concat(new[] { "click PlayerController.MakeUltimate" }).Concat(step)
            .Concat(new[] { "wait 6", "click GameController.KillAllEnemy", "wait 4", "click GameController.KillAllEnemy", "wait 3" }).Concat(step)
            .Concat(new[] { "click WinDialog.BackHome" }).Concat(step)
            .Concat(new[] { "click UIShopController.ShowShop" }).Concat(step)
            .Concat(new[] { "click ItemTabShop.Upgrade" }).Concat(step)
            .Concat(Enumerable.Range(1, 5).Select(i => "click UIShopController.ChoiceTab " + i)).Concat(step)
            .Concat(new[] { "click UIShopController.CloseShop" }).Concat(step)
            .Concat(new[] { "click UIShopController.SelectLevel 2" }).Concat(step).ToArray());
        // Drops the object's name, keeping just the active state and position from the first '('
        // on.
        string[] hand = Play.Values(output, "TutController._hand").Select(h => h.Substring(h.IndexOf('('))).ToArray();
        // There is one read per stage, so the index jumps where a stage moves more than one step.
        // For example, the five ChoiceTab clicks take it from 10 to 15.
        Assert.Equal(new[] { "0", "1", "2", "3", "4", "5", "7", "9", "10", "15", "16", "17" }, Play.Values(output, "TutController._tutIndex"));
        // Level 1, fire field, tool button, anger button, none to the map, shop button, first
        // weapon's upgrade, tab 1, close, level 2.
        Assert.Equal(new[] { "(active) at (150, -80)", "(active) at (2, -1)", "(active) at (100, -300)", "(active) at (560, -280)" }, hand.Take(4));
        Assert.StartsWith("(inactive)", hand[4]);
        Assert.StartsWith("(inactive)", hand[5]);
        Assert.Equal(new[] { "(active) at (550, -300)", "(active) at (-50, 150)", "(active) at (-300, 250)", "(active) at (600, 320)", "(active) at (300, 80)" },
            hand.Skip(6).Take(5));
        Assert.StartsWith("(inactive)", hand[11]);
        // The upgrade clicked under the pointer left the first weapon at level 2, read from the
        // static after the run.
        Assert.Equal(2, StaticVariable.levelWeapon[0]);
    }
}
