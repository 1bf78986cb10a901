// The "SelectMap" scene: the map and shop screen. Positions are NGUI pixels; dialogs and the shop
// start inactive, as saved in the editor.
using UnityEngine;

namespace Example
{
    public static class SelectMapScene
    {
        /// <summary>
        /// The root is tagged "UIController". Map must run before SlotMachine, Dialogs and
        /// Tutorial, which read its panel and buttons, and Shop before Tutorial, which reads the
        /// tabs.
        /// </summary>
        public static void Build()
        {
            GameObject root = Example.Build.Obj("UIShopController");
            root.tag = "UIController";
            UIShopController shop = root.AddComponent<UIShopController>();
            Transform ui = root.transform;

            InAppController inapp = Example.Build.Add<InAppController>("InAppController", ui);
            inapp._shopController = shop;
            shop._inappController = inapp;

            Map(shop, ui);
            Shop(shop, ui);
            Store(shop, ui);
            shop._slotMachine = SlotMachine(shop, ui);
            Dialogs(shop, ui);
            Tutorial(shop, ui);
        }

        // A sprite with a UIButton and a box to press.
        static GameObject Button(string name, Transform parent, string sprite, float x = 0, float y = 0)
        {
            UISprite bg = Example.Build.Sprite(name, parent, sprite);
            bg.transform.localPosition = new Vector3(x, y, 0);
            bg.gameObject.AddComponent<UIButton>().normalSprite = sprite;
            // Every button gets the same 100 x 60 pixel box, whatever its sprite.
            Example.Build.Box(bg.gameObject, 100, 60);
            return bg.gameObject;
        }

        static Transform Child(Transform parent, string name)
        {
            // Only direct children are searched, and the first name match wins; null comes back if
            // there is none.
            foreach (Transform child in parent)
            {
                if (child.name == name) return child;
            }
            return null;
        }

        static GameObject Panel(string name, Transform parent, bool active)
        {
            GameObject panel = Example.Build.Obj(name, parent);
            // Inactive panels are made inactive as soon as they are created.
            panel.SetActive(active);
            return panel;
        }

        // The level buttons on the scrolling map, the ships' layer and the map's buttons and labels.
        static void Map(UIShopController shop, Transform ui)
        {
            GameObject panel = Panel("PanelLevel", ui, true);
            shop._panelLevel = panel;
            UIScrollView scroll = Example.Build.Add<UIScrollView>("ScrollMap", panel.transform);
            shop._scrollMap = scroll;
            shop._panelBG = Example.Build.Obj("PanelBG", scroll.transform).transform;
            shop.posLevel = new Transform[54];
            // Levels 1 to 54 step 150 px along the map and alternate below and above: level 1 at
            // (150, -80), level 2 at (300, 80).
            for (int i = 1; i <= 54; i++)
            {
                shop.posLevel[i - 1] = Level(i, scroll.transform, i * 150, i % 2 == 0 ? 80 : -80).transform;
            }
            // A 150th level button at x 8250, past the last one; it is not kept in posLevel.
            Level(150, scroll.transform, 55 * 150, 0);
            // Light and ship are prefabs made from root-level sprites, not children of the map.
            shop._light = Example.Build.Prefab(Example.Build.Sprite("Light", null, "mainui_light").gameObject);
            shop._Ship = Example.Build.Prefab(Example.Build.Sprite("Ship", null, "ship").gameObject);

            Transform t = panel.transform;
            shop._labelCoin = Example.Build.Label("LabelCoin", Button("BtnCoin", t, "coin_1", -400, 320).transform);
            shop._labelEnergy = Example.Build.Label("LabelEnergy", Button("BtnEnergy", t, "oilbottle", -200, 320).transform);
            shop._labelHeart = Example.Build.Label("LabelHeart", Button("BtnHeart", t, "bread", 0, 320).transform);
            shop.uiPropsIcon = Example.Build.Sprite("VipIcon", t, "tool").gameObject;
            // The VIP icon moves to (200, 320) after it is built, since Sprite leaves it at the
            // origin.
            shop.uiPropsIcon.transform.localPosition = new Vector3(200, 320, 0);
            shop.propsLabel = Example.Build.Label("VipDays", shop.uiPropsIcon.transform);
            Button("BtnShop", t, "mainui_shop", 550, -300);
            shop._btnWitch = Button("BtnWitch", t, "mofashi", 550, -180);
            shop._btnFirstGift = Button("BtnFirstGift", t, "iconbg_blue", 550, 0);
            shop._firstPurchaseBtn = Example.Build.Sprite("FirstPurchaseIcon", shop._btnFirstGift.transform, "gift").gameObject;
            Button("BtnSlotMachine", t, "slot", 550, 120);
            shop.btnGift = new[] { Button("BtnGift", t, "gift", 550, 240) };
            Button("BtnGiftCode", t, "giftcode", -550, -300);
        }

