using UnityEngine;
using XDR;
using System;
using System.Collections;
using System.Collections.Generic;

public class LobbyControl : CaramelBehaviour, Scene
{
	public static LobbyControl instance { get; private set; }
	// 인스펙터 설정
	public ShopControl _shop;
	public FriendList _friendList;
    public RequestHeartList _requestList;
	public Transform _mainBoard;
	public List<GameObject> _states;
	public List<GameObject> _login; // not, trying, completed
    public Sprite _splash;
    public UIButton _loginButton;
	public Hearts _hearts;
	public Transform _heartRadiation;
	public UIScrollList _rankingList;
    public UIListItemContainer _emptyItem;
    public RankingListItem _rankingItem;
    public RankingListItem_AddFriend _rankingItem_AddFriend;
    public UIListItemContainer _rankingItem_Cony;
    public UIListItemContainer _rankingItem_Brown;
	public FriendListItem _friendItem;
	public Messages _messages;
	public Result _result;
    public Settings _settings;
	public HeartRefill _heartRefill;
    public UIButton _inputblocker;
	public Transform _popups;
	public SpriteText _resetGuide;
	public RewardPopup _rewardPopup;
	public GameObject _loading;
	public GameObject _uiManagerPrefab;
	public RouletteTable _roulette;
	public AppearBossWifePopup _bossWifeAppearPopup;
	public BossWifeResult _bonusStageResult;
    public GameObject _loveModeBack;
    public PackedSprite _specialAni;
    public ProfilePopup _profilePopup;
    public LuckyBagEventPopup _luckybagEvent;
    public GameObject _rubyEventTag;
    public ParticleEmitter _snow;

    public bool _ongoingEvent = false;
	public Camera _mainCamera;
    public GameObject _lobbyBackground;
    public NoticePopup _noticePopup;
    public uint lobbytype = 10;

    bool _bExceedCoin = false;
	public int slotEntranceFee = 10;
	public RareItemPopup _rareItemPopup;
	public SlotMachine _slotmachine;
	public SpriteText _level;
	public SpriteText _experience;
	public UIProgressBar _experienceProgress;
	public SpriteText _coinCount;
    rush.SecInt _coins;
    
    public SpriteText _rubyCount;
    rush.SecInt _rubies;

    public string _status;
    public bool isGMMode;

	void Awake()
	{
		instance = this;
		_rubies = new rush.SecInt(0);
		_coins = new rush.SecInt(0);
	}

	public int cullingMask
	{
		get;
		private set;
	}
	void Start()
	{
		cullingMask = _mainCamera.cullingMask;
        Stage.AdjustViewPortSize(_mainCamera);

		CaramelBehaviour.AddHandler<string>(ref CaramelBehaviour.caramel.OnLogin, OnLogin);
		CaramelBehaviour.AddHandler(ref CaramelBehaviour.caramel.OnUpdateLobbies, OnUpdateLobbies);
		CaramelBehaviour.AddHandler<Lobby>(ref CaramelBehaviour.caramel.OnJoinLobby, OnJoinLobby);
        CaramelBehaviour.AddHandler<XDR.IMessage[]>(ref CaramelBehaviour.caramel.OnRelayLobby, OnRelayLobby);
        CaramelBehaviour.FlavorHandler(ref Caramel.instance.OnFlavor, OnLoadingSocial, "Loading.Social");

		// 심심한 초기화
		if(!CaramelBehaviour.walkingBrown)
			Logger.LogError.Invoke("unable to find 'loading'");
		if(CaramelBehaviour.walkingBrown)
			CaramelBehaviour.walkingBrown.position = new Vector3(320, -700, 90);
		CaramelBehaviour.walkingBrown.gameObject.SetActive(false);

        GameObject container = GameObject.Find("/popups");
        foreach(Transform popup in container.transform)
        {
            popup.gameObject.SetActive(false);
        }
	}
	void OnDestroy()
	{
		CaramelBehaviour.RemoveHandler<string>(ref CaramelBehaviour.caramel.OnLogin, OnLogin);
        CaramelBehaviour.RemoveHandler(ref CaramelBehaviour.caramel.OnUpdateLobbies, OnUpdateLobbies);
        CaramelBehaviour.RemoveHandler<Lobby>(ref CaramelBehaviour.caramel.OnJoinLobby, OnJoinLobby);
        CaramelBehaviour.RemoveHandler<Flavor>(ref Caramel.instance.OnFlavor, OnLoadingSocial);
	}

    static uint SelectLobby(Table<uint, Lobby> lobbies)
	{
        return lobbies.Keys[UnityEngine.Random.Range(0, lobbies.Keys.Count)];
	}

	public LoginState loginState { get; private set; }
	public void SetLoginState(LoginState s)
	{
		this.loginState = s;

        for (int i = 0; i < _login.Count; ++i)
        {
            _login[i].SetActive(i == (int)s);
        }

		_loginButton.gameObject.SetActive(this.loginState == LoginState.Not);

        _splash.transform.localPosition = new Vector3(320, -480, (this.loginState == LoginState.Not ? -10 : -100));

        switch(s)
		{
		case LoginState.Trying:
			if (Bootstrap.mainLoading.gameObject.activeSelf == false)
			{
				CaramelBehaviour.walkingBrown.gameObject.SetActive(true);
				CaramelBehaviour.walkingBrown.position = new Vector3(320, -700, 90);
			}
			break;
		case LoginState.Not:
			if(CaramelBehaviour.waiting)
				CaramelBehaviour.waiting = false;
			else
			{
				Bootstrap.mainLoading.gameObject.SetActive(false);
				CaramelBehaviour.walkingBrown.gameObject.SetActive(false);
			}
			break;
		case LoginState.Succeeded:
		default:
			if(CaramelBehaviour.waiting)
				CaramelBehaviour.waiting = false;
			else
			{
				Bootstrap.mainLoading.gameObject.SetActive(false);
				CaramelBehaviour.walkingBrown.gameObject.SetActive(false);
			}
			break;
		}
	}

	public void OnActivated()
	{
		if(CaramelBehaviour.lobbyRoot && !CaramelBehaviour.lobbyRoot.activeSelf)
			CaramelBehaviour.lobbyRoot.SetActive(true);

        _mainCamera.gameObject.SetActive(true);
        UIManager.instance.RemoveCamera(0);
        UIManager.instance.AddCamera(_mainCamera, (LayerMask)cullingMask, float.PositiveInfinity, 0);

		_result.gameObject.SetActive(false);
        
        if(CaramelBehaviour.caramel.ticket != null && CaramelBehaviour.caramel.ticket.Length > 0)
        {
            this.SetLoginState(LoginState.Succeeded);

            //Lobby bgm call
            Speaker.instance.PlayMusic(SoundTags.LobbyMusic);

            //stop alarm
            if(Speaker.instance.isPlaying(SoundTags.Alarm))
                Speaker.instance.StopLoop(SoundTags.Alarm);
        }

		if(CaramelBehaviour.gameRoot && CaramelBehaviour.gameRoot.activeSelf)
			CaramelBehaviour.gameRoot.SetActive(false);
	}

	public void OnDeactivated()
	{
	}

    public void OnEnterButtonClicked()
    {
        Logger.Log.Invoke("LoginTimeTest >> EnterLogin : "+_settings._clientVersion.Text);
        Logger.Log.Invoke("on enter button clicked");
        if(CaramelBehaviour.caramel.HasFlavor("Logging.In") == false)
        {
            Logger.Log.Invoke("Lobby.LaunchLogin");

            if(Bootstrap.mainLoading.gameObject.activeSelf == false)
            {
                Bootstrap.mainLoading.gameObject.SetActive(true);
                Bootstrap.mainLoading.InitTextState();
            }
            
            controller.LaunchLogin();
            this.SetLoginState(LoginState.Trying);
        }
    }

	void OnLogin(string ticket)
    {
        Logger.Log.Invoke("LoginTimeTest >> OnLogin");
        Logger.Log.Invoke("Lobby.OnLogin");

        Bootstrap.mainLoading.LoadingData();

        CheckRevisionPhoto();

        controller.XLobbyList(lobbytype);

        //login bgm
        Speaker.instance.PlayMusic(SoundTags.LobbyMusic);
    }

    void CheckRevisionPhoto()
    {
        Logger.Log.Invoke("CheckRevisionPhoto");
        try
        {
            if(Versioning.Load())
            {
                Logger.Log.Invoke("Versioning.dictionary.Keys Count = "+Versioning.dictionary.Keys.Count);
                List<long> serialList = new List<long>(Versioning.dictionary.Keys);

                //date check & remove serial 
                foreach(long serial in serialList)
                {   
                    TimeSpan timespan = System.DateTime.Now - Versioning.dictionary[serial].date;
                    if(timespan.TotalHours >= 24){
                        Logger.Log.Invoke("CheckRevisionPhoto photo path : "+Versioning.dictionary[serial].filename);
                        System.IO.File.Delete(Versioning.dictionary[serial].filename);


                        Versioning.dictionary.Remove(serial);
                    }
                }
                Versioning.Save();
            }
        }
        catch(Exception e)
        {
            Logger.LogWarning.Invoke(e.Message);
            Logger.LogError.Invoke(e.StackTrace);
        }
    }

    void OnLogout()
	{
		this.SetLoginState(LoginState.Not);
	}

	void OnUpdateLobbies()
    {
        Logger.Log.Invoke("LoginTimeTest >> OnUpdateLobbies : "+_settings._clientVersion.Text);
        Logger.Log.Invoke("Lobby.OnUpdateLobbies");

        if (CaramelBehaviour.caramel.lobbies.Count > 0)
        {
            uint slot = SelectLobby(CaramelBehaviour.caramel.lobbies);
            if (slot == UInt32.MaxValue)
                return;
            CaramelBehaviour.controller.XLobbyJoin(
                slot,
                CaramelBehaviour.MakeMessage(typeof(XXP_LINEDASH_ClientLanguageToS), "userNo", (long)CaramelBehaviour.caramel.user._number, "langType", (SByte)(GlobalText.lang == SystemLanguage.Japanese ? LangType.CL_JAPANESE : LangType.CL_ENGLISH)),
                CaramelBehaviour.MakeMessage(typeof(XXP_LINEDASH_CashShopIDToS), "cashShopID", (byte)2)
            );
        }
        else
        {
            Logger.LogError.Invoke("> unable to find lobbies. caramel.lobbies.Count == 0, type = "+lobbytype);
            CaramelBehaviour.ShowOkayDialog("unable to find lobbies");
            this.SetState(LobbyState.Title);
        }
    }

