using System.Linq;
using Xunit;

// Tools, allies and spikes, the wood box and map 53's barrels.
// A fresh start is on map 0, where the first two pirates walk in at y -1.92 (#0) and -1.35 (#1); a
// tool thrown at screen (x, 320) lies at y -0.4.
public class PropsTests
{
    static readonly string[] Level = { "seed 1", "set StaticVariable.selectedTool 0,1,2,3,4,5,6",
        "set StaticVariable.countTool 5,5,5,5,5,5,5" };

    // The only errors allowed are those of a `get` of an object that is gone.
    static string Run(params string[] lines)
    {
        string output = Play.Run(Level.Concat(lines.Contains("scene GamePlay") ? lines : lines.Prepend("scene GamePlay")).ToArray());
        Assert.All(output.Split('\n').Where(l => l.StartsWith("error:")), l => Assert.StartsWith("error: no object with ", l));
        return output;
    }

    // Bomb 36 damage and molotov burn only within 1 unit on y (not #0); frost halves and the frozen
    // bomb stops #1's animation; the thundercloud's 20 damage reaches everything below it.
    [Theory]
    [InlineData(0, "MonsterController#0._localHealth", "45.5", "MonsterController#1._localHealth", "9.5")]
    [InlineData(1, "MonsterController#0._localHealth", "45.5", "MonsterController#1._localHealth", "40.5")]
    [InlineData(2, "MonsterController:SkeletonAnimation#0.timeScale", "1", "MonsterController:SkeletonAnimation#1.timeScale", "0.5")]
    [InlineData(4, "MonsterController:SkeletonAnimation#0.timeScale", "1", "MonsterController:SkeletonAnimation#1.timeScale", "0")]
    [InlineData(6, "MonsterController#0._localHealth", "25.5", "MonsterController#1._localHealth", "25.5")]
    public void ThrownToolLandsAndActsByItsRow(int type, string first, string firstValue, string second, string secondValue)
    {
        string output = Run("wait 3", "click UIController.UseTool " + type, "tap 800 320", "wait 0.5", "get ToolController",
            "get StaticVariable.usedTool", "wait 1", "get StaticVariable.countTool", "get " + first, "get " + second, "get StaticVariable.usedTool");
        Assert.Equal("Tool(Clone) (active) at (1.6, -0.4)", Play.Value(output, "ToolController"));
        Assert.Contains("StaticVariable.usedTool = True", output);
        Assert.Equal("False", Play.Value(output, "StaticVariable.usedTool"));
        int[] count = { 5, 5, 5, 5, 5, 5, 5 };
        count[type] = 4;
        Assert.Equal("[" + string.Join(", ", count) + "]", Play.Value(output, "StaticVariable.countTool"));
        Assert.Equal(firstValue, Play.Value(output, first));
        Assert.Equal(secondValue, Play.Value(output, second));
        Assert.Equal(type == 0, output.Contains("sound: BarrelEx"));
    }

    // A burn ends #1's freeze with its snow, and the end of a slow leaves the speed that the end of
    // a stun gave back.
    [Fact]
    public void EffectsThatTakeOverLeaveNoTraceOfTheOnesBefore()
    {
        string output = Run("wait 3", "click UIController.UseTool 4", "tap 800 320", "wait 1.5", "click UIController.UseTool 1", "tap 800 320",
            "wait 1.5", "get Snow:Transform");
        Assert.Contains("error: no object with Snow:Transform", output);
        output = Run("wait 3", "click UIController.UseTool 2", "tap 800 320", "wait 1.2", "click UIController.UseTool 6", "tap 800 320",
            "wait 4.2", "get MonsterController#1._speed", "get MonsterController#1._speedMove.Value");
        Assert.Equal(Play.Value(output, "MonsterController#1._speed"), Play.Value(output, "MonsterController#1._speedMove.Value"));
    }

