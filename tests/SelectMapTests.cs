// The map and shop screen (map, shop, heroes, store, gifts, slot machine, video ads, witch) as a
// player runs it, then the rules, purchases and mended slips they rest on.
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

/// <summary>
/// Most tests run console-like script lines and read each 'get' back from the text output by its
/// key. The asserts take each run to start from the same state: 6000 coins, three hearts and only
/// weapon 0 owned.
/// </summary>
public class SelectMapTests
{
    // A run that opens the map, lets its Start run and then plays the lines; none may fail.
    static string Map(params string[] lines)
    {
        return Play.NoError(Play.Run(new[] { "scene SelectMap", "wait 0.1" }.Concat(lines).ToArray()));
    }

    /// <summary>
    /// Gathers component T from every object Shell.Objects lists and skips objects without one, so
    /// a test can inspect the live scene the last run left behind.
    /// </summary>
    static T[] Live<T>() where T : Component => Shell.Objects().Select(go => go.GetComponent<T>()).Where(c => c != null).ToArray();

    [Fact]
    public void Map_LocksLevelsMarksBeatenBossesAndOpensLevels()
    {
        // Level 1 starts open and level 2 locked. SelectLevel 150 asks for Endless mode and is
        // refused with a warning, while 3 loads LoadGamePlay and then GamePlay and stores map
        // index 2, one below the argument.
        string output = Play.Run("scene SelectMap", "wait 0.1", "get Level1:UIButton.enabled", "get Level2:UIButton.enabled",
            "click UIShopController.SelectLevel 150", "click UIShopController.SelectLevel 3", "get StaticVariable._selectMap");
        Assert.Equal(("True", "False"), (Play.Value(output, "Level1:UIButton.enabled"), Play.Value(output, "Level2:UIButton.enabled")));
        Assert.Contains("message: Warring | Pass level 30 to unlock Endless mode", output);
        // Removing carriage returns lets the two scene lines be matched as adjacent whatever line
        // ending the output uses.
        Assert.Contains("scene: LoadGamePlay\nscene: GamePlay", output.Replace("\r", ""));
        Assert.Equal("2", Play.Value(output, "StaticVariable._selectMap"));

        // With level 31 unlocked, the Endless button plays, stores map 30 and sets isEndless. Only
        // the first boss flag is set, so Level18's badge shows and Level36's stays hidden.
        output = Play.Run("set StaticVariable._levelUnlock 31", "set StaticVariable.arrBossFirst true,false,false", "scene SelectMap", "wait 0.1",
            "get Level18:LevelSelect._bossKilled", "get Level36:LevelSelect._bossKilled", "click UIShopController.SelectLevel 150",
            "get StaticVariable._selectMap", "get GameController.isEndless");
        Assert.StartsWith("BossKilled (active)", Play.Value(output, "Level18:LevelSelect._bossKilled"));
        Assert.StartsWith("BossKilled (inactive)", Play.Value(output, "Level36:LevelSelect._bossKilled"));
        Assert.Equal(("30", "True"), (Play.Value(output, "StaticVariable._selectMap"), Play.Value(output, "GameController.isEndless")));
    }

