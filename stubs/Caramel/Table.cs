// Stand-in for the Caramel client library's Table (library not available here): a dictionary that
// keeps its keys in the order they were first added, with indexable Keys and Values.
using System.Collections.Generic;

public class Table<TKey, TValue>
{
	List<TKey> _keys = new List<TKey>();
	List<TValue> _values = new List<TValue>();

	public IList<TKey> Keys
	{
		get { return _keys; }
	}

	public IList<TValue> Values
	{
		get { return _values; }
	}

	public int Count
	{
		get { return _keys.Count; }
	}

	// Setting a new key adds it at the end; setting a known key replaces its value in place.
	public TValue this[TKey key]
	{
		get
		{
			int i = _keys.IndexOf(key);
			if (i < 0)
				throw new KeyNotFoundException(key.ToString());
			return _values[i];
		}
		set
		{
			int i = _keys.IndexOf(key);
			if (i < 0)
			{
				_keys.Add(key);
				_values.Add(value);
			}
			else
			{
				_values[i] = value;
			}
		}
	}

	public bool TryGetValue(TKey key, out TValue value)
	{
		int i = _keys.IndexOf(key);
		value = i < 0 ? default(TValue) : _values[i];
		return i >= 0;
	}

	public bool Remove(TKey key)
	{
		int i = _keys.IndexOf(key);
		if (i < 0)
			return false;
		_keys.RemoveAt(i);
		_values.RemoveAt(i);
		return true;
	}

	public void Clear()
	{
		_keys.Clear();
		_values.Clear();
	}
}