        static GameObject Level(int level, Transform parent, float x, float y)
        {
            // Levels 18, 36 and 54 use the boss sprite and get a BossKilled mark.
            bool boss = level == 18 || level == 36 || level == 54;
            GameObject go = Button("Level" + level, parent, boss ? "mainui_boss" : "mainui_lvlbtn1", x, y);
            LevelSelect select = go.AddComponent<LevelSelect>();
            select.level = level;
            select.isBoss = boss;
            select.dots = new UISprite[3];
            for (int i = 0; i < 3; i++)
            {
                select.dots[i] = Example.Build.Sprite("Dot" + i, go.transform, "mainui_lu1");
                // Dots at x 40, 65 and 90 right of the button's centre.
                select.dots[i].transform.localPosition = new Vector3(40 + i * 25, 0, 0);
            }
            // The number sprite is named from the level, e.g. "num_7"; iconBlack holds just that
            // one.
            select.iconBlack = new[] { Example.Build.Sprite("Number", go.transform, "num_" + level) };
            if (boss)
            {
                select._bossKilled = Example.Build.Sprite("BossKilled", go.transform, "mainui_killed").gameObject;
                // The killed mark starts hidden.
                select._bossKilled.SetActive(false);
            }
            return go;
        }

        // The shop: six tabs, their pages with grids and slots, the heroes and the shop's labels.
        static void Shop(UIShopController shop, Transform ui)
        {
            GameObject panel = Panel("Shop", ui, false);
            shop.Shop = panel;
            Transform t = panel.transform;
            string[] tabs = { "TabWeapon", "TabTool", "TabFriend", "TabBoat", "TabVip", "TabHero" };
            shop._tabs = new GameObject[tabs.Length];
            for (int i = 0; i < tabs.Length; i++)
            {
                // Six tabs at x -500 to 500, 200 apart, all starting on "tab_off".
                GameObject tab = Button(tabs[i], t, "tab_off", -500 + i * 200, 250);
                TabButton button = tab.AddComponent<TabButton>();
                // The tab's own sprite is the one TabButton swaps between the two sprite names.
                button._bg = tab.GetComponent<UISprite>();
                button._activeSprite = "tab_on";
                button._normalSprite = "tab_off";
                shop._tabs[i] = tab;
            }
            // Page hands back the grid and the slot array through out parameters straight into the
            // shop's fields; boats get two slots and the rest three.
            shop.posTabWeapon = Page("PanelWeapon", t, out shop.posWeaponGrid, "Weapon", 3, out shop._selectedWeapon);
            shop.posTabTool = Page("PanelTool", t, out shop.posToolGrid, "Tool", 3, out shop._selectedTool);
            shop.posTabFriend = Page("PanelFriend", t, out shop.posFriendGrid, "Friend", 3, out shop._selectedFriends);
            shop.posTabBoat = Page("PanelBoat", t, out shop.posBoatGrid, "Boat", 2, out shop._selectedBoat);
            // The VIP and hero pages are built here rather than by Page, as they have no grid or
            // slots.
            shop.posTabVip = Panel("PanelVip", t, false);
            Button("BtnVip1", shop.posTabVip.transform, "vip_1", -300, 0);
            Button("BtnVip7", shop.posTabVip.transform, "vip_7", 0, 0);
            Button("BtnVip30", shop.posTabVip.transform, "vip_30", 300, 0);
            Button("BtnFreeGift", shop.posTabVip.transform, "gift", 0, -200);
            shop.posTabHero = Panel("PanelHero", t, false);
            shop.arrCharShop = new CharShop[3];
            for (int i = 0; i < 3; i++)
            {
                CharShop hero = Example.Build.Add<CharShop>("CharShop", shop.posTabHero.transform, -300 + i * 300, 0);
                // Heroes are typed 1 to 3 and placed at x -300, 0 and 300.
                hero.type = i + 1;
                hero._bgBtn = Button("BtnChar", hero.transform, "iconbg_blue", 0, -150).GetComponent<UISprite>();
                hero._txtBtn = Example.Build.Label("LabelChar", hero._bgBtn.transform);
                hero._iconBuy = Example.Build.Sprite("IconBuy", hero._bgBtn.transform, "iap").gameObject;
                shop.arrCharShop[i] = hero;
            }
            shop._labelCoin1 = Example.Build.Label("LabelCoin1", t);
            shop._labelEnergy1 = Example.Build.Label("LabelEnergy1", t);
            shop._labelHeart1 = Example.Build.Label("LabelHeart1", t);
            Button("BtnCloseShop", t, "btn_close", 600, 320);
            // The shop's row prefab is made once here.
            shop._itemShop = ItemTabShopPrefab();
        }