	public LobbyState state { get; set; }
	public void SetState(LobbyState s)
	{
		if(CaramelBehaviour.lobbyRoot && !CaramelBehaviour.lobbyRoot.activeSelf)
		{
			Logger.LogWarning.Invoke("restored in game.");
			return;
		}

		this.state = s;

		GameObject target = null;
		try
		{
			target = _states[(int)s];
			Vector3 pos = target.transform.localPosition;
			target.transform.localPosition = new Vector3(-320, pos.y, pos.z);
			target.SetActive(true);
            RefreshTopInfo();
		}
		catch(Exception e)
		{
			Logger.LogWarning.Invoke(e.StackTrace);
			Logger.LogError.Invoke(e.Message);
			return;
		}

		foreach(var obj in _states)
		{
			if(obj != target && obj.activeSelf)
			{
				Vector3 pos = obj.transform.localPosition;
				obj.transform.localPosition = new Vector3(640, pos.y, pos.z);
				obj.SetActive(false);
       		}
        }
        
        Logger.Log.Invoke("SetState = "+s.ToString());
		switch(s)
		{
		case LobbyState.Main:
            _snow.gameObject.SetActive(true);

            if(_rankingList.Count > 0)
                _loading.SetActive(false);

            if(_mainBoard == _rankingList.transform.parent)
            {
                if(_rankingList.gameObject.activeSelf == false)
                    _rankingList.gameObject.SetActive(true);

                _rankingList.transform.localPosition = new Vector3(5, -47, -10);
                _rankingList.RepositionItems();
            }

            _bSkipInput = false;

            if(_bExceedCoin)
            {
                _bExceedCoin = false;
                CaramelBehaviour.ShowOkayDialog(desc.ExceedCoin);
            }


            _rubyEventTag.SetActive(_shop.isCashBackEventOn());

			break;
		case LobbyState.ShareLevelup:
			break;
		case LobbyState.ShareScore:
			break;
		case LobbyState.Friends:
            _friendList.OpenInvitingStyle(_rankingList.gameObject);
            CaramelBehaviour.LobbyRelay(
                CaramelBehaviour.MakeMessage(
                    typeof(XXP_LINEDASH_V5_FriendListToS), 
                    "userNo",     (long)CaramelBehaviour.caramel.user._number,
                    "reqType",    (sbyte)4));
            break;
        case LobbyState.RequestHeart:
            Logger.LogWarning.Invoke("Request Heart");
            if(!CaramelBehaviour.caramel.SignedinAs(Caramel.SNS.Line))
            {
                Flavor flavor = CaramelBehaviour.caramel.GetFlavor("Loading.Social");
                if( flavor == null)
                {
                    Logger.Log.Invoke("LaunchSignin");
                    CaramelBehaviour.caramel.controller.LaunchSignin(Caramel.SNS.Line);
                }
                this.SetState(LobbyState.Main);
            }
            else
            {
                _requestList.OpenRequestHeartStyle(_rankingList.gameObject);

                CaramelBehaviour.LobbyRelay(
                    CaramelBehaviour.MakeMessage(
                        typeof(XXP_LINEDASH_V5_FriendListToS), 
                        "userNo",     (long)CaramelBehaviour.caramel.user._number,
                        "reqType",    (sbyte)3));
            }
			break;
		case LobbyState.Title:
            _snow.gameObject.SetActive(false);
            Logger.Log.Invoke("LobbyState.Title ");
			_result.ClearAllReports();
			_roulette.HideRoulette();
            _bonusStageResult.ClosePopup();
			
            if (this.itemPurchasing.transform.parent != this._popups)
            {
                HideItemPannel();
            }
			Scoreboard scoreboard = Scoreboard.instance;
			if (scoreboard)
			{
				scoreboard.ClearPendingPackets();
				scoreboard.CancelInvoke();
			}
			
			startupSequence.Clear();

			if(_rareItemPopup.transform.parent != this._popups)
				_rareItemPopup.transform.parent = this._popups;

            if(_bossWifeAppearPopup.transform.parent != this._popups)
                _bossWifeAppearPopup.transform.parent = this._popups;
            
            if(_inputblocker.transform.parent != _popups)
            {
                _inputblocker.gameObject.SetActive(false);
                _inputblocker.transform.parent = _popups;
            }
            
			_rankingList.ClearList(true);
			this.SetLoginState(LoginState.Not);
			break;
        case LobbyState.Item:
            ShowItemPannel();
            break;
		case LobbyState.Messages:
			CaramelBehaviour.LobbyRelay(
                CaramelBehaviour.MakeMessage(
                        typeof(XXP_RENVIMEX_MailListToS), 
                        "userNo",     (long)CaramelBehaviour.caramel.user._number
            ));
            break;
        }
    }

