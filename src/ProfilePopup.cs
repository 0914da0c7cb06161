/*
 * Shows the player's own profile popup and drives its fairy shop. SetInfo fills the labels and
 * stores the sale flag, limited price and bean bonus from a profile response, and CreateFairyList
 * then builds one list item holding limited-edition rows followed by regular rows; CreateFairyList
 * reads the sale flag SetInfo stored, so SetInfo runs first. Buy and upgrade requests are kept in
 * the `message` delegate, and SendMessage resends it every 3 seconds until a reply handler,
 * ReceiveMessage or ClosePopup clears it. A separate once-a-minute ResetTimer counts down the
 * limited sale, and the portrait downloads while the popup is enabled.
 */
using UnityEngine;
using System;

public class ProfilePopup : MonoBehaviour
{
    /// <summary>
    /// Pending request that SendMessage fires on each tick; null means nothing is waiting for a
    /// server reply.
    /// </summary>
    private System.Action message { get; set; }

	public Sprite			_profile;
	public DynamicText      _nickname;
	public SpriteText       _bestScore;
	public Counter			_beanBonus;
	public GameObject		_beanBonusEff;

	public UIScrollList		_fairyList;
	public FairyGroupListItem _fairyGroupItem;
	public Fairys			_myFairy;
	public SpriteText		_rubyCount;
	public SpriteText		_coinCount;

	//limitedSale
	public SpriteText		_limitedSaleGauid;
	public PackedSprite		_limitedSale;
	public GameObject 		_defaultFrame;
	public PackedSprite		_limitedFrame;

	/// <summary>
	/// Target value for the bean bonus counter; buy and upgrade replies update it, but the label
	/// only moves when ShowBonusScoreEff counts up to it.
	/// </summary>
	private int				_beanBonusScore;
	public PurchaseFairyPopup 	_purchasePopup;
	public FairyUpgradePopup    _upgradePopup;
	public LimitedEditionRewardPopup 	_rewardPopup;

	private bool			_isFairySale = false;
	private int				_limitedFairyPrice = 0;
	private int				_limitedBeanBonus = 0;

	/// <summary>
	/// Fairies in one group (a row) of the fairy list.
	/// </summary>
	public static int		FAIRY_GROUP_CNT = 4;

	public PackedSprite		_topBtnAni;

	public Texture2D		_defaultTexture;

	
	/// <summary>
	/// Minutes left in the limited sale, set from seconds by RefreshLimitedSale and decremented
	/// once a minute by ResetTimer.
	/// </summary>
	private int _remainingForReset = 0;

	/// <summary>
	/// An empty URL means no portrait, and OnEnable and OnDisable then skip the download and
	/// cancel.
	/// </summary>
	private string _photoUrl = string.Empty;
	
	public int remainingForReset
	{
		get { return _remainingForReset; }
	}
	
	public void SetInfo(XXP_LINEDASH_V6_MyProfileToC info)
	{
		Logger.Log("info.fairyInfo.equipFairyId = " + info.fairyInfo.equipFairyId);
		Logger.Log("info.fairyInfo.ownMaxFairyId = " + info.fairyInfo.ownMaxFairyId);
		Logger.Log("info.fairyInfo.upgradeFairyId = " + info.fairyInfo.upgradeFairyId);
		
		Speaker.instance.Play(SoundTags.ShowBeanBonus);

	    // Dropping the pending request and cancelling both repeating invokes keeps resends or
	    // countdown ticks from an earlier showing from running against the new data.
	    message = null;
	    CancelInvoke("SendMessage");
	    CancelInvoke("ResetTimer");
	    
		// The list is emptied here, so the group that CreateFairyList creates becomes item 0,
		// which every later handler fetches with GetItem(0).
		_fairyList.ClearList(true);

		_rubyCount.Text = LobbyControl.instance.rubies.ToString();
		_coinCount.Text = LobbyControl.instance.coins.ToString();

		_bestScore.Text = info.bestScore.ToString("N0");
		_nickname.Text = info.nick;
		
		_beanBonusScore = (int) info.fairyInfo.bonusBlockPoint;
		_beanBonus.Text = _beanBonusScore.ToString();

		_photoUrl = info.photoURL;
		
		_isFairySale = info.isfairySale;
		
		_limitedFairyPrice = info.cashFairyInfo.price;
		_limitedBeanBonus = info.cashFairyInfo.blockPoint;
		
		// Any purchase confirmation left open from before is closed, so its confirm callback
		// cannot queue a request against the refreshed data.
		_purchasePopup.ClosePopup();
	}

