// Small helpers the scene builders share: objects, widgets, prefabs, skeletons and tables.
using System.IO;
using UnityEngine;

namespace Example
{
    public static class Build
    {
        /// <summary>
        /// Parents with SetParent(parent, false), so x, y and z are local to the parent rather than
        /// world coordinates; with no parent the local position is the world position.
        /// </summary>
        public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
        {
            var go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent, false);
            go.transform.localPosition = new Vector3(x, y, z);
            return go;
        }

        /// <summary>
        /// Each call makes a new GameObject, so two components meant to share one object must be
        /// added to the returned component's gameObject instead.
        /// </summary>
        public static T Add<T>(string name, Transform parent = null, float x = 0, float y = 0, float z = 0) where T : Component
        {
            return Obj(name, parent, x, y, z).AddComponent<T>();
        }

        public static UILabel Label(string name, Transform parent, string text = "")
        {
            // The widget sits at the parent's origin; callers that need it elsewhere move its
            // transform afterwards.
            UILabel label = Add<UILabel>(name, parent);
            label.text = text;
            return label;
        }

        public static UISprite Sprite(string name, Transform parent, string spriteName = "")
        {
            UISprite sprite = Add<UISprite>(name, parent);
            sprite.spriteName = spriteName;
            return sprite;
        }

        // A box of the given world size for taps (BoxCollider) on the object.
        public static BoxCollider Box(GameObject go, float width, float height)
        {
            BoxCollider box = go.AddComponent<BoxCollider>();
            // The depth is always 1, so only width and height differ between boxes.
            box.size = new Vector3(width, height, 1);
            return box;
        }

        public static BoxCollider2D Box2D(GameObject go, float width, float height)
        {
            BoxCollider2D box = go.AddComponent<BoxCollider2D>();
            box.size = new Vector2(width, height);
            return box;
        }

        public static GameObject Prefab(GameObject go)
        {
            // Callers keep the returned object, not the go they passed in.
            return Host.MakePrefab(go);
        }

        // A SkeletonAnimation whose data lists (animation, length, events...) entries.
        public static SkeletonAnimation Skeleton(GameObject go, string initial, bool loop, SkeletonDataAsset data)
        {
            SkeletonAnimation anim = go.AddComponent<SkeletonAnimation>();
            anim.skeletonDataAsset = data;
            // initial must name an entry the caller added to data; every caller in these builders
            // passes one it added.
            anim.AnimationName = initial;
            anim.loop = loop;
            return anim;
        }

        public static TextAsset Table(string file)
        {
            // The whole file under a "data" folder beside the application's base directory becomes
            // the text; File.ReadAllText throws if the file is not there.
            return new TextAsset(File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "data", file)));
        }
    }
}
