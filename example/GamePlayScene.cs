// The "GamePlay" scene: a level. The field is in world units (12.8 x 7.2 round the origin, the boat
// at the left, enemies coming from the right); the HUD and dialogs are NGUI pixels under the
// UIController. Dialogs start inactive, each with a screen-wide box so that a tap while one is open
// does not reach the field.
using HutongGames.PlayMaker;
using UnityEngine;
using B = Example.Build;

namespace Example
{
    public static class GamePlayScene
    {
        public static void Build()
        {
            // The GameController comes first, so its touch handler (the tool throw) runs before the
            // hero's, and the HUD after the hero, so the hero has started when the HUD hands it the
            // first weapon.
            GameController game = B.Add<GameController>("GameController");
            // The camera sits at z -10 and the background at z 5, with a box over the whole 12.8 x
            // 7.2 field, so a tap anywhere on the field lands on some collider.
            game.tag = "GameController";
            game._camera = B.Obj("MainCamera", null, 0, 0, -10).transform;
            game._toolPrefab = GamePlayProps.Tool();
            B.Box(B.Obj("BG", null, 0, 0, 5), 12.8f, 7.2f);

            // This one shot prefab is the hero's normal bullet and also the shot of all five
            // allies.
            GameObject shot = Shot<Bullet>(FlightGraph());
            Transform boat = B.Obj("Boat").transform;
            PlayerController player = Hero(boat, shot);
            game._player = player.gameObject;
            game._playerController = player;
            player._gameController = game;
            game._allies = new GameObject[5];
            // _allies is indexed by ally type 0..4, the same index GamePlayProps uses for its
            // positions; each ally comes back inactive.
            for (int type = 0; type < 5; type++) game._allies[type] = GamePlayProps.Ally(type, boat, shot);
            game._spikes = GamePlayProps.Spikes(boat);

            TutController tut = B.Add<TutController>("TutController");
            tut._hand = B.Obj("Hand", tut.transform);
            tut._hand.SetActive(false);
            // The hand starts hidden; the hero and the HUD get this same TutController.
            player._tutController = tut;

            UIController ui = Hud(game, player, tut);
            // Slots 2 and 3 read the tool button and the anger button, which exist only once Hud
            // has run, so this comes after it.
            tut._tutPos[1] = B.Obj("TutShoot", null, 2, -1).transform;
            tut._tutPos[2] = ui._toolBtns[0].transform;
            tut._tutPos[3] = ui._angerBtn.transform;
            // Last, because the spawner needs the HUD's transform for its progress bar and boss
            // warning.
            Spawner(game, ui);
        }

        // Moves t toward target (x and y) at speed units a second; true once it is there.
        static bool MoveTo(Transform t, Vector3 target, float speed)
        {
            Vector3 p = t.position;
            // Only x and y move, and z is put back afterwards, so depth ordering is kept;
            // MoveTowards never overshoots, so the step ends on the target once the target is
            // within reach.
            Vector3 next = Vector3.MoveTowards(new Vector3(p.x, p.y, 0), new Vector3(target.x, target.y, 0), speed * Time.deltaTime);
            t.position = new Vector3(next.x, next.y, p.z);
            // For example, speed 4 and a 0.02 s frame give a 0.08 step, so a target 0.05 away is
            // reached this frame and true comes back; a speed of 0 never arrives unless already
            // there.
            return Mathf.Abs(next.x - target.x) < 0.01f && Mathf.Abs(next.y - target.y) < 0.01f;
        }

        static float Float(PlayMakerFSM fsm, string name) { return fsm.FsmVariables.GetFsmFloat(name).Value; }

        // A shot: "Fly" to Target at Speed, then "Hit" sends Hit to the shot's script.
        static FsmGraph FlightGraph()
        {
            return new FsmGraph()
                .State("Fly", null, fsm =>
                {
                    // Fly has no entry action; its other action steps toward Target and sends
                    // Arrive once MoveTo reports arrival, which moves the graph to Hit.
                    if (MoveTo(fsm.transform, fsm.FsmVariables.GetFsmVector3("Target").Value, Float(fsm, "Speed"))) fsm.SendEvent("Arrive");
                })
                .State("Hit", fsm => fsm.SendMessage("Hit"))
                .Transition("Fly", "Arrive", "Hit");
        }