	/// <summary>
	/// Builds the whole fairy list as a single FairyGroupListItem. Limited rows come first and
	/// regular rows after them, then the list scrolls and the equipped fairy's frame is set.
	/// </summary>
	public void CreateFairyList(XXP_LINEDASH_V6_MyProfileToC info)
	{
		_beanBonusEff.animation.Stop();
		_beanBonusEff.SetActive(false);

		_topBtnAni.PlayAnim(0);

		_limitedSale.gameObject.SetActive(info.cashFairyInfo.isOpen);
		if(info.cashFairyInfo.isOpen) {

			// If the server lists more limited fairies than the local Fairys has entries for, the
			// sale badge is hidden and no countdown starts.
			if(_myFairy._limitedfairys.Length < info.cashFairyInfo.cashFairyList.Count) {
				_limitedSale.gameObject.SetActive(false);
				_limitedSale.StopAnim();
			}
			else {
				_limitedSale.PlayAnim(0);
			
				RefreshLimitedSale((int)info.cashFairyInfo.remainSaleSec);
			}
		}
		else {
			_limitedSale.StopAnim();
		}
		
		_myFairy.CreateFairy(info.fairyInfo.equipFairyId, true);

		_myFairy.PlayArms();
		_myFairy.gameObject.SetActive(true);
				
		// One list item holds every row; the buy, upgrade and equip handlers all reach it again
		// through GetItem(0).
		FairyGroupListItem group = _fairyList.CreateItem(_fairyGroupItem.gameObject) as FairyGroupListItem;
		group.InitValue();
				
		Logger.Log("info.cashFairyInfo.cashFairyList = " + info.cashFairyInfo.cashFairyList.Count);
		
		// Integer division drops a partial row: 10 limited entries give 2 rows of 4, and the last
		// 2 are not shown.
		int limitedGroupCnt = _myFairy._limitedfairys.Length / FAIRY_GROUP_CNT;
		for (int i = 0; i < limitedGroupCnt; i++)
		{
			group.AddLimitedFairyGroup(i, limitedGroupCnt);

			// The reserved count restarts for each row, so the row background opens only when all
			// 4 cells of that row are reserved.
			int nLimitedFairyGroupCount = 0;
			for (int j = 0; j < FAIRY_GROUP_CNT; j++)
			{
				// Cells past the end of the server's list are left as InitValue set them.
				if(i * FAIRY_GROUP_CNT + j < info.cashFairyInfo.cashFairyList.Count) {
					XXP_RENVIMEX_V5_CashFairyInfo feriyInfo = info.cashFairyInfo.cashFairyList[i * FAIRY_GROUP_CNT + j];
					
					group.SetLimitedFairyGroup(i, j, feriyInfo, info.fairyInfo.equipFairyId); 
					if(feriyInfo.isReserved) {
						nLimitedFairyGroupCount++;
					}
						
					if(nLimitedFairyGroupCount == FAIRY_GROUP_CNT) {
						group.OpenLimitedFairyBG(i);
					}
				}
			}
		}

		int groupCnt = _myFairy._fairys.Length / FAIRY_GROUP_CNT;
		for (int i = 0; i < groupCnt; i++)
		{
			group.AddFairyGroup(i, groupCnt, (int)info.fairyInfo.ownLimitFairyCounts, _myFairy._fairys.Length);

			for (int j = 0; j < FAIRY_GROUP_CNT; j++)
			{
				// Odd rows are filled right to left, so fairy order snakes. In row 1, fairy 4 (j
				// 0) goes to slot 3 and fairy 7 goes to slot 0.
				int index = i % 2 == 1 ? FAIRY_GROUP_CNT-1-j : j;
				group.SetFairyGroup(i, index, i * FAIRY_GROUP_CNT + j, info.fairyInfo, _isFairySale);
			}
		}

		group.ScanChildren();
		_fairyList.RepositionItems();

		if(info.cashFairyInfo.isOpen) {
			_fairyList.ScrollListTo(0.0f);
		}
		else {
			// The target row is the one holding the fairy being upgraded, or the highest owned
			// fairy when upgradeFairyId is -1. Example: ownMaxFairyId 9 with 2 limited rows gives
			// row 9/4 = 2, so curline is 4.
			int centerID = info.fairyInfo.upgradeFairyId == -1 ? info.fairyInfo.ownMaxFairyId / FAIRY_GROUP_CNT : info.fairyInfo.upgradeFairyId / FAIRY_GROUP_CNT;
			SetScrollPos(centerID + limitedGroupCnt, groupCnt + limitedGroupCnt);
		}
		
		SetLimitedFrame(info.fairyInfo.equipFairyId);
	}

