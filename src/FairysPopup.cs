/*
 * Runs the popup where the player views, buys, upgrades and equips fairies, split into a
 * limited-edition section above a normal section in one scroll list. SetInfo must run before
 * CreateFairyList, since it clears the list and stores the sale flag and prices that list building
 * and purchases read. Buy and upgrade requests are stored in the message delegate and resent every
 * three seconds by SendMessage until a response handler clears it. Update compares the scroll
 * position with a threshold computed at build time to switch between the two edition headers. A
 * minute timer counts down the limited sale text.
 */
using System;
using UnityEngine;
using static Logger;
using XDR;

public class FairysPopup : MonoBehaviour
{
    /// <summary>
    /// Pending server request. SendMessage resends it while set, and every response handler sets it
    /// back to null to end the retries.
    /// </summary>
    private Action message
    {
        get;
        set; 
    }
    private string _photoUrl = string.Empty;
    public Sprite _profile;
    public DynamicText _nickname;
    public SpriteText _bestScore;
    public Counter _beanBonus;
    public GameObject _beanBonusEff;
    public UIScrollList _fairyList;
    public FairyGroupListItem _fairyGroupItem;
    public Fairys _myFairy;
    public SpriteText _rubyCount;
    public SpriteText _coinCount;
    public SpriteText _limitedSaleGauid;
    public PackedSprite _limitedSale;
    public GameObject _defaultFrame;
    public PackedSprite _limitedFrame;
    public PurchaseFairyPopup _purchasePopup;
    public FairyUpgradePopup _upgradePopup;
    public LimitedEditionRewardPopup _rewardPopup;
    public PackedSprite _topBtnAni;
    public GameObject _limitedEdition;
    public GameObject _normalEdition;

    public Texture2D _defaultTexture;

    /// <summary>
    /// Fairies per row. Every group, row index and scroll line below is derived by dividing by this
    /// value.
    /// </summary>
    public static int FAIRY_GROUP_CNT = 4;

    private int _beanBonusScore;
    private bool _isFairySale;
    private int _limitedFairyPrice;
    private int _limitedBeanBonus;

    /// <summary>
    /// Scroll fraction, from 0 to 1, at which the normal section begins. CalcEditionScrollPos sets
    /// it and SetEdition reads it.
    /// </summary>
    private float _normalEditionPos;

    /// <summary>
    /// Minutes left in the limited sale, counted down once a minute by ResetTimer.
    /// </summary>
    private int _remainingForReset;
    public int remainingForReset
    {
        get { return _remainingForReset; }
    }

    void Update()
    {
        SetEdition();
    }

    private void SetEdition()
    {
        // Positions above the threshold lie in the limited rows. The activeSelf checks mean
        // SetActive and logging happen only when the section changes, not on every frame.
        if (_fairyList.ScrollPosition < _normalEditionPos)
        {
            if (!_limitedEdition.activeSelf)
            {
                Log.Invoke("SetEdition");
                _limitedEdition.SetActive(true);
                _normalEdition.SetActive(false);
            }
        }
        else
        {
            if (!_normalEdition.activeSelf)
            {
                Log.Invoke("SetEdition");
                _limitedEdition.SetActive(false);
                _normalEdition.SetActive(true);
            }
        }
    }

    public void SetInfo(XXP_LINEDASH_V6_MyProfileToC info)
    {
        Log.Invoke("info.fairyInfo.equipFairyId = " + info.fairyInfo.equipFairyId);
        Log.Invoke("info.fairyInfo.ownMaxFairyId = " + info.fairyInfo.ownMaxFairyId);
        Log.Invoke("info.fairyInfo.upgradeFairyId = " + info.fairyInfo.upgradeFairyId);

        Speaker.instance.Play(SoundTags.ShowBeanBonus);

        // Drops any retry left from an earlier session so an old request is not resent against
        // fresh data.
        message = null;
        CancelInvoke("SendMessage");
        CancelInvoke("ResetTimer");

        _fairyList.ClearList(true);

        _rubyCount.Text = LobbyControl.instance.rubies.ToString();
        _coinCount.Text = LobbyControl.instance.coins.ToString();
        
        // The "N0" format adds group separators, but the bean bonus is written as a plain integer
        // because ShowBonusScoreEff parses it back with Convert.ToInt32.
        _bestScore.Text = info.bestScore.ToString("N0");
        _nickname.Text = info.nick;
        _beanBonusScore = (int)info.fairyInfo.bonusBlockPoint;
        _beanBonus.Text = _beanBonusScore.ToString();

        _photoUrl = info.photoURL;

        _isFairySale = info.isfairySale;
        _limitedFairyPrice = info.cashFairyInfo.price;
        _limitedBeanBonus = info.cashFairyInfo.blockPoint;

        _purchasePopup.ClosePopup();
    }

