/*
 * Holds distinct Jewel items in insertion order on a list, and enumerating yields them in that
 * order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class JewelSet : IEnumerable<Jewel> {
    private List<Jewel> _contianer = new List<Jewel>(8);

    IEnumerator<Jewel> IEnumerable<Jewel>.GetEnumerator() {
        return _contianer.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator() {
        return _contianer.GetEnumerator();
    }

    /// <summary>
    /// Equality is checked by a linear scan, so adding is O(Count); a duplicate returns false and
    /// changes nothing.
    /// </summary>
    public bool Add(Jewel item) {
        if (_contianer.Contains(item)) {
            return false;
        }
        else {
            _contianer.Add(item);
            return true;
        }
    }

    public bool Contains(Jewel item) {
        return _contianer.Contains(item);
    }

    public void Clear() {
        _contianer.Clear();
    }

    public int Count {
        get { return _contianer.Count; }
    }
}
