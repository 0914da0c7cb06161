/*
 * Removes every pair matching the predicate, collecting keys first so the list is not modified
 * during enumeration.
 */
using System;
using System.Collections.Generic;

public static class SortedListExtension
{
	public static void RemoveIf<K, V>(this SortedList<K, V> records, Predicate<KeyValuePair<K, V>> predicate)
	{
		var list = new List<K>();
		foreach (var kv in records)
		{
			if (predicate(kv))
				list.Add(kv.Key);
		}

		foreach (var key in list)
		{
			records.Remove(key);
		}
	}
}
