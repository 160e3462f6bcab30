/*
 * Filters and sorts lists of objects by property names read through reflection. Filtering keeps
 * the objects whose property, turned to a string, equals a given string. Sorting runs a bubble
 * sort on a copy, comparing neighbouring items property by property until one differs; int, long,
 * string and bool values are compared, and a property of any other type counts as equal.
 * Descending order comes from reversing the ascending result.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using UnityEngine;

public class SortFilterHelper
{
    /// <summary>
    /// Filters the objects by property.
    /// </summary>
    /// <returns>The objects by property.</returns>
    /// <param name="list">Original list of objects</param>
    /// <param name="property">Property that we are going to filter</param>
    /// <param name="filterValue">Value that we want to use to filter the objects</param>
    /// <typeparam name="T">The 1st type parameter.</typeparam>
    public static List<T> FilterObjectsByProperty<T>(List<T> list, string property, string filterValue)
    {
        List<T> filteredCollection = new List<T>();
        list.ForEach(delegate(T obj)
        {
            Type type = obj.GetType();
            // The property is looked up on each object's runtime type and may be non-public, so
            // lists of mixed subtypes work if each has the property.
            PropertyInfo propertyInfo = type.GetProperty(property, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            Torravan.DebugUtils.Assert(propertyInfo != null, "The object you are passing doesn't have property " + property);

            // Matching is by string form; for example an int 5 matches "5", and a bool true
            // matches "True" but not "true".
            string propertyValue = propertyInfo.GetValue(obj, null).ToString();

            if (propertyValue == filterValue)
            {
                filteredCollection.Add(obj);
            }
        });
        return filteredCollection;
    }

    public static List<T> SortListWithMultipleProperties<T>(List<T> list, string[] properties, bool ascendant = true)
    {
        // Sorts a copy, so the caller's list keeps its order.
        List<T> sortedCollection = new List<T>(list);
        // Count - 1 passes over every neighbouring pair; each pass carries the largest remaining
        // item to the end, and items are swapped only when strictly greater, so equal items keep
        // their order.
        for (int i = 0; i < sortedCollection.Count - 1; i++)
        {
            for (int j = 0; j < sortedCollection.Count - 1; j++)
            {
                int comparisonValueNeededToSort = 0;
                int index = 0;
                // Later properties break ties; with properties Rank then Name, items (2, "b") and
                // (2, "a") tie on Rank and are swapped because "b" is greater than "a".
                while (index < properties.Length && comparisonValueNeededToSort == 0)
                {
                    // Only public properties are found here, unlike the filter, and the value type
                    // is taken from the left item's value.
                    object property = sortedCollection[j].GetType().GetProperty(properties[index]).GetValue(sortedCollection[j], null);
                    object property2 = sortedCollection[j + 1].GetType().GetProperty(properties[index]).GetValue(sortedCollection[j + 1], null);
                    // A property of any other type leaves the result at 0, so the loop moves on to
                    // the next property as if the values were equal.
                    if (property.GetType() == typeof(int))
                    {
                        comparisonValueNeededToSort = CompareElements<int>((int)property, (int)property2);
                    }
                    else if (property.GetType() == typeof(long))
                    {
                        comparisonValueNeededToSort = CompareElements<long>((long)property, (long)property2);
                    }
                    else if (property.GetType() == typeof(string))
                    {
                        comparisonValueNeededToSort = CompareElements<string>((string)property, (string)property2);
                    }
                    else if (property.GetType() == typeof(bool))
                    {
                        comparisonValueNeededToSort = CompareElements<bool>((bool)property, (bool)property2);
                    }

                    if (comparisonValueNeededToSort > 0)
                    {
                        //Swap
                        T tempValue = sortedCollection[j + 1];
                        sortedCollection[j + 1] = sortedCollection[j];
                        sortedCollection[j] = tempValue;
                        break;
                    }
                    else if (comparisonValueNeededToSort < 0)
                    {
                        //We don't need to swap
                        break;
                    }
                    else
                    {
                        //If its equal we keep going since we have to resolve the comparison with other properties.
                        index++;
                    }
                }
            }
        }

        if (!ascendant)
        {
            // Reversing also reverses the order of items that compared equal.
            sortedCollection.Reverse();
        }

        return sortedCollection;
    }

    private static int CompareElements<T>(T value1, T value2) where T : IComparable<T>
    {
        // Strings use CompareTo, which compares by the current culture, and for bool false sorts
        // before true.
        return value1.CompareTo(value2);
    }
}