    [Fact]
    public void Shop_ListsEachTabAndUpgradesEquipsAndDescribesRows()
    {
        // Row 1's first Upgrade unlocks weapon 1 for 600 of the 6000 coins and the second raises
        // it to level 2. With 100 coins the third leaves the level alone and opens the store.
        // Equip toggles: the first click adds weapon 1 to the carried list and its icon, and the
        // second takes it off again.
        string output = Map("click UIShopController.ShowShop", "get UIShopController.arrItem",
            "click ItemTabShop#1.Upgrade", "get StaticVariable.coin", "click ItemTabShop#1.Upgrade", "get StaticVariable.levelWeapon",
            "set StaticVariable.coin 100", "click ItemTabShop#1.Upgrade", "get StaticVariable.levelWeapon", "get StoreDialog:Transform.gameObject",
            "click ItemTabShop#1.Equip", "get StaticVariable.selectedWeapon", "get WeaponIcon1:UISprite.spriteName", "get ItemTabShop#1._equipLabel.text",
            "click ItemTabShop#1.Equip", "get StaticVariable.selectedWeapon", "click ItemTabShop#2.ShowInfor", "get DialogInfor._name.text",
            "click UIShopController.ChoiceTab 1", "get UIShopController.arrItem", "click UIShopController.ChoiceTab 2", "get UIShopController.arrItem",
            "click UIShopController.ChoiceTab 3", "get UIShopController.arrItem", "click UIShopController.ChoiceTab 4", "get PanelVip:Transform.gameObject",
            "click UIShopController.ChoiceTab 5", "get PanelHero:Transform.gameObject");
        // Only the leading count of each list is compared: 6 weapon rows, then 7, 6 and 4 rows for
        // tabs 1 to 3, while tabs 4 and 5 bring up the VIP and hero panels.
        Assert.Equal(new[] { "6", "7", "6", "4" }, Play.Values(output, "UIShopController.arrItem").Select(v => v.Split(' ')[0]));
        Assert.Equal("5400", Play.Value(output, "StaticVariable.coin"));
        Assert.Equal(new[] { "[1, 2, 0, 0, 0, 0]", "[1, 2, 0, 0, 0, 0]" }, Play.Values(output, "StaticVariable.levelWeapon"));
        Assert.StartsWith("StoreDialog (active)", Play.Value(output, "StoreDialog:Transform.gameObject"));
        Assert.Equal(new[] { "[0, 1]", "[0]" }, Play.Values(output, "StaticVariable.selectedWeapon"));
        Assert.Equal(("handgun_2", "Equiped", "M16"), (Play.Value(output, "WeaponIcon1:UISprite.spriteName"), Play.Value(output, "ItemTabShop#1._equipLabel.text"), Play.Value(output, "DialogInfor._name.text")));
        Assert.True(Play.Value(output, "PanelVip:Transform.gameObject").Contains("(active)") && Play.Value(output, "PanelHero:Transform.gameObject").Contains("(active)"));
    }

    [Fact]
    public void Heroes_LockedOneAsksTheStoreOwnedOneIsSelected()
    {
        // ChoiceCharacter 2 names the second hero. The asserted arrays read as 0 locked, 1 owned
        // and 2 in use: while that hero is locked the store is asked and nothing changes, and once
        // it is owned it takes the selection from hero 0.
        string output = Map("click UIShopController.ShowShop", "click UIShopController.ChoiceTab 5", "wait 0.1",
            "click UIShopController.ChoiceCharacter 2", "get StaticVariable.choiceChar",
            "set StaticVariable.choiceChar 1,1,0", "click UIShopController.ChoiceCharacter 2", "get StaticVariable.choiceChar",
            "get CharShop#0._txtBtn.text", "get CharShop#1._txtBtn.text");
        Assert.Contains("purchase: com.welritec.pirate.defense.women not paid", output);
        Assert.Equal(new[] { "[2, 0, 0]", "[1, 2, 0]" }, Play.Values(output, "StaticVariable.choiceChar"));
        Assert.Equal(("Equip", "Equiped"), (Play.Value(output, "CharShop#0._txtBtn.text"), Play.Value(output, "CharShop#1._txtBtn.text")));
    }

