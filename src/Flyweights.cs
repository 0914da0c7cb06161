using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A pool of instantiated prefabs per index. Acquire(index) hands out an inactive copy of
/// _prefabs[index] made active (a new copy when none is left), as the prefab's own type: the
/// GameObject, or the component when the prefab is a component. Release puts a copy back: it is
/// deactivated and kept under this object. Release without an index finds the index the copy was
/// made for; it returns false for null, for an object this pool did not make, or one already back.
/// </summary>
public class Flyweights : MonoBehaviour {
	public Object[] _prefabs;

	Dictionary<int, List<GameObject>> _pools = new Dictionary<int, List<GameObject>>();
	Dictionary<GameObject, int> _indices = new Dictionary<GameObject, int>();

	public Object Acquire(int index) {
		List<GameObject> pool = Pool(index);
		GameObject go;
		if(pool.Count > 0) {
			go = pool[pool.Count - 1];
			pool.RemoveAt(pool.Count - 1);
		}
		else {
			go = GameObjectOf(Instantiate(_prefabs[index]));
			_indices[go] = index;
		}
		go.SetActive(true);

		Object prefab = _prefabs[index];
		if(prefab is GameObject) return go;
		return go.GetComponent(prefab.GetType());
	}

	public bool Release(Object obj) {
		if(!obj) return false;
		int index;
		if(!_indices.TryGetValue(GameObjectOf(obj), out index)) return false;
		return Release(obj, index);
	}

	public bool Release(Object obj, int index) {
		if(!obj) return false;
		GameObject go = GameObjectOf(obj);
		List<GameObject> pool = Pool(index);
		if(pool.Contains(go)) return false;
		go.SetActive(false);
		go.transform.parent = transform;
		pool.Add(go);
		return true;
	}

	List<GameObject> Pool(int index) {
		List<GameObject> pool;
		if(!_pools.TryGetValue(index, out pool)) {
			pool = new List<GameObject>();
			_pools[index] = pool;
		}
		return pool;
	}

	static GameObject GameObjectOf(Object obj) {
		GameObject go = obj as GameObject;
		return go ? go : ((Component)obj).gameObject;
	}
}