	void OnJoinLobby(Lobby lobby)
    {
		bool coldStart = (loginState == LoginState.Trying);

	    Logger.Log.Invoke("OnJoinLobby");
        XDR.IMessage msg = null;
		if(lobby._extras.TryGetValue((uint)LobbyMessageTag.MainUIToC, out msg))
        {
            this.OnMainUI(msg as XXP_RENVIMEX_V4_MainUIToC);
        }
        else
        {
            Logger.LogError.Invoke("unable to find MainUIToC.");
        }

        Action pendingRanking = RequestRanking;
        Logger.Log.Invoke("coldStart = "+coldStart+" loginState = "+loginState);
	    if(coldStart)
	    {
            this.SetLoginState(LoginState.Succeeded);

            this.SetState(LobbyState.Main);

            if(lobby._extras.TryGetValue((uint)LobbyMessageTag.NoticeListToC, out msg))
            {
                var noticeToC = msg as XXP_LINEDASH_V3_NoticeListToC;
                if(noticeToC != null)
                {
                    _noticePopup.Show(noticeToC);
                    lobby._extras.Remove((uint)LobbyMessageTag.NoticeListToC);
                }
            }
            else
            {
                Logger.Log.Invoke("unable to find XXP_LINEDASH_V3_NoticeListToC");
            }

            if(lobby._extras.TryGetValue((uint)LobbyMessageTag.EventPopupToC, out msg))
            {
                lobby._extras.Remove((uint)LobbyMessageTag.EventPopupToC);
                this.OnEventPopup(msg as XXP_LINEDASH_AchivementInfoListToC);
            }
            else
            {
                Logger.Log.Invoke("unable to find XXP_LINEDASH_AchivementInfoListToC");
            }
        }

        if ( lobby._extras.TryGetValue( (uint)LobbyMessageTag.LuckyBagEventOpenToC, out msg ))
        {
            XXP_LINEDASH_LuckyBagEventOpenToC luckybag = msg as XXP_LINEDASH_LuckyBagEventOpenToC;

            Logger.Log.Invoke( "XXP_LINEDASH_LuckyBagEventOpenToC  luckybag.bOpen = "+luckybag.bOpen );
            _luckybagEvent.eventOn = luckybag.bOpen;
            lobby._extras.Remove( (uint)LobbyMessageTag.LuckyBagEventOpenToC );
        }

		_ongoingEvent = false;
		if(lobby._extras.TryGetValue((uint)LobbyMessageTag.StickerMissionOpenToC, out msg))
		{
			Logger.Log.Invoke("XXP_LINEDASH_V2_OpenStickerMissionToC");
			_ongoingEvent = true;
			lobby._extras.Remove((uint)LobbyMessageTag.StickerMissionOpenToC);
		}
        
		if(pendingRanking != null)
			pendingRanking();

        CaramelBehaviour.controller.XShopDeliver();

        if( _result )
        {
            _result._coinAnimaition.StopAnim();
        }
        
        //disable wait
        if( CaramelBehaviour.waiting )
            CaramelBehaviour.waiting = false;
    }
    void OnSingleGameStart(XXP_LINEDASH_V5_SinglePlayStartToC msg)
    {
        if(msg.errCode != 0)
        {
            LINEDASH_ERROR_CODE errCode = (LINEDASH_ERROR_CODE)msg.errCode;
            string errStr = string.Format("{0}, ({1})", desc.RequestFail, errCode);

            Logger.LogError.Invoke(errStr);

            switch((LINEDASH_ERROR_CODE)msg.errCode)
            {
                case LINEDASH_ERROR_CODE.ERR_NOT_ENOUGH_ITEM_LEVEL:
                    CaramelBehaviour.ShowOkayDialog(desc.NeedMoreRuby);
                    break;
                case LINEDASH_ERROR_CODE.ERR_NOT_ENOUGH_CASH:
                    CaramelBehaviour.ShowOkayDialog(desc.NeedMoreRubies, OnRubyPlusButtonClicked);
                    break;
                default:
                    CaramelBehaviour.ShowOkayDialog(errStr);
                    break;
            }
            return;
        }
        
        StageControl.instance.SetStartGameInfo(msg);

        playCount = msg.playCount;
        rubies = (int)msg.cash;

        StartGameImmediately(msg.hp, msg.remainSec);
    }
    void OnBonusStageStart(XXP_RENVIMEX_V4_SinglePlayBonusStageStartToC msg)
    {
         if(msg.errCode != 0)
        {
            LINEDASH_ERROR_CODE errCode = (LINEDASH_ERROR_CODE)msg.errCode;
            string errStr = string.Format("{0}, ({1})", desc.RequestFail, errCode);

            Logger.LogError.Invoke(errStr);

            switch((LINEDASH_ERROR_CODE)msg.errCode)
            {
                case LINEDASH_ERROR_CODE.ERR_NOT_ENOUGH_ITEM_LEVEL:
                    CaramelBehaviour.ShowOkayDialog(desc.NeedMoreRuby);
                    break;
                case LINEDASH_ERROR_CODE.ERR_NOT_ENOUGH_CASH:
                    CaramelBehaviour.ShowOkayDialog(desc.NeedMoreRubies, OnRubyPlusButtonClicked);
                    break;
                default:
                    CaramelBehaviour.ShowOkayDialog(errStr);
                    break;
            }
            return;
        }
        
        StageControl.instance.SetStartGameInfo(msg);
        rubies = (int)msg.cash;
         
        this.HideItemPannel();
        _rankingList.ClearList(true);
        CaramelBehaviour.SwitchToGame();
        _hearts.SetHearts(msg.hp, msg.remainSec);
	}
    void OnLoadingSocial(Flavor flavor)
	{
        Logger.Log.Invoke("OnLoadingSocial");
        if(flavor.gone && CaramelBehaviour.caramel.SignedinAs(Caramel.SNS.Line)) 
        {
            CaramelBehaviour.ShowOkayDialog(desc.SyncLineFriend, Bootstrap.instance.GotoTitle, Bootstrap.instance.GotoTitle);
        }
	}
    void OnRelayLobby(XDR.IMessage[] messages)
    {
        foreach(XDR.IMessage msg in messages)
        {
            switch((LobbyMessageTag)msg.GetID())
            {
                case LobbyMessageTag.SinglePlayerStartToC:
                    OnSingleGameStart(msg as XXP_LINEDASH_V5_SinglePlayStartToC);
                    break;
				case LobbyMessageTag.FriendRankingToC:
	                OnFriendRanking(msg as XXP_LINEDASH_V6_FriendRankingToC);
                    break;
				case LobbyMessageTag.MainUIToC:
					OnMainUI(msg as XXP_RENVIMEX_V4_MainUIToC);
					break;
				case LobbyMessageTag.AddHPToC:
					OnAddNewHeart(msg as XXP_LINEDASH_AddHPToC);
					break;
                case LobbyMessageTag.SinglePlayResultToC:
                    Logger.Log.Invoke("result message");
                    OnResult(msg as XXP_LINEDASH_V5_SinglePlayResultToC);
                    break;
                case LobbyMessageTag.SinglePlayLvUpResultToC:
                    Logger.Log.Invoke("level up message");
                    OnLevelup(msg as XXP_LINEDASH_V4_SinglePlayLvUpResultToC);
                    break;
                case LobbyMessageTag.SinglePlayNewRecordResultToC:
                    Logger.Log.Invoke("new record message");
                    OnNewRecord(msg as XXP_LINEDASH_SinglePlayNewRecordResultToC);
                    break;
                case LobbyMessageTag.FriendListToC:
                    Logger.Log.Invoke("friend list message");
                    OnFriendList(msg as XXP_LINEDASH_V5_FriendListToC);
                    break;
                case LobbyMessageTag.BuyCashItemInShopToC:
                    this.OnBuyCashItem(msg as XXP_LINEDASH_V6_BuyCashItemInShopToC);
                    break;
				case LobbyMessageTag.BuyHPItemInShopToC:
					this.OnHeartsItemBought(msg as XXP_LINEDASH_BuyHPItemInShopToC);
					break;
				case LobbyMessageTag.MainPlayStartToC:
					OnMainPlayStart(msg as XXP_LINEDASH_MainPlayStartToC);
					break;
				case LobbyMessageTag.SinglePlayRankingResultToC:
					this.OnRankingResult(msg as XXP_LINEDASH_SinglePlayRankingResultToC);
					break;
				case LobbyMessageTag.LimitTimeHPRewardInfoToC:
					this.OnLimitTimeRewardInfo(msg as XXP_LINEDASH_V6_LimitTimeHPRewardInfoToC);
					break;
				case LobbyMessageTag.MailListToC:
					this.OnMailList(msg as XXP_RENVIMEX_MailListToC);
					break;
				case LobbyMessageTag.InviteFriendToC:
					this.OnSuccessInviteFriend(msg as XXP_LINEDASH_V5_InviteFriendToC);
					break;
				case LobbyMessageTag.UseHPInMailBoxToC:
					this.OnSuccessUseHPRequest(msg as XXP_RENVIMEX_UseHPInMailBoxToC);
					break;
				case LobbyMessageTag.GiveHPInMailBoxToC:
					this.OnSuccessGiveHPRequest(msg as XXP_RENVIMEX_GiveHPInMailBoxToC);
					break;
				case LobbyMessageTag.AcceptAllMailToC:
					this.OnAcceptAllMail(msg as XXP_RENVIMEX_AcceptAllMailToC);
					break;
				case LobbyMessageTag.ReqHPFriendToC:
					this.OnRequestHeart(msg as XXP_LINEDASH_ReqHPFriendToC);
					break;
				case LobbyMessageTag.GiveHPFriendToC:
					this.OnSendHeart(msg as XXP_LINEDASH_GiveHPFirendToC);
					break;
				case LobbyMessageTag.LinkUpLineToC:
					this.OnLinkUpLine(msg as XXP_LINEDASH_LinkUpLineToC);
					break;
				case LobbyMessageTag.ItemUnLockResultToC:
					this.OnUnlockResult(msg as XXP_LINEDASH_SinglePlayItemUnLockResultToC);
					break;
				case LobbyMessageTag.GachaToC:
					this.OnSlotSpin(msg as XXP_LINEDASH_V2_GachaToC);
					break;
				case LobbyMessageTag.UserItemListToC:
					this.OnRefeshInventory(msg as XXP_LINEDASH_UserItemListToC);
					break;
				case LobbyMessageTag.FriendPastRankingToC:
					this.OnShowLastRanking(msg as XXP_LINEDASH_FriendPastRankingToC);
					break;
				case LobbyMessageTag.EventPopupToC:
                    Logger.Log.Invoke("event to c");
					this.OnEventPopup(msg as XXP_LINEDASH_AchivementInfoListToC);
					break;
				case LobbyMessageTag.GachaInfoToC:
                    Logger.Log.Invoke("XXP_LINEDASH_GachaInfoToC");
                    this.OnGachaInfo(msg as XXP_LINEDASH_GachaInfoToC);
					break;
				case LobbyMessageTag.RareItemNotiToC:
                    Logger.Log.Invoke("XXP_LINEDASH_RareItemNotiToC");
					this.OnRarePopup(msg as XXP_LINEDASH_RareItemNotiToC);
					break;
				case LobbyMessageTag.LastRankingRewardInfoToC:
					this.OnLastRankingReward(msg as XXP_LINEDASH_LastRankingRewardInfoToC);
					break;
				case LobbyMessageTag.CoinToC:
					this.OnCoin(msg as XXP_LINEDASH_V2_CoinToC);
					break;
				case LobbyMessageTag.RouletteDiscountInfoToC:
					this.OnRouletteDiscountInfo(msg as XXP_LINEDASH_V3_RouletteDiscountInfoToC);
					break;
                case LobbyMessageTag.RouletteEnableInfoToC:
                    this.OnRouletteEableInfo(msg as XXP_LINEDASH_V5_RouletteEnableInfoToC);
                    break;
                case LobbyMessageTag.RouletteInfoToC:
					this.OnRouletteInfo(msg as XXP_LINEDASH_V3_RouletteInfoToC);
					break;
				case LobbyMessageTag.RouletteSpinningToC:
					this.OnRouletteSpinning(msg as XXP_LINEDASH_V3_RouletteSpinningToC);
					break;
				case LobbyMessageTag.DailySpinSpinningToC:
					this.OnDailySpin(msg as XXP_LINEDASH_V3_GachaNoticeToC);
					break;
				case LobbyMessageTag.ShareRankingUpToC:
					this.OnShareRankignUp(msg as XXP_RENVIMEX_ShareChangedRankingToC);
					break;
				case LobbyMessageTag.ShareLevelUpToC:
					this.OnShareLevelUp(msg as XXP_LINEDASH_ShareTimeLineLevelUpToC);
					break;
				case LobbyMessageTag.ShareNewRecordToC:
					this.OnShareNewRecord(msg as XXP_LINEDASH_ShareTimeLineNewRecordToC);
					break;
				case LobbyMessageTag.BonusStageEnableInfoToC:
					this.OnSetBonusStageEnableInfo(msg as XXP_LINEDASH_V3_BonusStageEnableInfoToC);
					break;
				case LobbyMessageTag.BonusStageNotiToC:
					this.OnBonusStageNoti(msg as XXP_LINEDASH_V3_BonusStageNotiToC);
					break;
                case LobbyMessageTag.SinglePlayBonusStageSuccessToC:
                    this.OnBonusStageStart(msg as XXP_RENVIMEX_V4_SinglePlayBonusStageStartToC);
					break;
				case LobbyMessageTag.SinglePlayBonusStageResultToC:
					this.OnBonusStageResult(msg as XXP_LINEDASH_V3_SinglePlayBonusStageResultToC);
					break;
                case LobbyMessageTag.BuyItemInShopToC:
                    this.OnPurchaseRevivalItem(msg as XXP_LINEDASH_BuyItemInShopToC);
                    break;
                case LobbyMessageTag.GiveCashFriendToC:
                    this.OnSendWakeUpGift(msg as XXP_RENVIMEX_V4_GiveCashFriendToC);
                    break;
                case LobbyMessageTag.DormantLoginNoticeToC:
                    this.OnWelcombackRewardPopup(msg as XXP_RENVIMEX_V4_DormantLoginNoticeToC);
                    break;
                case LobbyMessageTag.MyProfileToC:
                    this.OnMyProfile(msg as XXP_LINEDASH_V6_MyProfileToC);
                    break;
                case LobbyMessageTag.UpgradeFairyToC:
                    this.OnUpgradeFairy(msg as XXP_RENVIMEX_V5_UpgradeFairyToC);
                    break;
                case LobbyMessageTag.BuyFairyInShopToC:
                    this.OnBuyLimitedFairy(msg as XXP_LINEDASH_V5_BuyFairyInShopToC);
                    break;
                case LobbyMessageTag.EquipFairyToC:
                    this.OnEquipFairy(msg as XXP_RENVIMEX_V5_EquipFairyToC);
                    break;
                case LobbyMessageTag.GachaEnableInfoToC:
                    OnGachaEnableInfo(msg as XXP_LINEDASH_V5_GachaEnableInfoToC);
                     break;
                case LobbyMessageTag.OpenLuckyBagInMailBoxToC:
                    OnOpenLuckyBag(msg as XXP_LINEDASH_OpenLuckyBagInMailBoxToC);
                    break;
                case LobbyMessageTag.StickerMissionToC:
                    OnStickerMission(msg as XXP_LINEDASH_V2_StickerMissionToC);
                    break;
                case LobbyMessageTag.ApproveStickerDownloadToC :
                    OnStickerDownload(msg as XXP_LINEDASH_V2_ApproveStickerDownloadToC);
                    break;
                case LobbyMessageTag.StickerMissionRewardToC :
                    OnMissionEventReward(msg as XXP_LINEDASH_V2_StickerMissionRewardToC);
                    break;
                
                default:
                    break;
            }
        }
    }

    void OnOpenLuckyBag(XXP_LINEDASH_OpenLuckyBagInMailBoxToC msg)
    {
        Logger.Log.Invoke("XXP_LINEDASH_OpenLuckyBagInMailBoxToC msg.errCode = "+msg.errCode);
        if(msg.errCode != 0)
        {
            LINEDASH_ERROR_CODE errCode = (LINEDASH_ERROR_CODE)msg.errCode;
            Logger.LogError.Invoke(errCode.ToString());
            CaramelBehaviour.ShowOkayDialog(desc.RequestFail);
            return;
        }

        _hearts.SetHearts((int)msg.hp, -1);
        coins = (int)msg.coin;
        rubies = (int)msg.cash;
        _messages.count = (int)msg.newMailCount;
        _messages.RemoveMailItem((int)msg.mailIndex);
        _luckybagEvent.ShowReward(msg.rewardType,msg.amount);
    }

    void OnLuckyBagEvent(XXP_LINEDASH_LuckyBagEventOpenToC msg)
    {
        Logger.Log.Invoke("XXP_LINEDASH_LuckyBagEventOpenToC bOpen = "+msg.bOpen);
        _luckybagEvent.eventOn = msg.bOpen;
    }


    void OnGachaEnableInfo(XXP_LINEDASH_V5_GachaEnableInfoToC msg)
    {
        itemPurchasing._slotButton.controlIsEnabled = msg.bGachaEnable;
    }
    void OnEquipFairy(XXP_RENVIMEX_V5_EquipFairyToC msg)
    {
        _profilePopup.SetEquipFairy(msg);
    }
    void OnBuyLimitedFairy(XXP_LINEDASH_V5_BuyFairyInShopToC msg)
    {  
        Logger.Log.Invoke("XXP_LINEDASH_V5_BuyFairyInShopToC");
        if(msg.errCode != 0)
        {
            Logger.Log.Invoke("msg.errCode = "+((LINEDASH_ERROR_CODE)msg.errCode).ToString());
            
            bool bUpdate = false;

            switch((LINEDASH_ERROR_CODE)msg.errCode)
            {
            case LINEDASH_ERROR_CODE.ERR_NOT_ENOUGH_CASH:
                CaramelBehaviour.ShowOkayDialog(desc.NeedMoreRubies, delegate{
                   OnRubyPlusButtonClicked();
                });                    
                bUpdate = true;
                break;
            case LINEDASH_ERROR_CODE.ERR_INVALID_FAIRYID:
            case LINEDASH_ERROR_CODE.ERR_ALREADY_BUYFAIRY:
                CaramelBehaviour.ShowOkayDialog(desc.RequestFail);                    
                break;
            default:
                CaramelBehaviour.ShowErrDialog(desc.RequestFail, string.Format("Error Code '{0:X}'({1:X})", (int)CaramelBehaviour.caramel.errorDomain, CaramelBehaviour.caramel.intError));
                break;
            }

            //업데이트 필요함, 금액적인 오류.
            if(bUpdate)
            {
                _profilePopup.ReceiveMessage();
                return;
            }
        }

        rubies = (int)msg.cash;
        _profilePopup.SetBuyLimitedFairy(msg);
    }