    [Fact]
    public void Store_ListsCoinPacksAsksTheStoreAndGivesTheFreePack()
    {
        // Pack 3 of the four shows 120000 coins for 9.99, and unpaid pack 0 leaves 6000 coins. The
        // free pack (BuyProp 4) adds 3000 coins, two hearts (3 to 5) and five of tool 0 (3 to 8).
        // BuyProp 1 to 3 ask the store for 1, 7 and 30 VIP days.
        string output = Map("click UIShopController.ShowStoreDialogStore 3", "get UIShopController._posContent.childCount",
            "get ItemStore#3._value.text", "get ItemStore#3._price.text", "click ItemStore#0.Buy",
            "get StaticVariable.coin", "click UIShopController.BuyProp 4", "get StaticVariable.coin", "get StaticVariable.heart",
            "get StaticVariable.countTool", "click UIShopController.BuyProp 1", "click UIShopController.BuyProp 2", "click UIShopController.BuyProp 3");
        Assert.Equal("4", Play.Value(output, "UIShopController._posContent.childCount"));
        Assert.Equal(("120000", "9.99"), (Play.Value(output, "ItemStore#3._value.text"), Play.Value(output, "ItemStore#3._price.text")));
        Assert.Contains("purchase: com.ffs.pirate.defense.8000coins not paid", output);
        Assert.Equal(new[] { "6000", "9000" }, Play.Values(output, "StaticVariable.coin"));
        Assert.Equal(("5", "[8, 0, 0, 0, 0, 0, 0]"), (Play.Value(output, "StaticVariable.heart"), Play.Value(output, "StaticVariable.countTool")));
        foreach (string days in new[] { "1", "7", "30" })
            Assert.Contains("purchase: com.welritec.pirate.defense." + days + "vip not paid", output);

        // A click is a button's: the store's private answer is out of its reach.
        output = Play.Run("scene SelectMap", "click InAppController.OnPurchase com.ffs.pirate.defense.8000coins true", "get StaticVariable.coin");
        // Had the call reached the store's handler, the 8000-coin pack would show; coins staying
        // at 6000 confirms it did not.
        Assert.Contains("error: unknown method InAppController.OnPurchase", output);
        Assert.Equal("6000", Play.Value(output, "StaticVariable.coin"));
    }

    [Fact]
    public void FirstGift_IsRefusedBeforeAnyPurchase()
    {
        // Both the gift button and the dialog's claim are refused before any purchase: one error
        // message, unchanged coins and a flag still false.
        string output = Map("click UIShopController.BuyFirstGift", "click FirstPurchaseDialog.GetFirstPurchase", "get StaticVariable.coin", "get StaticVariable.isGetFirtPurchase");
        Assert.Contains("message: Error | Please make first purchase!", output);
        Assert.Equal(("6000", "False"), (Play.Value(output, "StaticVariable.coin"), Play.Value(output, "StaticVariable.isGetFirtPurchase")));
    }

    [Fact]
    public void GiftCodes_GrantTheirRowsOnceAndRefuseUsedWrongAndEmptyCodes()
    {
        // PIRATE100 is entered twice to reach the used-code answer and WRONG gets the invalid-code
        // answer; the message count below shows the empty code gets no answer at all.
        string[] codes = { "PIRATE100", "PIRATETOOLS", "PIRATEHEART", "PIRATEHERO2", "PIRATEHERO3", "PIRATECREW", "PIRATEVIP", "PIRATE100", "WRONG", "" };
        string[] paths = { "coin", "countTool", "heart", "choiceChar", "levelFriendly", "dayVip" };
        // Each code reopens the dialog and waits before typing, so every entry starts from a fresh
        // dialog; the stores are read once, at the end.
        string output = Map(codes.SelectMany(c => new[] { "open GiftcodeDialog", "wait 0.1", "set GiftcodeDialog._labelInput.text " + c, "click GiftcodeDialog.AcceptGiftCode" })
            .Concat(paths.Select(p => "get StaticVariable." + p)).Append("get PanelGift(Clone):Transform.childCount").ToArray());
        // Totals over all the valid codes: coins 6000 to 9500, hearts 3 to 8, tools 0 and 1 each
        // up by five, heroes 2 and 3 owned with the third in use, friends 0 to 4 owned, and seven
        // VIP days.
        Assert.Equal(new[] { "9500", "[8, 5, 0, 0, 0, 0, 0]", "8", "[1, 1, 2]", "[1, 1, 1, 1, 1, 0]", "7" }, paths.Select(p => Play.Value(output, "StaticVariable." + p)));
        Assert.Equal("2", Play.Value(output, "PanelGift(Clone):Transform.childCount"));
        Assert.Contains("message: Opps! | This code is already used", output);
        Assert.Contains("message: Opps! | This is not a valid code", output);
        Assert.Equal(2, output.Split('\n').Count(l => l.StartsWith("message:")));
    }

