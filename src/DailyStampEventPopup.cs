/*
 * Fills a daily stamp board from a server list of stamp rewards. It finds today's stamp, then
 * draws each entry as today's highlighted rewards, a compact past reward, or an unstamped slot.
 * Today's coin and items are also copied into the linked result panel, which the close button
 * reveals. The result's close button moves both panels back under the lobby popup root and returns
 * to the main lobby. InitReward runs first because sprites shown by an earlier call are only
 * hidden there.
 */
using UnityEngine;

public class DailyStampEventPopup : MonoBehaviour
{
	public PackedSprite[] _stampStateBack;	//배경
	public PackedSprite[] _stampState;			//도장 뚜껑

	public PackedSprite[] _rewardCoin;			//보상 코인 판
	public PackedSprite[] _rewardItem_01;			//보상 아이템 이미지 1

	public PackedSprite[] _todayReward;
	public GlobalText _todayRewardText;

	public PackedSprite _arrow;

	public DailyStampEventResult _dailyResult;

	/// <summary>
	/// Rows are chosen by the number of past rewards shown minus one (one or two), and columns by
	/// slot order.
	/// </summary>
	[HideInInspector] public Vector3[,] _posReward = {{new Vector3(2,7,-2),new Vector3(2,7,-2)},
		{new Vector3(-19,-5,-3),new Vector3(23,16,-2)}};		//위치값
	
	/// <summary>
	/// Rows are chosen by today's reward count minus one (one to three), and columns by slot order.
	/// </summary>
	[HideInInspector] public Vector3[,] _posTodayReward = {{new Vector3(-33,-105,-1),new Vector3(-33,-105,-1),new Vector3(-33,-105,-1)},
		{new Vector3(-49,-103,-1),new Vector3(12,-115,-1),new Vector3(12,-115,-1)},
		{new Vector3(-54,-110,-2),new Vector3(-17,-82,-1),new Vector3(7,-123,-2)}};		//위치값

	/// <summary>
	/// The arrow position is chosen by today's reward count minus one.
	/// </summary>
	private Vector3[] _posArrow = {new Vector3(-174,-90,-1),new Vector3(-174,-116,-1),new Vector3(-174,-136,-1)};

	void Start()
	{
	}

	public void SetEventInfo(XXP_LINEDASH_VisitStampRewardInfoToC msg)
	{
		gameObject.SetActiveRecursively(true);

		InitReward();

		// The number of rewarded entries is treated as today's stampSeqNo, so three rewarded
		// entries mark stamp 3 as today; with none rewarded, no entry takes the today branch.
		int todaySeq = 0;
		foreach (XXP_LINEDASH_VisitStampRewardInfo reward in msg.stampRewardList)
		{
			if(reward.bRewarded) todaySeq++;
		}

		Debug.Log("nTodaySeq = " + todaySeq);

		foreach (XXP_LINEDASH_VisitStampRewardInfo reward in msg.stampRewardList)
		{
			int rewardCnt = reward.rewardItemCount;	//아이템 갯수
			// Items plus one for any coin; a coin with two items gives 3. Today's entry needs 1 to
			// 3 rewards, since rewardCnt-1 indexes three-entry tables.
			rewardCnt = rewardCnt + ((reward.rewardCoin>0)?1:0);

			// stampSeqNo is 1-based and indexes the per-stamp sprite arrays.
			int stampIndex = reward.stampSeqNo - 1;

			Debug.Log("stampSeqNo = " + reward.stampSeqNo + " reward.rewardCoin = " + reward.rewardCoin);

			if(todaySeq == reward.stampSeqNo)	//오늘 받은 보상
			{
				_stampStateBack[stampIndex].PlayAnim(1);
				_stampState[stampIndex].PlayAnim(1);
				_stampState[stampIndex].Hide(false);

				_arrow.transform.localPosition = _posArrow[rewardCnt-1];

				// A coin, when present, takes slot 0, and items follow it.
				int rewardOrder = 0;
				if(reward.rewardCoin > 0)	//코인 개수
				{
					_todayReward[rewardOrder].PlayAnim(0);
					_todayReward[rewardOrder].Hide(false);
					_todayReward[rewardOrder].transform.localPosition = _posTodayReward[rewardCnt-1,rewardOrder];
					_todayRewardText.Text = string.Format(desc.TodayReward[0],(reward.rewardCoin));
					rewardOrder++;

					_dailyResult._coin.Hide(false);
					// The coin takes the last column of its row; with rewardCnt 2 that is
					// (400,-408,-1).
					_dailyResult._coin.transform.localPosition = _dailyResult._posTodayReward[rewardCnt-1,rewardCnt-1];
					_dailyResult.coinCount = (reward.rewardCoin).ToString();
				}

				foreach (long itemType in reward.rewardItems)
				{
					Debug.Log("item type = " + itemType);

					// Unmapped item types return -1 and are skipped without taking a slot.
					int itemIndex = GetRushItemIndex((ItemType)itemType);

					if(itemIndex != -1)
					{
						// Frame 0 of the today sprites is the coin, so items are shifted by one;
						// the result sprites below use itemIndex directly.
						_todayReward[rewardOrder].PlayAnim(itemIndex+1); 
						_todayReward[rewardOrder].Hide(false);
						_todayReward[rewardOrder].transform.localPosition = _posTodayReward[rewardCnt-1,rewardOrder];

						_todayRewardText.Text += "\n";
						_todayRewardText.Text += desc.TodayReward[itemIndex+1];

						// The item's position among items only, skipping the coin's slot.
						int itemSeq = (reward.rewardCoin > 0)?(rewardOrder-1):rewardOrder;
						rewardOrder++;

						_dailyResult._item[itemSeq].gameObject.active = true;
						_dailyResult._item[itemSeq].Hide(false);
						_dailyResult._item[itemSeq].PlayAnim(itemIndex);
						// The column is read after rewardOrder is incremented. With a coin and two
						// items, the items land in columns 1 and 0 and the coin in column 2.
						_dailyResult._item[itemSeq].transform.localPosition = _dailyResult._posTodayReward[rewardCnt-1,rewardCnt-rewardOrder];
						// The item is configured while active, then left inactive until the close
						// button activates the whole result panel.
						_dailyResult._item[itemSeq].gameObject.active = false;
					}
				}
			}
			else if(reward.bRewarded)
			{
				int rewardOrder = 0;
				// Past days show at most the coin and one item.
				rewardCnt = ((reward.rewardCoin>0)?1:0) + ((reward.rewardItems.Count>0)?1:0);

				// Past stamps use background frame 2 and hide the lid.
				_stampStateBack[stampIndex].PlayAnim(2);
				_stampState[stampIndex].Hide(true);
				if(reward.rewardCoin > 0)	//코인 개수
				{
					_rewardCoin[stampIndex].Hide(false);
					SpriteText rewardCount = _rewardCoin[stampIndex].transform.FindChild("reward_count").GetComponent<SpriteText>();
					rewardCount.Text = "*"+reward.rewardCoin.ToString();
					rewardCount.Hide(false);
					_rewardCoin[stampIndex].transform.localPosition = _posReward[rewardCnt-1,rewardOrder];
					rewardOrder++;
				}
				else
				{
					_rewardCoin[stampIndex].Hide(true);
				}
				// Past days only show their first item, if they have one.
				int itemIndex = -1;
				if(reward.rewardItems.Count > 0)
				{
					Debug.Log("reward.rewardItems[0] = " + reward.rewardItems[0]);
					itemIndex = GetRushItemIndex((ItemType)reward.rewardItems[0]);
				}

				if(itemIndex != -1)
				{
					_rewardItem_01[stampIndex].PlayAnim(itemIndex); 
					_rewardItem_01[stampIndex].Hide(false);
					_rewardItem_01[stampIndex].transform.localPosition = _posReward[rewardCnt-1,rewardOrder];
				}
			}
			else
			{
				// Unstamped days use frame 0 with the lid visible.
				_stampStateBack[stampIndex].PlayAnim(0);
				_stampState[stampIndex].PlayAnim(0);
				_stampState[stampIndex].Hide(false);
			}
		}
	}