        // An enemy: "Run" to PosTarget at SpeedMove, then "Attack" (sends Attack); Health at or below
        // 0 leads to "Dead" (sends NextRound). "Return" and "Back" go back to "Run"; "FindTool" flies
        // to the Tool object and sends MoveTool there; "Hurt" and "DestroyHead" change nothing.
        static FsmGraph EnemyGraph()
        {
            System.Func<PlayMakerFSM, bool> dying = fsm =>
            {
                // A health of exactly 0 counts as dead, as does any negative value.
                if (Float(fsm, "Health") > 0) return false;
                // Die is sent here, and true tells the caller to skip its own movement for this
                // step.
                fsm.SendEvent("Die");
                return true;
            };
            FsmGraph graph = new FsmGraph()
                .State("Run", null, fsm =>
                {
                    // The && short-circuits: a dying enemy does not move on the step Die is sent.
                    if (!dying(fsm) && MoveTo(fsm.transform, fsm.FsmVariables.GetFsmVector3("PosTarget").Value, Float(fsm, "SpeedMove"))) fsm.SendEvent("Arrive");
                })
                .State("Attack", fsm => fsm.SendMessage("Attack"), fsm => dying(fsm))
                .State("FindTool", null, fsm =>
                {
                    if (dying(fsm)) return;
                    // The Tool variable is looked up by name on each step, so it can change while
                    // the enemy is in FindTool.
                    GameObject tool = fsm.FsmVariables.FindFsmGameObject("Tool").Value;
                    // A missing tool goes straight to Carry; the || also keeps MoveTo from
                    // touching a null tool.
                    if (tool == null || MoveTo(fsm.transform, tool.transform.position, Float(fsm, "SpeedMove")))
                    {
                        // Carry is sent before the MoveTool message, so the graph is already in
                        // Carry when the script handles it.
                        fsm.SendEvent("Carry");
                        fsm.SendMessage("MoveTool");
                    }
                })
                .State("Carry", null, fsm => dying(fsm))
                .State("Dead", fsm => fsm.SendMessage("NextRound"))
                .Transition("Run", "Arrive", "Attack").Transition("Attack", "Return", "Run")
                .Transition("FindTool", "Back", "Run").Transition("Carry", "Back", "Run")
                .Transition("Run", "FindTool", "FindTool").Transition("Attack", "FindTool", "FindTool")
                .Transition("FindTool", "Carry", "Carry")
                .AddFloat("Health", 1);
            // Every state but Dead can reach Dead, and Dead has no outgoing transition, so a dead
            // enemy stays there.
            foreach (string state in new[] { "Run", "Attack", "FindTool", "Carry" }) graph.Transition(state, "Die", "Dead");
            return graph;
        }

        static GameObject Shot<T>(FsmGraph graph) where T : Component
        {
            // The prefab is named after the script type, e.g. "Bullet" or "BulletEnemy"; the FSM
            // is added before the script.
            GameObject go = B.Obj(typeof(T).Name);
            go.AddComponent<PlayMakerFSM>().graph = graph;
            go.AddComponent<T>();
            return B.Prefab(go);
        }

        /// <summary>
        /// An empty named prefab with no components, used for effects and cannon pieces.
        /// </summary>
        static GameObject Plain(string name)
        {
            return B.Prefab(B.Obj(name));
        }

        /// <summary>
        /// Six weapon names; each gets an idle entry named with " dung im" appended.
        /// </summary>
        static readonly string[] Weapons = { "Shotgun", "Pistol", "M16", "Bow", "Frame", "Galtingun" };