        // A tab page: its grid of rows and its row of selected-item slots.
        static GameObject Page(string name, Transform parent, out Transform grid, string kind, int slots, out ItemSelected[] selected)
        {
            GameObject page = Panel(name, parent, false);
            // Each page's grid starts at (-200, 150).
            grid = Example.Build.Add<UIGrid>(kind + "Grid", page.transform, -200, 150).transform;
            selected = new ItemSelected[slots];
            for (int i = 0; i < slots; i++)
            {
                // Slots stand at x 300 and step down 120: y 150, 30, -90.
                selected[i] = Example.Build.Add<ItemSelected>("ItemSelected", page.transform, 300, 150 - i * 120);
                selected[i]._icon = Example.Build.Sprite(kind + "Icon" + i, selected[i].transform).gameObject;
                // Slot icons start hidden.
                selected[i]._icon.SetActive(false);
            }
            return page;
        }

        static GameObject ItemTabShopPrefab()
        {
            ItemTabShop row = Example.Build.Add<ItemTabShop>("ItemTabShop");
            Transform t = row.transform;
            row._icon = Example.Build.Sprite("Icon", t);
            row._levelLabel = Example.Build.Label("LabelLevel", t);
            row._countLabel = Example.Build.Label("LabelCount", t);
            row._priceLabel = Example.Build.Label("LabelPrice", t);
            // Upgrade and unlock buttons share one spot (150, 0).
            row.btnUpgrade = new[] { Button("BtnUpgrade", t, "btn_upgrade", 150, 0), Button("BtnUnlock", t, "btn_unlock", 150, 0) };
            row._btnEquip = Button("BtnEquip", t, "iconbg_blue", 300, 0);
            row._equipLabel = Example.Build.Label("LabelEquip", row._btnEquip.transform);
            row.activeIcon = Example.Build.Sprite("ActiveIcon", t, "icon_equiped").gameObject;
            // The equipped mark starts hidden.
            row.activeIcon.SetActive(false);
            Button("BtnInfor", t, "btn_info", -150, 0);
            return Example.Build.Prefab(row.gameObject);
        }