    /// <summary>
    /// Builds one list item, at index 0, that holds every row. Limited rows come first, then normal
    /// rows. It then scrolls to a starting row and sets the frame and header state.
    /// </summary>
    public void CreateFairyList(XXP_LINEDASH_V6_MyProfileToC info)
    {
        _beanBonusEff.animation.Stop();
        _beanBonusEff.SetActive(false);
        _topBtnAni.PlayAnim(0);

        _limitedEdition.SetActive(false);
        _normalEdition.SetActive(false);

        _limitedSale.gameObject.SetActive(info.cashFairyInfo.isOpen);
        if (info.cashFairyInfo.isOpen)
        {
            // If the server lists more limited fairies than exist locally, the sale banner is
            // hidden. Example: a local count of 8 against a server count of 12 hides it.
            if (_myFairy._limitedfairys.Length < info.cashFairyInfo.cashFairyList.Count) {
                _limitedSale.gameObject.SetActive(false);
                _limitedSale.StopAnim();
            } else {
                _limitedSale.PlayAnim(0);
                RefreshLimitedSale((int)info.cashFairyInfo.remainSaleSec);
            }
        } else {
            _limitedSale.StopAnim();
        }

        _myFairy.CreateFairy(info.fairyInfo.equipFairyId, true);
        _myFairy.PlayArms();
        _myFairy.gameObject.SetActive(true);

        FairyGroupListItem item = _fairyList.CreateItem(_fairyGroupItem.gameObject) as FairyGroupListItem;
        item.InitValue();

        Log.Invoke("info.cashFairyInfo.cashFairyList = " + info.cashFairyInfo.cashFairyList.Count);

        // Both counts use integer division, so a partial last row is dropped. Only rows below both
        // counts are built: with 8 local and 12 server entries, itemWnd is 3 but only rows 0 and 1
        // are added.
        int limitWnd = _myFairy._limitedfairys.Length / FAIRY_GROUP_CNT;
        int itemWnd = info.cashFairyInfo.cashFairyList.Count / FAIRY_GROUP_CNT;

        for (int i = 0; i < itemWnd; i++)
        {
            if (i < limitWnd)
            {
                item.AddLimitedFairyGroup(i, limitWnd);
                int openCnt = 0;

                for (int j = 0; j < FAIRY_GROUP_CNT; j++)
                {
                    if ((i * FAIRY_GROUP_CNT + j) < info.cashFairyInfo.cashFairyList.Count)
                    {
                        XXP_RENVIMEX_V5_CashFairyInfo v5 = info.cashFairyInfo.cashFairyList[(i * FAIRY_GROUP_CNT + j)];
                        item.SetLimitedFairyGroup(i, j, v5, info.fairyInfo.equipFairyId);

                        // The row background opens only once all four entries in that row are
                        // reserved.
                        if (v5.isReserved)
                            openCnt++;
                        if (openCnt == FAIRY_GROUP_CNT)
                            item.OpenLimitedFairyBG(i);
                    }
                }
            }
        }

        int fairWnd = _myFairy._fairys.Length / FAIRY_GROUP_CNT;
        for (int i = 0; i < fairWnd; i++)
        {
            item.AddFairyGroup(i, fairWnd, (int)info.fairyInfo.ownLimitFairyCounts, _myFairy._fairys.Length);
            for (int j = 0; j < FAIRY_GROUP_CNT; j++)
            {
                // Odd rows fill right to left, in a zigzag. Example: row 1, j = 0 gives slot k = 3
                // and fairy index 4.
                int k = i % 2 == 1 ? FAIRY_GROUP_CNT - j - 1 : j;
                item.SetFairyGroup(i, k, i * FAIRY_GROUP_CNT + j, info.fairyInfo, _isFairySale);
            }
        }

        item.ScanChildren();
        _fairyList.RepositionItems();

        // pos is the number of limited rows actually built, the smaller of the two counts, so it
        // is also the line index of the first normal row.
        int pos = itemWnd > limitWnd ? limitWnd : itemWnd;
        if (info.cashFairyInfo.isOpen)
        {
            // While the sale is open, the list starts at the first normal row and leaves the
            // limited rows just above it.
            SetScrollPos(pos, fairWnd + pos);
        }
        else
        {
            int cur = info.fairyInfo.upgradeFairyId == -1 ? info.fairyInfo.ownMaxFairyId : info.fairyInfo.upgradeFairyId;
            SetScrollPos(cur / FAIRY_GROUP_CNT + pos, fairWnd + pos);
        }

        SetLimitedFrame(info.fairyInfo.equipFairyId);
        CalcEditionScrollPos(pos, fairWnd + pos);
        SetEdition();
    }