        // The hero on the boat: a weapon's attack raises "attack" and its reload "reload"; the
        // throw "Dap bomm" raises "attack"; the ultimate is "Dap bom".
        static PlayerController Hero(Transform boat, GameObject shot)
        {
            // Placed relative to the boat, at the left of the field.
            GameObject go = B.Obj("PlayerController", boat, -5.3f, -0.6f, 0);
            var data = new SkeletonDataAsset()
                .Add("Shotgun attack", 0.4f, ("attack", 0.1f)).Add("Shotgun reload", 0.6f, ("reload", 0.45f))
                .Add("Pistol attack", 0.3f, ("attack", 0.05f)).Add("Pistol reload", 0.8f, ("reload", 0.6f))
                .Add("M16 attack", 0.2f, ("attack", 0.05f)).Add("M16 reload", 1f, ("reload", 0.8f))
                .Add("Bow attack", 0.5f, ("attack", 0.2f)).Add("Bow reload", 0.6f, ("reload", 0.45f))
                .Add("Frame attack", 0.5f, ("attack", 0.1f)).Add("Frame reload", 1f, ("reload", 0.8f))
                .Add("Galtingun attack", 0.2f, ("attack", 0.05f)).Add("Galtingun reload", 1.2f, ("reload", 1f))
                .Add("Dap bomm", 0.6f, ("attack", 0.3f)).Add("Dap bom", 1.2f);
            // The idle entries are added after the attack and reload ones; the hero starts on
            // "Shotgun dung im", looping.
            foreach (string weapon in Weapons) data.Add(weapon + " dung im", 1f);
            B.Skeleton(go, "Shotgun dung im", true, data);
            PlayerController player = go.AddComponent<PlayerController>();
            player.posFireArr = new Transform[6];
            // Six fire points, all at the same local spot (0.8, 0.3) on the hero.
            for (int i = 0; i < 6; i++) player.posFireArr[i] = B.Obj("PosFire" + i, go.transform, 0.8f, 0.3f).transform;
            player.skinChristmas = B.Obj("SkinChristmas", go.transform);
            player.bulletNormal = shot;
            // The Frame bullet is a separate prefab with its own flight graph, not the shared
            // shot.
            player.bulletFrame = Shot<Bullet>(FlightGraph());
            GameObject arrow = B.Obj("Bullet");
            // The arrow's graph has only a Fly state with no actions, so the graph never moves it;
            // it has its own 2D box and Rigidbody2D instead.
            arrow.AddComponent<PlayMakerFSM>().graph = new FsmGraph().State("Fly");
            arrow.AddComponent<Bullet>();
            B.Box2D(arrow, 0.3f, 0.3f);
            arrow.AddComponent<Rigidbody2D>();
            player.bulletArrow = B.Prefab(arrow);
            player._bulletCannon = Plain("BulletCannon");
            player._exCannon = Plain("ExCannon");
            return player;
        }

        /// <summary>
        /// Normal sprite and shown sprite are the same name; unlike the map screen's buttons, this
        /// one adds no box collider.
        /// </summary>
        static UISprite Button(string name, Transform parent, string sprite, float x, float y)
        {
            UISprite bg = B.Sprite(name, parent, sprite);
            bg.transform.localPosition = new Vector3(x, y, 0);
            bg.gameObject.AddComponent<UIButton>().normalSprite = sprite;
            return bg;
        }

        static T Dialog<T>(Transform ui) where T : Component
        {
            // At z -8, in front of the HUD, and covering the whole field with its box.
            T dialog = B.Add<T>(typeof(T).Name, ui, 0, 0, -8);
            B.Box(dialog.gameObject, 12.8f, 7.2f);
            return dialog;
        }