    void OnUpgradeFairy(XXP_RENVIMEX_V5_UpgradeFairyToC msg)
    {    
        Logger.Log.Invoke("XXP_RENVIMEX_V5_UpgradeFairyToC");
        if(msg.errCode != 0)
        {
            Logger.Log.Invoke("msg.errCode = "+((LINEDASH_ERROR_CODE)msg.errCode).ToString());

            bool bUpdate = false;

            switch((LINEDASH_ERROR_CODE)msg.errCode)
            {
                case LINEDASH_ERROR_CODE.ERR_NOT_ENOUGH_COIN:
                    CaramelBehaviour.ShowOkayDialog(desc.NeedMoreCoin, delegate{
                        OnRubyPlusButtonClicked();
                        _profilePopup.ClosePopup();
                    });
                    bUpdate = true;
                    break;
                case LINEDASH_ERROR_CODE.ERR_ALREADY_UPGRADE:                    
                case LINEDASH_ERROR_CODE.ERR_NOT_ENOUGH_ITEM_LEVEL:
                    CaramelBehaviour.ShowOkayDialog(desc.RequestFail);                    
                    break;
                default:
                    CaramelBehaviour.ShowErrDialog(desc.RequestFail, string.Format("Error Code '{0:X}'({1:X})", (int)CaramelBehaviour.caramel.errorDomain, CaramelBehaviour.caramel.intError));
                    break;
            }

            //업데이트 필요함, 금액적인 오류.
            if(bUpdate)
            {
                _profilePopup.ReceiveMessage();
                return;
            }
        }
         
        coins = (int)msg.coin;
        _profilePopup.SetUpgradeFairy(msg);
    }

    void OnMyProfile(XXP_LINEDASH_V6_MyProfileToC msg)
    {
        _profilePopup.SetInfo(msg);
        this.SetState(LobbyState.Profile);
        _profilePopup.CreateFairyList(msg);
    }

    void OnWelcombackRewardPopup(XXP_RENVIMEX_V4_DormantLoginNoticeToC msg)
    {
        UnityEngine.Object obj = Resources.Load("Prefabs/WelcomebackRewardPopup");
        GameObject popObj =  Instantiate(obj) as GameObject;
        popObj.name = "WelcomebackRewardPopup";
        popObj.transform.parent = _states[(int)LobbyState.Main].transform;
        popObj.transform.localPosition = new Vector3(320,-480,-100);

        WelcombackRewardPopup popup = popObj.GetComponent<WelcombackRewardPopup>();
        popup.SetReward(msg.rewardCash);
    }

    void OnSendWakeUpGift(XXP_RENVIMEX_V4_GiveCashFriendToC msg)
    {
        if(msg.errCode != 0)
        {
            switch((LINEDASH_ERROR_CODE)msg.errCode)
            {
                case LINEDASH_ERROR_CODE.ERR_EXCEED_DORMANT_COUNT:
                    break;
                default:
                    CaramelBehaviour.ShowErrDialog(desc.RequestFail, string.Format("Error Code '{0:X}'({1:X})", (int)CaramelBehaviour.caramel.errorDomain, CaramelBehaviour.caramel.intError));
                    break;
            }
            return;
        }
        
        CaramelBehaviour.ShowOkayDialog(desc.ReceiveRuby);

        rubies = (int)msg.cash;

        RankingListItem _item = _rankingList.GetItem (msg.friendIndex) as RankingListItem;
        if( _item != null)
        {
            if( _item._wakeupButton != null)
                _item._wakeupButton.controlIsEnabled = false;
        }

        if(msg.doGiveAnotherFriend == false)
            RequestRanking();
    }
    void OnPurchaseRevivalItem(XXP_LINEDASH_BuyItemInShopToC msg)  
    {
       if(msg.errCode != 0)
       {
            Logger.Log.Invoke("OnPurchaseRevivalItem error = "+msg.errCode);

            LINEDASH_ERROR_CODE errCode = (LINEDASH_ERROR_CODE)msg.errCode;
            switch(errCode)
            {
                case LINEDASH_ERROR_CODE.ERR_NOT_ENOUGH_CASH:
                CaramelBehaviour.ShowOkayDialog(desc.NeedMoreRubies, delegate{
                    //이미 초기화된 상황이라 바로 구매창으로 넘긴다.
                    if(Stage.instance.gameMode == Stage.GameMode.BossWife)
                    {
                        _bonusStageResult._revivalPurchase.SetControlState(UIButton.CONTROL_STATE.NORMAL);
                        _bonusStageResult.OnShopButtonClicked();
                    }
                }, delegate{
                    if(Stage.instance.gameMode == Stage.GameMode.BossWife)
                        _bonusStageResult._revivalPurchase.SetControlState(UIButton.CONTROL_STATE.NORMAL);
                });
                    return;
            default:
                break;
             }
       }
       Logger.Log.Invoke("rubies = " +(int)msg.cash);

        rubies = (int)msg.cash;
        _bonusStageResult.ClosePopup();
        StageControl.instance._bossWifeMode.Revival();
    }

    void OnBonusStageResult(XXP_LINEDASH_V3_SinglePlayBonusStageResultToC msg)
    {
        Scoreboard.instance.OnResultArrived();
		
        _bonusStageResult.SetResultInfo(msg);
        this.OnMyInfo(msg.myInfo);
    }

	void OnBonusStageNoti(XXP_LINEDASH_V3_BonusStageNotiToC msg)
	{
        Logger.Log.Invoke("XXP_LINEDASH_V3_BonusStageNotiToC type = "+msg.modeType);

        //Boss Wife
		if(msg.modeType == 1)
		{
			if(itemPurchasing.gameObject.activeSelf)
            {
				itemPurchasing.SetUncheckedButtons();

				if(_rareItemPopup.gameObject.activeSelf == false)
                {
					_bossWifeAppearPopup.ShowPopup();
                }
				_bonusStageResult._revivalCnt = 0;

				if(startupSequence[0] is LobbyControl.StartupRequest)
					((LobbyControl.StartupRequest)startupSequence[0])._bBonusStage = true;
			}
		}
        //Love Mode
		else if(msg.modeType == 2)
		{
			if(_rankingList.gameObject.activeSelf)
			{
                _loveModeBack.transform.parent = _states[(int)LobbyState.Main].transform;
                _loveModeBack.transform.localPosition = new Vector3(320,-480,8);
				_loveModeBack.SetActive(true);
                _specialAni.PlayAnim((LPUIManager.language == SystemLanguage.Japanese ? 0 : 1));
			}
			else if(itemPurchasing.gameObject.activeSelf)
			{
				_loveModeBack.transform.parent = itemPurchasing.gameObject.transform;
                _loveModeBack.transform.localPosition = new Vector3(-3,-5,18);
                _loveModeBack.SetActive(true);
                _specialAni.PlayAnim((LPUIManager.language == SystemLanguage.Japanese ? 0 : 1));
                itemPurchasing.ShowLoveModeAni();	
			}
		}
	}

    void OnSetBonusStageEnableInfo(XXP_LINEDASH_V3_BonusStageEnableInfoToC msg)
    {
        StageControl.instance.achiveRemoveBlocks = msg.achiveRemoveBlocks;
        StageControl.instance.goalRemoveBlocks = msg.goalRemoveBlocks;
        _result.SetBonusStageEnableInfo(msg);
    }

    void OnShareRankignUp(XXP_RENVIMEX_ShareChangedRankingToC msg)
    {
        Logger.LogWarning.Invoke("XXP_RENVIMEX_ShareChangedRankingToC");
        if(msg.errCode != 0)
        {
            LINEDASH_ERROR_CODE errCode = (LINEDASH_ERROR_CODE)msg.errCode;
            Logger.LogError.Invoke(errCode.ToString());
            CaramelBehaviour.ShowOkayDialog(desc.RequestFail);
            return;
        }

        if(_result._rankingup.gameObject.activeSelf)
            _result._rankingup.OnCloseButtonClicked();
    }
    void OnShareLevelUp(XXP_LINEDASH_ShareTimeLineLevelUpToC msg)
    {
        Logger.LogWarning.Invoke("XXP_LINEDASH_ShareTimeLineLevelUpToC");
        if(msg.errCode != 0)
        {
            LINEDASH_ERROR_CODE errCode = (LINEDASH_ERROR_CODE)msg.errCode;
            Logger.LogError.Invoke(errCode.ToString());
            CaramelBehaviour.ShowOkayDialog(desc.RequestFail);
            return;
        }
        if(_result._levelup.gameObject.activeSelf)
            _result._levelup.OnCloseButtonClicked();
    }
    void OnShareNewRecord(XXP_LINEDASH_ShareTimeLineNewRecordToC msg)
    {
        Logger.LogWarning.Invoke("XXP_LINEDASH_ShareTimeLineNewRecordToC");
        if(msg.errCode != 0)
        {
            LINEDASH_ERROR_CODE errCode = (LINEDASH_ERROR_CODE)msg.errCode;
            Logger.LogError.Invoke(errCode.ToString());
            CaramelBehaviour.ShowOkayDialog(desc.RequestFail);
            return;
        }

        if(_result._newRecord.gameObject.activeSelf)
            _result._newRecord.OnCloseButtonClicked();
    }
	
    void OnRouletteEableInfo(XXP_LINEDASH_V5_RouletteEnableInfoToC msg)
    {
        _roulette.enableRoulette = msg.bRouletteEnable;
        _roulette.rouletteScore = 0;//0 is default..
    }

    void OnRouletteInfo(XXP_LINEDASH_V3_RouletteInfoToC msg)
    {
        Logger.Log.Invoke("XXP_LINEDASH_V3_RouletteInfoToC");
        Scoreboard.instance.OnRouletteInfoArrived();
		if(msg.errCode != 0)
        {
			LINEDASH_ERROR_CODE errCode = (LINEDASH_ERROR_CODE)msg.errCode;
            string errStr = string.Format("{0}, ({1})", desc.RequestFail, errCode);
			CaramelBehaviour.ShowOkayDialog(errStr);

            return;
        }

        coins = (int)msg.coin;
        rubies = (int)msg.cash;

        _roulette.SetRouletteInfo(msg);
	}


	void OnRouletteSpinning(XXP_LINEDASH_V3_RouletteSpinningToC msg)
	{
        Logger.Log.Invoke("OnRouletteSpinning");

		if(msg.errCode != 0)
		{
			switch((LINEDASH_ERROR_CODE)msg.errCode)
			{
			case LINEDASH_ERROR_CODE.ERR_NOT_ENOUGH_COIN:
				CaramelBehaviour.ShowOkayDialog(desc.NeedMoreCoinForRoulette);
				return;
			case LINEDASH_ERROR_CODE.ERR_NOT_ENOUGH_CASH:
				CaramelBehaviour.ShowOkayDialog(desc.NeedMoreRubies, () => {instance.OnRubyPlusButtonClicked();}, () => {});
				return;
			}
		}

		Logger.Log.Invoke("XXP_LINEDASH_V3_RouletteSpinningToC coin = "+msg.coin);
		coins = (int)msg.coin;
        rubies = (int)msg.cash;
        
		_roulette.StartRoulette(msg.resultNumberIndex);
	}

    void OnRouletteDiscountInfo(XXP_LINEDASH_V3_RouletteDiscountInfoToC msg)
    {
        _roulette.SetDiscountInfo(msg);
    }