    /// <summary>
    /// Shows the animated limited frame, using the frame index from the list item, when the
    /// equipped fairy completes a limited edition. Otherwise it shows the default frame. It does
    /// nothing before the list item exists.
    /// </summary>
    private void SetLimitedFrame(int fairyID)
    {
        int frameidx = -1;
        FairyGroupListItem item = _fairyList.GetItem(0) as FairyGroupListItem;
        if (item) {
            if (item.isCompleteLimitedEdition(fairyID, out frameidx)) {
                _defaultFrame.SetActive(false);
                _limitedFrame.gameObject.SetActive(true);
                _limitedFrame.PlayAnim(frameidx);
            } else {
                _defaultFrame.SetActive(true);
                _limitedFrame.gameObject.SetActive(false);
            }
        }
    }

    private void SetScrollPos(int curline, int maxline)
    {
        // One line's height divided by the scrollable length gives the scroll fraction per line.
        // Example: extents 600, 6 lines and a viewable height of 300 give 100 / 300 ≈ 0.333 per
        // line.
        float ypos = _fairyList.ContentExtents / (maxline + 1) / (_fairyList.ContentExtents - _fairyList.viewableArea.y);
        curline = Mathf.Clamp(curline - 1, 0, curline);
        _fairyList.ScrollListTo(Mathf.Clamp(ypos * curline, 0, 1.0f));
    }

    private void CalcEditionScrollPos(int normalline, int maxline)
    {
        float ypos = _fairyList.ContentExtents / (maxline + 1) / (_fairyList.ContentExtents - _fairyList.viewableArea.y);
        // Unlike SetScrollPos, there is no one-line offset here, so the threshold is the exact
        // start of the first normal row.
        _normalEditionPos = Mathf.Clamp(ypos * normalline, 0, 1.0f);
    }

    public void OnEnable()
    {
        // No download happens until SetInfo has stored a photo URL.
        if (_photoUrl == string.Empty)
            return;
        PortraitLoader.instance.Download(_profile, _photoUrl, (long)Caramel.instance.user._number);
    }

    public void OnDisable()
    {
        // Unity also calls OnDisable outside play mode, where the singletons used below are not
        // set up.
        if (!Application.isPlaying)
        {
            return;
        }

        if (_photoUrl == string.Empty)
            return;
        
        if (PortraitLoader.instance)
            PortraitLoader.instance.CancelDownload(_photoUrl, (long)Caramel.instance.user._number);

        SetDefaultTexture();
    }

    private void SetDefaultTexture()
    {
        if (_profile)
        {
            Texture texture = _profile.renderer.material.mainTexture;
            // Only textures with an empty name are destroyed, then replaced with _defaultTexture.
            // Named textures stay on the material.
            if (texture && texture.name.Length == 0)
            {
                Destroy(texture);
                if (_defaultTexture) {
                    _profile.renderer.material.mainTexture = _defaultTexture;
                }
            }
        }
    }

    /// <summary>
    /// Lets another handler acknowledge the server response and stop the retries without touching
    /// the popup state.
    /// </summary>
    public void ReceiveMessage()
    {
        message = null;
        CancelInvoke("SendMessage");
    }

    public void SetBuyLimitedFairy(XXP_LINEDASH_V5_BuyFairyInShopToC info)
    {
        message = null;
        CancelInvoke("SendMessage");

        _rubyCount.Text = LobbyControl.instance.rubies.ToString();

        // The upgrade popup is shown only on success, but the ruby count, bonus score, list item
        // and frame below are refreshed for any error code.
        if (info.errCode == 0)
        {
            _upgradePopup.transform.parent = gameObject.transform;
            _upgradePopup.transform.localPosition = new Vector3(320, 480, -50);
            _upgradePopup.gameObject.SetActive(true);
            _upgradePopup.UpgradeFairy(info.myFairyInfo, (int)info.buyFairyId);
        }

        // Only the stored score changes here; the label keeps the old value until
        // ShowBonusScoreEff counts from it up to this one.
        _beanBonusScore = (int)info.myFairyInfo.bonusBlockPoint;
        FairyGroupListItem item = _fairyList.GetItem(0) as FairyGroupListItem;
        if (item) {
            item.BuyFairy((int)info.buyFairyId);
            item.ScanChildren();
        }

        SetLimitedFrame(info.myFairyInfo.equipFairyId);
        _fairyList.RepositionItems();
    }

