/*
 * Fills one friend-ranking row and destroys the child elements that do not apply to it. Its fields
 * are set to null so later checks skip them. Update stops the row's fairy animation while the list
 * clips the row and restarts it when the row is visible again. The portrait downloads on enable
 * and is cancelled on disable. The gift and wake-up buttons send lobby relay messages after an
 * okay dialog.
 */
using System;

using UnityEngine;

public class RankingListItem : UIListItemContainer
{
	public Sprite _profile;
	public DynamicText _nickname;
	public SpriteText _score;
	public GlobalSprite _noscore;
	public GlobalSprite _sleeping;
	public PackedSprite _medal;
	public SpriteText _rank;
	public UIStateToggleBtn _giftButton;
	public UIStateToggleBtn _wakeupButton;
	public PackedSprite _myscoreBg;
	
	public Fairys _fairy;
	public PackedSprite _fairyUpdate;

	public PackedSprite _pictureFrame;

	/// <summary>
	/// True while the row is clipped and the fairy's arms are stopped.
	/// </summary>
	bool _checkClipping;

    public Texture2D		_defaultTexture;

    public override void Start()
	{
		base.Start();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        _nickname = null;
        _profile = null;
        _score = null;
        _medal = null;
        _rank = null;
        _giftButton = null;
        _myscoreBg = null;
        _noscore = null;
        _wakeupButton = null;
        _sleeping = null;
        _fairy = null;
        _fairyUpdate = null;
        _pictureFrame = null;
    }
	
	void Update()
	{
		// Acts only when Clipped changes, so the stop or play call runs once per change, not every
		// frame.
		if(!_checkClipping && Clipped) {
			_checkClipping = true;
			
			_fairy.StopArms();
		}
		else if(_checkClipping && !Clipped) {
			_checkClipping = false;

			_fairy.AnimationPlay();
		}
    }

    /// <summary>
    /// Friend's user number, used for portrait downloads and as friendUserNo in gift requests.
    /// </summary>
    public long _userNo;
    public uint _bestScore;
        
    private string _photoUrl = string.Empty;
    