	/// <summary>
	/// Shows the limited frame animation for the group that isCompleteLimitedEdition reports for
	/// the equipped fairy, or the default frame otherwise. Nothing changes if the list has no item
	/// 0.
	/// </summary>
	private void SetLimitedFrame(int fairyID)
	{
		int groupIndex = -1;
		FairyGroupListItem group = _fairyList.GetItem(0) as FairyGroupListItem;
		if (group)
		{
			if(group.isCompleteLimitedEdition(fairyID, out groupIndex)) {
				_defaultFrame.SetActive(false);
				_limitedFrame.PlayAnim(groupIndex);
				_limitedFrame.gameObject.SetActive(true);
			}
			else {
				_defaultFrame.SetActive(true);
				_limitedFrame.gameObject.SetActive(false);
			}
		}
	}
	
	private void SetScrollPos(int curline, int maxline)
	{
		// One row's height as a fraction of the scrollable distance. Example: content 1000,
		// viewable 400 and maxline 9 give 1000 / 10 / 600 ≈ 0.167.
		float oneScrollContentHeight = _fairyList.ContentExtents / (maxline + 1.0f) / (_fairyList.ContentExtents - _fairyList.viewableArea.y);
		
		// Scrolling to the line before the target keeps one row visible above it; the lower bound
		// stops row 0 from going negative. With curline 4 and the example above, this gives 3 ×
		// 0.167 = 0.5.
		curline = Mathf.Clamp(curline - 1, 0, curline);
		
		_fairyList.ScrollListTo(Mathf.Clamp(oneScrollContentHeight * curline, 0.0f, 1.0f));
	}
	
	/// <summary>
	/// Downloads the player's own portrait into the _profile sprite, keyed by the signed-in user
	/// number.
	/// </summary>
	public void OnEnable()
	{
		if(_photoUrl == string.Empty) {
			return;
		}
		
		PortraitLoader.instance.Download(_profile, _photoUrl, Caramel.instance.user._number);
	}
	
	/// <summary>
	/// Only in play mode: cancels any pending portrait download and puts the default texture back.
	/// </summary>
	public void OnDisable()
	{
		if (Application.isPlaying)
		{
			if(_photoUrl == string.Empty) {
				return;
			}

			if (PortraitLoader.instance)
			{
				PortraitLoader.instance.CancelDownload(_photoUrl, Caramel.instance.user._number);
			}

			SetDefaultTexture();
		}
	}
	
