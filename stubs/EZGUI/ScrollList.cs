// Stand-in for the UI kit's scroll list and list item (kit not available here): UIScrollList really holds its
// items (CreateItem clones the prefab under the list's mover, items keep their Index), lays them out in a column
// of stand-in rows and keeps its scroll position; UIListItemContainer keeps the child objects it was given.
// There is no touch input, so input delegates are dropped.
using System.Collections.Generic;
using UnityEngine;

public class UIScrollList : MonoBehaviour, IUIObject
{
	// Height of one item row in world units (items carry no size here).
	const float ITEM_EXTENT = 100f;

	public bool touchScroll = true;
	public Vector2 viewableArea;
	public float itemSpacing;
	public bool spacingAtEnds = true;
	public float extraEndSpacing;
	public bool isScrolling;
	public float contentExtents;
	List<UIListItemContainer> m_items = new List<UIListItemContainer>();
	float m_scrollPos;
	GameObject m_mover;

	// The child that holds the items and moves when the list scrolls; made on first use.
	public GameObject mover
	{
		get
		{
			if (m_mover == null)
			{
				m_mover = new GameObject("Mover");
				m_mover.transform.parent = transform;
				m_mover.transform.localPosition = Vector3.zero;
			}
			return m_mover;
		}
	}

	public int Count
	{
		get { return m_items.Count; }
	}

	public float ContentExtents
	{
		get { return contentExtents; }
	}

	public float ScrollPosition
	{
		get { return m_scrollPos; }
	}

	public IUIListObject CreateItem(GameObject prefab)
	{
		GameObject go = (GameObject)Instantiate(prefab);
		go.transform.parent = mover.transform;
		go.SetActive(true);
		UIListItemContainer item = go.GetComponent<UIListItemContainer>();
		if (item == null)
			return null;
		m_items.Add(item);
		RepositionItems();
		return item;
	}

	public IUIListObject GetItem(int index)
	{
		if (index < 0 || index >= m_items.Count)
			return null;
		return m_items[index];
	}

	public void RemoveItem(int index, bool destroy)
	{
		if (index < 0 || index >= m_items.Count)
			return;
		UIListItemContainer item = m_items[index];
		m_items.RemoveAt(index);
		if (destroy && item != null)
			Destroy(item.gameObject);
		RepositionItems();
	}

	public void ClearList(bool destroy)
	{
		if (destroy)
		{
			foreach (UIListItemContainer item in m_items)
			{
				if (item != null)
					Destroy(item.gameObject);
			}
		}
		m_items.Clear();
		RepositionItems();
	}

	public void RepositionItems()
	{
		float y = 0f;
		for (int i = 0; i < m_items.Count; i++)
		{
			if (i > 0)
				y += itemSpacing;
			m_items[i].Index = i;
			m_items[i].transform.localPosition = new Vector3(0f, -y, 0f);
			y += ITEM_EXTENT;
		}
		contentExtents = y;
		ScrollListTo(m_scrollPos);
	}

	public void ScrollListTo(float pos)
	{
		m_scrollPos = Mathf.Clamp(pos, 0f, 1f);
		float ends = (spacingAtEnds ? itemSpacing * 2f : 0f) + extraEndSpacing * 2f;
		float range = Mathf.Max(0f, contentExtents + ends - viewableArea.y);
		Vector3 p = mover.transform.localPosition;
		mover.transform.localPosition = new Vector3(p.x, m_scrollPos * range, p.z);
	}

	public void ScrollToItem(int index, float scrollTime, EZAnimation.EASING_TYPE easing)
	{
		ScrollToItem(index, scrollTime);
	}

	public void ScrollToItem(int index, float scrollTime)
	{
		float range = contentExtents - viewableArea.y;
		ScrollListTo(range > 0f ? index * (ITEM_EXTENT + itemSpacing) / range : 0f);
	}

	public void UpdateCamera()
	{
	}

	public void AddInputDelegate(EZInputDelegate del)
	{
	}
}

public class UIListItemContainer : ControlBase, IUIListObject
{
	int m_index;
	List<GameObject> m_children = new List<GameObject>();

	public int Index
	{
		get { return m_index; }
		set { m_index = value; }
	}

	// Nothing is drawn, so no item is ever clipped by its list.
	public bool Clipped
	{
		get { return false; }
	}

	public void ScanChildren()
	{
		m_children = new List<GameObject>();
		foreach (Transform child in transform)
			m_children.Add(child.gameObject);
	}

	public void AddChild(GameObject go)
	{
		if (!m_children.Contains(go))
			m_children.Add(go);
	}

	public void RemoveChild(GameObject go)
	{
		m_children.Remove(go);
	}
}