	void OnDailySpin(XXP_LINEDASH_V3_GachaNoticeToC msg)
	{
		coins = (int)msg.coin;
		OnSlotMachine();
	}
    
	void OnCoin(XXP_LINEDASH_V2_CoinToC msg)
    {
        coins = (int)msg.coin;

		if(msg.errCode != 0)
		{
            LINEDASH_ERROR_CODE errCode = (LINEDASH_ERROR_CODE)msg.errCode;

			switch(errCode)
			{
			case LINEDASH_ERROR_CODE.ERR_EXCEED_MAX_COIN:
                if(state == LobbyState.LastRanking)
                {
                    _bExceedCoin = true;
                }
                else
                {
                    CaramelBehaviour.ShowOkayDialog(desc.ExceedCoin);
                }
				break;
			}
			return;
		}
	}

	void OnRarePopup(XXP_LINEDASH_RareItemNotiToC msg)
	{
		if(_bossWifeAppearPopup.gameObject.activeSelf)
			_bossWifeAppearPopup.HidePopup();

        if(itemPurchasing._loveMode.gameObject.activeSelf)
            itemPurchasing.OnCloseLoveModepopup();

		_rareItemPopup.transform.parent = _states[(int)LobbyState.Main].transform;
		_rareItemPopup.transform.localPosition = new Vector3(320,-430,-80);
		_rareItemPopup.SetItem(msg.rareItemInfo);
	}

    void OnLastRankingReward(XXP_LINEDASH_LastRankingRewardInfoToC msg)
    {
        Logger.Log.Invoke("OnLastRankingReward rank = "+msg.nRank);
        
        _rewardPopup.validReward = msg.bRankingReward;
        _rewardPopup.SetLastReward(RewardPopup.Category.LastRankingReward, (int)msg.nRewardCoin, msg.nRank);
        _rewardPopup.gameObject.SetActive(false);
    }

    void OnGachaInfo(XXP_LINEDASH_GachaInfoToC msg)
    {
        slotEntranceFee = msg.chargeCoin;
    }

    void OnEventPopup(XXP_LINEDASH_AchivementInfoListToC msg)
    {
 	    if ( 0 != msg.errCode )
        {
            Logger.LogWarning.Invoke("Error reward fail"+msg.errCode);
            return;
        }

        int count_object_inScene = 0;        
        Transform[] temp = _mainBoard.GetComponentsInChildren<Transform>(true);
        foreach( Transform t in temp )
        {
            if( t.name == "EventPopup")
                count_object_inScene ++;
        }
        
        int count = 0;
		foreach(var achivement in msg.achivementList)
		{
            UnityEngine.Object obj = Resources.Load("Prefabs/EventPopup");
            GameObject popObj = Instantiate(obj) as GameObject;
            
            if(popObj)
            {
                popObj.name = "EventPopup";
                EventPopup popup = popObj.GetComponent<EventPopup>();

                popup.bShowResult = _result.gameObject.activeSelf;
                popup.ShowEventInfo(achivement.strEventID, achivement.strUrl, (GlobalText.lang == SystemLanguage.Japanese ? achivement.strMsgJP : achivement.strMsgEN), count+count_object_inScene); 
                popup.gameObject.SetActive(!popup.bShowResult);
                
                switch((AchivementRewardType)achivement.nRewardType)
                {
                    case AchivementRewardType.ART_CASH:
                        rubies = (int)achivement.nRewardAmount;
                    break;
                    case AchivementRewardType.ART_COIN:
                        coins = (int)achivement.nRewardAmount;
                        break;
                    case AchivementRewardType.ART_HP:
                        _hearts.SetHearts( (int)achivement.nRewardAmount, -1);
                       	break;
                   default:
                       Logger.LogWarning.Invoke("unknown reward type = "+achivement.nRewardType+"   amount = "+achivement.nRewardAmount);
                       break;
                }
            }
            count++;
		}
    }

 	void OnShowLastRanking(XXP_LINEDASH_FriendPastRankingToC msg)
    {
        Logger.Log.Invoke("OnShowLastRanking");
        if(state == LobbyState.LastRanking)
        {
            return;
        }

	    GameObject obj = GameObject.Find("LastWeekRanking");
	    if(obj)
	    {
		    LastWeekRankingList list = obj.GetComponent("LastWeekRankingList") as LastWeekRankingList;
		    list.ClosePopup();
		}

        this.SetState(LobbyState.LastRanking);

        UnityEngine.Object prefab = Resources.Load("Prefabs/LastWeekRanking");
        GameObject lastRankingListObj = Instantiate(prefab) as GameObject;
        lastRankingListObj.name = "LastWeekRanking";
        lastRankingListObj.transform.parent = _states[(int)LobbyState.LastRanking].transform;
        lastRankingListObj.transform.localPosition = new Vector3(0, -30, -10);
        
        LastWeekRankingList lastRankingList = lastRankingListObj.GetComponent("LastWeekRankingList") as LastWeekRankingList;

        lastRankingList._loading.gameObject.SetActive(false);
        lastRankingList.SetCompleteDelegate(RequestRanking);

        foreach(var ranking in msg.friendRankingList)
        {
            LastWeekRankingListItem item = lastRankingList._list.CreateItem(lastRankingList._listItem.gameObject) as LastWeekRankingListItem;
            item.SetInfo(ranking);

			if(ranking.photoURL != string.Empty)
				if(item._profile.IsHidden() == false)
                    PortraitLoader.instance.Download(item._profile, ranking.photoURL, item._userNo);
        }
    }

    public void OnRefeshInventory(XXP_LINEDASH_UserItemListToC msg)
    {
        Logger.LogWarning.Invoke("update inventory");
        this.itemPurchasing.RefreshInventory(msg);
    }

	public void OnSlotMachineButtonClicked()
	{
        Logger.Log.Invoke("OnDailyBonusInfo");
        Speaker.instance.Play(SoundTags.Button);
		OnSlotMachine();
	}

	public void OnSlotMachine()
	{
		SetState(LobbyState.DailyBonus);
		_slotmachine.Initialize();
	}

	void OnSlotSpin(XXP_LINEDASH_V2_GachaToC msg)
	{
        Logger.Log.Invoke("Recieve Spin");

        if(msg.errCode != 0)
        {
            switch((LINEDASH_ERROR_CODE)msg.errCode)
            {
                case LINEDASH_ERROR_CODE.ERR_EXCEED_MAX_ITEMCOUNT:
                    CaramelBehaviour.ShowOkayDialog(desc.FullOfInventoryInLuckyBox);
                    break;
                case LINEDASH_ERROR_CODE.ERR_NOT_ENOUGH_COIN:
                    CaramelBehaviour.ShowOkayDialog(desc.NeedMoreCoin);
                    break;
            }
            return;
        }

        rubies = (int)msg.cash;
		coins = (int)msg.coin;
		_slotmachine.SpinSlots(msg.rewardType);
	}

	void OnUnlockResult(XXP_LINEDASH_SinglePlayItemUnLockResultToC msg)
	{
		CaramelBehaviour.ShowOkayDialog(desc.ItemUnlock);
	}

	void OnBuyCashItem(XXP_LINEDASH_V6_BuyCashItemInShopToC msg)
	{   
        Logger.Log.Invoke("XXP_LINEDASH_V6_BuyCashItemInShopToC -- msg.errCode = "+msg.errCode);
		Scoreboard.instance.savePurchaseLauncedProductID = String.Empty;
		
		if(msg.errCode != 0)
		{
            LINEDASH_ERROR_CODE errCode = (LINEDASH_ERROR_CODE)msg.errCode;
            string errStr = string.Format("{0}, ({1})", desc.RequestFail, errCode);
            Logger.LogError.Invoke(errStr);
			CaramelBehaviour.ShowOkayDialog(errStr);
			return;
		}

		rubies = (int)msg.cash;

		Speaker.instance.Play(SoundTags.Buy);
        if( _luckybagEvent.eventOn )
        {
            CaramelBehaviour.ShowOkayDialog(desc.RubyPurchasingEvent);
        }
        else
        {
            CaramelBehaviour.ShowOkayDialog(desc.RubyPurchasingNotice);
        }
                
        if(_roulette.gameObject.activeSelf)
            _roulette.SetTopInfo();
	}


	void OnHeartsItemBought(XXP_LINEDASH_BuyHPItemInShopToC msg)
	{
		_hearts.SetHearts(msg.hp, -1);
		rubies = (int)msg.cash;

        Speaker.instance.Play(SoundTags.Buy);
        Logger.LogWarning.Invoke("BuyHPItemInShopToC : "+msg.hp);
        Logger.Log.Invoke("msg.errCode= "+msg.errCode);

        switch(msg.errCode)
        {
            case 131087:
                CaramelBehaviour.ShowOkayDialog (desc.NeedMoreRubies, OnRubyPlusButtonClicked);
                break;
            case 0:
                CaramelBehaviour.ShowOkayDialog (string.Format(desc.HeartPurchasingNotice, msg.buyCount));
                break;
        }
	}
    void RefreshTopInfo()
    {
		_hearts.SetHearts(_hearts.count, -1);
        rubies = rubies;
        
    }

    void OnFriendList(XXP_LINEDASH_V5_FriendListToC msg)
    {
        //init
        if(state == LobbyState.RequestHeart)
        {
            _requestList.ClearList(true);
            _requestList.OnRequestHP(msg);
            return;
        }

        _friendList.ClearList(true);

        if(state == LobbyState.Friends)
        {
            _friendList.OnInviteFriends(msg);
        }
        else if(state == LobbyState.ShareLevelup)
        {
            _friendList.OnShareLevelup(msg);
        }
        else if(state == LobbyState.ShareScore)
        {
            _friendList.OnShareScore(msg);
        }
    }

    void OnAddNewHeart(XXP_LINEDASH_AddHPToC msg)
    {
        if(msg.errCode != 0)
        {
            Logger.LogWarning.Invoke("error code = 0x"+msg.errCode.ToString("X")+",");
            if(msg.errCode != 131074)
                {
                    _hearts.SetHearts(msg.hp, msg.remainHPSec);
                    return;
                } 
        }
        Logger.Log.Invoke("OnAddNewHeart");
        _hearts.SetHearts(msg.hp, msg.remainHPSec);
    }

    public int coins
    {
    	get { return (int)_coins; }
    	set
    	{
            _coins = (rush.SecInt)value;
            _coinCount.Text = value.ToString();
    	}
    }

    public int rubies
    {
    	get { return (int)_rubies; }
    	set
    	{
            _rubies = (rush.SecInt)value;
            _rubyCount.Text = value.ToString();
    	}
    }

    public int level
    {
        get;
        private set;
    }

    public uint playCount
    {
        get;
        private set;
    }

    void OnMyInfo(XXP_LINEDASH_V2_MyInfo info)
    {
		this.level = info.lv;
		this.playCount = info.playCount;

        _level.Text = info.lv.ToString();
        _experience.Text = info.expRate + "%";
        _experienceProgress.Value = info.expRate / 100.0f;
		//heart.
        _hearts.SetHearts(info.hp, info.remainHPSec);
		rubies = (int)info.cash;
		coins = (int)info.coin;
        _messages.count = info.newMailCount;
    }

    void OnMainUI(XXP_RENVIMEX_V4_MainUIToC msg)
    {
        Logger.LogWarning.Invoke("onMainUi");
        this.OnMyInfo(msg.myInfo);
    }