	private void SetDefaultTexture()
	{
		// Only a main texture with an empty name is destroyed and replaced; a named texture stays
		// on the material.
		if (_profile)
		{
			Texture texture = _profile.renderer.material.mainTexture;

			if (texture && texture.name.Length == 0)
			{
				Destroy(texture);

				if (_defaultTexture)
				{
					_profile.renderer.material.mainTexture = _defaultTexture;
				}
			}
		}
	}

    /// <summary>
    /// Stops the resend loop without touching the UI or the sale countdown.
    /// </summary>
    public void ReceiveMessage()
    {
        message = null;
        CancelInvoke("SendMessage");
    }

	/// <summary>
	/// Handles the buy reply. Resending stops whatever the result, and the upgrade popup opens only
	/// when errCode is 0.
	/// </summary>
	public void SetBuyLimitedFairy(XXP_LINEDASH_V5_BuyFairyInShopToC info)
	{
        message = null;
        CancelInvoke("SendMessage");
        		
		_rubyCount.Text = LobbyControl.instance.rubies.ToString();
		
		if(info.errCode == 0)
		{
			// The popup is parented first so the local position that follows is relative to this
			// popup.
			_upgradePopup.transform.parent = this.gameObject.transform;
			_upgradePopup.transform.localPosition = new Vector3(320f, 480f, -50f);
			_upgradePopup.gameObject.SetActive (true);
			_upgradePopup.UpgradeFairy(info.myFairyInfo, (int)info.buyFairyId);
		}
		
		// The bonus score and the list are updated even when errCode is not 0.
		_beanBonusScore = (int) info.myFairyInfo.bonusBlockPoint;
		FairyGroupListItem group = _fairyList.GetItem(0) as FairyGroupListItem;
		if (group)
		{
			group.BuyFairy((int)info.buyFairyId);
			group.ScanChildren();
		}
		_fairyList.RepositionItems();
	}
	
	/// <summary>
	/// Handles the upgrade reply the same way as a buy. The coin label is refreshed, and the popup
	/// shows the new ownMaxFairyId.
	/// </summary>
	public void SetUpgradeFairy(XXP_RENVIMEX_V5_UpgradeFairyToC info)
	{
        message = null;
        CancelInvoke("SendMessage");
        
		Logger.Log("info.coin = " + info.coin);
		_coinCount.Text = LobbyControl.instance.coins.ToString();
		
		if(info.errCode == 0)
		{
			_upgradePopup.transform.parent = this.gameObject.transform;
			_upgradePopup.transform.localPosition = new Vector3(320f, 480f, -50f);
			_upgradePopup.gameObject.SetActive (true);
			_upgradePopup.UpgradeFairy(info.fairyInfo, info.fairyInfo.ownMaxFairyId);
		}
		
		_beanBonusScore = (int) info.fairyInfo.bonusBlockPoint;
		FairyGroupListItem group = _fairyList.GetItem(0) as FairyGroupListItem;
		if (group)
		{
			group.UpgradeFairy(info.fairyInfo);
			group.ScanChildren();
		}
		_fairyList.RepositionItems();
	}

	/// <summary>
	/// Rebuilds the displayed fairy, marks it equipped in the list and picks the frame; the resend
	/// loop is left as it is.
	/// </summary>
	public void SetEquipFairy(XXP_RENVIMEX_V5_EquipFairyToC info)
	{
		_myFairy.CreateFairy((int)info.equipFairyId, true);
		_myFairy.PlayArms();
		_myFairy.gameObject.SetActive(true);

		FairyGroupListItem group = _fairyList.GetItem(0) as FairyGroupListItem;
		if (group)
		{
			group.EquipFairy((int)info.equipFairyId);
			_fairyList.RepositionItems();
		}

		SetLimitedFrame((int)info.equipFairyId);
    }

