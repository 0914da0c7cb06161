/*
 * Runs the countdown, HUD and character animations for one round of the block stage. A start
 * message handled by SetStartGameInfo resets the per-round flags, the item appear times and the
 * shuffled ItemList. _OnActivated waits for the stage to start, switches cameras and roots, then
 * calls Stage.Begin, whose callback calls StartTimer. In normal modes the UpdateTimer coroutine
 * advances _elapsed each frame, redraws the label, gauge and marker, toggles the alert and fires
 * bought board items at their times; BossWife rounds drive _bossWifeMode's gauge instead. Pause,
 * Resume, Quit and Restart stop and restart the countdown through SuspendTimer, ResumeTimer and
 * the shared updatingTimer flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using XDR;
/// <summary>
/// Wraps a GameObject together with its PackedSprite, which is fetched lazily; equality and the
/// implicit conversions use only the wrapped GameObject.
/// </summary>
public struct Fly : IEquatable<Fly>
{
    GameObject _go;
    PackedSprite _sprite;
    public Fly(GameObject go) { _go = go; _sprite = null; }
    /// <summary>
    /// Keeping the given sprite lets the getter skip GetComponent for values built this way.
    /// </summary>
    public Fly(PackedSprite sprite) { _go = sprite.gameObject; _sprite = sprite; }
    public GameObject go {
        get { return _go; }
        set { _go = value; }
    }
    public PackedSprite sprite {
        get 
        {
            // The found sprite is cached only in this copy of the struct, so other copies of the
            // same Fly repeat the lookup.
            if (go != null && _sprite == null)
                _sprite = go.GetComponent<PackedSprite>();
            return _sprite;
        }
    }
    /// <summary>
    /// Two Fly values are equal when their GameObjects are equal, whatever sprite each copy has
    /// cached.
    /// </summary>
    public bool Equals(Fly other) { return go.Equals(other.go); }
    public bool Equals(GameObject go) { return go.Equals(this.go); }
    public bool Equals(PackedSprite sprite) { return sprite.Equals(this.sprite); }
    /// <summary>
    /// These conversions let a Fly be passed directly wherever a GameObject or PackedSprite is
    /// expected.
    /// </summary>
    public static implicit operator GameObject(Fly fly) { return fly.go; }
    public static implicit operator PackedSprite(Fly fly) { return fly.sprite; }
}

/// <summary>
/// Awake stores the scene's controller in the static instance, and this class's own methods also
/// reach it through instance.
/// </summary>
public class StageControl : CaramelBehaviour, Scene
{
	/// <summary>
	/// The values index _commonAnim, so that array needs at least MAX entries; MAX is a count, not
	/// an animation.
	/// </summary>
	public enum CommonAnimType
	{
		READY = 0,
		GO,
		TIME_UP,
		BONUS_TIME,
		BOSSREADY,
		BOSSREADY_LABEL,
	    MAX
	}
	/// <summary>
	/// The values index _moonAnim, _gmAnim and _loveAnim; MAX also serves in _lastIndex as "nothing
	/// shown yet", which forces the next moonAnimation call to apply.
	/// </summary>
	public enum CharacterAnimType
	{
		NORMAL_ACT = 0,
		FEVER_ACT,
		WARNNING_ACT,
		MAX
	}

    public const float DEFAULT_DURATION = 35f;

    /// <summary>
    /// Seconds left below which the alert and warning animation show, except during double-plus
    /// time.
    /// </summary>
    const float _alertTime = 5f;
    const int _MAX_APPER_CNT = 8;

    float _duration = DEFAULT_DURATION;
    /// <summary>
    /// Elapsed-second thresholds for firing board items; slots without a server time hold 200, so
    /// they are reached only if a round lasts 200 seconds.
    /// </summary>
    float[] _firstAppear = new float[_MAX_APPER_CNT];
    float _elapsed;
    float _remains;

    /// <summary>
    /// Guards UpdateTimer against a second copy, and Pause acts only while it is set; in BossWife
    /// mode it is set without any coroutine running.
    /// </summary>
    public bool updatingTimer = false;


    /// <summary>
    /// Next _firstAppear slot to test, reset to 0 by each SetStartGameInfo.
    /// </summary>
    int thisTimeIndex;

    // index of supprise item
    int _itemIndex;

    public bool _hasDoublePlus;
    public bool _isDoublePlusTime;
    public bool hasSupriseGiftItem = false;
    public bool hasEasyCombo = false;

    public bool hasPowerLove = false;
    /// <summary>
    /// Last character animation applied by moonAnimation, used to skip restarting the same
    /// animation on every frame.
    /// </summary>
    CharacterAnimType _lastIndex = CharacterAnimType.MAX;
    bool _isEasyComboTime;
    bool _isSuperChangePlusCombo;
    public bool hasSexyBoss = false;
    public int achiveRemoveBlocks = 0;
    public int goalRemoveBlocks = 0;

    public bool isAllowClearBlock = false;
    public bool isAllowDoubleClearBlock = false;

    /// <summary>
    /// Gauge width in marker units: setTimerPos maps the remaining fraction v to x = 559 * v - 17.
    /// </summary>
    float _xPos = 559;
    int _fairyID = -1;

    bool _isAllowAttacedItem = false;


    public GameModeInfo _timer;
    public UIProgressBar _timerGauge;

    public UnityEngine.Animation _alert;
    public PackedSprite[] _alertAnimations;

	public UnityEngine.GameObject _timerObj;
    public UIButton _pauseButton;

    public BossWifeMode _bossWifeMode;
    

	// Regular Stage
	public PackedSprite _UI_TOP;
    public PackedSprite _UI_BOTTOM;
    public GameObject[] _UI_TOP_loveobjs;
    public PackedSprite _timerRight;

    public PackedSprite _doublePlus;

    public Sprite _gameBG;

    public StageFairys _stageFairys;
    public GameObject _stars;
    public GameObject _snowdeco;

    public PackedSprite[] _moonAnim;
    public PackedSprite[] _gmAnim;
    public PackedSprite[] _loveAnim;
    public PackedSprite[] _commonAnim;

	public GameObject _pause;
    public UIButton _restartButton;

    public Camera _mainCamera;

	bool _latch;


    /// <summary>
    /// Board items bought for this round, shuffled once in SetStartGameInfo and fired one per
    /// appear time.
    /// </summary>
    System.Collections.Generic.List<long> ItemList = new System.Collections.Generic.List<long>();

    #region Properties

    public static StageControl instance { get; private set; }

    void Awake() { instance = this; }

    void Start()
    {
        // HACK: Don't call when loaded from lobby
        if (!GameObject.Find("/UI Manager"))
            OnActivated();
        updatingTimer = false;
        _elapsed = 0f;
    }
    public float elapsed { get { return _elapsed; } set { _elapsed = value; } }
    /// <summary>
    /// Becomes true once the countdown reaches the current duration, including a duration cut to 7
    /// by SetDoublePlusTime.
    /// </summary>
    public bool bBonusTime { get { return _elapsed >= _duration; } }
    public float remains { get { return _remains; } set { _remains = value; } }

    /// <summary>
    /// Wraps to 0 when set at or past the end of ItemList, e.g. with 3 items setting 3 gives 0;
    /// with an empty list every set gives 0.
    /// </summary>
    public int itemIndex
    {
        get { return _itemIndex; }
        set
        {
            if (value >= ItemList.Count)
                _itemIndex = 0;
            else
                _itemIndex = value;
        }
    }

    #endregion


    #region Functions

    /// <summary>
    /// Chooses warning, fever or normal animation and applies it only when the choice changes,
    /// because UpdateTimer calls this every frame.
    /// </summary>
    public void moonAnimation(bool bAlertTime)
    {
        CharacterAnimType newIndex = CharacterAnimType.NORMAL_ACT;            
        if (bAlertTime)
        {            
            newIndex = CharacterAnimType.WARNNING_ACT;
        }
        else
        {
            // Fever checks run after the combo check, so any fever overrides it; without fever the
            // result stays NORMAL_ACT.
            if (!Scoreboard.instance.fever.IsFever() && (Scoreboard.instance.counter.combo > 0))
            {
                newIndex = CharacterAnimType.NORMAL_ACT;
            }
            if (Scoreboard.instance.fever.IsNormalFever())
            {
                newIndex = CharacterAnimType.FEVER_ACT;
            }
            if (Scoreboard.instance.fever.IsSpecialFever())
            {
                newIndex = CharacterAnimType.FEVER_ACT;
            }
        }

        if (_lastIndex == newIndex)
            return;

        PackedSprite anim = GetCharacterAnim(newIndex);

        // Fairy state is refreshed only when the character animation changes, not on every frame.
        if (fairyID != -1)//스테이지 요정 상태
            _stageFairys.SetFairysState(Scoreboard.instance.fever.IsFever(), bAlertTime);

        if(anim == null)
            return;

        // GetCharacterAnim has just hidden every active character animation, so the chosen one is
        // shown here and restarted from frame 0.
        if (!anim.gameObject.activeSelf)
        {
            anim.gameObject.SetActive(true);
            anim.PlayAnim(0);
        }

        // If the chosen animation slot was null, _lastIndex stays unchanged and the same choice is
        // tried again on the next call.
        _lastIndex = newIndex;
    }

    /// <summary>
    /// Flips only objects whose state differs and starts or stops the alarm loop only on a change,
    /// so per-frame calls neither restart the sound nor toggle objects needlessly.
    /// </summary>
    public void SetHideAlertEffect(bool bHide)
    {
		if (_alert.gameObject.activeSelf == bHide)
            _alert.gameObject.SetActive(!bHide);

		foreach (PackedSprite anim in _alertAnimations)
        {
			if (anim.gameObject.activeSelf == bHide)
				anim.gameObject.SetActive(!bHide);
        }
        if (bHide)
        {
            if (Speaker.instance.isPlaying(SoundTags.Alarm))
                Speaker.instance.StopLoop(SoundTags.Alarm);
        }
        else
        {
            if (!Speaker.instance.isPlaying(SoundTags.Alarm))
                Speaker.instance.PlayLoop(SoundTags.Alarm);
        }
    }

    bool _isAlertTime { 
        get {
            return ((remains < _alertTime) && (!isDoublePlusTime));
        } 
    }

    /// <summary>
    /// Per-frame countdown: with duration 35 and elapsed 10, remains is 25, the label shows 25, the
    /// gauge 0.714 and the marker x is about 382.
    /// </summary>
    IEnumerator UpdateTimer() {
        // A second start returns at once while one is running; StartTimer and SuspendTimer clear
        // the flag before starting again.
        if (updatingTimer)
            yield break;
        updatingTimer = true;
        while (_elapsed < _duration) {
            remains = Mathf.Max(0f, _duration - _elapsed);
            _timer.setTime(Mathf.CeilToInt(remains));
            _timerGauge.Value = remains / _duration;
			setTimerPos(remains / _duration);
			SetHideAlertEffect(! _isAlertTime);
	        moonAnimation(_isAlertTime);
            // At most one appear slot is handled per frame; setting isAllowAttacedItem fires the
            // item at itemIndex, then the index advances, so 2 items and 3 times fire items 0, 1,
            // 0.
            if ((_MAX_APPER_CNT > thisTimeIndex)
			&&(_firstAppear[thisTimeIndex] <= _elapsed))
			{
				++thisTimeIndex;
				isAllowAttacedItem = true; ++itemIndex;
			}
            // Time is added after the checks, so the first frame shows the full duration.
            _elapsed += Time.deltaTime;
            yield return null;
        }

        Logger.Log.Invoke("Time up !!!!!!!!");
        remains = 0;
        
        // A time-plus item grants one extension: the duration becomes 7 with elapsed reset to 0,
        // and the countdown stays stopped until ResumeTimer or StartTimer runs it again.
        if( hasDoublePlus && !isDoublePlusTime)
        {
           // Duration Bonus
            SetDoublePlusTime();
            SuspendTimer();
            yield break;
        }

        // Reached on the second time-up or when no time-plus item was bought.
        isDoublePlusTime = false;

        _timer.setTime( 0 );
        _timerRight.Hide( true );
        if (Stage.instance.gameMode == Stage.GameMode.BossWife)
                        _bossWifeMode.StopGauge();

        else if (fairyID != -1)
            _stageFairys.AllStopAni();
        
        SetHideAlertEffect(true);

        Scoreboard.instance.ResetFeverState();
        Scoreboard.instance._combolabel.Hide(true);

        // Resetting this forces the next round's first moonAnimation call to apply its choice.
        _lastIndex = CharacterAnimType.MAX;

        Stage.instance.WaitForResult();
        updatingTimer = false;
    }

    public bool isDoublePlusTime
    {
        get { return _isDoublePlusTime; }
        set { _isDoublePlusTime = value; }
    }
    /// <summary>
    /// Clearing the item also ends any running double-plus time, which brings the alert back for
    /// low remaining time.
    /// </summary>
    public bool hasDoublePlus
    {
        get { return _hasDoublePlus; }
        set
        {
            _hasDoublePlus = value;
            if( value == false )
                isDoublePlusTime = false;
        }
    }
    /// <summary>
    /// The duration setter zeroes _elapsed and shows 7; isDoublePlusTime keeps the alert hidden
    /// during the extension.
    /// </summary>
    public void SetDoublePlusTime()
    {
        Logger.Log.Invoke("SetDoublePlusTime");
        Stage.instance.DoublePlus();
        isDoublePlusTime = true;
        
        duration =  7;
        remains = 7;
    }

    public bool isEasyComboTime
    {
        get
        {
		    return _isEasyComboTime;
        }
        set
        {
            _isEasyComboTime = value;
        }
    }
    
    /// <summary>
    /// Each assignment restarts a 1.5 second Invoke, so the flag drops 1.5 seconds after the last
    /// set; setting false also schedules the reset.
    /// </summary>
    public bool isSuperChangePlusCombo
    {
        get
        {
            return _isSuperChangePlusCombo;
        }
        set
        {
            _isSuperChangePlusCombo = value;
            CancelInvoke("ResetSuperChange");
            Invoke("ResetSuperChange", 1.5f);
        }
    }

    void ResetSuperChange()
    {
        _isSuperChangePlusCombo = false;
    }

    /// <summary>
    /// Every path through the setter leaves the flag false, so assigning true acts as a one-shot
    /// trigger that fires the item at itemIndex right away.
    /// </summary>
    public bool isAllowAttacedItem
    {
        get { return _isAllowAttacedItem; }
        set
        {
            _isAllowAttacedItem = value;
            if (ItemList.Count == 0)
            {
                _isAllowAttacedItem = false;
                return;
            }

            if (value)
            {
                Logger.Log.Invoke("itemIndex = " + itemIndex);
                if (ItemList.Count > itemIndex)
                {
                    long itemID = ItemList[itemIndex];

                    Logger.LogWarning.Invoke("used item  =" + itemID);

                    // The id is narrowed to int before the enum cast; item types other than these
                    // three do nothing here.
                    switch ((ItemType)((int)itemID))
                    {
                        case ItemType.IT_COLOR_PANG:
                        {
                            Stage.instance.ClearSameColor();
                            break;
                        }
                        case ItemType.IT_ALL_SHOT:
						{
                            Stage.instance.AllShot();
                            break;
						}
						case ItemType.IT_SUPER_CHANGE:
						{
							Stage.instance.SuperChange();
							break;
						}
                        default:
                            break;
                    }

                }
                _isAllowAttacedItem = false;
            }
        }
    }
    public int fairyID
    {
        get { return _fairyID; }
        set
        {
            _fairyID = value;
        }
    }
    #endregion


    #region Timer functions

    /// <summary>
    /// Starts a round's countdown from zero, stopping any running UpdateTimer first.
    /// </summary>
    public void StartTimer()
    {
        isAllowAttacedItem = false;
        isAllowClearBlock = false;

        Scoreboard.instance.fever.ResumeFeverState();
        Scoreboard.instance.ResetFeverState();

        if (_doublePlus.gameObject.activeSelf)
            _doublePlus.gameObject.SetActive(false);

        // StopCoroutine with a name stops only coroutines started by that name, which matches the
        // StartCoroutine("UpdateTimer") calls here.
        if (updatingTimer)
        {
            StopCoroutine("UpdateTimer");
            updatingTimer = false;
        }
        if (Stage.instance.gameMode == Stage.GameMode.BossWife)
        {
            // BossWife uses its own gauge, but updatingTimer is still set so Pause works.
            updatingTimer = true;
            _bossWifeMode.StartGauge();
        }
        
        else
        {
            _elapsed = 0f;
            _timer.setTime((int)_duration);
            _timerGauge.Value = 1f;
            // The marker is placed at 530 directly because setTimerPos(1) computes 542, which is
            // out of range and ignored.
            _timerRight.transform.localPosition = new Vector3(530, 0, 1);
            setTimerPos(1);

            StartCoroutine("UpdateTimer");
        }

        if( Speaker.instance.Mute == true )
            Speaker.instance.Mute = false;
    }
	/// <summary>
	/// Positions outside -2 to 530 are skipped, so the marker keeps its last valid place; v 0.5
	/// gives 262.5, and below about 0.027 it stops moving.
	/// </summary>
	public void setTimerPos( float v ){
        Vector3 posTemp = _timerRight.transform.localPosition;
        posTemp.x = (_xPos * v) - 17;

        if (posTemp.x > 530 || posTemp.x < -2)
            return;

        _timerRight.transform.localPosition = posTemp;
	}

    /// <summary>
    /// Only extends the end point; remains and the gauge pick up the change on the next frame.
    /// </summary>
    public void addDuration( float addTime )
    {
        _duration += addTime;
    }

    /// <summary>
    /// Write-only: zeroes _elapsed and refills the gauge, so a running countdown continues against
    /// the new duration; the label truncates fractions.
    /// </summary>
    public  int duration
    {
        set
        {
           
            _elapsed = 0f;
            _duration = value;
            _timer.setTime( (int)value );
            _timerGauge.Value = 1f;
        }
    }
    /// <summary>
    /// Stays stopped while the pause panel shows or after a normal-mode time-up, where remains is
    /// 0; a duplicate start is rejected by UpdateTimer's own guard.
    /// </summary>
    public void ResumeTimer()
    {
        if (_pause.activeSelf
	    || (Stage.instance.gameMode != Stage.GameMode.BossWife && remains == 0f))
            return;

        if (Stage.instance.gameMode == Stage.GameMode.BossWife)
        {
            updatingTimer = true;
            _bossWifeMode.ResumeGauge();
        }
        else
            StartCoroutine("UpdateTimer");
    }

    /// <summary>
    /// Clears updatingTimer before stopping so a later StartCoroutine passes UpdateTimer's guard;
    /// hiding the alert also stops the alarm loop.
    /// </summary>
    public void SuspendTimer()
    {
        updatingTimer = false;
        StopCoroutine("UpdateTimer");

        if (Stage.instance.gameMode == Stage.GameMode.BossWife)
            _bossWifeMode.StopGauge();

        SetHideAlertEffect(true);
    }

    #endregion


	/// <summary>
	/// Hides and stops every active common animation and returns the requested one, possibly null,
	/// still hidden for the caller to show.
	/// </summary>
	public PackedSprite GetCommonAnim( CommonAnimType aType )
	{
		for( int i = 0; i < (int)CommonAnimType.MAX; ++i )
        {
			if (_commonAnim[i] != null && _commonAnim[i].gameObject.activeSelf)
            {
				_commonAnim[i].gameObject.SetActive( false);
				_commonAnim[i].StopAnim();
            }
		}
		return _commonAnim[(int)aType];
	}

    /// <summary>
    /// Hides all three character sets for every type, then returns the entry from the set matching
    /// the mode: Boss uses _gmAnim, Love uses _loveAnim, others _moonAnim.
    /// </summary>
    public PackedSprite GetCharacterAnim(CharacterAnimType aType)
    {
        for (int i = 0; i < (int)CharacterAnimType.MAX; ++i)
        {
			if (_moonAnim[i] != null && _moonAnim[i].gameObject.activeSelf)
            {
				_moonAnim[i].gameObject.SetActive( false);
				_moonAnim[i].StopAnim();
            }
			if (_gmAnim[i] != null && _gmAnim[i].gameObject.activeSelf)
            {
				_gmAnim[i].gameObject.SetActive( false);
				_gmAnim[i].StopAnim();
            }
			if (_loveAnim[i] != null && _loveAnim[i].gameObject.activeSelf)
            {
				_loveAnim[i].gameObject.SetActive( false);
				_loveAnim[i].StopAnim();
            }
        }

        if (Stage.instance.gameMode == Stage.GameMode.Boss)
            return _gmAnim[(int)aType];
        if (Stage.instance.gameMode == Stage.GameMode.Love)
            return _loveAnim[(int)aType];
        
        return _moonAnim[(int)aType];
    }

    /// <summary>
    /// Puts the timer display in its full state and hides the alert and pause panel without
    /// starting the countdown.
    /// </summary>
    public void Setup(Stage stage)
    {
        _elapsed = 0f;
        _timer.setTime((int)_duration);
        _timerGauge.Value = 1f;
		setTimerPos( 1 );
        SetHideAlertEffect(true);

        if (_pause.activeSelf)
            _pause.SetActive(false);

        _alert.gameObject.SetActive(false);
    }

    #region Input Functions

    public void HandleEscape()
    {
    }

    /// <summary>
    /// Acts only while a countdown is running and this object is active in the hierarchy.
    /// </summary>
    public void Pause()
    {
        if (!updatingTimer)
            return;

        if (gameObject.activeInHierarchy)
        {
            UIManager.instance.RemoveCamera(0);
            UIManager.instance.AddCamera( Camera.main, 0x601, float.PositiveInfinity, 0);
            // The & 31 keeps the shift in the 0 to 31 mask range; an unknown layer name gives -1,
            // which becomes layer 31.
            Camera.main.cullingMask &= ~(1 << (LayerMask.NameToLayer("Gems") & 31));
            Camera.main.cullingMask |=  (1 << (LayerMask.NameToLayer("UILayer") & 31));

            _pause.SetActive(true);
            _pause.transform.position = new Vector3(0f, 0f, -500f);
            Scoreboard.instance.fever.PauseFeverState();

            SuspendTimer();

            Speaker.instance.Mute = true;
            Stage.instance.inputEnabled = false;
        }
    }

    public void Resume()
    {
        // The panel is hidden before ResumeTimer, which refuses to resume while it is active.
        _pause.SetActive(false);

        Scoreboard.instance.fever.ResumeFeverState();
        UIManager.instance.RemoveCamera( 0 );
        UIManager.instance.AddCamera( UnityEngine.Camera.main, 0x501, float.PositiveInfinity, 0 );
        Camera.main.cullingMask |= (1 << (LayerMask.NameToLayer("Gems") & 31));
        Camera.main.cullingMask &= ~(1 << (LayerMask.NameToLayer("UILayer") & 31));

        ResumeTimer();

        Speaker.instance.Mute = false;
        Stage.instance.inputEnabled = true;
    }

    /// <summary>
    /// Stops all sound, fairy and fever effects before switching to the lobby.
    /// </summary>
    public void Quit()
    {
        Speaker.instance.Mute = false;
        Speaker.instance.StopLoop(SoundTags.Alarm);

        Speaker.instance.Stop();
        _lastIndex = CharacterAnimType.MAX;

        instance._stageFairys.AllStopAni();
        Scoreboard.instance.fever.ResumeFeverState();
        Scoreboard.instance.ResetFeverState();

        SwitchToLobby( LobbyState.Main);
        // Requests friend rankings for the current user starting at offset 0.
        LobbyRelay(MakeMessage(typeof(XXP_LINEDASH_V6_FriendRankingToS),
                               "userNo", (Int64)caramel.user._number,
                               "rankingOffset",0u));

        Stage.instance.inputEnabled = true;
    }

    /// <summary>
    /// With a lobby present the round restarts through the lobby's play button, otherwise it
    /// reactivates directly.
    /// </summary>
    public void Restart()
    {
        instance._stageFairys.AllStopAni();
        if (Scoreboard.instance.fever.gameObject.activeInHierarchy)
        {
            Scoreboard.instance.fever.ResumeFeverState();
            Scoreboard.instance.ResetFeverState();
        }
        _lastIndex = CharacterAnimType.MAX;

        Speaker.instance.Mute = false;
        Speaker.instance.StopLoop(SoundTags.Alarm);

        if (lobbyRoot)
        {
            LobbyControl.instance.startupSequence.Clear();
            LobbyControl.instance.OnPlayButtonClicked();
        }
        else
            OnActivated();
    }

    /// <summary>
    /// A coroutine cannot start on an inactive object, so without a lobby or when inactive the
    /// stage activates immediately without the heart effect.
    /// </summary>
    public void RadiateHeart()
    {
        if (LobbyControl.instance && gameObject.activeInHierarchy)
            StartCoroutine(_RadiateHeart(_restartButton.transform, OnActivated));
        else
            OnActivated();

    }

    #endregion

    #region Scene implemntation

    /// <summary>
    /// Runs on Scoreboard, so the sequence is not stopped when this object is deactivated.
    /// </summary>
    public void OnActivated()
    {
        Scoreboard.instance.StartCoroutine(_OnActivated());
    }

    /// <summary>
    /// Moves random picks into a new list until the input is empty, so the caller's list is
    /// emptied; Range with ints excludes the upper bound.
    /// </summary>
    static List<long> Randomize( List<long> list) 
    {
        List<long> final = new List<long>();
        while (list.Count > 0)
        {
            int selected = UnityEngine.Random.Range(0, list.Count);
            final.Add(list[selected]);
            list.RemoveAt(selected);
        }
        return final;
    }

    public void SetStartGameInfo( XXP_LINEDASH_V5_SinglePlayStartToC msg )
    {
        Logger.Log.Invoke("SetStartGameInfo - XXP_LINEDASH_V5_SinglePlayStartToC");
        isAllowDoubleClearBlock = false;
		itemIndex = 0;
        ItemList.Clear();
        thisTimeIndex = 0;
        hasDoublePlus = false;
        hasEasyCombo = false;
        isEasyComboTime = false;
        hasPowerLove = false;
        hasSupriseGiftItem = false;
        hasSexyBoss = false;

        _LINEDASH_Level_GameInfoData lvData = msg.lvGameInfoData;
        List<ushort> times = msg.itemExposeTimeData;

        // Fills every slot with 200 first so slots beyond the server's list are effectively never
        // reached.
        for (int i = 0; i < _MAX_APPER_CNT; i++)
            _firstAppear[i] = 200;

        int nCnt = 0;
		// Only the first eight server times are kept; extras are dropped.
		foreach (ushort time in times)
		{
			if (_MAX_APPER_CNT <= nCnt)
				break;
			_firstAppear[nCnt++] = time;
            Logger.LogWarning.Invoke("item time =" + time);
		}

        //피버게이지 기본 3단계 초기화 시간 처리
        Scoreboard.instance.fever.feverValue = lvData.nComboLimitState - 1;

        // Holic mode overrides the fever level to 3; the three board items go to ItemList, and
        // other codes only set flags or are ignored.
        foreach (long itemID in msg.buyGameItemCodeList)
        {
            Logger.Log.Invoke("buyGameItemCodeList : " + itemID);
            switch ((ItemType)((int)itemID))
            {
                case ItemType.IT_HOLIC_MODE:
                {
                   Scoreboard.instance.fever.feverValue = 3;
                    break;
                }
                case ItemType.IT_DIRECTOR_POWERUP:
                    isAllowDoubleClearBlock = true;
                    break;
                case ItemType.IT_TIME_PLUS:
				{
                    hasDoublePlus = true;
                    break;
				}
                case ItemType.IT_EASY_COMBO:
                {
                    hasEasyCombo = true;
				    break;
                }

                case ItemType.IT_SUPRISE_GIFT:
                {
				    hasSupriseGiftItem = true;
				    break;
                }
                case ItemType.IT_POWER_LOVE:
                {
				    hasPowerLove = true;
				    break;
                }
                case ItemType.IT_COLOR_PANG:
                case ItemType.IT_ALL_SHOT:
				case ItemType.IT_SUPER_CHANGE:
				{
                    ItemList.Add( itemID );
                    Logger.LogWarning.Invoke("item added =" + itemID);
				    break;
				}
            }
        }
        // Shuffling once here gives each round a random firing order.
        ItemList = Randomize(ItemList);
        Logger.LogWarning.Invoke("item list size =" + ItemList.Count);
        Logger.Log.Invoke("lvData.nBlockType = " + lvData.nBlockType);
        Stage.ROW = 8;
        Stage.instance.Level = msg.lv;
        Stage.instance._maxCategory = lvData.nBlockType;
        Stage.instance.prevent_hardlevel_move = lvData.nRemoveBlockCnt;
        instance.duration = lvData.nPlayLimitTime;
        instance.fairyID = msg.fairyId;

        Scoreboard.instance.scoreBest = (int)msg.bestScore;
        Scoreboard.instance.fairyBonusScore = (int)msg.fairyBonusBlockPoint;
        Scoreboard.FEVER_INTERVAL = 10;
        Logger.Log.Invoke("msg.fairyBonusBlockPoint = " + msg.fairyBonusBlockPoint);


        // Love mode needs block type 4 and level above 2; otherwise this method leaves gameMode
        // unchanged.
        if ((Stage.instance._maxCategory == 4) && (Stage.instance.Level > 2))
            Stage.instance.gameMode = Stage.GameMode.Love;
    }

    /// <summary>
    /// Bonus stage: no item times are read, so every slot stays 200 and ItemList stays empty; the
    /// duration is not set here.
    /// </summary>
    public void SetStartGameInfo(XXP_RENVIMEX_V4_SinglePlayBonusStageStartToC msg)
    {
        Logger.Log.Invoke("SetStartGameInfo - XXP_RENVIMEX_V4_SinglePlayBonusStageStartToC");
        isAllowDoubleClearBlock = false;
		itemIndex = 0;
        ItemList.Clear();
        thisTimeIndex = 0;
        hasDoublePlus = false;
        hasEasyCombo = false;
        isEasyComboTime = false;
        hasSupriseGiftItem = false;
        hasPowerLove = false;
        hasSexyBoss = false;

        _LINEDASH_Level_GameInfoData lvData = msg.lvGameInfoData;

        for (int i = 0; i < _MAX_APPER_CNT; i++)
            _firstAppear[i] = 200;

        Scoreboard.instance.fever.feverValue = lvData.nComboLimitState - 1;

        foreach (long itemID in msg.buyGameItemCodeList)
        {
            Logger.Log.Invoke("buyGameItemCodeList : " + itemID);
            switch ((ItemType)((int)itemID))
            {
                case ItemType.IT_SUPRISE_GIFT:
                {
				    hasSupriseGiftItem = true;
				    break;
                }
                // SEXY BOSS
                case ItemType.IT_CHARMING_BOSS:
                {
			        hasSexyBoss = true;
				    break;
                }
            }
        }
        Logger.Log.Invoke("lvData.nBlockType = " + lvData.nBlockType);
        // Bonus rounds use seven rows and BossWife mode with a shorter fever interval.
        Stage.ROW = 7;
        Stage.instance._maxCategory = lvData.nBlockType;
        Stage.instance.prevent_hardlevel_move = lvData.nRemoveBlockCnt;
        Stage.instance.gameMode = Stage.GameMode.BossWife;
        Scoreboard.FEVER_INTERVAL = 3;
        _bossWifeMode.SetAttackInfo(msg.bonusStageLvGameInfoData);
    }

    /// <summary>
    /// The latch is set only after the first yield, then held until Begin is called.
    /// </summary>
    IEnumerator _OnActivated() {
        if (_latch)
            yield break;

        yield return null;
        _latch = true;    
        // Polls once per frame until the stage reports started.
        while (!Stage.instance.started)
            yield return null;

        _mainCamera.gameObject.SetActive(true);
        UIManager.instance.RemoveCamera(0);
        UIManager.instance.AddCamera(_mainCamera, 0x501, float.PositiveInfinity, 0);
        _mainCamera.cullingMask |= (1 << (LayerMask.NameToLayer("Gems") & 31));

        if (lobbyRoot && lobbyRoot.activeSelf)
            lobbyRoot.SetActive(false);
        if (gameRoot && !gameRoot.activeSelf)
            gameRoot.SetActive(true);

        Scoreboard.instance.ClearPendingPackets();
        // The callback starts the countdown and then unlocks input.
        Stage.instance.Begin((Stage s)=> { StartTimer(); UIManager.instance.UnlockInput(); });
        _latch = false;
    }

    public void OnDeactivated(){}

    void OnRelayLobby(IMessage[] messages)
    {
        foreach (IMessage message in messages)
        {
            int id = message.GetID();
        }
    }

    /// <summary>
    /// Applies mode-specific HUD: Love hides the pause button and uses gauge layer 1 with marker
    /// animation 1; the others use layer 0 and animation 0.
    /// </summary>
    public void SetInfo()
    {
        if (Stage.instance.gameMode == Stage.GameMode.Normal 
		|| Stage.instance.gameMode == Stage.GameMode.Boss)
		{
			_UI_TOP.PlayAnim( _UI_TOP.CurAnimIndex);
			_UI_BOTTOM.PlayAnim( _UI_BOTTOM.CurAnimIndex);
		}


        if (Stage.instance.gameMode == Stage.GameMode.Love)
        {
            _pauseButton.Hide(true);

            _timerGauge.filledLayers[0].Hide(true);
            _timerGauge.filledLayers[1].Hide(false);
            _timerRight.PlayAnim(1);
            _timerRight.Hide(false);
        }
        else
        {
            _pauseButton.Hide(false);

            _timerGauge.filledLayers[0].Hide(false);
            _timerGauge.filledLayers[1].Hide(true);
            _timerRight.PlayAnim(0);
            _timerRight.Hide(false);
        }


        _stageFairys.SetFairyBG();
        _stageFairys.gameObject.SetActive(false);
        // Called in every mode so all character animations are hidden; BossWife then resets its
        // own fever state instead of showing one.
        PackedSprite character = GetCharacterAnim( CharacterAnimType.NORMAL_ACT );
        if (Stage.instance.gameMode == Stage.GameMode.BossWife)
            _bossWifeMode.ResetFeverState(true);
        else
        {
            character.gameObject.SetActive(true);
            character.PlayAnim(0);
        }		
    }
    #endregion
}
