/*
 * Helpers for Unity Vector2: lift to the XZ plane with y set to 0, test which side one vector lies
 * on, rotate by radians, and format both components as a string.
 */
using UnityEngine;

public static class Vector2Extensions
{
    public static Vector3 ToVec3XZ(this Vector2 vec)
    {
        return new Vector3(vec.x, 0, vec.y);
    }

    public static bool IsLeftOf(this Vector2 vec, Vector2 other)
    {
        // This equals the 2D cross product other × vec; for example, vec (0,1) and other (1,0)
        // give 1, which returns true. Collinear vectors give 0 and return false.
        float dot = vec.x * (-other.y) + vec.y * other.x;
        return dot > 0;
    }

    /// <summary>
    /// 回転行列：https://ja.wikipedia.org/wiki/回転行列
    /// </summary>
    public static Vector2 Rotate(this Vector2 v, float rad)
    {
        float sin = Mathf.Sin(rad);
        float cos = Mathf.Cos(rad);

        float tx = v.x;
        float ty = v.y;
        // tx and ty hold the original values because v.x is overwritten before v.y is computed;
        // for example, (1,0) rotated by π/2 gives about (0,1).
        v.x = cos * tx - sin * ty;
        v.y = sin * tx + cos * ty;

        return v;
    }

    public static string ToLongString(this Vector2 vec)
    {
        return string.Format("({0},{1})", vec.x, vec.y);
    }
}