    public void SetUpgradeFairy(XXP_RENVIMEX_V5_UpgradeFairyToC info)
    {
        message = null;
        CancelInvoke("SendMessage");

        Log.Invoke("info.coin = " + info.coin);

        _coinCount.Text = LobbyControl.instance.coins.ToString();

        if (info.errCode == 0)
        {
            _upgradePopup.transform.parent = gameObject.transform;
            _upgradePopup.transform.localPosition = new Vector3(320, 480, -50);
            _upgradePopup.gameObject.SetActive(true);
            _upgradePopup.UpgradeFairy(info.fairyInfo, info.fairyInfo.ownMaxFairyId);
        }

        _beanBonusScore = (int)info.fairyInfo.bonusBlockPoint;
        FairyGroupListItem item = _fairyList.GetItem(0) as FairyGroupListItem;
        if (item) {
            item.UpgradeFairy(info.fairyInfo);
            item.ScanChildren();
        }

        _fairyList.RepositionItems();
    }

    public void SetEquipFairy(XXP_RENVIMEX_V5_EquipFairyToC info)
    {
        _myFairy.CreateFairy((int)info.equipFairyId, true);
        _myFairy.PlayArms();
        _myFairy.gameObject.SetActive(true);
        
        FairyGroupListItem item = _fairyList.GetItem(0) as FairyGroupListItem;
        if (item) {
            item.EquipFairy((int)info.equipFairyId);
            _fairyList.RepositionItems();
        }

        SetLimitedFrame((int)info.equipFairyId);
    }

    /// <summary>
    /// The request is queued only after the player confirms in the purchase popup, and it uses the
    /// price and bonus stored by SetInfo.
    /// </summary>
    public void RequestBuyLimitedFairy(int fairyindex)
    {
        Log.Invoke("RequestBuyLimitedFairy fairyindex = " + fairyindex);
        _purchasePopup.ShowPopup(_limitedFairyPrice, _limitedBeanBonus, delegate {
            message = delegate {
                SendBuyLimitedFairy(fairyindex);
            };
            // InvokeRepeating starts with no delay, so the first send is immediate. A new request
            // while retries are running only replaces the delegate and keeps the existing
            // schedule.
            if (!this.IsInvoking(SendMessage)) {
                this.InvokeRepeating(SendMessage, 0.0f, 3f);
            }
        });
    }