	/// <summary>
	/// The request is queued only when the purchase popup is confirmed. A second confirm replaces
	/// the pending delegate instead of starting another loop.
	/// </summary>
	public void RequestBuyLimitedFairy(int fairyindex)
	{
        Logger.Log("RequestBuyLimitedFairy fairyindex = " + fairyindex);
        
		_purchasePopup.ShowPopup(_limitedFairyPrice, _limitedBeanBonus, 
			                     ()=>
                                    {
                                        message = ()=>{SendBuyLimitedFairy(fairyindex);};
                                        if (!this.IsInvoking(new Extensions.Method(SendMessage)))
                                        {
                                            // A delay of 0 sends the request at once; it then
                                            // repeats every 3 seconds until a reply clears it.
                                            this.InvokeRepeating(new Extensions.Method(SendMessage), 0.0f, 3.0f);
                                        }
		                         	}
								);
	}
	
	void SendBuyLimitedFairy(int fairyindex)
    {
        Logger.Log("SendBuyLimitedFairy fairyindex = " + fairyindex);

        CaramelBehaviour.LobbyRelay(
            CaramelBehaviour.MakeMessage(typeof(XXP_RENVIMEX_V5_BuyFairyInShopToS), "userNo", (long)Caramel.instance.user._number, "fairyId", (uint)fairyindex)
        );
	}

	/// <summary>
	/// Unlike a buy, an upgrade starts the resend loop at once, with no confirmation popup.
	/// </summary>
	public void RequestUpgradeFairy(int fairyindex)
	{
        Logger.Log("RequestUpgradeFairy");
        
        message = ()=>{SendUpgradeFairy(fairyindex);};
        if (!this.IsInvoking(new Extensions.Method(SendMessage)))
        {
            this.InvokeRepeating(new Extensions.Method(SendMessage), 0.0f, 3.0f);
        }
	}
	
	void SendUpgradeFairy(int fairyindex)
    {
        Logger.Log("SendUpgradeFairy fairyindex = " + fairyindex);
        
        CaramelBehaviour.LobbyRelay(
            CaramelBehaviour.MakeMessage(typeof(XXP_RENVIMEX_V5_UpgradeFairyToS), "userNo", (long)Caramel.instance.user._number, "fairyId", fairyindex)
        );
	}

    /// <summary>
    /// While no lobby is joined, each tick retries the connection instead of sending. The request
    /// stays pending and goes out on a later tick.
    /// </summary>
    void SendMessage()
    {
        if (Caramel.instance.joinedLobby == null)
        {
            CaramelBehaviour.RetryConnect();
        }
        else if (message != null)
        {
            message();
        }
    }

	/// <summary>
	/// Stops resending and the sale countdown, hides the bonus effect and empties the list.
	/// </summary>
	public void ClosePopup()
	{
	    message = null;
	    CancelInvoke("SendMessage");
	    CancelInvoke("ResetTimer");
		_beanBonusEff.animation.Stop();
		_beanBonusEff.SetActive(false);

		_fairyList.ClearList(true);
	}
	
	void OnHelpButtonClicked()
	{
		Speaker.instance.Play(SoundTags.PopupOpen);
		Caramel.instance.controller.LaunchWeb("HELP", desc.MiniBeanGuideUrl);
	}
	
	/// <summary>
	/// Hides the effect again when its animation ends. The counter starts from the number now
	/// shown, which SetInfo writes without separators, so it counts from the old value up to
	/// _beanBonusScore.
	/// </summary>
	public void ShowBonusScoreEff()
	{
		_beanBonusEff.SetActive(true);
		_beanBonusEff.animation.Play();
		StartCoroutine(Stage.TrackPlaying(_beanBonusEff.animation, () =>
		{
			_beanBonusEff.animation.Stop();
			_beanBonusEff.SetActive(false);
		}));
		
		_beanBonus.Count(Convert.ToInt32(_beanBonus.Text), _beanBonusScore, 0.3f, 0.2f);
	}

