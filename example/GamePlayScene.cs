// The "GamePlay" scene: a level.
using UnityEngine;

namespace Example
{
    public static class GamePlayScene
    {
        public static void Build()
        {
        }
    }
}