    void RefreshResetGuide(int nTime)
    {
        Scoreboard.instance.WaitForWeeklyReset(_resetGuide, nTime);

        TimeSpan t = TimeSpan.FromSeconds( nTime );
        if(t.Days > 0)
        {
            string resetStr = String.Format(desc.WeeklyResetTime_DayHour, t.Days.ToString(), t.Hours.ToString());
            _resetGuide.Text = resetStr;
        }
        else
        {
            string resetStr = String.Format(desc.WeeklyResetTime_HourMinute, t.Hours.ToString(), t.Minutes.ToString());
            _resetGuide.Text = resetStr;
        }
        Logger.Log.Invoke("RefreshResetGuide : Total Second = "+nTime);
    }

    private class DescendOrder : IComparer<float>
    {
        public int Compare(float x, float y)
        {
            if (x < y)
                return 1;
            if (x == y)
                return 0;
            return -1;
        }
    }

    void RefreshFriendRanking(List<XXP_LINEDASH_V6_FriendRankingInfo> list, bool isDormantGiftLimitCnt)
    {
        if(gameObject.activeInHierarchy == false)
            return;

        if(_noticePopup.transform.parent == _popups)
            _noticePopup.PopNotice();

        Logger.LogWarning.Invoke("RefreshFriendRanking");
        _rankingList.transform.localPosition = new Vector3(5, -47, -10);
        _rankingList.ClearList(true);
        _loading.SetActive(false);
        _rankingList.CreateItem(_emptyItem.gameObject);
        
        float myUserIndex = 0;
        foreach(XXP_LINEDASH_V6_FriendRankingInfo ranking in list)
        {
            RankingListItem item = _rankingList.CreateItem(_rankingItem.gameObject) as RankingListItem;
            item.SetInfo(ranking, isDormantGiftLimitCnt);

            if(!string.IsNullOrEmpty(ranking.photoURL))
                if(item._profile.IsHidden() == false)
                    PortraitLoader.instance.Download(item._profile, ranking.photoURL, item._userNo);

            if(item._userNo == CaramelBehaviour.caramel.user._number)
            {
                // -2.1 을 해서 본인의 모습이 조금더 보이게 했습니다.
                myUserIndex = Mathf.Clamp(item.Index - 2.1f, 0, item.Index - 1);
            }
            Logger.Log.Invoke("item.layer = "+item.gameObject.layer+" photo Url = "+ranking.photoURL);
        }
        
        if(!CaramelBehaviour.caramel.SignedinAs(Caramel.SNS.Line))
        {
            _rankingList.CreateItem(_rankingItem_Cony.gameObject);
            _rankingList.CreateItem(_rankingItem_Brown.gameObject);
        }
        
        RankingListItem_AddFriend item_addFriend = _rankingList.CreateItem(_rankingItem_AddFriend.gameObject) as RankingListItem_AddFriend;
        item_addFriend.SetInfo();

        float scrollPositionY = _rankingList.ContentExtents / list.Count / (_rankingList.ContentExtents - _rankingList.viewableArea.y);

        _rankingList.RepositionItems();
        _rankingList.ScrollListTo(Mathf.Clamp(scrollPositionY * (myUserIndex - 0), 0, 1));
    }

    void OnFriendRanking(XXP_LINEDASH_V6_FriendRankingToC msg)
    {
        Logger.Log.Invoke("LoginTimeTest >> OnFriendRanking");
        if(gameObject.activeInHierarchy == false)
            return;

        _loveModeBack.SetActive(false);
		RefreshFriendRanking(msg.friendRankingList, msg.isDormantGiftLimitCnt);
        RefreshResetGuide(msg.remainInitSec);
    }
    
    void OnLimitTimeRewardInfo(XXP_LINEDASH_V6_LimitTimeHPRewardInfoToC msg)
    {
        _messages.coinReward = (int)msg.rewardCoin;
    }
    
    void OnMailList(XXP_RENVIMEX_MailListToC msg)
	{
        Logger.LogWarning.Invoke("XXP_RENVIMEX_MailListToC");
        _luckybagEvent.HidePopup();
		_messages.ShowMailList(msg.mailList);
	}
    
    void OnSuccessInviteFriend(XXP_LINEDASH_V5_InviteFriendToC msg)
    {
        LINEDASH_ERROR_CODE errCode = (LINEDASH_ERROR_CODE)msg.errCode;
        if(errCode == LINEDASH_ERROR_CODE.ERR_EXCEED_INVITE_COUNT)
        {
            CaramelBehaviour.ShowOkayDialog(desc.WarningInviteFriend);
            return;
        }
        
        string rewardStr = string.Format(desc.SuccessInviteReward, msg.inviteReward.hp, msg.inviteReward.coin);
        CaramelBehaviour.ShowOkayDialog(rewardStr);
        
        coins = (int)msg.coin;
        _hearts.SetHearts((int)msg.hp, -1);
        _friendList.RemoveFriendItem((int)msg.friendIndex);
    }
    
    void OnSuccessUseHPRequest(XXP_RENVIMEX_UseHPInMailBoxToC msg)
    {
        Logger.LogWarning.Invoke("XXP_RENVIMEX_UseHPInMailBoxToC");
        if(msg.errCode != 0)
        {
            LINEDASH_ERROR_CODE errCode = (LINEDASH_ERROR_CODE)msg.errCode;
            Logger.LogError.Invoke(errCode.ToString());
            CaramelBehaviour.ShowOkayDialog(desc.RequestFail);
            return;
        }
        
        _hearts.SetHearts(msg.hp, -1);
        _messages.count = (int)msg.newMailCount;
        _messages.RemoveMailItem((int)msg.mailIndex);
    }
    
    void OnSuccessGiveHPRequest(XXP_RENVIMEX_GiveHPInMailBoxToC msg)
    {
        Logger.LogWarning.Invoke("XXP_RENVIMEX_GiveHPInMailBoxToC");
        if(msg.errCode != 0)
        {
            LINEDASH_ERROR_CODE errCode = (LINEDASH_ERROR_CODE)msg.errCode;
            Logger.LogError.Invoke(errCode.ToString());
            CaramelBehaviour.ShowOkayDialog(desc.RequestFail);
            return;
        }
        
        _hearts.SetHearts(msg.hp, -1);
        _messages.count = (int)msg.newMailCount;
        _messages.RemoveMailItem((int)msg.mailIndex);
    }
    
    void OnAcceptAllMail(XXP_RENVIMEX_AcceptAllMailToC msg)
    {
        Logger.LogWarning.Invoke("XXP_RENVIMEX_AcceptAllMailToC");
        if(msg.errCode != 0)
        {
            LINEDASH_ERROR_CODE errCode = (LINEDASH_ERROR_CODE)msg.errCode;
            Logger.LogError.Invoke(errCode.ToString());
            CaramelBehaviour.ShowOkayDialog(desc.RequestFail);
            return;
        }
        
        _hearts.SetHearts(msg.hp, -1);
        
        if( _luckybagEvent.eventOn )
        {
            _messages.ClearMailList();
            _messages.count = _messages._messageList.Count;
        }
        else
        {
            _messages.count = 0;
            _messages._messageList.ClearList(true);
        }
        Resources.UnloadUnusedAssets();
    }
    
    void OnRequestHeart(XXP_LINEDASH_ReqHPFriendToC msg)
    {
        LINEDASH_ERROR_CODE errCode = (LINEDASH_ERROR_CODE)msg.errCode;
        if(errCode == LINEDASH_ERROR_CODE.ERR_EXCEED_REQHP_COUNT)
        {
            CaramelBehaviour.ShowOkayDialog(desc.WarningRequestHeart);
            return;
        }

        _requestList.RemoveFriendItem(msg.friendIndex);
    }

    void OnSendHeart(XXP_LINEDASH_GiveHPFirendToC msg)
    {
        LINEDASH_ERROR_CODE errCode = (LINEDASH_ERROR_CODE)msg.errCode;
        if(errCode == LINEDASH_ERROR_CODE.ERR_EXCEED_GIVEHP_COUNT)
        {
            CaramelBehaviour.ShowOkayDialog(desc.WarningSendHeart);
            return;
        }

        RankingListItem item = _rankingList.GetItem (msg.friendIndex) as RankingListItem;

        if(item==null)
            return;

        UIStateToggleBtn _item = item._giftButton;

        if( _item != null)
            _item.controlIsEnabled = false;
    }

    void OnLinkUpLine(XXP_LINEDASH_LinkUpLineToC msg)
    {
        if(msg.errCode == 0)
        {
            Logger.Log.Invoke("XXP_LINEDASH_LinkUpLineToC Request FriendRankingList");
            CaramelBehaviour.LobbyRelay(
                CaramelBehaviour.MakeMessage(
                    typeof(XXP_LINEDASH_V6_FriendRankingToS), 
                    "userNo", 		(long)CaramelBehaviour.caramel.user._number,
                    "rankingOffset",(uint)0));
        }
    }

    void OnResult(XXP_LINEDASH_V5_SinglePlayResultToC msg)
    {
        CaramelBehaviour.SwitchToLobby(LobbyState.Main);
        Speaker.instance.Play(SoundTags.Result);

        _rankingList.gameObject.SetActive(false);
        _roulette.gameObject.SetActive(false);

        if(_result.gameObject.activeSelf)
        {
            Logger.Log.Invoke("'result' is already activated..");
            return;
        }

        _rankingList.transform.parent = this._popups;

        _result.gameObject.SetActive(true);
        _result.SetInfo(msg);

        Vector3 originPos = _mainBoard.position;
        _mainBoard.position = new Vector3(originPos.x, originPos.y + 1000, originPos.z);
        Hashtable tweenparam = new Hashtable();
        tweenparam.Add("position", originPos);
        tweenparam.Add("time", 1.5f);
        tweenparam.Add("easetype", "bounce");
        tweenparam.Add("oncomplete", "EndofTweenAnimation");
        tweenparam.Add("oncompletetarget", this.gameObject);
        iTween.MoveTo(this._mainBoard.gameObject, tweenparam);

        Scoreboard.instance.OnResultArrived();

        this.OnMyInfo(msg.myInfo);
    }
    
    void EndofTweenAnimation()
    {
        _result.ShowRewardEff();
    }


    void OnLevelup(XXP_LINEDASH_V4_SinglePlayLvUpResultToC msg)
    {
        _result.SetInfo(msg);
    }

    void OnNewRecord(XXP_LINEDASH_SinglePlayNewRecordResultToC msg)
    {
        _result.SetInfo(msg);
    }

    void OnFriendsButtonClicked()
    {
        Speaker.instance.Play(SoundTags.Button);

        if(CaramelBehaviour.caramel.SignedinAs(Caramel.SNS.Line) == false) 
        {
            Flavor flavor = CaramelBehaviour.caramel.GetFlavor("Loading.Social");
            if( flavor == null)
            {
                Logger.Log.Invoke("LaunchSignin");
                CaramelBehaviour.caramel.controller.LaunchSignin(Caramel.SNS.Line);
            }
        }
        else
        {
            this.SetState(LobbyState.Friends);
        }
    }

    public bool CheckLineLogin()
    {
        return CaramelBehaviour.caramel.SignedinAs(Caramel.SNS.Line);
    }

    void OnTopButtonDoubleClicked()
    {
        if(Input.touchCount > 0)
        {
            if(Input.GetTouch(0).tapCount == 2)
            {
                if(_rankingList.gameObject.activeInHierarchy)
                    _rankingList.ScrollToItem(0, 0.4f);
            }
        }
    }