    [Fact]
    public void SlotMachine_CostsAThousandAndPaysTheCentredProps()
    {
        // Twelve seconds lets the spin finish and pay out before the reels are read.
        string output = Map("set StaticVariable.coin 5000", "click UIShopController.ShowSlotMachine", "wait 0.1", "click SlotMachineController.Slot", "wait 12");
        int gold = 0;
        // These start from what the player holds before the spin: 50 rounds of weapon 0, three of
        // tool 0, three hearts and 100 energy. Each reel's centred prize is then added to its
        // slot.
        int[] weapons = { 50, 0, 0, 0, 0, 0 }, tools = { 3, 0, 0, 0, 0, 0, 0 }, props = { 3, 100 };
        // Type 1 is coins, 2 weapon ammo and 3 tools; any other type is heart or energy, chosen by
        // _typeChild.
        foreach (UICenterOnChild reel in Live<UICenterOnChild>())
        {
            PropSlotMachine prop = reel.centeredObject.GetComponent<PropSlotMachine>();
            int count = int.Parse(prop._countTxt.text);
            if (prop._type == 1) gold += count;
            else if (prop._type == 2) weapons[prop._typeChild] += count;
            else if (prop._type == 3) tools[prop._typeChild] += count;
            else props[prop._typeChild] += count;
        }
        // A spin costs 1000 coins, so the balance is 5000 - 1000 plus whatever coins the reels
        // showed.
        Assert.Equal(4000 + gold, StaticVariable.coin);
        Assert.Equal(weapons, StaticVariable.countWeapon);
        Assert.Equal(tools, StaticVariable.countTool);
        Assert.Equal(props, new[] { StaticVariable.heart, StaticVariable.energy });
        Assert.Contains("sound: Slot", output);

        // 999 coins is one short of a spin, so the store opens instead.
        output = Map("set StaticVariable.coin 999", "click UIShopController.ShowSlotMachine", "click SlotMachineController.Slot", "get StoreDialog:Transform.gameObject");
        Assert.StartsWith("StoreDialog (active)", Play.Value(output, "StoreDialog:Transform.gameObject"));
    }

    [Fact]
    public void VideoAds_FirstNotReadyThenTheShownGiftIsAdded()
    {
        // Seed 1 fixes the offered gift. The first Accept finds no video ready and gives nothing.
        // The second offer is 1000 coins, which plays the rewarded video and adds them: 6000 to
        // 7000.
        string output = Map("seed 1", "click UIShopController.ShowDialogAds", "click DialogVideoAds.Accept", "get StaticVariable.coin",
            "click UIShopController.ShowDialogAds", "get DialogVideoAds._icon.spriteName", "get DialogVideoAds._count.text", "click DialogVideoAds.Accept", "get StaticVariable.coin");
        Assert.Contains("message: Failed | Failed to connect. Please check your Internet connection", output);
        Assert.Equal(("coin_2", "1000"), (Play.Value(output, "DialogVideoAds._icon.spriteName"), Play.Value(output, "DialogVideoAds._count.text")));
        Assert.Contains("ad: rewarded video\nmessage: Congratulations | The Gift has been received successfully.!", output.Replace("\r", ""));
        Assert.Equal(new[] { "6000", "7000" }, Play.Values(output, "StaticVariable.coin"));
    }

    [Fact]
    public void Witch_AsksTheStoreAndShipsCrossTheMap()
    {
        // The witch purchase goes unpaid, yet after 25 seconds the background holds more children
        // than before: the ships sent across the map.
        string output = Map("get UIShopController._panelBG.childCount", "click UIShopController.ShowWitchDialog", "click DialogBuyWitch.BuyWitch",
            "wait 25", "get UIShopController._panelBG.childCount");
        Assert.Contains("purchase: com.ffs.pirate.defense.witch not paid", output);
        string[] ships = Play.Values(output, "UIShopController._panelBG.childCount");
        Assert.True(int.Parse(ships[1]) > int.Parse(ships[0]));
    }

