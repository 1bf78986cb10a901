/*
 * Checks fixed expected values for ConvertVariableScreen's level formulas and screen conversions,
 * and for how CSVReader splits quoted, empty and short cells.
 */
using UnityEngine;
using Xunit;

// The level rules of ConvertVariableScreen and CSVReader's splitting, which every table rests on.
public class RulesTests
{
    [Fact]
    public void StatsGrowByTheirTiers()
    {
        // 43 is 10 + 9*2 + 3*5: nine levels at 2 each, then the three levels after them at 5 each;
        // past the last tier's 100 levels nothing more is added.
        Assert.Equal(43, ConvertVariableScreen.GetDamageBullet("10|9_2;100_5", 12));
        Assert.Equal(10 + 9 * 2 + 100 * 5, ConvertVariableScreen.GetDamageBullet("10|9_2;100_5", 500));
        Assert.Equal(82, ConvertVariableScreen.GetHPMonsters("50|9_1;10_2;100_3", 20));
        Assert.Equal(11, ConvertVariableScreen.ConvertBulletCapacity("5|2_1;3_2", 4));
        Assert.Equal(5, ConvertVariableScreen.ConvertBulletCapacity("5", 7));
        Assert.Equal(new Vector2(3, 1), ConvertVariableScreen.GetConds("12_2|3_1|0_0", 1));
        Assert.Equal(0, ConvertVariableScreen.ConvertScreenWidth(640));
        Assert.Equal(3.6f, ConvertVariableScreen.ConvertScreenHeight(720), 4);
    }

    [Fact]
    public void CsvKeepsQuotedCommasEmptyCellsAndShortLines()
    {
        var reader = new CSVReader();
        Assert.Equal(new[] { "a", "b, c", "", "d" }, reader.SplitCsvLine("a,\"b, c\",,d"));
        // The grid is read as [column, row], a doubled quote inside quotes becomes one, and the
        // short row leaves its missing cell null.
        string[,] grid = reader.SplitCsvGrid("id,text\r\n1,\"say \"\"hi\"\"\"\n2\n");
        Assert.Equal("say \"hi\"", grid[1, 1]);
        Assert.Equal("2", grid[0, 2]);
        Assert.Null(grid[1, 2]);
        Assert.Equal("text", grid[1, 0]);
    }
}