    [Fact]
    public void OilDrumLiesUntilAShotSetsItOff()
    {
        string output = Run("wait 3", "click UIController.UseTool 3", "tap 640 320", "wait 3", "get ToolController",
            "get MonsterController#1._localHealth", "tap 640 320", "wait 1", "get SpawnController.listCurrentEnemy", "get StaticVariable.usedTool");
        Assert.Equal("Tool(Clone) (active) at (0, -0.4)", Play.Value(output, "ToolController"));
        Assert.Equal("45.5", Play.Value(output, "MonsterController#1._localHealth"));
        string after = output.Substring(output.IndexOf("MonsterController#1._localHealth"));
        Assert.Contains("sound: BarrelEx", after);
        Assert.StartsWith("1 [", Play.Value(output, "SpawnController.listCurrentEnemy"));
        Assert.Equal("False", Play.Value(output, "StaticVariable.usedTool"));
    }

    // The barrier's health is its row's _hp (300), and a shot only sets off the oil drum.
    [Fact]
    public void BarrierStopsEnemiesThatAttackItUntilItBreaks()
    {
        string output = Run("wait 2", "click UIController.UseTool 5", "tap 700 320", "wait 0.5", "click Tool:ToolController.BulletHit",
            "get Tool:TrafficSign._health", "wait 22.5", "get SpawnController.listCurrentEnemy",
            "get MonsterController:PlayMakerFSM.ActiveStateName", "get GameController._healthLabel.text", "wait 15", "get ToolController",
            "wait 3", "get SpawnController.listCurrentEnemy");
        Assert.Equal("300", Play.Value(output, "Tool:TrafficSign._health"));
        Assert.Contains("SpawnController.listCurrentEnemy = 2 [MonsterController(Clone) (active) at (0.6, -1.92), MonsterController(Clone) (active) at (0.6, -1.35)]", output);
        Assert.Equal("Attack", Play.Value(output, "MonsterController:PlayMakerFSM.ActiveStateName"));
        Assert.Equal("100/100", Play.Value(output, "GameController._healthLabel.text"));
        Assert.Contains("error: no object with ToolController", output);
        Assert.Equal("2 [MonsterController(Clone) (active) at (-2.9, -1.92), MonsterController(Clone) (active) at (-2.9, -1.35)]",
            Play.Value(output, "SpawnController.listCurrentEnemy"));
    }

    [Fact]
    public void SpecialBirdCarriesOffAThrownTool()
    {
        string output = Run("set StaticVariable._selectMap 11", "scene GamePlay", "wait 3.5", "click UIController.UseTool 3", "tap 640 320",
            "wait 0.5", "get ToolController", "wait 1", "get SpawnController.listCurrentEnemy", "get StaticVariable.usedTool", "get ToolController", "wait 4");
        Assert.Equal("Tool(Clone) (active) at (0, -0.4)", Play.Value(output, "ToolController"));
        // The bird (first in the list) took it at (0, -0.4) and flies off right with it, then goes.
        Assert.StartsWith("4 [MonsterController(Clone) (active) at (5.1, -0.4)", Play.Value(output, "SpawnController.listCurrentEnemy"));
        Assert.Equal("False", Play.Value(output, "StaticVariable.usedTool"));
        Assert.Contains("error: no object with ToolController", output);
        Assert.DoesNotContain("BarrelEx", output);
        Assert.EndsWith("sound: birdDie", output.TrimEnd());
    }

    [Fact]
    public void SelectedAlliesAppearAndFight()
    {
        string output = Run("set StaticVariable.selectedFriend 1,2,3,4,5", "set StaticVariable.levelFriendly 1,1,1,1,1,1",
            "scene GamePlay", "get GameController._allies", "wait 6", "get SpawnController.listCurrentEnemy");
        Assert.StartsWith("5 [FriendController (active)", Play.Value(output, "GameController._allies"));
        Assert.DoesNotContain("(inactive)", Play.Value(output, "GameController._allies"));
        // Sniper and octopus shots, the spearman's clone, knight and witch blows; no shot of the hero.
        foreach (string sound in new[] { "SniperAttack", "inkBullet", "knightAttack" }) Assert.Contains("sound: " + sound, output);
        Assert.StartsWith("1 [", Play.Value(output, "SpawnController.listCurrentEnemy"));
    }

