using System;
using UnityEngine;

public static class Fncs
{
    /// <summary>
    /// Static fields outlive scene loads, so reloading Office Scene does not reset them.
    /// </summary>
    public static int Day = 1;

    public static int POINTS = 0;
    
    public static System.Random rand = new System.Random();

    public static Camera currentCamera;

    // returns if is tag
    public static bool GameObjectIs(this GameObject gameObject, TAG tag)
    {
        return gameObject.tag == tag.ToString();
    }

    // returns if "number" is in range "range"
    public static bool InRange(float number, float range)
    {
        // The draw is an integer in [0, round(range)), and the call succeeds when it is below
        // number: with range 100 and number 25, that is 25 of 100 draws, and none for 0.
        int ran = rand.Next(range.RoundFloat());
        return ran < number;
    }

    // returns 1 for false and 0 for true
    public static int Binary(bool value)
    {
        return value ? 0 : 1;
    }

    public static bool NotNull(this object val, string name = "[unspecified variable]")
    {
        if (val == null)
        {
            Debug.LogFormat("\"{0}\" is null :/", name);
        }
        return val != null;
    }

    public static string PadNumber(this int num, int digits)
    {
        return num.ToString().PadLeft(digits, '0');
    }

    public static T RandomElement<T>(this T[] array)
    {
        // Throws on an empty array.
        return array[rand.Next(array.Length)];
    }

    public static int RoundFloat(this float num)
    {
        // Math.Round rounds halves to even: 2.5 gives 2 and 3.5 gives 4.
        return (int)Math.Round(num);
    }
}