    ItemPurchasing _itemPurchasing;

    public ItemPurchasing itemPurchasing
    {
        get
        {
            if(!_itemPurchasing)
            {
                _itemPurchasing = _popups.Find("ItemPurchasing").GetComponent<ItemPurchasing>();
            }
            return _itemPurchasing;
        }
    }

	void Hide(Component c)
	{
		c.transform.parent = _popups;
		c.gameObject.SetActive(false);
	}

    public List<IReaction> _startupSequence = new List<IReaction>();
    public List<IReaction> startupSequence
    {
        get
        {
            return _startupSequence;
        }
    }

    void OnMainPlayStart(XXP_LINEDASH_MainPlayStartToC msg)
    {
        Logger.Log.Invoke("XXP_LINEDASH_MainPlayStartToC");
        try
        {
            if(startupSequence[0] is WaitForMainPlay)
            {
                startupSequence.Clear();
            }
            else
            {
                Logger.LogWarning.Invoke("already step in 'mainplay' : "+startupSequence[0]);
                return;
            }
        }
        catch(Exception e)
        {
            Logger.LogWarning.Invoke(e.StackTrace);
            Logger.LogError.Invoke(e.Message);

            return;
        }

        if(msg.enableGameItem)
        {
            Logger.Log.Invoke("item enabled");
            if(this.gameObject.activeInHierarchy == false)
                CaramelBehaviour.SwitchToLobby();

            CaramelBehaviour.controller.itemEnabled = true;
            startupSequence.Add(new NormalItemSelection());
        }
        else
        {
            Logger.LogWarning.Invoke("item disabled");
        }

        startupSequence.Add(new StartupRequest());
        startupSequence[0].React(this);
		
    }

	void OnRankingResult(XXP_LINEDASH_SinglePlayRankingResultToC msg)
	{
        Logger.LogWarning.Invoke("XXP_LINEDASH_SinglePlayRankingResultToC");
		_result.SetInfo(msg);
	}

	public void OnBackButtonClicked()
	{
        Speaker.instance.Play(SoundTags.Button);
		
		if (CaramelBehaviour.caramel.joinedLobby == null)
        {
            CaramelBehaviour.RetryConnect();
            return;
		}

		startupSequence.Clear();
		HideItemPannel();
		this.RequestRanking();
		this.SetState(LobbyState.Main);
	}
    bool _bSkipInput = false;
    public void RequestRanking()
    {
		if (gameObject.activeInHierarchy)
		{
			_rankingList.ClearList(true);
            _loading.SetActive(true);

            CaramelBehaviour.LobbyRelay(
                CaramelBehaviour.MakeMessage(
                    typeof(XXP_LINEDASH_V6_FriendRankingToS), 
                    "userNo", 		(long)CaramelBehaviour.caramel.user._number,
                    "rankingOffset",(uint)0));
		}
	}
	
    internal void OnRareItemBought(bool bBuy, RareItemType type)
    {
		Logger.LogWarning.Invoke("purchase the rare-item. type = "+type);

		if(bBuy )
        {
            if (itemPurchasing)
            {
                switch(type)
                {
                    case RareItemType.RIT_DIRECTOR_POWERUP:
                        itemPurchasing.OnAddRareItem(RushItem.GM_PowerUp);
                        break;
                    case RareItemType.RIT_EASY_COMBO:
                        itemPurchasing.OnAddRareItem(RushItem.GM_EasyCombo);
                        break;
                    case RareItemType.RIT_SUPRISE_GIFT:
                        itemPurchasing.OnAddRareItem(RushItem.SupriseGift);
                        break;
                    case RareItemType.RIT_POWER_LOVE:
                        itemPurchasing.OnAddRareItem(RushItem.PowerLove);
                        break;
                    case RareItemType.RIT_CHARMING_BOSS:
                        itemPurchasing.OnAddRareItem(RushItem.SexyBoss);
                        break;
                    default:
                        return;
                }
            }
		}
		try
		{
			startupSequence.Clear();
			startupSequence.Add(new StartupRequest(true, (type == RareItemType.RIT_SUPRISE_GIFT || type == RareItemType.RIT_CHARMING_BOSS)));
			startupSequence[0].React(this);
		}
		catch(Exception e)
		{
			Logger.LogWarning.Invoke(e.Message);
			Logger.LogError.Invoke(e.StackTrace);
		}
    }
	
    public void OnPlayButtonClicked()
    {
		Logger.Log.Invoke("OnPlayButtonClicked");
		_bSkipInput = false;
		if (CaramelBehaviour.caramel.joinedLobby == null)
        {
            CaramelBehaviour.RetryConnect();
            return;
        }
        Speaker.instance.Play(SoundTags.PlayButton);
        
		if (startupSequence.Count == 0)
		{
			this.startupSequence.Add(new InitialStatus());
		}
		IReaction reaction = startupSequence[0];
		reaction.React(this);
        

        Logger.Log.Invoke(reaction.ToString());
	}

    void StartGameImmediately(int nHeart = -1, int nRemainSec = -1)
    {
        Logger.Log.Invoke("StartGameImmediately");
        CaramelBehaviour.waiting = false;
        _bSkipInput = true;
        _roulette.rouletteScore = 0;

        Action fallingCompleted = delegate {
            _bSkipInput = false;
            HideItemPannel();
            _rankingList.ClearList(true);
            CaramelBehaviour.SwitchToGame();
            if(nHeart != -1 && nRemainSec != -1)
                _hearts.SetHearts(nHeart, nRemainSec);
        };

        if(_rankingList.gameObject.activeInHierarchy || itemPurchasing.gameObject.activeInHierarchy)
        {
            _hearts.Fall(fallingCompleted);
        }
        else if(_result.gameObject.activeSelf)
        {
            StartCoroutine(CaramelBehaviour._RadiateHeart(_result._restartButton.transform, delegate {
                fallingCompleted();
                _rankingList.transform.parent = _mainBoard;
                _result.gameObject.SetActive(false);
                _result.transform.parent = _popups;
            }));
        }
        else
        {
            StageControl.instance.RadiateHeart();
            if(nHeart != -1 && nRemainSec != -1)
                _hearts.SetHearts(nHeart, nRemainSec);
        }
    }

    public interface IReaction
    {
        void React(LobbyControl control);
    }

    class NormalItemSelection : IReaction
    {
        public void React(LobbyControl control)
        {
            control.ShowItemPannel();
            control.startupSequence.Remove(this);
        }
    }

    public class InitialStatus : IReaction
    {
        public void React(LobbyControl control)
        {
            Logger.LogWarning.Invoke("send MainPlayStartToS");
            CaramelBehaviour.LobbyRelay(
                CaramelBehaviour.MakeMessage(
                    typeof(XXP_LINEDASH_MainPlayStartToS), 
                    "userNo", 		(long)CaramelBehaviour.caramel.user._number
            ));
		    control.startupSequence.Add(new WaitForMainPlay());
			control.startupSequence.Remove(this);
            
            //없어도 서버에서 잘 처리해준다.
            CaramelBehaviour.controller.itemEnabled = false;
        }
    }

    class WaitForResponse : IReaction
    {
        protected float birth;

        public WaitForResponse()
        {
		    birth = Time.time;
        }

        public void React(LobbyControl control)
        {
            if((Time.time - birth) > 3)
            {
                control.startupSequence.Remove(this);
                if(0 == control.startupSequence.Count)
                {
                    InitialStatus status = new InitialStatus();
                    control.startupSequence.Add(status);
                    status.React(control);
                }
            }
        }
    }

    class WaitForMainPlay : WaitForResponse
    {
        public WaitForMainPlay()
        {
        }
    }

    class WaitForSinglePlay : WaitForResponse
    {
		public WaitForSinglePlay()
        {
        }
    }

    public class StartupRequest : IReaction
    {
        bool _bRare = false;
        public bool _bBonusStage = false;

        public StartupRequest(bool bRare = false, bool bBonusStage = false)
        {
            _bRare = bRare;
            _bBonusStage = bBonusStage;
        }

        public void React(LobbyControl control)
        {
			if(false == _bBonusStage && control._hearts.count <= 0)
			{
                if(control.gameObject.activeInHierarchy == false)
                {        
                    CaramelBehaviour.LobbyRelay(
                        CaramelBehaviour.MakeMessage(
                            typeof(XXP_LINEDASH_V6_FriendRankingToS), 
                            "userNo", 		(long)CaramelBehaviour.caramel.user._number,
                            "rankingOffset",(uint)0));
                    CaramelBehaviour.SwitchToLobby();
                }
                
				if(_bRare)
                {
                    //하트 구매창을 바로 띄우기 때문에 강제로 언락 시켜준다.
                    UIManager.instance.Invoke("UnlockInput", 1.0f);
                }
                
                
                control.ShowHeartRefillPopup();
            }
			else
			{
                SendMessage(control);
                control.startupSequence.Remove(this);
			}
        }

        bool alreadyHasPendingPacket
        {
            get
            {
                foreach(XDR.IMessage pending in Scoreboard.instance.pendingPackets)
                {
                    if(_bRare)
                    {
                        if(_bBonusStage)
                        {
                             if(pending is XXP_RENVIMEX_V4_SinglePlayBonusStageStartToS)
							 {
								Logger.LogWarning.Invoke("already wait for startup response");
								return true;
							 }
                        }
                        else if(pending is XXP_LINEDASH_V5_SingleRareitemPlayStartToS)
						{
							Logger.LogWarning.Invoke("already wait for startup response");
							return true;
						 }
					}
					else if(pending is XXP_LINEDASH_V5_SinglePlayStartToS)
                    {
						Logger.LogWarning.Invoke("already wait for startup response");
						return true;
                    }
                }
                return false;
            }
        }
        void SendMessage(LobbyControl control)
        {
            Logger.LogWarning.Invoke("send SinglePlayerStartToS");


            UIManager.instance.LockInput();
            UIManager.instance.Invoke("UnlockInput", 3f);

            //이전에 보낸적 있는지 검색해야함
            if(!alreadyHasPendingPacket )
            {
    		    if(_bRare)
    		    {
                    if(_bBonusStage)
                    {
                        CaramelBehaviour.LobbyRelay(
                          CaramelBehaviour.MakeMessage(
                              typeof(XXP_RENVIMEX_V4_SinglePlayBonusStageStartToS), 
                              "userNo", 		(long)CaramelBehaviour.caramel.user._number,
                              "buyGameItemCodeList",control.itemPurchasing.GetBonusStageItemList()
                          )
                        );
                    }
                    else
                    {
                        CaramelBehaviour.LobbyRelay(
                          CaramelBehaviour.MakeMessage(
                              typeof(XXP_LINEDASH_V5_SingleRareitemPlayStartToS), 
                              "userNo", 		(long)CaramelBehaviour.caramel.user._number,
                              "playCount",control.playCount,
                              "rareItemType",(UInt32)control._rareItemPopup.type,
                              "buyGameItemCodeList", control.itemPurchasing.activeitems));
                    }
                    Logger.Log.Invoke("rareItemType = "+(UInt32)control._rareItemPopup.type);
                }
                else
    		    {
    		        CaramelBehaviour.LobbyRelay(
    		            CaramelBehaviour.MakeMessage(
    		            typeof(XXP_LINEDASH_V5_SinglePlayStartToS), 
    		            "userNo", 		(long)CaramelBehaviour.caramel.user._number,
    		            "playCount",	control.playCount,
    		            "buyGameItemCodeList", control.itemPurchasing.activeitems
                    ));
		        }
                control.itemPurchasing.SavePurchasedItemList();
            }
		    control.startupSequence.Add(new WaitForSinglePlay());
        }
    }