    // The witch turns #0 into a sheep; when the spell wears off it is itself again, at its speed.
    [Fact]
    public void WitchSheepTurnsBackIntoItsEnemy()
    {
        string output = Run("set StaticVariable.selectedFriend 5", "set StaticVariable.levelFriendly 1,1,1,1,1,1", "scene GamePlay", "wait 4",
            "get MonsterController#0._isSheep", "wait 2.5");
        Assert.Equal("True", Play.Value(output, "MonsterController#0._isSheep"));
        MonsterController enemy = SpawnController.listCurrentEnemy[0].GetComponent<MonsterController>();
        Assert.False(enemy._isSheep);
        Assert.NotSame(enemy._sheep, enemy.GetComponent<SkeletonAnimation>().skeletonDataAsset);
        Assert.Equal(enemy._speed, enemy.GetComponent<PlayMakerFSM>().FsmVariables.GetFsmFloat("SpeedMove").Value);
    }

    [Fact]
    public void SpikesHitEnemiesNearTheBoat()
    {
        string output = Run("set StaticVariable.selectedBoat 3", "set StaticVariable.levelBoat 0,0,0,1", "scene GamePlay",
            "get GameController._spikes", "wait 7", "get MonsterController#0._localHealth", "wait 3", "get SpawnController.listCurrentEnemy");
        Assert.Equal("XienController (active) at (-3.6, -1.3)", Play.Value(output, "GameController._spikes"));
        // Two blows of 10 + 3 x level 1.
        Assert.Equal("19.5", Play.Value(output, "MonsterController#0._localHealth"));
        Assert.Equal("0 []", Play.Value(output, "SpawnController.listCurrentEnemy"));
    }

    [Fact]
    public void WoodBoxDropsAProp()
    {
        // Strong hulls keep the boat afloat (a sunk boat pauses the game) while the box floats.
        string output = Run("set StaticVariable.selectedBoat 0,1,2", "set StaticVariable.levelBoat 30,30,30,0", "scene GamePlay",
            "wait 15", "get WoodBox", "touch WoodBox", "get Prop:PropsDrop._value", "wait 6", "get WoodBox");
        Assert.Equal("WoodBox(Clone) (active) at (3.4, -0.55)", Play.Value(output, "WoodBox"));
        Assert.Equal("10", Play.Value(output, "Prop:PropsDrop._value"));
        // The floating clip ended and took the box with it.
        Assert.Contains("error: no object with WoodBox", output);
    }

    [Fact]
    public void Map53BarrelRollsInAndLetsOutAnEnemy()
    {
        string output = Run("set StaticVariable._selectMap 53", "set StaticVariable.selectedBoat 0,1,2", "set StaticVariable.levelBoat 30,30,30,0",
            "scene GamePlay", "wait 5.1", "get MutongController", "wait 3.5", "get SpawnController.listCurrentEnemy", "wait 0.2",
            "get MutongController", "get SpawnController.listCurrentEnemy");
        Assert.Equal("Barrel(Clone) (active) at (7.8, -1.35)", Play.Value(output, "MutongController"));
        string[] lists = output.Split('\n').Where(l => l.StartsWith("SpawnController.listCurrentEnemy")).ToArray();
        Assert.Contains("= 7 [", lists[0]);
        // It stopped at x -3 on its row, let out an enemy there (now walking to its stop point) and went.
        Assert.Contains("= 8 [", lists[1]);
        Assert.EndsWith("MonsterController(Clone) (active) at (-2.77, -1.35)]", lists[1].TrimEnd());
        Assert.Contains("error: no object with MutongController", output);
    }
}
