// Stand-in for the Caramel client library's Flavor (library not available here): one state the
// library is in, by its kind ("Logging.In", "Loading.Social", ...), with values by name.
using System.Collections.Generic;

public class Flavor
{
	public string kind;
	public bool gone;

	Dictionary<string, object> _values = new Dictionary<string, object>();

	// null for a name the flavor does not hold.
	public object this[string key]
	{
		get
		{
			object value;
			_values.TryGetValue(key, out value);
			return value;
		}
		set { _values[key] = value; }
	}
}
