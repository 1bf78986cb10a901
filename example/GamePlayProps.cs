// Prefabs and objects of the GamePlay scene for tools, the barrier, wood box, chest, barrel and
// the allies (FriendController, XienController, FriendlyClone, sheep).
using UnityEngine;

namespace Example
{
    public static class GamePlayProps
    {
        // Prefab of a thrown tool (ToolController; GameController.MakeTool sets _type). The
        // barrier (type 5) turns on its box, a column 8 units tall, and moves it to the "Sign"
        // layer; TrafficSign is its health.
        public static GameObject Tool()
        {
            GameObject go = Build.Obj("Tool");
            go.tag = "Tool";
            go.AddComponent<ToolController>();
            go.AddComponent<TrafficSign>();
            BoxCollider2D box = Build.Box2D(go, 0.6f, 8f);
            box.enabled = false;
            return Build.Prefab(go);
        }

        // Prefab of the floating wood box: its floating clip plays at start and its end removes
        // the box; a tap drops `prop` (the PropsDrop prefab).
        public static GameObject WoodBox(GameObject prop)
        {
            GameObject go = Build.Obj("WoodBox");
            WoodBox box = go.AddComponent<WoodBox>();
            box._prop = prop;
            tk2dSpriteAnimator animator = go.AddComponent<tk2dSpriteAnimator>();
            animator.clip = new tk2dSpriteAnimationClip { name = "float", length = 8 };
            animator.playAutomatically = true;
            tk2dUIItem item = go.AddComponent<tk2dUIItem>();
            item.sendMessageTarget = go;
            item.SendMessageOnClickMethodName = "DropProp";
            Build.Box(go, 1, 1);
            return Build.Prefab(go);
        }

        // Prefab of the boss chest, above the screen (SpawnController.WinBoss drops it and sets
        // its tk2dUIItem); the opening clip plays when it is tapped.
        public static GameObject Chest()
        {
            GameObject go = Build.Obj("Chest", null, 0, 4.5f, -3);
            go.AddComponent<tk2dUIItem>();
            go.AddComponent<tk2dSpriteAnimator>().clip = new tk2dSpriteAnimationClip { name = "open", length = 1 };
            Build.Box(go, 1.2f, 1);
            return Build.Prefab(go);
        }

        // Prefab of the map 53 barrel (MutongController).
        public static GameObject Barrel()
        {
            GameObject go = Build.Obj("Barrel");
            go.AddComponent<MutongController>();
            return Build.Prefab(go);
        }

        // Where each ally (FriendController._type) stands, under a parent at the origin: on and
        // by the boat at the left.
        static readonly Vector2[] allyPos = { new Vector2(-3.9f, -1.9f), new Vector2(-4.9f, 0.3f), new Vector2(-4.3f, -1.0f), new Vector2(-5.1f, -0.4f), new Vector2(-4.7f, -2.6f) };

        // A scene object (inactive) for the ally of FriendController._type `type` (0 knight, 1
        // sniper, 2 spearman, 3 witch, 4 octopus); `bullet` is the shot prefab (Bullet and its
        // flight graph) the sniper and the octopus fire.
        public static GameObject Ally(int type, Transform parent, GameObject bullet)
        {
            GameObject go = Build.Obj("FriendController", parent, allyPos[type].x, allyPos[type].y, allyPos[type].y);
            var data = new SkeletonDataAsset().Add("dung im", 1f).Add("attack", 0.8f, ("attack", 0.4f)).Add("attack 1", 0.8f, ("attack", 0.4f));
            Build.Skeleton(go, "dung im", false, data);
            FriendController friend = go.AddComponent<FriendController>();
            friend._type = type;
            friend._bullet = bullet;
            friend.posFire = Build.Obj("PosFire", go.transform, 0.5f, 0.8f).transform;
            friend._eff = Build.Prefab(Build.Obj("Effect"));
            GameObject clone = Build.Obj("FriendlyClone");
            Build.Skeleton(clone, "attack 2", false, new SkeletonDataAsset().Add("attack 2", 0.6f, ("attack", 0.3f)));
            clone.AddComponent<FriendlyClone>();
            friend._clone = Build.Prefab(clone);
            friend._sheep = new SkeletonDataAsset().Add("run", 0.6f).Add("fly", 0.6f).Add("die", 0.5f).Add("bom", 0.5f);
            go.SetActive(false);
            return go;
        }

        // A scene object (inactive) for the spikes of boat 3 (XienController), at the bow where
        // the enemies that walk up stop.
        public static GameObject Spikes(Transform parent)
        {
            GameObject go = Build.Obj("XienController", parent, -3.6f, -1.3f, -1.3f);
            Build.Skeleton(go, "dung im", false, new SkeletonDataAsset().Add("dung im", 1f).Add("attack", 0.6f, ("attack", 0.3f)));
            go.AddComponent<XienController>();
            go.SetActive(false);
            return go;
        }
    }
}
