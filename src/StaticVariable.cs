/*
 * Holds the game's shared progress as static fields that scenes read and write directly: currency,
 * unlock state, hero choice, per-item levels and counts, and the lists of equipped slots. The
 * initializers give the starting values, such as 6000 coins, 100 energy, 3 hearts and the first
 * weapon and tool at level 1.
 */
using System.Collections.Generic;
using UnityEngine;
public class StaticVariable : MonoBehaviour
{
    public static bool usedTool;
    public static int currentPlayerAnger;
    public static int countKill;
    public static int dayVip;
    public static int _levelUnlock = 1;
    public static int _selectMap = 0;
    public static int _difficultMap;
    public static bool isComic;
    public static bool isFirtPurchase;
    public static bool isGetFirtPurchase;
    public static bool[] arrBossFirst = new bool[3];
    /// <summary>
    /// Per-hero state as used by UIShopController: 2 marks the selected hero, 1 an available but
    /// unselected one, and 0 one whose selection starts a purchase instead.
    /// </summary>
    public static int[] choiceChar = { 2, 0, 0 };
    public static int[] countTool = { 3, 0, 0, 0, 0, 0, 0 };
    public static int[] countWeapon = { 50, 0, 0, 0, 0, 0 };
    /// <summary>
    /// Level arrays are indexed by the item's row index in its shop tab; a level above 0 makes
    /// RefeshWeapon give that row the Equip button.
    /// </summary>
    public static int[] levelWeapon = { 1, 0, 0, 0, 0, 0 };
    public static int[] levelTool = { 1, 0, 0, 0, 0, 0, 0 };
    public static int[] levelFriendly = { 1, 0, 0, 0, 0, 0 };
    public static List<int> selectedTool = new List<int>();  //用槽：已选道具
    public static List<int> selectedWeapon = new List<int>(); //用槽：已选武器
    public static List<int> selectedFriend = new List<int>(); //用槽：已选士兵
    public static List<int> selectedBoat = new List<int>(); //用槽：已选船
    public static List<string> giftCodeUsed = new List<string>();
    /// <summary>
    /// Four entries, one per boat row built by ShowTabBoat.
    /// </summary>
    public static int[] levelBoat = new int[4];  //船的等级
    public static int coin = 6000;
    public static int energy = 100;
    public static int heart = 3;
    public static int _timeSystemSave;
    public static bool isSound = true;
    public static bool isMusic = true;
    public static int countAds;
    public static bool isRate;
}
