/*
 * Helpers for Unity Vector3: drop Y to get an XZ Vector2, format all three components, compare
 * with a tiny tolerance, and use NaN as an invalid marker.
 */
using UnityEngine;

public static class Vector3Extensions
{
    public static Vector2 ToXZ(this Vector3 vec)
    {
        return new Vector2(vec.x, vec.z);
    }

    public static string ToLongString(this Vector3 vec)
    {
        return string.Format("({0},{1},{2})", vec.x, vec.y, vec.z);
    }

    public static bool Approximately(this Vector3 vec, Vector3 otherVec)
    {
        // float.Epsilon is the smallest positive float, so this holds only when the squared
        // difference is zero, which includes differences too tiny to register.
        return (vec - otherVec).sqrMagnitude < float.Epsilon;
    }

    public static bool IsInvalid(this Vector3 vec)
    {
        // Checks only x; Invalid() sets all three components to NaN, so checking x is enough for
        // vectors it creates.
        return float.IsNaN(vec.x);
    }

    public static Vector3 Invalid()
    {
        return new Vector3(float.NaN, float.NaN, float.NaN);
    }
}