    void SendBuyLimitedFairy(int fairyindex)
    {
        Log.Invoke("SendBuyLimitedFairy fairyindex = " + fairyindex);
        CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_RENVIMEX_V5_BuyFairyInShopToS),
            "userNo", (long)Caramel.instance.user._number,
            "fairyId", (uint)fairyindex
        ));
    }

    public void RequestUpgradeFairy(int fairyindex)
    {
        Log.Invoke("RequestUpgradeFairy");

        message = delegate {
            SendUpgradeFairy(fairyindex);
        };
        if (!this.IsInvoking(SendMessage)) {
            this.InvokeRepeating(SendMessage, 0.0f, 3f);
        }
    }

    void SendUpgradeFairy(int fairyindex)
    {
        Log.Invoke("SendUpgradeFairy fairyindex = " + fairyindex);
        CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_RENVIMEX_V5_UpgradeFairyToS),
            "userNo", (long)Caramel.instance.user._number,
            "fairyId", fairyindex
        ));
    }

    /// <summary>
    /// CancelInvoke("SendMessage") elsewhere targets this method by name. Without a joined lobby it
    /// asks for a reconnect and waits for the next three-second tick instead of sending.
    /// </summary>
    void SendMessage()
    {
        if (Caramel.instance.joinedLobby == null) {
            CaramelBehaviour.RetryConnect();
            return;
        }
        if (message != null) {
            message();
        }
    }

    /// <summary>
    /// Clears the retry, the sale timer and the list so a later SetInfo and CreateFairyList start
    /// empty.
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

    public void ShowBonusScoreEff()
    {
        _beanBonusEff.SetActive(true);
        _beanBonusEff.animation.Play();
        StartCoroutine(Stage.TrackPlaying(_beanBonusEff.animation, delegate {
            _beanBonusEff.animation.Stop();
            _beanBonusEff.SetActive(false);
        }));
        // Counts up from the number on the label to the score stored by the last response.
        _beanBonus.Count(Convert.ToInt32(_beanBonus.Text), _beanBonusScore, 0.3f, 0.2f);
    }

    private void RefreshLimitedSale(int nTime)
    {
        Log.Invoke("RefreshLimitedSale nTime = " + nTime);
        // Integer division drops leftover seconds. Example: 3725 seconds gives 62 minutes.
        _remainingForReset = nTime / 60;
        // The 60-second timer is not restarted if one is already running, so a refresh only resets
        // the minute count.
        if (!IsInvoking("ResetTimer")) {
            InvokeRepeating("ResetTimer", 60f, 60f);
        }

        TimeSpan ts = TimeSpan.FromSeconds(nTime);
        // One day or more shows days and hours; otherwise hours and minutes. Example: 3725 seconds
        // shows 1 hour 2 minutes.
        if (ts.Days > 0)
        {
            string txt = string.Format(desc.WeeklyResetTime_DayHour, ts.Days.ToString(), ts.Hours.ToString());
            _limitedSaleGauid.Text = txt;
        }
        else 
        {
            string txt = string.Format(desc.WeeklyResetTime_HourMinute, ts.Hours.ToString(), ts.Minutes.ToString());
            _limitedSaleGauid.Text = txt;
        }
    }
    
    private void ResetTimer()
    {
        _remainingForReset--;
        // Once the count passes zero, the text is left as it was.
        if (_remainingForReset < 0)
            return;
            
        // At zero the timer stops after this last update, which shows 0 hours 0 minutes.
        if (_remainingForReset == 0) {
            CancelInvoke("ResetTimer");
        }
        
        TimeSpan ts = TimeSpan.FromMinutes(_remainingForReset);
        if (ts.Days > 0)
        {
            string txt = string.Format(desc.WeeklyResetTime_DayHour, ts.Days.ToString(), ts.Hours.ToString());
            _limitedSaleGauid.Text = txt;
        }
        else
        {
            string txt = string.Format(desc.WeeklyResetTime_HourMinute, ts.Hours.ToString(), ts.Minutes.ToString());
            _limitedSaleGauid.Text = txt;
        }
    }

    private void OnTopButtonClicked()
    {
        Log.Invoke("OnTopButtonClicked");
        _fairyList.ScrollToItem(0, 0.3f, EZAnimation.EASING_TYPE.Linear);
    }

    /// <summary>
    /// Points the shop's close button at this popup so that closing the shop runs
    /// OnCloseShopButtonClicked here.
    /// </summary>
    private void OnRubyPlusButtonClicked()
    {
        LobbyControl.instance.OnRubyPlusButtonClicked();
        Transform shop = LobbyControl.instance._shop.gameObject.transform;
        // Close Button
        Transform CloseButton = shop.FindChild("close_button");
        if( CloseButton )
        {
            UIButton button = CloseButton.GetComponent<UIButton>();
            button.scriptWithMethodToInvoke = this;
        }
    }

    private void OnCloseShopButtonClicked()
    {
        Speaker.instance.Play(SoundTags.Button);
        Transform shop = LobbyControl.instance._shop.gameObject.transform;
        // Close Button
        Transform CloseButton = shop.FindChild("close_button");
        if( CloseButton )
        {
            UIButton button = CloseButton.GetComponent<UIButton>();
            // Gives the close button back to LobbyControl before reopening this popup through
            // OnMiniBeanButtonClicked.
            button.scriptWithMethodToInvoke = LobbyControl.instance;
        }
        
        LobbyControl.instance.OnMiniBeanButtonClicked();
    }

    /// <summary>
    /// Shows the reward popup only when the list item reports that the given fairy completes a
    /// limited edition. It passes the same frame index that SetLimitedFrame uses.
    /// </summary>
    public void CheckLimitedEditionReward(int fairyID)
    {
        int frameidx = -1;
        FairyGroupListItem item = _fairyList.GetItem(0) as FairyGroupListItem;
        if (item && item.isCompleteLimitedEdition(fairyID, out frameidx)) {
            _rewardPopup.gameObject.transform.parent = gameObject.transform;
            _rewardPopup.gameObject.transform.localPosition = new Vector3(0, 17, -20);

            _rewardPopup.gameObject.SetActive(true);
            _rewardPopup.ShowRewardPopup(frameidx);
        }
    }
}
