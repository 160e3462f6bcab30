/*
 * Adds a Clear that empties the builder by setting its length to zero, and a variadic AppendLine
 * that writes each string in turn and then a newline.
 */
using System.Text;

public static class StringBuilderExtensions
{
    public static void Clear(this StringBuilder sb)
    {
        sb.Length = 0;
    }

    /// <summary>
    /// A call with a single string binds to StringBuilder's own AppendLine(string); a call with
    /// ("a", "b") lands here and writes "ab" followed by a newline.
    /// </summary>
    public static void AppendLine(this StringBuilder sb, params string[] strs)
    {
        for (int i = 0, n = strs.Length; i < n; ++i)
        {
            sb.Append(strs[i]);
        }
        sb.AppendLine();
    }
}