        // The store dialog, filled with ItemStore rows when it opens.
        static void Store(UIShopController shop, Transform ui)
        {
            GameObject dialog = Panel("StoreDialog", ui, false);
            // The dialog starts inactive and at zero scale, so it stays invisible even once
            // activated until its scale is restored.
            dialog.transform.localScale = Vector3.zero;
            shop._storeDialog = dialog;
            shop._iconStore = Example.Build.Sprite("IconStore", dialog.transform);
            shop._posContent = Example.Build.Add<UIGrid>("StoreContent", dialog.transform).transform;
            Button("BtnCloseStore", dialog.transform, "btn_close", 400, 250);

            ItemStore item = Example.Build.Add<ItemStore>("ItemStore");
            item._icon = Example.Build.Sprite("Icon", item.transform);
            item._value = Example.Build.Label("LabelValue", item.transform);
            item._price = Example.Build.Label("LabelPrice", item.transform);
            Button("BtnBuy", item.transform, "iconbg_yellow", 200, 0);
            // The store row is built at the root and kept only as a prefab.
            shop._itemStore = Example.Build.Prefab(item.gameObject);
        }

        // Three reels, each a scroll view whose first child is the grid of props, and the flag that
        // ticks as props pass it.
        static GameObject SlotMachine(UIShopController shop, Transform ui)
        {
            SlotMachineController slot = Example.Build.Add<SlotMachineController>("SlotMachineController", ui);
            Transform t = slot.transform;
            slot.uiShopController = shop;
            slot._gridItems = new UICenterOnChild[3];
            slot._scrollview = new UIScrollView[3];
            slot.posIsn = new Transform[3];
            for (int i = 0; i < 3; i++)
            {
                // Reels at x -200, 0 and 200; each PosIns point sits at its reel's place.
                slot._scrollview[i] = Example.Build.Add<UIScrollView>("ScrollView" + i, t, -200 + i * 200, 0);
                GameObject grid = Example.Build.Obj("Grid" + i, slot._scrollview[i].transform);
                grid.AddComponent<UIGrid>();
                // The grid is the scroll view's only and first child, with UIGrid and
                // UICenterOnChild on it.
                slot._gridItems[i] = grid.AddComponent<UICenterOnChild>();
                slot.posIsn[i] = Example.Build.Obj("PosIns" + i, t, -200 + i * 200, 0).transform;
            }
            GameObject flag = Example.Build.Add<FlagSlot>("FlagSlot", t, -240, 0).gameObject;
            // The flag has a 20 x 10 2D box and a Rigidbody2D, and each prop prefab has an 80 x 80
            // 2D box, so the two can meet in 2D physics.
            Example.Build.Box2D(flag, 20, 10);
            flag.AddComponent<Rigidbody2D>();
            slot.btnSlot = Button("BtnSlot", t, "slot_lever", 350, 0);
            Button("BtnCloseSlot", t, "btn_close", 400, 250);
            Transform map = shop._panelLevel.transform;
            // These lookups need Map to have run, since the buttons are direct children of the
            // level panel.
            slot._shopBtn = Child(map, "BtnShop");
            slot._goldBtn = Child(map, "BtnCoin");
            slot._energyBtn = Child(map, "BtnEnergy");
            slot._heartBtn = Child(map, "BtnHeart");

            PropSlotMachine prop = Example.Build.Add<PropSlotMachine>("PropSlotMachine");
            // Props carry the "PropSlot" tag.
            prop.tag = "PropSlot";
            Example.Build.Box2D(prop.gameObject, 80, 80);
            prop._bgIcon = Example.Build.Sprite("BgIcon", prop.transform, "iconbg_blue");
            prop._icon = Example.Build.Sprite("Icon", prop.transform);
            prop._countTxt = Example.Build.Label("LabelCount", prop.transform);
            slot._prop = Example.Build.Prefab(prop.gameObject);
            // The machine is turned off only after its reels, buttons and prefab are set.
            slot.gameObject.SetActive(false);
            return slot.gameObject;
        }

