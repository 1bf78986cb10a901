// The "Comic" scene: the objects kept across scenes, then the comic that plays once.
using UnityEngine;

namespace Example
{
    /// <summary>
    /// Builds scene contents in code by adding named objects and their components.
    /// </summary>
    public static class StartScenes
    {
        public static void Comic()
        {
            CSVReader reader = Build.Add<CSVReader>("CSVReader");
            reader.csvFileGame = Build.Table("game.csv");
            reader.csvFileMonter = Build.Table("monster.csv");
            reader.csvFileBullet = Build.Table("bullet.csv");
            reader.csvFileSkill = Build.Table("skill.csv");
            reader.csvFileAvatar = Build.Table("avatar.csv");
            reader.csvFileTool = Build.Table("tool.csv");
            reader.csvFileBuff = Build.Table("buff.csv");
            reader.csvFileWeapon = Build.Table("weapon.csv");
            reader.csvBossReward = Build.Table("bossreward.csv");
            reader.csvCodeExchance = Build.Table("codeexchange.csv");
            // The reader's object survives scene loads, and the GA object is kept the same way
            // below.
            Object.DontDestroyOnLoad(reader.gameObject);
            Build.Add<AudioLocalController>("AudioLocalController");
            Build.Add<AdmobController>("AdmobController");
            GameObject ga = Build.Obj("GA");
            ga.tag = "GA";
            ga.AddComponent<GoogleAnalyticsV4>();
            Object.DontDestroyOnLoad(ga);

            ComicController comic = Build.Add<ComicController>("ComicController");
            GameObject video = Build.Obj("Comic", comic.transform);
            // One animation called "animation" with a length of 7.5, plus six named entries placed
            // one unit apart, from 0.5 to 5.5.
            var data = new SkeletonDataAsset().Add("animation", 7.5f,
                ("video_baoguodiudi", 0.5f), ("video_dakaibaoguo", 1.5f), ("video_hejiu", 2.5f),
                ("video_xiaosheng", 3.5f), ("video_zhizhangfei", 4.5f), ("video_zuihouyizhangtu", 5.5f));
            comic._comic = Build.Skeleton(video, "animation", false, data);
            // The comic object is left inactive once setup is finished.
            video.SetActive(false);
        }
    }
}