	private void RefreshLimitedSale(int nTime)
	{
		Logger.Log("RefreshLimitedSale nTime = " + nTime);
		
		// Seconds are truncated to whole minutes: 3725 s gives 62.
		_remainingForReset = (nTime / 60);
		
		// The minute ticker starts only once; later refreshes just reset the minute count.
		if (!IsInvoking("ResetTimer"))
		{
			InvokeRepeating("ResetTimer", 60.0f, 60.0f);
		}
		
		TimeSpan ts = TimeSpan.FromSeconds(nTime);
		// Days and hours are shown for a day or more, otherwise hours and minutes: 90061 s shows 1
		// day 1 hour, and 3725 s shows 1 hour 2 minutes.
		if(ts.Days > 0) {
			string sTemp = string.Format(desc.WeeklyResetTime_DayHour, ts.Days.ToString(), ts.Hours.ToString());
			_limitedSaleGauid.Text = sTemp;
		}
		else {
			string sTemp = string.Format(desc.WeeklyResetTime_HourMinute, ts.Hours.ToString(), ts.Minutes.ToString());
			_limitedSaleGauid.Text = sTemp;
		}
	}
	
	private void ResetTimer()
	{
		// The decrement comes first, so 62 becomes 61 and shows 1 hour 1 minute. At 0 the ticker
		// cancels itself after showing zero, and values below 0 change nothing.
		if(--_remainingForReset >= 0)
		{
			if(_remainingForReset == 0)
				CancelInvoke("ResetTimer");
			
			TimeSpan ts = TimeSpan.FromMinutes(_remainingForReset);
			if(ts.Days > 0) {
				string sTemp = string.Format(desc.WeeklyResetTime_DayHour, ts.Days.ToString(), ts.Hours.ToString());
				_limitedSaleGauid.Text = sTemp;
			}
			else {
				string sTemp = string.Format(desc.WeeklyResetTime_HourMinute, ts.Hours.ToString(), ts.Minutes.ToString());
				_limitedSaleGauid.Text = sTemp;
			}
		}
	}
	
	private void OnTopButtonClicked()
	{
		Logger.Log("OnTopButtonClicked");
		_fairyList.ScrollToItem(0, 0.3f);
	}
	
	/// <summary>
	/// After the lobby opens the shop, the shop's close button is pointed at this popup so its
	/// method runs here instead of on LobbyControl.
	/// </summary>
	private void OnRubyPlusButtonClicked()
	{
		LobbyControl.instance.OnRubyPlusButtonClicked();
		
		Transform shopRoot = LobbyControl.instance._shop.gameObject.transform;
		Transform closeButton = shopRoot.FindChild("close_button");
		if (closeButton)
		{
			closeButton.GetComponent<UIButton>().scriptWithMethodToInvoke = this;
		}
	}
	
	/// <summary>
	/// Points the shop's close button back at LobbyControl, then reopens this popup through the
	/// lobby.
	/// </summary>
	private void OnCloseShopButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Button);
		
		Transform shopRoot = LobbyControl.instance._shop.gameObject.transform;
		Transform closeButton = shopRoot.FindChild("close_button");
		if (closeButton)
		{
			closeButton.GetComponent<UIButton>().scriptWithMethodToInvoke = LobbyControl.instance;
		}
		LobbyControl.instance.OnMiniBeanButtonClicked();
	}

	/// <summary>
	/// Opens the reward popup, parented under this popup, only when the fairy completes a
	/// limited-edition group.
	/// </summary>
	public void CheckLimitedEditionReward(int fairyID)
	{
		int groupIndex = -1;
				
		FairyGroupListItem group = _fairyList.GetItem(0) as FairyGroupListItem;
		if (group && group.isCompleteLimitedEdition(fairyID, out groupIndex))
		{
			_rewardPopup.gameObject.transform.parent = this.gameObject.transform;
			_rewardPopup.gameObject.transform.localPosition = new Vector3(0f, 17f, -20f);
		    _rewardPopup.gameObject.SetActive(true);
    
		    _rewardPopup.ShowRewardPopup(groupIndex);
        }
	}
	
}
