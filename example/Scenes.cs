// Registers a builder for each scene name; each builder makes the scene's objects as the editor
// would have saved them.
using UnityEngine;

namespace Example
{
    public static class Scenes
    {
        public static void Register()
        {
            Host.RegisterScene("Comic", StartScenes.Comic);
            Host.RegisterScene("LoadMenu", () => UnityEngine.SceneManagement.SceneManager.LoadScene("MainMenu"));
            Host.RegisterScene("MainMenu", () => { });
            Host.RegisterScene("LoadGamePlay", () => UnityEngine.SceneManagement.SceneManager.LoadScene("GamePlay"));
            Host.RegisterScene("SelectMap", SelectMapScene.Build);
            Host.RegisterScene("GamePlay", GamePlayScene.Build);
        }
    }
}
