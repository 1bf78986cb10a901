/*
 * Static helpers that map values laid out for a 1280×720 reference screen into world units or
 * current-screen pixels. They also read level-scaled stats from config strings shaped like
 * base|count_step;count_step.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ConvertVariableScreen : MonoBehaviour {

    /// <summary>
    /// Scales a pixel value from the 1280-wide layout to the current screen width: 640 on a
    /// 1920-wide screen gives 960.
    /// </summary>
    static public float ConvertFloat(float _value)
    {
        return _value * Screen.width / 1280f;
    }

    static public float ConvertScreenWidth(float _value)
    {
        // Maps an x position in 0..1280 to world units in -6.4..6.4, at 100 pixels per unit with
        // the centre at 0: 0 gives -6.4 and 640 gives 0.
        return _value / 1280 * 12.8f - 6.4f;
    }

    static public float ConvertScreenHeight(float _value)
    {
        // Maps a y position in 0..720 to -3.6..3.6 in the same way: 360 gives 0.
        return _value / 720 * 7.2f - 3.6f;
    }

    static public float ConvertFloatWidth(float _value)
    {
        // The same scale without the centring shift, for sizes and distances: 1280 gives 12.8.
        return _value / 1280 * 12.8f;
    }
    static public float ConvertFloatHeight(float _value)
    {
        return _value / 720 * 7.2f;
    }


    /// <summary>
    /// Starts from the base before '|' and adds, for each level, a step read from the odd-indexed
    /// parts. Levels 1 to 9 use the first step and the next 100 levels use the second; the counts
    /// in the string are ignored. For example, "10|9_2;100_5" at level 12 gives 10 + 9×2 + 3×5 =
    /// 43.
    /// </summary>
    static public float GetDamageBullet(string _data, int level)
    {
        int value = int.Parse(_data.Split('|')[0]);
        string data = _data.Split('|')[1];
        string[] lstData = data.Split('_', ';');
        List<int> lstLevel = new List<int>();
        for (int i = 1; i < lstData.Length; i += 2)
        {
            lstLevel.Add(int.Parse(lstData[i]));
        }
        float currentValue = value;
        int[] lstCap = { 9, 100 };
        for (int i = 0; i < lstCap.Length; i++)
        {
            for (int j = 0; j < lstCap[i]; j++)
            {
                if (level > 0)
                {
                    currentValue += lstLevel[i];
                    level--;
                }
                else break;
            }

        }
        return currentValue;
    }

    /// <summary>
    /// Works like GetDamageBullet with three tiers of 9, 10 and 100 levels. For example,
    /// "100|9_5;10_8;100_12" at level 20 gives 100 + 45 + 80 + 12 = 237. Levels past a tier need
    /// that tier's step to be present.
    /// </summary>
    static public float GetHPMonsters(string _data, int level)
    {
        int value = int.Parse(_data.Split('|')[0]);
        string data = _data.Split('|')[1];
        string[] lstData = data.Split('_', ';');
        List<int> lstLevel = new List<int>();
        for (int i = 1; i < lstData.Length; i += 2)
        {
            lstLevel.Add(int.Parse(lstData[i]));
        }
        float currentValue = value;
        int[] lstCap = { 9, 10, 100 };
        for (int i = 0; i < lstCap.Length; i++)
        {
            for (int j = 0; j < lstCap[i]; j++)
            {
                if (level > 0)
                {
                    currentValue += lstLevel[i];
                    level--;
                }
                else break;
            }

        }
        return currentValue;
    }

    /// <summary>
    /// Takes the '|' segment at position index and reads its first two '_' parts as integers,
    /// returning them as x and y.
    /// </summary>
    public static Vector2 GetConds(string conds, int index)
    {
        string[] cutsConds = StringCutter.CutLine(conds, '|');
        string[] cutConds = StringCutter.CutLine(cutsConds[index], '_');
        return new Vector2(int.Parse(cutConds[0]), int.Parse(cutConds[1]));

    }

    /// <summary>
    /// Reads "x_y" as two floats. float.Parse uses the current culture, so the decimal separator it
    /// expects depends on the machine's settings.
    /// </summary>
    static public Vector2 ConvertOffset(string _value)
    {
        string[] value = _value.Split('_');
        return new Vector2(float.Parse(value[0]), float.Parse(value[1]));
    }
    /// <summary>
    /// Unlike the other stat parsers, this one uses the counts: each count_step pair expands into
    /// count copies of step, and one copy is added per level. For example, "30|2_5;3_10" at level 4
    /// gives 30+5+5+10+10 = 60. With no '|' part it returns the base, and levels beyond the listed
    /// steps add nothing.
    /// </summary>
    public static int ConvertBulletCapacity(string data, int level)
    {
        int value = int.Parse(data.Split('|')[0]);
        if (data.Split('|').Length > 1)
        {

            string _data = data.Split('|')[1];
            string[] _dataCap = _data.Split('_', ';');
            List<int> _lstData = new List<int>();

            for (int i = 0; i < _dataCap.Length; i += 2)
            {
                for (int j = 0; j < int.Parse(_dataCap[i]); j++)
                {
                    _lstData.Add(int.Parse(_dataCap[i + 1]));
                }
            }
            foreach (var item in _lstData)
            {
                if (level > 0)
                {
                    value += item;
                    level--;
                }
                else
                {
                    break;
                }
            }
        }
        return value;
    }
}