    [Fact]
    public void InApp_PaidProductsGrantWhatTheirIdsNameAndUnlockTheFirstGift()
    {
        Map();
        // With Billing.testPays set, the same Buy calls that log 'not paid' elsewhere are expected
        // to grant their goods.
        Billing.testPays = true;
        InAppController inapp = Live<InAppController>()[0];
        // The coin packs sum to 8000+18000+50000+120000 = 196000 and the heart packs to 8+20+45 =
        // 73. The VIP ids add 1+7+30 = 38 days.
        foreach (string id in new[] { "8000coins", "18000coins", "50000coins", "120000coins", "8hearts", "20hearts", "45hearts", "witch" })
            inapp.Buy("com.ffs.pirate.defense." + id);
        foreach (string id in new[] { "1vip", "7vip", "30vip", "women", "christmas" })
            inapp.Buy("com.welritec.pirate.defense." + id);
        // As BuyItemInGameDialog does: the weapon and tool are named after Buy, before the answer.
        inapp.Buy("com.example.pirate.defense.morebullets");
        InAppController.typeBuyWeapon = 2;
        inapp.Buy("com.example.pirate.defense.moretools");
        InAppController.typeBuyTool = 4;
        inapp.Buy("com.example.pirate.defense.cannon");
        // Every assert follows Host.Flush, so the purchase answers, including the weapon and tool
        // types set after Buy, are expected to be applied by then.
        Host.Flush();
        Assert.Equal(6000 + 196000, StaticVariable.coin);
        Assert.Equal(3 + 73, StaticVariable.heart);
        Assert.Equal(38, StaticVariable.dayVip);
        Assert.Equal((1, 90, 3, 100), (StaticVariable.levelFriendly[5], StaticVariable.countWeapon[2], StaticVariable.countTool[4], StaticVariable.currentPlayerAnger));
        Assert.Equal(new[] { 1, 1, 2 }, StaticVariable.choiceChar);
        // The coin label shows the new total, 6000 + 196000.
        Assert.Equal("202000", Live<UIShopController>()[0]._labelCoin.text);

        // Now that a purchase has been paid, the first gift is granted: 202000 + 3000 = 205000,
        // and the flag is set.
        Shell.Run("click UIShopController.BuyFirstGift");
        Shell.Run("click FirstPurchaseDialog.GetFirstPurchase");
        Assert.True(StaticVariable.isGetFirtPurchase);
        Assert.Equal(205000, StaticVariable.coin);
    }

    [Fact]
    public void ItemTabShop_UnlockCostsFollowTheRowAndLockedOrFullRowsRefuse()
    {
        // The crossbow row costs 3000 of the 6000 coins to unlock, and weapon 2, already at level
        // 10, does not move. Emptying the coins before the witch row shows that even a player with
        // nothing is not sent to the store.
        string output = Map("set StaticVariable.levelWeapon 1,1,10,0,0,0", "click UIShopController.ShowShop",
            "click ItemTabShop#3.Upgrade", "click ItemTabShop#2.Upgrade", "get StaticVariable.coin", "get StaticVariable.levelWeapon",
            "click ItemTabShop#0.Equip", "click ItemTabShop#4.Equip", "click ItemTabShop#1.Equip", "click ItemTabShop#2.Equip", "click ItemTabShop#3.Equip",
            "get StaticVariable.selectedWeapon", "set StaticVariable.coin 0", "click UIShopController.ChoiceTab 2", "click ItemTabShop#5.Upgrade",
            "get StaticVariable.levelFriendly", "get StaticVariable.coin");
        // The crossbow unlocks for its unlock coins; weapon 2 at its max level stays.
        Assert.Equal(new[] { "3000", "0" }, Play.Values(output, "StaticVariable.coin"));
        Assert.Equal("[1, 1, 10, 1, 0, 0]", Play.Value(output, "StaticVariable.levelWeapon"));
        // Weapon 0 is always carried, weapon 4 is locked, and three slots take no fourth.
        Assert.Equal("[0, 1, 2]", Play.Value(output, "StaticVariable.selectedWeapon"));
        // The witch is sold only in the store: no coin unlock, so no store for coins either.
        Assert.Equal("[1, 0, 0, 0, 0, 0]", Play.Value(output, "StaticVariable.levelFriendly"));
        Assert.DoesNotContain("sound: OpenStore", output);
    }

