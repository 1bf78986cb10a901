// The "SelectMap" scene: the map and shop screen.
using UnityEngine;

namespace Example
{
    public static class SelectMapScene
    {
        public static void Build()
        {
        }
    }
}