        static UIController Hud(GameController game, PlayerController player, TutController tut)
        {
            UIController ui = B.Add<UIController>("UIController");
            Transform t = ui.transform;
            ui._gameController = game;
            ui._playerController = player;
            ui._tutController = tut;
            game._uiController = ui;
            player.uiController = ui;
            InAppController inapp = B.Add<InAppController>("InAppController", t);
            inapp._uiController = ui;
            ui._inappController = inapp;

            // The gold count label is a child of the gold button, so it moves with it.
            ui._goldLabel = B.Label("GoldLabel", Button("Gold", t, "coin_1", -200, 320).transform, "0");
            game._healthBar = B.Add<UISlider>("BoatHealth", t, -450, 320);
            game._healthLabel = B.Label("Label", game._healthBar.transform);
            ui._angerBar = B.Sprite("AngerBar", t, "anger_bar");
            AngerButton anger = Button("AngerButton", t, "anger2", 560, -280).gameObject.AddComponent<AngerButton>();
            anger._uiController = ui;
            anger._icon = B.Sprite("Icon", anger.transform, "anger2").gameObject;
            // A one-element effect array, hidden until used.
            anger._effect = new[] { B.Obj("Effect", anger.transform) };
            anger._effect[0].SetActive(false);
            ui._angerBtn = anger;
            Button("BtnPause", t, "btn_pause", 600, 320);

            ui._weaponBtns = new WeaponBtn[3];
            ui._bulletCaps = new BulletCap[3];
            ui._toolBtns = new GameObject[3];
            ui._toolLabels = new UILabel[3];
            for (int i = 0; i < 3; i++)
            {
                // Weapon buttons step 110 along x: -560, -450, -340 at y -300.
                WeaponBtn weapon = Button("WeaponBtn", t, "handgun_1", -560 + i * 110, -300).gameObject.AddComponent<WeaponBtn>();
                weapon._txt = B.Label("Count", weapon.transform);
                ui._weaponBtns[i] = weapon;
                // All three bullet caps sit at the same spot (-560, -200).
                BulletCap cap = B.Add<BulletCap>("BulletCap", t, -560, -200);
                cap._label = B.Label("Label", cap.transform);
                cap._bulleIcon = B.Sprite("Fill", cap.transform, "bullet_bar");
                cap.iconBullet = B.Sprite("Round", cap.transform, "bullet").gameObject;
                ui._bulletCaps[i] = cap;
                // Tool buttons sit at x 100, 210 and 320; each has its own Count label at index i
                // of _toolLabels.
                GameObject tool = Button("ToolBtn" + i, t, "icon_lei", 100 + i * 110, -300).gameObject;
                ui._toolBtns[i] = tool;
                ui._toolLabels[i] = B.Label("Count", tool.transform);
            }
            BulletMachine machine = B.Add<BulletMachine>("BulletMachine", t, -560, -140);
            machine._label = B.Label("Label", machine.transform);
            machine._bulleIcon = B.Sprite("Fill", machine.transform, "bullet_bar");
            // The machine's cap is fixed at 30 here.
            machine.cap = 30;

            WinDialog win = Dialog<WinDialog>(t);
            win._uiController = ui;
            win._tutController = tut;
            win._coinTxt = B.Label("CoinMap", win.transform);
            win._coinLevel = B.Label("CoinLevel", win.transform);
            win._coinBonus = B.Label("CoinBonus", win.transform);
            Button("BtnNext", win.transform, "btn_next", 200, -200);
            Button("BtnRestart", win.transform, "btn_restart", 0, -200);
            Button("BtnHome", win.transform, "btn_home", -200, -200);
            ui._winDialog = win.gameObject;

            LoseDialog lose = Dialog<LoseDialog>(t);
            lose._uiController = ui;
            lose._coinTxt = B.Label("CoinMap", lose.transform);
            Button("BtnRestart", lose.transform, "btn_restart", 100, -200);
            Button("BtnHome", lose.transform, "btn_home", -100, -200);
            ui._loseDialog = lose.gameObject;

            RebornDialog reborn = Dialog<RebornDialog>(t);
            reborn._gameController = game;
            reborn._uiController = ui;
            reborn._coutDown = B.Label("CountDown", reborn.transform);
            reborn._heart = B.Label("Heart", reborn.transform);
            reborn._heartOb = Plain("Heart");
            Button("BtnReborn", reborn.transform, "reborn_2", 0, -150);
            Button("BtnClose", reborn.transform, "btn_close", 300, 200);
            game._rebornDialog = reborn;

            PauseController pause = Dialog<PauseController>(t);
            pause._uiController = ui;
            pause._gameController = game;
            pause.musicOff = B.Sprite("MusicOff", Button("BtnMusic", pause.transform, "btn_music", -100, 0).transform, "off").gameObject;
            pause.soundOff = B.Sprite("SoundOff", Button("BtnSound", pause.transform, "btn_sound", 100, 0).transform, "off").gameObject;
            Button("BtnResume", pause.transform, "btn_resume", 0, -150);
            Button("BtnRestart", pause.transform, "btn_restart", -150, -150);
            Button("BtnMap", pause.transform, "btn_home", 150, -150);
            ui._pauseDialog = pause.gameObject;

            BuyItemInGameDialog buy = Dialog<BuyItemInGameDialog>(t);
            buy._uiController = ui;
            buy._gameController = game;
            buy._title = B.Label("Title", buy.transform);
            buy._name = B.Label("Name", buy.transform);
            buy._des = B.Label("Des", buy.transform);
            buy._price = B.Label("Price", buy.transform, "0.99");
            buy._icon = B.Sprite("Icon", buy.transform);
            Button("BtnBuy", buy.transform, "iconbg_yellow", 0, -150);
            Button("BtnClose", buy.transform, "btn_close", 300, 200);
            ui._buyItemDialog = buy;

            // The store is a plain object, not a Dialog<T> component, at z -9, just in front of
            // the -8 dialogs, with the same field-wide box.
            GameObject store = B.Obj("StoreDialog", t, 0, 0, -9);
            B.Box(store, 12.8f, 7.2f);
            ui._storeDialog = store;
            ui._iconStore = B.Sprite("IconStore", store.transform);
            ui._posContent = B.Add<UIGrid>("StoreContent", store.transform).transform;
            Button("BtnCloseStore", store.transform, "btn_close", 400, 250);
            // The store row is built at the scene root and then turned into the prefab the store
            // fills its grid with.
            ItemStore item = B.Add<ItemStore>("ItemStore");
            item._icon = B.Sprite("Icon", item.transform);
            item._value = B.Label("LabelValue", item.transform);
            item._price = B.Label("LabelPrice", item.transform);
            Button("BtnBuy", item.transform, "iconbg_yellow", 200, 0);
            ui._itemStore = B.Prefab(item.gameObject);

            // The store is in this list with the five dialogs, so all six are turned off only
            // after their children and fields are set.
            foreach (GameObject dialog in new[] { win.gameObject, lose.gameObject, reborn.gameObject, pause.gameObject, buy.gameObject, store }) dialog.SetActive(false);
            return ui;
        }