	public void SetInfo(XXP_LINEDASH_V6_FriendRankingInfo info, bool isDormantGiftLimitCnt)
	{
		_bestScore = info.bestScore;
		
		_nickname.Text = info.nick;
		
        _photoUrl = info.photoURL;
        
		// IDs at or above LIMITEDFAIRY_ID index the limited list after subtracting it, and lower
		// IDs index the regular list. An ID beyond either list shows the update animation instead
		// of a fairy.
		if((info.equipFairyId >= Fairys.LIMITEDFAIRY_ID && info.equipFairyId - Fairys.LIMITEDFAIRY_ID < _fairy._limitedfairys.Length)
			|| (info.equipFairyId < Fairys.LIMITEDFAIRY_ID && info.equipFairyId < _fairy._fairys.Length))
		{
			AddChild(_fairy.CreateFairy(info.equipFairyId, true));
			_fairy.PlayArms();
			_fairyUpdate.gameObject.SetActive(false);
		}
		else
		{
			_fairyUpdate.gameObject.SetActive(true);
			_fairyUpdate.PlayAnim(0);
		}
		ScanChildren();

		// Exactly one of score, no-score and sleeping survives: dormant keeps sleeping, a ranking
		// score of 0 keeps no-score, and any other score keeps the score label.
		if(info.isDormant)
		{
			DeleteScoreState(true, true, false);
		}
		else if(info.rankingScore == 0 )
		{
			DeleteScoreState(true, false, true);
		}
		else
		{
			DeleteScoreState(false, true, true);
			_score.Text = info.rankingScore.ToString("N0");
		}
		
        _userNo = info.userNo;
        
		// equipFairyDeco is 1-based: 2 plays animation 1. A value of 0, or one past the animation
		// count, removes the frame entirely.
		if(info.equipFairyDeco != 0 && info.equipFairyDeco <= _pictureFrame.textureAnimations.Length)
		{
			_pictureFrame.PlayAnim(Mathf.Clamp(info.equipFairyDeco-1, 0, _pictureFrame.textureAnimations.Length-1));
		}
		else
		{
			RemoveChild(_pictureFrame.gameObject);
			Destroy(_pictureFrame.gameObject);
            _pictureFrame = null;
		}

        Logger.LogWarning("userNo = " + info.userNo + " Rank = " + info.rank + " nick = " + info.nick);
        
		Logger.Log("info.equipFairyDeco = " + info.equipFairyDeco);
		
		// Ranks 1 to 3 play medal animations 0 to 2 and drop the rank text. Any other rank,
		// including 0, shows as text and drops the medal.
		if(info.rank > 0 && info.rank <= 3)
		{
			_medal.PlayAnim(info.rank-1);
			RemoveChild(_rank.gameObject);
			Destroy(_rank.gameObject);
            _rank = null;
        }
		else
		{
			_rank.Text = info.rank.ToString();
			RemoveChild(_medal.gameObject);
			Destroy(_medal.gameObject);
            _medal = null;
        }

        // On other players' rows the my-score background is made fully transparent.
        if (info.userNo != Caramel.instance.user._number)
        {
            _myscoreBg.SetColor(new Color(1f, 1f, 1f, 0));

            Logger.Log("info.isDormant = " + info.isDormant + " info.isDormantGift = " + info.isDormantGift + " info.isDormantGiftLimitCnt = " + isDormantGiftLimitCnt + "info.remainGiveHPSec = " + info.remainGiveHPSec);

            if (info.isDormant)
            {
                // With the limit flag set, a dormant friend already given the dormant gift keeps
                // the gift button, enabled only when remainGiveHPSec is 0. Otherwise the wake-up
                // button is kept but disabled. Without the flag, the wake-up button is enabled by
                // isDormantGift.
                if(isDormantGiftLimitCnt)
                {
                    if(info.isDormantGift)
                    {
                        DeleteBtn(false, true);
                        _giftButton.controlIsEnabled = info.remainGiveHPSec == 0;
                    }
                    else
                    {
                        DeleteBtn(true, false);
                        _wakeupButton.controlIsEnabled = false;
                    }
                }
                else
                {
                    DeleteBtn(true, false);
                    _wakeupButton.controlIsEnabled = info.isDormantGift;
                }
            }
            else
            {
                DeleteBtn(false, true);
                _giftButton.controlIsEnabled = info.remainGiveHPSec == 0;
            }
        }
        else
        {
			// On the player's own row both buttons go. The mission event button is loaded from
			// Resources only while a lobby event is running.
			DeleteBtn(true, true);

			if(LobbyControl.instance._ongoingEvent) {
	            UnityEngine.Object missionEventButtonObj = UnityEngine.Resources.Load("Prefabs/MissionEventBtn");
	            GameObject missionEventButton = UnityEngine.Object.Instantiate(missionEventButtonObj) as GameObject;
	            missionEventButton.transform.parent = this.gameObject.transform;
	            missionEventButton.name = "MissionEventBtn";
	            missionEventButton.transform.localPosition = new Vector3(17f, -39f, -2f);
	            missionEventButton.SetActive(true);
	            UIButton missionEventBtn = missionEventButton.GetComponent<UIButton>();
	            missionEventBtn.scriptWithMethodToInvoke = LobbyControl.instance;
	            missionEventBtn.methodToInvoke = "OnMissionEventClicked";

	            AddChild(missionEventButton);
			}
		}
	}
	
	/// <summary>
	/// Each flag must name a button still present, since its field is used before being set to
	/// null; OnEnable then skips null buttons.
	/// </summary>
	void DeleteBtn(bool bDeleteGiftBtn, bool bDeleteWakeupBtn)
	{
		if(bDeleteGiftBtn)
		{
			RemoveChild(_giftButton.gameObject);
			Destroy(_giftButton.gameObject);
            _giftButton = null;
        }
		if(bDeleteWakeupBtn)
		{
			RemoveChild(_wakeupButton.gameObject);
			Destroy(_wakeupButton.gameObject);
            _wakeupButton = null;
        }
	}

	/// <summary>
	/// Removes the element's object from the container but destroys only the text component, not
	/// its GameObject.
	/// </summary>
	void DeleteScoreState(bool bDeleteScore, bool bDeleteNoScore, bool bDeleteSleeping)
	{
		if(bDeleteScore)
		{
			RemoveChild(_score.gameObject);
			Destroy(_score);
            _score = null;
        }
		if(bDeleteNoScore)
		{
			RemoveChild(_noscore.gameObject);
			Destroy(_noscore);
            _noscore = null;
        }
		if(bDeleteSleeping)
		{
			RemoveChild(_sleeping.gameObject);
			Destroy(_sleeping);
            _sleeping = null;
        }
	}

