using System.Collections.Generic;

namespace Torravan
{
	public static class DictionaryExtensions
	{
		/// <summary>
		/// The value under the key, first adding a new one if there is none.
		/// </summary>
		public static TValue GetOrAdd<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key) where TValue : new()
		{
			TValue value;
			if (!dictionary.TryGetValue(key, out value))
			{
				value = new TValue();
				dictionary.Add(key, value);
			}
			return value;
		}
	}
}
