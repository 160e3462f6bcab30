/*
 * Spreads multi-line text over several NGUI labels, five lines per label, each created as a child
 * of the given parent from a prefab. The four public overloads accept either a string or a line
 * array, with a UIWidget or UIWidgetContainer parent. They split strings on '\n' and pass the
 * parent's transform to the private worker.
 */
namespace Torravan
{
    using System;
    using UnityEngine;

    public class NGUILongLabel : UnityEngine.MonoBehaviour
    {
        private const int LineCountPerLabel = 5;

        private static void AddLabel(UnityEngine.Transform parent, string[] texts, UnityEngine.GameObject labelPrefab, int fontSize)
        {
            int length = texts.Length;
            int num2 = Mathf.CeilToInt(((float)length) / 5f);
            for (int i = 0; i < num2; i++)
            {
                int startIndex = i * 5;
                global::UILabel component = global::NGUITools.AddChild(parent.gameObject, labelPrefab).GetComponent<global::UILabel>();
                // Inside the loop startIndex is always below length, so this equals startIndex.
                // The last chunk's count is whatever remains, which is 2 in the 12-line case.
                int index = Mathf.Min(startIndex, length - 1);
                int count = Mathf.Min(length - startIndex, 5);
                component.text = string.Join("\n", texts, index, count);
                component.fontSize = fontSize;
            }
        }

        public static void AddLabel(global::UIWidget parent, string text, UnityEngine.GameObject labelPrefab, int fontSize)
        {
            // Splitting an empty string yields one empty element, so one empty label is still
            // created.
            AddLabel(parent.transform, text.Split(new char[] { '\n' }), labelPrefab, fontSize);
        }

        public static void AddLabel(global::UIWidgetContainer parent, string text, UnityEngine.GameObject labelPrefab, int fontSize)
        {
            AddLabel(parent.transform, text.Split(new char[] { '\n' }), labelPrefab, fontSize);
        }

        public static void AddLabel(global::UIWidget parent, string[] texts, UnityEngine.GameObject labelPrefab, int fontSize)
        {
            AddLabel(parent.transform, texts, labelPrefab, fontSize);
        }

        public static void AddLabel(global::UIWidgetContainer parent, string[] texts, UnityEngine.GameObject labelPrefab, int fontSize)
        {
            AddLabel(parent.transform, texts, labelPrefab, fontSize);
        }
    }
}
