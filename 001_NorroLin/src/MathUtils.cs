/*
 * Solves a·x² + b·x + c = 0 by the discriminant and returns zero, one or two real roots in a small
 * struct, where Length tells how many of Value1 and Value2 are filled.
 */
using UnityEngine;

public class MathUtils
{
    // MARK: - Inner Class

    public struct QuadraticFormulaResult
    {
        public int Length;
        public float Value1;
        public float Value2;

        public QuadraticFormulaResult(float value1)
        {
            Length = 1;
            Value1 = value1;
            Value2 = 0;
        }

        public QuadraticFormulaResult(float value1, float value2)
        {
            Length = 2;
            Value1 = value1;
            Value2 = value2;
        }
    }

    // MARK: - Static Method

    // 二次方程式
    public static QuadraticFormulaResult CalcQuadraticFormula(float a, float b, float c)
    {
        // 0 = (a)x^2 + (b)x + c
        var d = b * b - 4 * a * c;

        // 解なし
        if (d < 0)
        {
            // A default struct has Length 0 and both values 0, which means no real root.
            return new QuadraticFormulaResult();
        }

        // 重解
        if (d == 0)
        {
            var x = -b / (2 * a);
            return new QuadraticFormulaResult(x);
        }

        // For example, a=1, b=-3, c=2 gives d=1 and dSq=1, so x1=(3+1)/2=2 and x2=(3-1)/2=1.
        var dSq = Mathf.Sqrt(d);
        var aa = 2 * a;
        var x1 = (-b + dSq) / aa;
        var x2 = (-b - dSq) / aa;
        return new QuadraticFormulaResult(x1, x2);
    }
}
