/*
 * Holds two groups of extension methods. NumberExtensions formats numbers with thousands grouping
 * and maps small integers to Roman numeral characters. UILabelExtensions rewraps text for an NGUI
 * UILabel so that no wrapped line begins with a closing bracket, punctuation mark or small kana.
 * Each source line is wrapped by the label; when a break would put such a character first, the
 * preceding character is carried down and the rest is wrapped again.
 */
namespace Torravan
{
    using System;
    using UnityEngine;

    public static class NumberExtensions
    {
        /// <summary>
        /// Groups digits with the culture's separator and shows no decimals. So 1234567 gives
        /// "1,234,567" where the separator is a comma, and fractions are rounded away.
        /// </summary>
        private const string ThousandsSeparatorFormat = "{0:#,0}";
        private static readonly string[] romanArray = new string[] { "", "Ⅰ", "Ⅱ", "Ⅲ", "Ⅳ", "Ⅴ", "Ⅵ", "Ⅶ", "Ⅷ", "Ⅸ", "Ⅹ" };

        public static string ToThousandsString(this double self)
        {
            return string.Format(ThousandsSeparatorFormat, self);
        }

        public static string ToThousandsString(this float self)
        {
            return string.Format(ThousandsSeparatorFormat, self);
        }

        public static string ToThousandsString(this int self)
        {
            return string.Format(ThousandsSeparatorFormat, self);
        }

        public static string ToRomanString(this int number)
        {
            // Clamps the index into the table: zero and negatives give the empty first entry, and
            // anything above 10 gives the entry for 10, so 12 becomes Ⅹ.
            if (number < 0)
                number = 0;
            else if (romanArray.Length <= number)
                number = romanArray.Length - 1;
            return romanArray[number];
        }
    }

    public static class UILabelExtensions
    {
        /// <summary>
        /// Characters that must not start a wrapped line.
        /// </summary>
        private static readonly char[] JapaneseHyphenationChars = ",)]｝、。）〕〉》」』】〙〗〟’”｠»ァィゥェォッャュョヮヵヶっぁぃぅぇぉっゃゅょゎ‐゠–〜ー?!！？‼⁇⁈⁉・:;。.".ToCharArray();

        public static void SetLineEndWrapText(this UILabel label, string text)
        {
            label.text = label.JapaneseHyphenate(text.ReplaceLineFeed());
        }

        public static string JapaneseHyphenate(this UILabel label, string text)
        {
            if (text == null)
            {
                return string.Empty;
            }
            string wrap = string.Empty;
            // When Wrap reports failure, the label's current text is compared instead. If the wrap
            // leaves the text as it is, the text is returned unchanged and no per-line work is
            // done.
            if (!label.Wrap(text, out wrap))
            {
                wrap = label.text;
            }
            if (wrap.Equals(text))
            {
                return text;
            }
            return InvokeJapaneseHyphenate(label, text);
        }

        private static string JapaneseHyphenateSingleLine(this UILabel label, string strL)
        {
            if (strL == string.Empty)
            {
                return strL;
            }
            string wrap = string.Empty;
            // If the label could not fit the whole line and returned less, the original line is
            // kept, and the next check then returns it unwrapped.
            if (!label.Wrap(strL, out wrap) && (wrap.Length < strL.Length))
            {
                wrap = strL;
            }
            if (wrap.Equals(strL))
            {
                return strL;
            }
            string[] strArray = wrap.Split(new char[] { '\n' });
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            for (int i = 0; i < strArray.Length; i++)
            {
                string currrentLine = strArray[i];
                char c = currrentLine[0];
                // When a wrapped line starts with a listed character, the last character built so
                // far moves down to join it. This line and all later ones are then joined without
                // breaks and wrapped again by recursion. Setting i past the end stops the loop so
                // those later lines are not added twice. Example: lines "…あ" and "。い" become "…"
                // followed by a rewrap of "あ。い".
                if ((builder.Length > 0) && ContainsCharacter(c))
                {
                    char lastChar = builder[builder.Length - 1];
                    builder.Remove(builder.Length - 1, 1);
                    System.Text.StringBuilder builder2 = new System.Text.StringBuilder();
                    builder2.Append(lastChar);
                    builder2.Append(currrentLine);
                    for (int j = i + 1; j < strArray.Length; j++)
                    {
                        builder2.Append(strArray[j]);
                    }
                    currrentLine = label.JapaneseHyphenateSingleLine(builder2.ToString());
                    i = strArray.Length;
                }
                if (builder.Length > 0)
                {
                    builder.Append("\n");
                }
                builder.Append(currrentLine);
            }
            return builder.ToString();
        }

        private static string InvokeJapaneseHyphenate(this UILabel label, string text)
        {
            // Normalizes CRLF and handles each source line on its own, so explicit line breaks
            // survive and only the label's automatic breaks are adjusted.
            string str = text.Replace("\r\n", "\n");
            string[] strArray = str.Split(new char[] { '\n' });
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            for (int i = 0; i < strArray.Length; i++)
            {
                if (i > 0)
                {
                    builder.Append("\n");
                }
                builder.Append(label.JapaneseHyphenateSingleLine(strArray[i]));
            }
            return builder.ToString();
        }

        private static bool ContainsCharacter(char c)
        {
            return Array.Exists<char>(JapaneseHyphenationChars, (item) => (item == c));
        }
    }
}
