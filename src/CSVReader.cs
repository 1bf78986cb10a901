/*
 * Turns ten CSV text assets into typed record lists that are kept in static fields for the rest of
 * the game. On Awake, LoadDataGame parses each asset with SplitCsvGrid into a string grid indexed
 * [column, row]. Then one Get method per table walks that grid's data rows and passes each row's
 * cells, in column order, to the record type's constructor. CheckLevelUnlock then compares the
 * weapon and tool lists with StaticVariable progress, so it must run after both lists are built.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text.RegularExpressions;
using System.Linq;
using System;

public class CSVReader : MonoBehaviour
{
    /// <summary>
    /// Source assets for the tables. Each one must be assigned before Awake, because LoadDataGame
    /// reads .text from every one of them with no null check.
    /// </summary>
    public TextAsset csvFileGame;
    public TextAsset csvFileMonter;
    public TextAsset csvFileBullet;
    public TextAsset csvFileSkill;
    public TextAsset csvFileAvatar;
    public TextAsset csvFileTool;
    public TextAsset csvFileBuff;
    public TextAsset csvFileWeapon;
    public TextAsset csvBossReward;
    public TextAsset csvCodeExchance;


    /// <summary>
    /// Parsed grids indexed [column, row]. Rows 0 and 1 are header rows that the Get methods skip,
    /// and cells past the end of a shorter row stay null.
    /// </summary>
    public string[,] gridMonter;
    public string[,] gridGame;
    public string[,] gridBullet;
    public string[,] gridSkill;
    public string[,] gridAvatar;
    public string[,] gridTool;
    public string[,] gridBuff;
    public string[,] gridWeapon;
    public string[,] gridBossReward;
    public string[,] gridCodeExchance;

    
    /// <summary>
    /// Static, so other classes can read the tables without a reference to this component. Awake
    /// replaces most of these lists, but GetWaveData adds into MyWaves itself, so anything already
    /// in that list stays.
    /// </summary>
    static public List<MyGameData> MyWaves = new List<MyGameData>();
    static public List<MyMonster> MyMonsters = new List<MyMonster>();
    static public List<MyBullet> MyBullets = new List<MyBullet>();
    static public List<MySkill> MySkills = new List<MySkill>();
    static public List<MyAvatarData> MyAvatars = new List<MyAvatarData>();
    static public List<MyTool> MyToolData = new List<MyTool>();
    static public List<MyBuff> MyBuffData = new List<MyBuff>();
    static public List<MyWeapon> MyWeaponData = new List<MyWeapon>();
    static public List<MyBossReward> MyBossRewardData = new List<MyBossReward>();
    static public List<MyCodeExchance> MyCodeExchanceData = new List<MyCodeExchance>();

    public void Awake()
    {
        // Makes sure at least one weapon and one tool are selected: weapon 0 and tool 0 are the
        // defaults when nothing is stored yet.
        if (StaticVariable.selectedWeapon.Count == 0) StaticVariable.selectedWeapon.Add(0);
        if (StaticVariable.selectedTool.Count == 0) StaticVariable.selectedTool.Add(0);
        // The grids must exist before any Get method runs, because each Get method reads its grid
        // directly.
        LoadDataGame(); // load config
        MyMonsters = GetMonster();
        MyBullets = GetBullet();
        MySkills = GetSkillsData();
        MyAvatars = GetAvatarData();
        MyToolData = GetToolData();
        MyBuffData = GetBuffData();
        MyWeaponData = GetWeaponData();
        MyBossRewardData = GetBossRewardData();
        // The return value is not needed here, because GetWaveData fills MyWaves in place.
        GetWaveData();
        // Has to follow GetWeaponData and GetToolData, because it indexes MyWeaponData and
        // MyToolData by position.
        CheckLevelUnlock();
        MyCodeExchanceData = GetCodeExchanceData();
    }

    /// <summary>
    /// Each grid is parsed once here, and the Get methods then read the cached grids.
    /// </summary>
    void LoadDataGame()
    {
        gridMonter = SplitCsvGrid(csvFileMonter.text);
        gridGame = SplitCsvGrid(csvFileGame.text);
        gridBullet = SplitCsvGrid(csvFileBullet.text);
        gridSkill = SplitCsvGrid(csvFileSkill.text);
        gridAvatar = SplitCsvGrid(csvFileAvatar.text);
        gridTool = SplitCsvGrid(csvFileTool.text);
        gridBuff = SplitCsvGrid(csvFileBuff.text);
        gridWeapon = SplitCsvGrid(csvFileWeapon.text);
        gridBossReward = SplitCsvGrid(csvBossReward.text);
        gridCodeExchance = SplitCsvGrid(csvCodeExchance.text);
    }

    /// <summary>
    /// Builds one MyAvatarData for each data row from columns 0 to 14.
    /// </summary>
    public List<MyAvatarData> GetAvatarData()
    {
        List<MyAvatarData> MyWs = new List<MyAvatarData>();

        // Starts at row 2 to skip the two header rows. GetUpperBound(1) equals the number of text
        // lines, because SplitCsvGrid adds one spare row, so the loop still reaches the last line:
        // a 5-line file gives rows 2, 3 and 4.
        for (int i = 2; i < gridAvatar.GetUpperBound(1); i++)
        {
            // A row whose first cell is null or empty is skipped. This drops blank lines,
            // including the empty piece left after a trailing newline.
            if (gridAvatar[0, i] != null && gridAvatar[0, i] != string.Empty)
            {
                // Cells are passed by position, so the CSV's column order must match the
                // constructor's parameter order, and a cell missing from a short row arrives as
                // null.
                MyAvatarData mw = new MyAvatarData
                    (
                     gridAvatar[0, i],
                     gridAvatar[1, i],
                     gridAvatar[2, i],
                     gridAvatar[3, i],
                     gridAvatar[4, i],
                     gridAvatar[5, i],
                     gridAvatar[6, i],
                     gridAvatar[7, i],
                     gridAvatar[8, i],
                     gridAvatar[9, i],
                     gridAvatar[10, i],
                     gridAvatar[11, i],
                     gridAvatar[12, i],
                     gridAvatar[13, i],
                     gridAvatar[14, i]
                    );
                MyWs.Add(mw);
            }
        }
        return MyWs;
    }

    /// <summary>
    /// Unlike the other readers, this one adds to the static MyWaves list and returns that same
    /// list instead of building a new one.
    /// </summary>
    public List<MyGameData> GetWaveData()
    {
        for (int i = 2; i < gridGame.GetUpperBound(1); i++) // rows 
        {
            if (gridGame[0, i] != null && gridGame[0, i] != string.Empty)
            {
                // Reads columns 0 to 22 of each row.
                MyGameData mw = new MyGameData
                    (
                     gridGame[0, i],
                     gridGame[1, i],
                     gridGame[2, i],
                     gridGame[3, i],
                     gridGame[4, i],
                     gridGame[5, i],
                     gridGame[6, i],
                     gridGame[7, i],
                     gridGame[8, i],
                     gridGame[9, i],
                     gridGame[10, i],
                     gridGame[11, i],
                     gridGame[12, i],
                     gridGame[13, i],
                     gridGame[14, i],
                     gridGame[15, i],
                     gridGame[16, i],
                     gridGame[17, i],
                     gridGame[18, i],
                     gridGame[19, i],
                     gridGame[20, i],
                     gridGame[21, i],
                     gridGame[22, i]
                    );
                MyWaves.Add(mw);
            }
        }
        return MyWaves;
    }

    /// <summary>
    /// Builds one MyTool for each data row. The list index becomes the tool index that
    /// CheckLevelUnlock lines up with StaticVariable.levelTool.
    /// </summary>
    public List<MyTool> GetToolData()
    {
        List<MyTool> MyWs = new List<MyTool>();
        
        for (int i = 2; i < gridTool.GetUpperBound(1); i++)
        {
            if (gridTool[0, i] != null && gridTool[0, i] != string.Empty)
            {
                // Reads columns 0 to 44, so the tool sheet needs at least 45 columns or the later
                // arguments arrive as null.
                MyTool mw = new MyTool
                    (
                    gridTool[0, i],
                    gridTool[1, i],
                    gridTool[2, i],
                    gridTool[3, i],
                    gridTool[4, i],
                    gridTool[5, i],
                    gridTool[6, i],
                    gridTool[7, i],
                    gridTool[8, i],
                    gridTool[9, i],
                    gridTool[10, i],
                    gridTool[11, i],
                    gridTool[12, i],
                    gridTool[13, i],
                    gridTool[14, i],
                    gridTool[15, i],
                    gridTool[16, i],
                    gridTool[17, i],
                    gridTool[18, i],
                    gridTool[19, i],
                    gridTool[20, i],
                    gridTool[21, i],
                    gridTool[22, i],
                    gridTool[23, i],
                    gridTool[24, i],
                    gridTool[25, i],
                    gridTool[26, i],
                    gridTool[27, i],
                    gridTool[28, i],
                    gridTool[29, i],
                    gridTool[30, i],
                    gridTool[31, i],
                    gridTool[32, i],
                    gridTool[33, i],
                    gridTool[34, i],
                    gridTool[35, i],
                    gridTool[36, i],
                    gridTool[37, i],
                    gridTool[38, i],
                    gridTool[39, i],
                    gridTool[40, i],
                    gridTool[41, i],
                    gridTool[42, i],
                    gridTool[43, i],
                    gridTool[44, i]
                    );
                MyWs.Add(mw);
            }
        }
        return MyWs;
    }

    /// <summary>
    /// Builds one MyBossReward for each data row from columns 0 to 5.
    /// </summary>
    public List<MyBossReward> GetBossRewardData()
    {
        List<MyBossReward> MyWs = new List<MyBossReward>();

        for (int i = 2; i < gridBossReward.GetUpperBound(1); i++)
        {
            if (gridBossReward[0, i] != null && gridBossReward[0, i] != string.Empty)
            {
                MyBossReward mw = new MyBossReward
                    (
                    gridBossReward[0, i],
                    gridBossReward[1, i],
                    gridBossReward[2, i],
                    gridBossReward[3, i],
                    gridBossReward[4, i],
                    gridBossReward[5, i]
                    );
                MyWs.Add(mw);
            }
        }
        return MyWs;
    }

    /// <summary>
    /// Builds one MyCodeExchance for each data row from columns 0 to 3.
    /// </summary>
    public List<MyCodeExchance> GetCodeExchanceData()
    {
        List<MyCodeExchance> MyCodes = new List<MyCodeExchance>();

        for (int i = 2; i < gridCodeExchance.GetUpperBound(1); i++)
        {
            if (gridCodeExchance[0, i] != null && gridCodeExchance[0, i] != string.Empty)
            {
                MyCodeExchance mw = new MyCodeExchance
                    (
                     gridCodeExchance[0, i],
                     gridCodeExchance[1, i],
                     gridCodeExchance[2, i],
                     gridCodeExchance[3, i]
                    );
                MyCodes.Add(mw);
            }
        }
        return MyCodes;
    }

    /// <summary>
    /// Builds one MyWeapon for each data row. The list position is the weapon index that
    /// CheckLevelUnlock matches against StaticVariable.levelWeapon.
    /// </summary>
    public List<MyWeapon> GetWeaponData()
    {
        List<MyWeapon> MyWeapons = new List<MyWeapon>();

        for (int i = 2; i < gridWeapon.GetUpperBound(1); i++)
        {
            if (gridWeapon[0, i] != null && gridWeapon[0, i] != string.Empty)
            {
                // Reads columns 0 to 37 of each row.
                MyWeapon mw = new MyWeapon
                    (
                     gridWeapon[0, i],
                     gridWeapon[1, i],
                     gridWeapon[2, i],
                     gridWeapon[3, i],
                     gridWeapon[4, i],
                     gridWeapon[5, i],
                     gridWeapon[6, i],
                     gridWeapon[7, i],
                     gridWeapon[8, i],
                     gridWeapon[9, i],
                     gridWeapon[10, i],
                     gridWeapon[11, i],
                     gridWeapon[12, i],
                     gridWeapon[13, i],
                     gridWeapon[14, i],
                     gridWeapon[15, i],
                     gridWeapon[16, i],
                     gridWeapon[17, i],
                     gridWeapon[18, i],
                     gridWeapon[19, i],
                     gridWeapon[20, i],
                     gridWeapon[21, i],
                     gridWeapon[22, i],
                     gridWeapon[23, i],
                     gridWeapon[24, i],
                     gridWeapon[25, i],
                     gridWeapon[26, i],
                     gridWeapon[27, i],
                     gridWeapon[28, i],
                     gridWeapon[29, i],
                     gridWeapon[30, i],
                     gridWeapon[31, i],
                     gridWeapon[32, i],
                     gridWeapon[33, i],
                     gridWeapon[34, i],
                     gridWeapon[35, i],
                     gridWeapon[36, i],
                     gridWeapon[37, i]
                    );
                MyWeapons.Add(mw);
            }
        }
        return MyWeapons;
    }

    /// <summary>
    /// Builds one MyBuff for each data row from columns 0 to 13.
    /// </summary>
    public List<MyBuff> GetBuffData()
    {
        List<MyBuff> MyWs = new List<MyBuff>();

        for (int i = 2; i < gridBuff.GetUpperBound(1); i++)
        {
            if (gridBuff[0, i] != null && gridBuff[0, i] != string.Empty)
            {
                MyBuff mw = new MyBuff
                    (
                     gridBuff[0, i],
                     gridBuff[1, i],
                     gridBuff[2, i],
                     gridBuff[3, i],
                     gridBuff[4, i],
                     gridBuff[5, i],
                     gridBuff[6, i],
                     gridBuff[7, i],
                     gridBuff[8, i],
                     gridBuff[9, i],
                     gridBuff[10, i],
                     gridBuff[11, i],
                     gridBuff[12, i],
                     gridBuff[13, i]
                    );
                MyWs.Add(mw);
            }
        }
        return MyWs;
    }

    /// <summary>
    /// Builds one MySkill for each data row from columns 0 to 19.
    /// </summary>
    public List<MySkill> GetSkillsData()
    {
        List<MySkill> MyWs = new List<MySkill>();

        for (int i = 2; i < gridSkill.GetUpperBound(1); i++)
        {
            if (gridSkill[0, i] != null && gridSkill[0, i] != string.Empty)
            {
                MySkill mw = new MySkill
                    (
                     gridSkill[0, i],
                     gridSkill[1, i],
                     gridSkill[2, i],
                     gridSkill[3, i],
                     gridSkill[4, i],
                     gridSkill[5, i],
                     gridSkill[6, i],
                     gridSkill[7, i],
                     gridSkill[8, i],
                     gridSkill[9, i],
                     gridSkill[10, i],
                     gridSkill[11, i],
                     gridSkill[12, i],
                     gridSkill[13, i],
                     gridSkill[14, i],
                     gridSkill[15, i],
                     gridSkill[16, i],
                     gridSkill[17, i],
                     gridSkill[18, i],
                     gridSkill[19, i]
                    );
                MyWs.Add(mw);
            }
        }
        return MyWs;
    }

    /// <summary>
    /// Builds one MyMonster for each data row from columns 0 to 29.
    /// </summary>
    public List<MyMonster> GetMonster()
    {
        List<MyMonster> MyWs = new List<MyMonster>();

        for (int i = 2; i < gridMonter.GetUpperBound(1); i++)
        {
            if (gridMonter[0, i] != null && gridMonter[0, i] != string.Empty)
            {
                MyMonster mw = new MyMonster
                    (
                     gridMonter[0, i],
                     gridMonter[1, i],
                     gridMonter[2, i],
                     gridMonter[3, i],
                     gridMonter[4, i],
                     gridMonter[5, i],
                     gridMonter[6, i],
                     gridMonter[7, i],
                     gridMonter[8, i],
                     gridMonter[9, i],
                     gridMonter[10, i],
                     gridMonter[11, i],
                     gridMonter[12, i],
                     gridMonter[13, i],
                     gridMonter[14, i],
                     gridMonter[15, i],
                     gridMonter[16, i],
                     gridMonter[17, i],
                     gridMonter[18, i],
                     gridMonter[19, i],
                     gridMonter[20, i],
                     gridMonter[21, i],
                     gridMonter[22, i],
                     gridMonter[23, i],
                     gridMonter[24, i],
                     gridMonter[25, i],
                     gridMonter[26, i],
                     gridMonter[27, i],
                     gridMonter[28, i],
                     gridMonter[29, i]
                    );
                MyWs.Add(mw);
            }
        }
        return MyWs;
    }
    /// <summary>
    /// Builds one MyBullet for each data row from columns 0 to 25.
    /// </summary>
    public List<MyBullet> GetBullet()
    {
        List<MyBullet> MyWs = new List<MyBullet>();

        for (int i = 2; i < gridBullet.GetUpperBound(1); i++)
        {
            if (gridBullet[0, i] != null && gridBullet[0, i] != string.Empty)
            {
                MyBullet mw = new MyBullet
                    (
                     gridBullet[0, i],
                     gridBullet[1, i],
                     gridBullet[2, i],
                     gridBullet[3, i],
                     gridBullet[4, i],
                     gridBullet[5, i],
                     gridBullet[6, i],
                     gridBullet[7, i],
                     gridBullet[8, i],
                     gridBullet[9, i],
                     gridBullet[10, i],
                     gridBullet[11, i],
                     gridBullet[12, i],
                     gridBullet[13, i],
                     gridBullet[14, i],
                     gridBullet[15, i],
                     gridBullet[16, i],
                     gridBullet[17, i],
                     gridBullet[18, i],
                     gridBullet[19, i],
                     gridBullet[20, i],
                     gridBullet[21, i],
                     gridBullet[22, i],
                     gridBullet[23, i],
                     gridBullet[24, i],
                     gridBullet[25, i]
                    );
                MyWs.Add(mw);
            }
        }
        return MyWs;
    }

    /// <summary>
    /// Finds every cell whose text equals data and returns each position as a 1×2 array holding
    /// {column, row}. The results are ordered row by row, top to bottom, and left to right within a
    /// row.
    /// </summary>
    static public List<int[,]> GetIndexData(string data, string[,] grid)
    {
        List<int[,]> IndexGrid = new List<int[,]>();
        // Both loops stop one short of the upper bound. For grids from SplitCsvGrid, the skipped
        // last column and last row are the spare empty ones, so every filled cell is still
        // searched.
        for (int y = 0; y < grid.GetUpperBound(1); y++)
            for (int x = 0; x < grid.GetUpperBound(0); x++)
            {
                // This is string value equality, so the match must be exact: no trimming and no
                // case folding.
                if (grid[x, y] == data)
                {
                    int[,] index = new int[1, 2];
                    index[0, 0] = x;
                    index[0, 1] = y;
                    IndexGrid.Add(index);
                }
            }
        return IndexGrid;
    }

    /// <summary>
    /// Builds a text dump with one line per grid row and a '|' after each cell. Null cells add
    /// nothing but their separator.
    /// </summary>
    public void DebugOutputGrid(string[,] grid)
    {
        string textOutput = "";
        for (int y = 0; y < grid.GetUpperBound(1); y++)
        {
            for (int x = 0; x < grid.GetUpperBound(0); x++)
            {
                textOutput += grid[x, y];
                textOutput += "|";
            }
            textOutput += "\n";
        }
    }

    /// <summary>
    /// Splits CSV text into a grid indexed [column, row]. Rows shorter than the widest row leave
    /// their trailing cells null.
    /// </summary>
    public string[,] SplitCsvGrid(string csvText)
    {
        // Splits on '\n' only. A '\r' left at the end of a line is not copied into any field,
        // because the pattern in SplitCsvLine excludes it.
        string[] lines = csvText.Split("\n"[0]); // find row

        int width = 0;

        // The first pass only measures the widest row, so the grid can be sized before any cell is
        // filled.
        for (int i = 0; i < lines.Length; i++)
        {
            string[] row = SplitCsvLine(lines[i]);
            width = Mathf.Max(width, row.Length);//find the max collumn
        }
        // The +1 on both sizes gives one spare column and one spare row, which stay null. Because
        // of them, loops bounded by GetUpperBound still cover every line: 3 lines with at most 4
        // fields give a 5×4 grid.
        string[,] outputGrid = new string[width + 1, lines.Length + 1];
        for (int j = 0; j < lines.Length; j++)
        {
            // Each line is parsed again here, because the first pass kept only the widths.
            string[] row = SplitCsvLine(lines[j]);
            for (int i = 0; i < row.Length; i++)
            {
                outputGrid[i, j] = row[i];
                // Turns doubled quotes, the CSV escape inside quoted fields, back into single
                // quotes.
                outputGrid[i, j] = outputGrid[i, j].Replace("\"\"", "\"");
            }
        }
        return outputGrid;
    }

    /// <summary>
    /// Each match is one field, taken as the first of three options: an empty field when the next
    /// character is a comma, CR or LF; a quoted field, captured without its outer quotes; or an
    /// unquoted run up to the next comma or line end. ExplicitCapture leaves the named group x as
    /// group 1. For example, a,"b,c",,d gives a, b,c, an empty field and d. An empty field at the
    /// very end of a line counts only if a CR or LF follows it.
    /// </summary>
    public string[] SplitCsvLine(string line)
    {
        return (from Match m in
                    Regex.Matches(line,
                        @"(((?<x>(?=[,\r\n]+))|""(?<x>([^""]|"""")+)""|(?<x>[^,\r\n]+)),?)",
                        RegexOptions.ExplicitCapture)
                select m.Groups[1].Value).ToArray();
    }

    /// <summary>
    /// Marks a weapon or tool as unlocked by level when it is still locked, has an unlock number
    /// and cost type "1", and the player's unlock level is strictly greater than that number. For
    /// example, with _levelUnlock at 5, an item with number "4" unlocks but one with "5" does not.
    /// </summary>
    public static void CheckLevelUnlock()
    {

        // Starts at 1, so weapon 0 is never checked here.
        for (int i = 1; i < StaticVariable.levelWeapon.Length; i++)
        {
            // Assumes MyWeaponData has at least as many entries as levelWeapon. int.Parse throws
            // if _unlock_num is not an integer.
            if (StaticVariable.levelWeapon[i] == 0 && 
                MyWeaponData[i]._unlock_num != string.Empty && 
                StaticVariable._levelUnlock > int.Parse(MyWeaponData[i]._unlock_num)&&
                MyWeaponData[i]._unlock_cost_type=="1")
            {
                StaticVariable.levelWeapon[i] = 1;
            }
        }

        // Tools start at index 0, unlike weapons. MyToolData must be at least as long as
        // levelTool.
        for (int i = 0; i < StaticVariable.levelTool.Length; i++)
        {
            if (StaticVariable.levelTool[i] == 0
                && MyToolData[i]._unlock_num != string.Empty
                && StaticVariable._levelUnlock > int.Parse(MyToolData[i]._unlock_num)
                && MyToolData[i]._unlock_cost_type == "1")
            {
                StaticVariable.levelTool[i] = 1;
            }
        }
    }
}
