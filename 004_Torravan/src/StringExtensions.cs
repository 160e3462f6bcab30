/*
 * String helpers for escape handling, ordinal comparisons and enum parsing.
 */
using System;

namespace Torravan
{
	public static class StringExtensions
	{
        /// <summary>
        /// Turns each literal backslash-n pair into a real newline; null stays null.
        /// </summary>
        public static string ReplaceLineFeed(this string text)
        {
            if (null == text)
                return null;
            return text.Replace("\\n", "\n");
        }

        public static bool FastStartsWith(this string text, string pattern)
        {
            // Ordinal IndexOf equal to zero; an empty pattern yields true.
            return text.IndexOf(pattern, StringComparison.Ordinal) == 0;
        }

        public static bool EqualsIgnoreCase(this string s, string comp)
        {
            return String.Equals(s, comp, StringComparison.OrdinalIgnoreCase);
        }

        public static T ToEnum<T>(this string s)
            where T : struct, IConvertible
        {
            // On a parse failure the error is logged and default(T), the zero enum value, is
            // returned.
            T result = new T();
            try
            {
                result = (T)Enum.Parse(typeof(T), s);
            }
            catch (Exception e)
            {
                Logger.LogError("Error in parsing " + s + ". Exception " + e);
            }
            
            return result;
        }
    }
}
