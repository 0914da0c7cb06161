/*
 * Extends a scroll list so that pulling past its end and releasing fires a registered callback one
 * second later. Each threshold is measured from the furthest scroll offset, the content length
 * plus end spacing minus the viewable height.
 */
using UnityEngine;

public class DragDropScrollList : UIScrollList
{
	private DragDropDelegate _dragdropDelegate;

	void Start()
	{
		AddInputDelegate(new EZInputDelegate(OnDragDropInput));
	}

	public delegate void DragDropDelegate();

	public void SetDragAndDropDelegate(DragDropDelegate dragdropDelegate)
	{
		_dragdropDelegate = dragdropDelegate;
	}

	public void OnDragDropInput(ref POINTER_INFO ptr)
	{

		switch(ptr.evt)
		{
		case POINTER_INFO.INPUT_EVENT.DRAG:

			if(!ptr.isTap)
			{
				float currentOffset = mover.transform.localPosition.y;
				float specialSpaceOffset = (spacingAtEnds ? itemSpacing * 2f : 0.0f) + extraEndSpacing * 2f;
				float maxOffset_ = (contentExtents + specialSpaceOffset) - viewableArea.y;
				// When the content fits inside the view, maxOffset_ is negative and Clamp returns
				// 0, so bottom is never below zero.
				float bottom = Mathf.Clamp(maxOffset_, 0f, maxOffset_);

				// Dragging past bottom by 20% of the view height only logs.
				float uppertrackingValue = bottom + viewableArea.y * 0.2f;
				if(currentOffset > uppertrackingValue)
				{
					Debug.Log("move!!!!!!!!!!!!!!!!!!!!!!!!!!");
				}
			}

			break;
		case POINTER_INFO.INPUT_EVENT.RELEASE:
		case POINTER_INFO.INPUT_EVENT.TAP:
		case POINTER_INFO.INPUT_EVENT.RELEASE_OFF:

			if(isScrolling)
			{
				float currentOffset = mover.transform.localPosition.y;
				float specialSpaceOffset = (spacingAtEnds ? itemSpacing * 2f : 0.0f) + extraEndSpacing * 2f;
				float maxOffset_ = (contentExtents + specialSpaceOffset) - viewableArea.y;
				float bottom = Mathf.Clamp(maxOffset_, 0f, maxOffset_);

				// Releasing past bottom by 30% disables touch scrolling and calls DispatchDelegate
				// after one second.
				float uppertrackingValue = bottom + viewableArea.y * 0.3f;
				if(currentOffset > uppertrackingValue)
				{
					Debug.Log("AddList!!!!!!!!!!!!!!!!!!!!!!!");
					touchScroll = false;
					Invoke("DispatchDelegate",1.0f);
				}
			}

			break;
		}
	}

	void DispatchDelegate()
	{
		// Nothing is called when no delegate has been set.
		if(_dragdropDelegate != null)
		{
			_dragdropDelegate();
		}
	}
}
