using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The jewels that one match bangs together, each once, in the order they joined (adding a jewel
/// already in it does nothing). The Scoreboard scores it by its Count and by the specials it holds:
/// an all-shot, a color pang or a direction-clear block.
/// </summary>
public class Sequence : ICollection<Jewel> {
	List<Jewel> _jewels = new List<Jewel>(Stage.CAPACITY);

	public int Count {
		get { return _jewels.Count; }
	}

	public bool IsReadOnly {
		get { return false; }
	}

	public bool hasAllShot {
		get { return Has(Jewel.Category.AllShot); }
	}

	public bool hasColorPang {
		get { return Has(Jewel.Category.ColorPang); }
	}

	public bool hasDirectionClear {
		get {
			foreach(Jewel j in _jewels) {
				if(j.IsClearDirectionBlock()) return true;
			}
			return false;
		}
	}

	bool Has(Jewel.Category category) {
		foreach(Jewel j in _jewels) {
			if(j.category == category) return true;
		}
		return false;
	}

	public void Add(Jewel item) {
		if(!_jewels.Contains(item)) _jewels.Add(item);
	}

	public void Clear() {
		_jewels.Clear();
	}

	public bool Contains(Jewel item) {
		return _jewels.Contains(item);
	}

	public void CopyTo(Jewel[] array, int arrayIndex) {
		_jewels.CopyTo(array, arrayIndex);
	}

	public bool Remove(Jewel item) {
		return _jewels.Remove(item);
	}

	public IEnumerator<Jewel> GetEnumerator() {
		return _jewels.GetEnumerator();
	}

	IEnumerator IEnumerable.GetEnumerator() {
		return _jewels.GetEnumerator();
	}
}