    void ShowItemPannel()
    {
        _loveModeBack.SetActive(false);

        Transform trans = itemPurchasing.transform;
        trans.parent = _mainBoard.transform;
        trans.localPosition = new Vector3(0, -30, -10);
        trans.gameObject.SetActive(true);

        _rankingList.transform.parent = this._popups;
        _rankingList.gameObject.SetActive(false);

        itemPurchasing.RefreshItems(true);

        Transform hpbar = _hearts.transform.parent;
        hpbar.gameObject.SetActive(true);

        _result.gameObject.SetActive(false);
        _result.transform.parent = this._popups;
    }
    
    void HideItemPannel()
    {
        _rankingList.transform.parent = _mainBoard;
        _rankingList.transform.localPosition = new Vector3(5, -47, -10);

        itemPurchasing.transform.parent = this._popups;
        if(itemPurchasing.gameObject.activeSelf)
            itemPurchasing.gameObject.SetActive(false);
    }

    void ShowHeartRefillPopup()
    {
        Logger.Log.Invoke("ShowHeartRefillPopup");
        SetState(LobbyState.Main);
        _heartRefill.gameObject.SetActive(true);
        _heartRefill.transform.parent = _states[(int)LobbyState.Main].transform;
        _heartRefill.transform.localPosition = new Vector3(320, -480, -40);
    }

    void OnCloseMessageButtonClicked()
    {
        Speaker.instance.Play(SoundTags.PopupClose);
        _messages._messageList.ClearList(true);
        SetState(LobbyState.Main);
    }

    void OnCloseSettingButtonClicked()
    {
        Speaker.instance.Play(SoundTags.PopupClose);
        SetState(LobbyState.Main);
    }

    public void OnCloseShopButtonClicked()
    {
        Speaker.instance.Play(SoundTags.PopupClose);
        SetState(LobbyState.Main);
    }

	void OnCloseFriendsButtonClicked()
    {
        this.StopAllCoroutines();

        Speaker.instance.Play(SoundTags.PopupClose);
        _friendList.ClearList(true);

        LobbyState s1 = state;
        SetState(LobbyState.Main);
		if(s1 == LobbyState.ShareScore || s1 == LobbyState.ShareLevelup)
        {
            _friendList.preObj.transform.parent = _states[(int)LobbyState.Main].transform;
            _friendList.preObj.transform.localPosition = new Vector3(320,-480, -50);
            _friendList.preObj.SetActive(true);

			int _mask = (1 << LayerMask.NameToLayer("Result"));
			SetMask(_mask, ~_mask);
		}
	}

    void OnCloseProfileButtonClicked()
    {
        Speaker.instance.Play(SoundTags.PopupClose);
        _profilePopup.ClosePopup();
        RequestRanking();
        SetState(LobbyState.Main);
    }

	void OnCloseRequestButtonClicked()
    {
        Speaker.instance.Play(SoundTags.PopupClose);
        _requestList.ClearList(true);

        LobbyState s1 = state;
        SetState(LobbyState.Main);
		if(s1 == LobbyState.ShareScore || s1 == LobbyState.ShareLevelup)
        {
            _requestList.preObj.transform.parent = _states[(int)LobbyState.Main].transform;
            _requestList.preObj.transform.localPosition = new Vector3(320,-480, -50);
            _requestList.preObj.SetActive(true);

			int _mask = (1 << LayerMask.NameToLayer("Result"));
			SetMask(_mask, ~_mask);
		}
	}
	public void OnHeartPlusButtonClicked()
	{
		if (CaramelBehaviour.caramel.joinedLobby == null)
		{
			CaramelBehaviour.RetryConnect();
			return;
        }
        
		SetState(LobbyState.Shop);

        Speaker.instance.Play(SoundTags.Button);

        ShopControl shopScript = _states[(int)LobbyState.Shop].GetComponent("ShopControl") as ShopControl;
        shopScript.OnHeartTabClicked();
    }

	public void OnRubyPlusButtonClicked()
	{
        Logger.LogWarning.Invoke("on ruby plus button clicked");
		SetState(LobbyState.Shop);

        Speaker.instance.Play(SoundTags.Button);

        ShopControl shopScript = _states[(int)LobbyState.Shop].GetComponent("ShopControl") as ShopControl;
        shopScript.OnRubyTabClicked();
    }

    void OnMessageButtonClicked()
    {
        if(_bSkipInput)
            return;

        if(CaramelBehaviour.caramel.SignedinAs(Caramel.SNS.Line) == false) 
        {
            Flavor flavor = CaramelBehaviour.caramel.GetFlavor("Loading.Social");
            if( flavor == null)
            {
                Logger.Log.Invoke("LaunchSignin");
                CaramelBehaviour.caramel.controller.LaunchSignin(Caramel.SNS.Line);
            }
            return;
        }
        Speaker.instance.Play(SoundTags.Button);
        this.SetState(LobbyState.Messages);
    }

    void OnSettingButtonClicked()
    {
        Speaker.instance.Play(SoundTags.Button);
        this.SetState(LobbyState.Settings);
    }

	public void OnMiniBeanButtonClicked()
    {
	    Speaker.instance.Play(SoundTags.Button);
        if(CaramelBehaviour.caramel.joinedLobby == null)
        {
            CaramelBehaviour.RetryConnect();
            return;
    	}

		CaramelBehaviour.LobbyRelay(
			CaramelBehaviour.MakeMessage(
				typeof(XXP_RENVIMEX_V6_MyProfileToS), 
					"userNo", (long)CaramelBehaviour.caramel.user._number ));
	}

	public string GetOsInfo()
	{
		#if (UNITY_ANDROID && !UNITY_EDITOR)
		string ret = "android";
		#elif (UNITY_IPHONE && !UNITY_EDITOR)
		string ret = "other";
		#else
		string ret = "other";
		#endif

		Logger.LogWarning.Invoke(ret);
		return ret;
	}

    public void OnMissionEventClicked()
    {
    	if( CaramelBehaviour.caramel.joinedLobby == null)
        {
            CaramelBehaviour.RetryConnect();
            return;
        }
        
        Logger.Log.Invoke("OnMissionEventClicked");

        //라인 버전 체크만, 실행까지는 하지 않도록 한다.
        int? iResult = CaramelController.CaramelInt(null, -5L, 3L);
        if(null != iResult && iResult.Value == 0)
        {
            CaramelBehaviour.ShowOkayDialog(desc.AlertInstallLine, delegate{
                CaramelBehaviour.LobbyRelay( 
               		CaramelBehaviour.MakeMessage(
                    typeof(XXP_LINEDASH_V2_StickerMissionToS), 
                        "userNo",       (ulong)CaramelBehaviour.caramel.user._number 
                    )
                );
            });
        }
        else
        {
	        CaramelBehaviour.LobbyRelay( 
	       		CaramelBehaviour.MakeMessage(
	            typeof(XXP_LINEDASH_V2_StickerMissionToS), 
	                "userNo",       (ulong)CaramelBehaviour.caramel.user._number 
	            )
	        );
        }
    }

    public void OnStickerMission(XXP_LINEDASH_V2_StickerMissionToC msg)
    {
        Logger.Log.Invoke("OnStickerMission");
        
		if(state == LobbyState.Mission) return;

        if(msg.errCode != 0)
        {
			switch((LINEDASH_ERROR_CODE)msg.errCode)
            {
                case LINEDASH_ERROR_CODE.ERR_STICKERMISSION_CLOSED:
                    CaramelBehaviour.ShowOkayDialog(desc.MissionEventFinish);
                    break;
                default:
                    LINEDASH_ERROR_CODE errCode = (LINEDASH_ERROR_CODE)msg.errCode;
                    string errStr = string.Format("{0}, ({1})", desc.RequestFail, errCode);
                    CaramelBehaviour.ShowOkayDialog(errStr);
                    break;
            }
            return;
        }

        SetState(LobbyState.Mission);
        
        //sceneInMission 오브젝트의 찌꺼기 제거
        Transform trans = _states[(int)LobbyState.Mission].transform.FindChild("MissionEventPopup");
        if(trans)
        {
            trans.GetComponent<StickerMissionEvent>().Destroy();
        }

        UnityEngine.Object obj = Resources.Load("Prefabs/MissionEventPopup");
        GameObject popObj =  Instantiate(obj) as GameObject;

        popObj.transform.parent = _states[(int)LobbyState.Mission].transform;
        popObj.name = "MissionEventPopup";
        popObj.transform.localPosition = new Vector3(320,-467,-60);

        StickerMissionEvent popup = popObj.GetComponent<StickerMissionEvent>();
        popup.SetMissionEvent(msg);
    }

    public void OnStickerDownload(XXP_LINEDASH_V2_ApproveStickerDownloadToC msg)
    {

        Logger.Log.Invoke("OnStickerDownload");
        if(msg.errCode != 0)
        {
            Logger.Log.Invoke("OnStickerDownload err = "+msg.errCode);
            switch((LINEDASH_ERROR_CODE)msg.errCode)
            {
                case LINEDASH_ERROR_CODE.ERR_STICKERMISSON_APPROVEDOWNLOD_FAILED:
                    CaramelBehaviour.ShowOkayDialog(desc.RequestFail);
                    break;
                case LINEDASH_ERROR_CODE.ERR_STICKERMISSON_NOT_COMPLETED:
                    CaramelBehaviour.ShowOkayDialog(desc.MissionInComplete);
                    break;
                default:
                    LINEDASH_ERROR_CODE errCode = (LINEDASH_ERROR_CODE)msg.errCode;
                    string errStr = string.Format("{0}, ({1})", desc.RequestFail, errCode);
                    CaramelBehaviour.ShowOkayDialog(errStr);
                    break;
            }
            return;
        }
        
        
        int? iResult = CaramelController.CaramelInt(null, -5L, 3L);
        if(null != iResult && iResult.Value == 0)
        {
            CaramelBehaviour.ShowOkayDialog(desc.AlertInstallLine);
        }
        else
        {
            Logger.Log.Invoke("OnStickerDownload msg.packageID = "+msg.packageID);
            CaramelController.LaunchLineShop(msg.packageID);
        }
    }

    public void OnMissionEventReward(XXP_LINEDASH_V2_StickerMissionRewardToC msg)
    {
        if(msg.errCode != 0)
        {        
            switch((LINEDASH_ERROR_CODE)msg.errCode)
            {
                case LINEDASH_ERROR_CODE.ERR_STICKERMISSON_NOT_COMPLETED:
                    CaramelBehaviour.ShowOkayDialog(desc.MissionInComplete);
                    break;
                case LINEDASH_ERROR_CODE.ERR_IS_ALREADY_REWARDED:
                    CaramelBehaviour.ShowOkayDialog(desc.AlreadyRewarded);
                    break;
                default:
                    LINEDASH_ERROR_CODE errCode = (LINEDASH_ERROR_CODE)msg.errCode;

                    string errStr = string.Format("{0}, ({1})", desc.RequestFail, errCode);
                    CaramelBehaviour.ShowOkayDialog(errStr);
                break;
            }
            return;
        }

        rubies = (int)msg.cash;
        string rewardStr = string.Format(desc.MissionEventReward, msg.rewardCash);
        CaramelBehaviour.ShowOkayDialog(rewardStr);
    }
		
};