    void SendGift()
    {
        Logger.LogWarning("send gift");
        
        Speaker.instance.Play(SoundTags.Button);
        
        CaramelBehaviour.ShowOkayDialog(desc.OnHeartButtonClicked,
                              () =>
                                {
                                    // friendIndex is this row's list Index, sent together with the
                                    // friend's user number.
                                    CaramelBehaviour.LobbyRelay(
                                        CaramelBehaviour.MakeMessage(typeof(XXP_LINEDASH_GiveHPFirendToS), "userNo", (long)Caramel.instance.user._number, "friendIndex", Index, "friendUserNo", _userNo)
                                    );
                                });
	}

	void SendWakeUpGift()
    {
        Logger.LogWarning("send wake up gift");
        
        // A disabled button or a lost lobby connection stops the request before any dialog opens.
        if (!_wakeupButton.controlIsEnabled)
            return;
        
        if (Caramel.instance.joinedLobby == null)
        {
            CaramelBehaviour.RetryConnect();
            return;
        }

		Speaker.instance.Play(SoundTags.Button);
		
        CaramelBehaviour.ShowOkayDialog(desc.OnWakeUpButtonClicked,
                              () =>
                                {
                                    // The button is disabled before sending, so confirming a
                                    // second time cannot send the request again.
                                    if(_wakeupButton.controlIsEnabled)
                                    {
                                        _wakeupButton.controlIsEnabled = false;
                                        CaramelBehaviour.LobbyRelay(
                                            CaramelBehaviour.MakeMessage(
                                                typeof(XXP_RENVIMEX_V4_GiveCashFriendToS), 
                                                "userNo", (long)Caramel.instance.user._number, 
                                                "friendIndex", Index, 
                                                "friendUserNo", _userNo)
                                        );
                                    }
                                });
	}

	public override void OnEnable()
	{
		base.OnEnable();
		
		// A row re-enabled while clipped stays still until Update sees it unclipped.
		if(!_checkClipping)
		{
			_fairy.AnimationPlay();
		}

		if(_medal)
		{
			_medal.PlayAnim(_medal.CurAnimIndex);
        }
		if(_giftButton)
		{
			// Each button's enabled flag is assigned back to itself so its setter runs again after
			// re-enabling.
			_giftButton.controlIsEnabled = _giftButton.controlIsEnabled;
		}
		if(_wakeupButton)
		{
			_wakeupButton.controlIsEnabled = _wakeupButton.controlIsEnabled;
		}
		if(_pictureFrame)
		{
			// Frame playback is deferred by a zero-delay Invoke instead of being played here.
			Invoke("PlayFrame", 0f);
		}

		if(_photoUrl == string.Empty) {
			return;
		}
		
		PortraitLoader.instance.Download(_profile, _photoUrl, _userNo);
	}
	
	void PlayFrame()
	{
		// Checked again because the frame may have been destroyed before the deferred call runs.
		if(_pictureFrame)
		{
			_pictureFrame.PlayAnim(_pictureFrame.CurAnimIndex);
		}
	}
	
	public override void OnDisable()
	{
		base.OnDisable();
		
		// Only in play mode: cancels this friend's pending download and restores the default
		// texture.
		if (Application.isPlaying)
		{
			if(_photoUrl == string.Empty) {
				return;
			}

			if (PortraitLoader.instance)
			{
				PortraitLoader.instance.CancelDownload(_photoUrl, _userNo);
			}

			SetDefaultTexture();
		}
	}

	private void SetDefaultTexture()
	{
		if (_profile)
		{
			Texture texture = _profile.renderer.material.mainTexture;

			// Only a main texture with an empty name is destroyed and replaced; a named texture
			// stays.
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

	void OnRequestProfileButtonClicked()
	{
		// Only the player's own row reacts, by opening the profile through the lobby.
		if(_userNo == Caramel.instance.user._number)
		{
			LobbyControl.instance.OnMiniBeanButtonClicked();
		}
	}
}
