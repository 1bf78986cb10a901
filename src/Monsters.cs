/*
 * Turns a screen-space spawn descriptor into a world position, adding random vertical spread.
 */
using UnityEngine;

public class Monsters : MonoBehaviour
{
    public Vector3 GetPosBorn(Vector4 posScreen)
    {
        Vector3 v3Pos = new Vector3(ConvertVariableScreen.ConvertScreenWidth(posScreen.x), ConvertVariableScreen.ConvertScreenHeight(posScreen.y) + UnityEngine.Random.Range(-ConvertVariableScreen.ConvertFloatHeight(posScreen.w) / 2f, ConvertVariableScreen.ConvertFloatHeight(posScreen.w) / 2f), 10);
        // z takes the jittered y, replacing the constant 10.
        v3Pos = new Vector3(v3Pos.x, v3Pos.y, v3Pos.y);
        return v3Pos;
    }

}