        // The spawner: 30 enemy prefabs (arrEnemy[id - 1] for ids 1..27, the bosses 301..303 at
        // 27..29), the pickups, the progress bar and the boss warning.
        static void Spawner(GameController game, UIController ui)
        {
            SpawnController spawn = B.Add<SpawnController>("SpawnController");
            spawn._controller = game;
            spawn._uiController = ui;
            // The progress bar and boss warning hang under the HUD, at the top centre; the warning
            // starts hidden.
            spawn._progressBar = B.Add<UISlider>("ProgressBar", ui.transform, 0, 320);
            spawn._value = B.Label("ProgressValue", spawn._progressBar.transform);
            spawn._bossWarring = B.Obj("BossWarning", ui.transform);
            spawn._bossWarring.SetActive(false);

            GameObject prop = B.Obj("Prop", null, 0, 0, -3);
            prop.AddComponent<PropsDrop>();
            tk2dUIItem item = prop.AddComponent<tk2dUIItem>();
            // A tap on a dropped prop sends ClickProp.
            item.SendMessageOnClickMethodName = "ClickProp";
            // Box of 0.8 x 0.8 world units at z -3.
            B.Box(prop, 0.8f, 0.8f);
            spawn._prop = B.Prefab(prop);
            // The wood box drops this same prop prefab.
            spawn._woodBox = GamePlayProps.WoodBox(spawn._prop);
            spawn._chestGold = GamePlayProps.Chest();
            spawn._mutong = GamePlayProps.Barrel();
            GameObject bird = B.Obj("BirdController");
            bird.AddComponent<BirdController>();
            spawn._bird = B.Prefab(bird);

            // One set of parts is shared by all 30 enemies, including the same FsmGraph object.
            var parts = new EnemyParts
            {
                graph = EnemyGraph(),
                prop = spawn._prop,
                shot = Shot<BulletEnemy>(FlightGraph()),
                fire = Plain("FireBurn"),
                snow = Plain("Snow"),
                freeze = Plain("Freeze"),
                explosion = Plain("Explosion"),
            };
            GameObject die = B.Obj("DieEffect");
            die.AddComponent<tk2dSprite>();
            parts.die = B.Prefab(die);
            GameObject text = B.Obj("HealthText");
            text.AddComponent<UILabel>();
            text.AddComponent<HealthText>();
            parts.text = B.Prefab(text);
            GameObject head = B.Obj("HeadIron");
            // The helmet script's _head is the SpriteRenderer on its own object.
            head.AddComponent<HeadIron>()._head = head.AddComponent<SpriteRenderer>();
            parts.head = B.Prefab(head);
            GameObject ball = B.Obj("BulletBoss3");
            ball.AddComponent<BulletBoss3>();
            GameObject ballPrefab = B.Prefab(ball);

            // Regular enemies share one skeleton data set; the attack entries raise "attack"
            // halfway through.
            var enemy = new SkeletonDataAsset().Add("run", 0.8f).Add("run2", 0.8f).Add("fly", 0.6f)
                .Add("attack", 1f, ("attack", 0.5f)).Add("die", 0.6f).Add("bum", 0.5f).Add("bom", 0.5f).Add("Set", 1f)
                .Add("Ngu run", 0.8f).Add("Ngu attack", 1f, ("attack", 0.5f)).Add("Ngu die", 0.6f)
                .Add("Box attack", 1f, ("attack", 0.5f)).Add("Box Banh", 0.5f);
            // Bosses share a second data set with three attacks, each raising "attack" at 0.8 of
            // 1.5 seconds.
            var boss = new SkeletonDataAsset().Add("run", 1f).Add("die", 1.2f).Add("Set", 1f)
                .Add("attack", 1.5f, ("attack", 0.8f)).Add("attack2", 1.5f, ("attack", 0.8f)).Add("attack3", 1.5f, ("attack", 0.8f));
            spawn.arrEnemy = new GameObject[30];
            for (int i = 0; i < 30; i++)
            {
                // Indices 27, 28 and 29 are bosses; index 29 alone fires BulletBoss3, and index 4
                // alone gets the helmet.
                bool isBoss = i >= 27;
                spawn.arrEnemy[i] = Enemy(parts, isBoss ? boss : enemy, isBoss, i == 29 ? ballPrefab : parts.shot, i == 4);
            }
        }