    [Fact]
    public void Tutorial_Step9EndsOnlyOnTheFirstWeaponsUpgrade()
    {
        // Setting step 7 and opening the shop moves the tutorial to step 9. An upgrade on row 1
        // leaves it there, and only row 0's upgrade moves it to 10.
        string output = Map("set TutController._tutIndex 7", "click UIShopController.ShowShop", "get TutController._tutIndex",
            "click ItemTabShop#1.Upgrade", "get TutController._tutIndex", "click ItemTabShop#0.Upgrade", "get TutController._tutIndex",
            "get TutController._hand", "get TabTool:Transform.gameObject");
        Assert.Equal(new[] { "9", "9", "10" }, Play.Values(output, "TutController._tutIndex"));
        // The pointer moves on to the next step's target, the tools tab.
        Assert.Equal(Play.Value(output, "TabTool:Transform.gameObject").Replace("TabTool", "Hand"), Play.Value(output, "TutController._hand"));
    }

    [Fact]
    public void Mends_SlotEnergyPropVideoAdsToolIconsAndFirstWeaponsAmmo()
    {
        // After eight seconds the centred props are rewritten to two energy each. The payout is
        // read only after the last four seconds, so it uses the rewritten props.
        Map("set StaticVariable.coin 5000", "click UIShopController.ShowSlotMachine", "wait 0.1", "click SlotMachineController.Slot", "wait 8");
        foreach (UICenterOnChild reel in Live<UICenterOnChild>())
        {
            PropSlotMachine prop = reel.centeredObject.GetComponent<PropSlotMachine>();
            prop._type = 4;
            prop._typeChild = 1;
            prop._countTxt.text = "2";
        }
        Shell.Run("wait 4");
        // 106 is 100 plus 2 for each of the three reels; type 4 with child 1 is energy, so hearts
        // stay at 3.
        Assert.Equal((3, 106), (StaticVariable.heart, StaticVariable.energy));

        // Only the last tool owned: its icon shows, where the six-icon list threw.
        string output = Map("set StaticVariable.levelTool 0,0,0,0,0,0,1", "seed 6", "click UIShopController.ShowDialogAds", "click DialogVideoAds.Accept",
            "click UIShopController.ShowDialogAds", "get DialogVideoAds._icon.spriteName", "click DialogVideoAds.Accept", "get StaticVariable.countTool");
        Assert.Equal("icon_yun", Play.Value(output, "DialogVideoAds._icon.spriteName"));
        Assert.Equal("[3, 0, 0, 0, 0, 0, 5]", Play.Value(output, "StaticVariable.countTool"));

        // Only weapon 0 owned, as for a new player: its ammo is offered, where the empty list threw.
        output = Map("seed 3", "click UIShopController.ShowDialogAds", "click DialogVideoAds.Accept",
            "click UIShopController.ShowDialogAds", "get DialogVideoAds._icon.spriteName", "get DialogVideoAds._count.text", "click DialogVideoAds.Accept", "get StaticVariable.countWeapon");
        Assert.Equal("handgun_1", Play.Value(output, "DialogVideoAds._icon.spriteName"));
        Assert.Equal("[" + (50 + int.Parse(Play.Value(output, "DialogVideoAds._count.text"))) + ", 0, 0, 0, 0, 0]", Play.Value(output, "StaticVariable.countWeapon"));
    }
}
