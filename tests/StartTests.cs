/*
 * Runs the game from its own start-up and checks two paths. The comic plays its six video sounds
 * once before LoadMenu and MainMenu, and a later visit to it goes straight to the menu in silence.
 * Start-up also loads six weapons and 54 waves, and CheckLevelUnlock grants the weapons and tools
 * a level has earned.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Start-up and comic: the tables load and earned unlocks are granted; the comic plays once.
public class StartTests
{
    [Fact]
    public void ComicPlaysOnceWithItsSoundsThenTheMenu()
    {
        // Eight seconds covers the first comic from start-up. isComic is then read, and the Comic
        // scene is opened again to show it does not replay.
        string output = Play.Run("wait 8", "get StaticVariable.isComic", "scene Comic", "wait 0.1");
        string[] lines = output.Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
        string[] sounds = lines.Where(l => l.StartsWith("sound: video")).ToArray();
        Assert.Equal(new[] { "sound: video1", "sound: video2", "sound: video3", "sound: video4", "sound: video5", "sound: video6" }, sounds);
        // MainMenu must come after LoadMenu and after the last video sound.
        int menu = System.Array.IndexOf(lines, "scene: MainMenu");
        Assert.True(System.Array.IndexOf(lines, "scene: LoadMenu") < menu && menu > System.Array.LastIndexOf(lines, "sound: video6"));
        Assert.Equal("True", Play.Value(output, "StaticVariable.isComic"));
        string[] second = lines.Skip(System.Array.LastIndexOf(lines, "scene: Comic")).ToArray();
        Assert.Equal("scene: LoadMenu", second[second.Length - 3]);
        Assert.DoesNotContain(second, l => l.StartsWith("sound: video"));
        Assert.DoesNotContain("error:", output);
    }

    [Fact]
    public void TablesLoadAndUnlocksFollowLevelAndCostType()
    {
        // The first levelWeapon reading is matched as raw text because Play.Value yields the later
        // one. Level 40 is set before CheckLevelUnlock so its grants are measured against that
        // level.
        string output = Play.Run("get CSVReader.MyWeaponData.Count", "get CSVReader.MyWaves.Count",
            "get StaticVariable.levelWeapon", "set StaticVariable._levelUnlock 40",
            "click CSVReader.CheckLevelUnlock", "get StaticVariable.levelWeapon", "get StaticVariable.levelTool");
        Assert.Equal("6", Play.Value(output, "CSVReader.MyWeaponData.Count"));
        Assert.Equal("54", Play.Value(output, "CSVReader.MyWaves.Count"));
        Assert.Contains("StaticVariable.levelWeapon = [1, 0, 0, 0, 0, 0]", output);
        // The crossbow (weapon 3) and the frozen bomb (tool 4) are bought, not earned by level.
        Assert.Equal("[1, 1, 1, 0, 1, 1]", Play.Value(output, "StaticVariable.levelWeapon"));
        Assert.Equal("[1, 1, 1, 1, 0, 1, 1]", Play.Value(output, "StaticVariable.levelTool"));
        Assert.DoesNotContain("error:", output);
    }
}
