/*
 * Resizes lists in place by appending either defaults or fresh instances and by trimming from the
 * end, and finds an element by reference identity.
 */
using System.Collections.Generic;

public static class ListExtensions
{
    /// <summary>
    /// Grows the list first, then removes items from the end, so the items that remain keep their
    /// order; for example, going from count 5 to 3 removes index 4 and then index 3.
    /// </summary>
    public static void SetCountWithDefault<T>(this List<T> list, int newCount)
    {
        list.SetMinSizeWithDefault(newCount);

        int startCount = list.Count;

        for (int i = startCount; i > newCount; --i)
        {
            list.RemoveAt(i - 1);
        }
    }

    public static void SetCountWithNew<T>(this List<T> list, int newCount) where T : new()
    {
        int startCount = list.Count;

        for (int i = startCount; i < newCount; i++)
        {
            // For value types default(T) is non-null, so it is added as is; for reference types
            // default is null, so each slot gets its own new T().
            list.Add(default(T) != null ? default(T) : new T());
        }

        for (int i = startCount; i > newCount; --i)
        {
            list.RemoveAt(i - 1);
        }
    }

    public static void SetMinSizeWithDefault<T>(this List<T> list, int newCount)
    {
        int startCount = list.Count;

        for (int i = startCount; i < newCount; i++)
        {
            list.Add(default(T));
        }
    }

    /// <summary>
    /// Because T is constrained to class, == here compares references and never calls an overloaded
    /// operator; returns -1 if the element is not found.
    /// </summary>
    public static int FindIndex<T>(this List<T> list, T element) where T : class
    {
        int count = list.Count;
        for (int i = 0; i < count; ++i)
        {
            if (list[i] == element)
            {
                return i;
            }
        }

        return -1;
    }
}