	void InitReward()
	{
		_todayRewardText.Text = string.Empty;

		for (int i = 0; i < _todayReward.Length; i++)
		{
			_todayReward[i].Hide(true);
		}

		for (int i = 0; i < _rewardCoin.Length; i++)
		{
			_rewardCoin[i].Hide(true);
			_rewardCoin[i].transform.FindChild("reward_count").GetComponent<SpriteText>().Hide(true);
		}

		for (int i = 0; i < _rewardItem_01.Length; i++)
		{
			_rewardItem_01[i].Hide(true);
		}

		_dailyResult.InitResult();
	}

	/// <summary>
	/// Maps five item types to 0 to 4, and anything else to -1.
	/// </summary>
	int GetRushItemIndex(ItemType item)
	{
		switch ( item )
		{
		case ItemType.IT_COLOR_PANG			: return 0;
		case ItemType.IT_TIME_PLUS				: return 1;
		case ItemType.IT_ALL_SHOT					: return 2;
		case ItemType.IT_HOLIC_MODE				: return 3;
		case ItemType.IT_SUPER_CHANGE			: return 4;
		}
		return -1;
	}

	/// <summary>
	/// Puts the result panel under this popup and activates it at a fixed local offset.
	/// </summary>
	private void OnDailyStampCloseButtonClicked()
	{
		if(_dailyResult)
		{
			_dailyResult.gameObject.SetActiveRecursively(true);
			_dailyResult.transform.parent = transform;
			_dailyResult.transform.localPosition = new Vector3(-320,480,-10);	//일단 멀리 보냄
		}

		Speaker.instance.Play( SoundTags.GoodSpin );
	}

	/// <summary>
	/// Detaches both panels back to the lobby popup root and deactivates them before switching the
	/// lobby to Main and requesting rankings.
	/// </summary>
	private void OnCloseResultButtonClicked()
	{
		_dailyResult.gameObject.transform.parent = LobbyControl.instance._popups;
		_dailyResult.gameObject.SetActiveRecursively(false);
		transform.parent = LobbyControl.instance._popups;
		gameObject.SetActiveRecursively(false);
		LobbyControl.instance.SetState(LobbyState.Main);
		LobbyControl.instance.RequestRanking();
		Speaker.instance.Play(SoundTags.Button);
	}
}
