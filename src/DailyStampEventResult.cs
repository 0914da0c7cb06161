/*
 * Holds the result panel's coin sprite, coin count text and item sprites, which the stamp popup
 * fills in. InitResult hides all of them, and assigning coinCount sets the text and shows it
 * again.
 */
using UnityEngine;

public class DailyStampEventResult : MonoBehaviour
{
	public PackedSprite _coin;
	public SpriteText _coinCnt;

	public PackedSprite[] _item;

	/// <summary>
	/// Rows are chosen by reward count minus one and columns by slot; every position shares y -408.
	/// </summary>
	[HideInInspector] public Vector3[,] _posTodayReward = {{new Vector3(320,-408,-1),new Vector3(320,-408,-1),new Vector3(320,-408,-1)},
		{new Vector3(266,-408,-2),new Vector3(400,-408,-1),new Vector3(407,-408,-1)},
		{new Vector3(193,-408,-1),new Vector3(328,-408,-2),new Vector3(456,-408,-1)}};		//위치값

	void Start()
	{
	}

	public void InitResult()
	{
		_coin.Hide(true);
		_coinCnt.Hide(true);
		for (int i = 0; i < _item.Length; i++)
		{
			_item[i].Hide(true);
		}
	}

	public string coinCount
	{
		get
		{
			return _coinCnt.Text;
		}
		set
		{
			_coinCnt.Text = value;
			_coinCnt.Hide(false);
		}
	}
}