        /// <summary>
        /// Bundles the shared prefabs so Enemy takes them as one argument.
        /// </summary>
        class EnemyParts
        {
            public FsmGraph graph;
            public GameObject prop, shot, fire, snow, freeze, explosion, die, text, head;
        }

        // An enemy prefab: its skeleton starts running, its box (the body) takes the shots, its
        // health bar shows after a hit. The helmet pirate (id 5) loses its helmet at half health.
        static GameObject Enemy(EnemyParts parts, SkeletonDataAsset data, bool isBoss, GameObject shot, bool isHead)
        {
            // Starts at x 10, beyond the right edge of the field, which ends at 6.4.
            GameObject go = B.Obj("MonsterController", null, 10, 0, 0);
            B.Skeleton(go, "run", true, data);
            go.AddComponent<PlayMakerFSM>().graph = parts.graph;
            MonsterController monster = go.AddComponent<MonsterController>();
            // Boss body 2 x 2.6 raised 0.8, or 1.2 x 1.6 raised 0.3 for others.
            BoxCollider2D body = B.Box2D(go, isBoss ? 2f : 1.2f, isBoss ? 2.6f : 1.6f);
            body.offset = new Vector2(0, isBoss ? 0.8f : 0.3f);
            // The health bar sits above the body: 2.4 up for bosses, 1.3 for others.
            monster._healthBar = B.Obj("HealthBar", go.transform, 0, isBoss ? 2.4f : 1.3f);
            monster._healthBar.AddComponent<tk2dClippedSprite>();
            monster._healthBar.SetActive(false);
            monster._prop = parts.prop;
            monster._bulletOb = shot;
            monster._fireBurn = parts.fire;
            monster.SnowEffect = parts.snow;
            monster.FreezeEffect = parts.freeze;
            monster._explosionOb = parts.explosion;
            monster._dieEffect = parts.die;
            monster._healthText = parts.text;
            monster._headOb = parts.head;
            monster._head = new Sprite { name = "helmet" };
            monster._toolSprite = new Sprite[7];
            // Seven tool sprites, named "tool0" to "tool6".
            for (int i = 0; i < 7; i++) monster._toolSprite[i] = new Sprite { name = "tool" + i };
            monster.isHead = isHead;
            return B.Prefab(go);
        }
    }
}