        static void Dialogs(UIShopController shop, Transform ui)
        {
            DialogBuyWitch witch = Example.Build.Add<DialogBuyWitch>("DialogBuyWitch", ui);
            witch._uiShopController = shop;
            // The witch button was made by Map, so Dialogs must run after it.
            witch.btnWicth = shop._btnWitch;
            Button("BtnBuyWitch", witch.transform, "iconbg_yellow", 0, -150);
            shop._buyWitchDialog = witch.gameObject;

            FirstPurchaseDialog first = Example.Build.Add<FirstPurchaseDialog>("FirstPurchaseDialog", ui);
            first._uiController = shop;
            Button("BtnGetFirstPurchase", first.transform, "iconbg_yellow", 0, -150);
            shop._dialogFirstGift = first.gameObject;

            DialogVideoAds ads = Example.Build.Add<DialogVideoAds>("DialogVideoAds", ui);
            ads._uiController = shop;
            ads._icon = Example.Build.Sprite("GiftIcon", ads.transform);
            ads._count = Example.Build.Label("GiftCount", ads.transform);
            Button("BtnAccept", ads.transform, "iconbg_yellow", -100, -150);
            Button("BtnNoThanks", ads.transform, "iconbg_blue", 100, -150);
            shop._videoAdsDialog = ads.gameObject;

            DialogInfor infor = Example.Build.Add<DialogInfor>("DialogInfor", ui);
            infor._icon = Example.Build.Sprite("Icon", infor.transform);
            infor._name = Example.Build.Label("LabelName", infor.transform);
            infor._des = Example.Build.Label("LabelDes", infor.transform);
            shop._dialogInfor = infor.gameObject;

            GiftcodeDialog code = Example.Build.Add<GiftcodeDialog>("GiftcodeDialog", ui);
            code._labelInput = Example.Build.Label("LabelInput", code.transform);
            Button("BtnAccept", code.transform, "iconbg_yellow", 0, -150);
            GiftInGiftCode gift = Example.Build.Add<GiftInGiftCode>("GiftInGiftCode");
            // The gift's button sprite is a UISprite on the gift object itself.
            gift.btnGift = gift.gameObject.AddComponent<UISprite>();
            gift.icon = Example.Build.Sprite("Icon", gift.transform);
            gift.count = Example.Build.Label("LabelCount", gift.transform);
            code.giftChild = Example.Build.Prefab(gift.gameObject);
            PanelGift panel = Example.Build.Add<PanelGift>("PanelGift");
            Button("BtnClose", panel.transform, "btn_close", 500, 300);
            code.giftPanel = Example.Build.Prefab(panel.gameObject);

            // All five dialogs start off.
            foreach (GameObject dialog in new[] { witch.gameObject, first.gameObject, ads.gameObject, infor.gameObject, code.gameObject })
                dialog.SetActive(false);
        }

        // The pointer and the targets of the steps taken on this screen (step 9's target, the first
        // weapon's upgrade button, is set by the shop when it builds the row).
        static void Tutorial(UIShopController shop, Transform ui)
        {
            TutController tut = Example.Build.Add<TutController>("TutController", ui);
            tut._hand = Example.Build.Sprite("Hand", tut.transform, "hand").gameObject;
            tut._hand.SetActive(false);
            // Step 0 points at level 1, and step 16 at level 2.
            tut._tutPos[0] = shop.posLevel[0];
            tut._tutPos[7] = Child(shop._panelLevel.transform, "BtnShop");
            tut._tutPos[8] = shop._tabs[0].transform;
            // Steps 10 to 14 point at the tabs from TabTool to TabHero; step 8 is TabWeapon.
            for (int i = 1; i < 6; i++) tut._tutPos[9 + i] = shop._tabs[i].transform;
            // Found among the shop panel's direct children, so it needs Shop to have run.
            tut._tutPos[15] = Child(shop.Shop.transform, "BtnCloseShop");
            tut._tutPos[16] = shop.posLevel[1];
            shop._tutController = tut;
        }
    }
}
