/*
 * Shows a lucky-bag roulette popup over the mailbox page and plays one spin. ShowEventPopup stores
 * the slot list and bag type from the server, then ReadyForRoulette fills the board and starts the
 * idle effects and sounds. OnOpenButtonClicked sends one open-bag request per showing.
 * StartRoulette takes the reply, finds the slot that matches the reward and tweens the wheel to
 * that slot's angle. EndofTweenAnimation switches the effects and calls ShowResult a second later,
 * and the result popup closes through HidePopup. ShowEventPopup must run before StartRoulette,
 * because both ReadyForRoulette and StartRoulette read the slot list it stores.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using XDR;

public class LuckyRoulettePopup : MonoBehaviour
{
    public PackedSprite _roulette;
    public PackedSprite _rouletteLevel;
    public PackedSprite _rouletteLevelBG;
    public GameObject _halo;
    public SpriteText[] _rouletteBoardNumber;
    public PackedSprite[] _rouletteIcon;
    public PackedSprite _Sally;
    public GameObject _bulbs;
    public DailyBonusResult _resultPopup;


    /// <summary>
    /// Wheel angle in degrees for each slot position. StartRoulette indexes this table with the
    /// position of the matching slot, so it covers at most seven slots.
    /// </summary>
    private float[] _rotationAngle = {  0.0f, 52.0f, 105.0f, 158.0f, 210.0f, 260.0f, 310.0f };


    private bool _eventOn = false;
    private byte _level = 0;
    private byte _type = 0;
    private int _amount = 0;
    private float _duration = 5.0f;
    /// <summary>
    /// Set when an open request is sent and cleared only by ShowEventPopup, so each showing sends
    /// at most one request.
    /// </summary>
    private bool _bPlaying = false;

    private int _mailIndex = -1;
    private int _mailID = -1;

    public bool eventOn { get { return _eventOn; } set { _eventOn = value; } }
    public int mailIndex { get { return _mailIndex; } set { _mailIndex = value; } }
    public int mailID { get { return _mailID; } set { _mailID = value; } }

    private List<XXP_LINEDASH_LuckyBagRouletteInfo> _rouletteInfo;

    //--------------------------------------------
    // LuckyBag Event 관련 함수
    public void ShowEventPopup(XXP_LINEDASH_V6_LuckyBagRouletteInfoToC info)
    {
        _bPlaying = false;
        // Reparented under the mailbox page while shown; HidePopup moves it back under the popups
        // root.
        gameObject.transform.parent = LobbyControl.instance._states[(int)LobbyState.Messages].transform;
        gameObject.transform.localPosition = new Vector3(0.0f, 20.0f, -50.0f);
        gameObject.SetActive(true);

        // Bag types start at 10. For example, type 12 gives imageIndex 2, which plays level
        // animation 2 (clamped to the animations that exist) and background 0. Type 13 or higher
        // picks background 1.
        int imageIndex = info.luckyBagType - 10;
        _rouletteLevel.PlayAnim(Mathf.Clamp(imageIndex, 0, _rouletteLevel.textureAnimations.Length - 1));
        _rouletteLevelBG.PlayAnim(imageIndex > 2 ? 1 : 0);

        _resultPopup.gameObject.SetActive(false);
        // The list is kept as given. ReadyForRoulette and StartRoulette both read this same list
        // later.
        _rouletteInfo = info.luckyBagRouletteInfo;
        _level = info.luckyBagType;        
        
        ReadyForRoulette();
    }

    public void HidePopup()
    {
        gameObject.transform.parent = LobbyControl.instance._popups;
        gameObject.SetActive(false);
    }

    private void OnOpenButtonClicked()
    {
        // Ignores repeat clicks while a request is pending or the wheel is spinning.
        if (_bPlaying) return;
        _bPlaying = true;

        // mailIndex and mailID must be set through the properties before this runs. mailIndex is
        // cast to uint to match the request's field type.
        CaramelBehaviour.LobbyRelay(new IMessage[] { CaramelBehaviour.MakeMessage(typeof(XXP_LINEDASH_V6_OpenLuckyBagInMailBoxToS),
                                    "userNo", (long)Caramel.instance.user._number,
                                    "mailIndex", (uint)mailIndex,
                                    "mailID", mailID,
                                    "luckyBagType", _level) });
    }

    /// <summary>
    /// Called by name one second after the wheel stops. It puts the result popup on the same parent
    /// as this popup at z -80, in front of this popup's -50, and gives it HidePopup as its close
    /// delegate.
    /// </summary>
    void ShowResult()
    {
        if (_resultPopup)
        {
            _resultPopup.gameObject.SetActive(true);
            _resultPopup.transform.parent = LobbyControl.instance._states[(int)LobbyState.Messages].transform;
            _resultPopup.transform.localPosition = new Vector3(0.0f, 20.0f, -80.0f);
            _resultPopup.SetEventRewardType(_type, _amount);
            _resultPopup.SetDelegate(HidePopup);
        }
    }
    // LuckyBag Event 관련 함수
    //--------------------------------------------


    //--------------------------------------------
    // 룰렛 Logic
    private void ReadyForRoulette()
    {
        Debug.Log("ReadyForRoulette");

        // Slot i on the board shows entry i of the list, so the board arrays need at least as many
        // elements as the list. Icon animations are 0-based while rewardType starts at 1, so
        // rewardType 3 plays icon animation 2.
        int i = 0;
        foreach (var rewardInfo in _rouletteInfo)
        {
            Debug.Log("rewardInfo - " + rewardInfo.rewardAmount);
            _rouletteBoardNumber[i].Text = rewardInfo.rewardAmount.ToString();
            _rouletteIcon[i].PlayAnim(rewardInfo.rewardType - 1);
            i++;
        }
        SetBulbEffect(0);
        _Sally.PlayAnim(0);
        _Sally.Hide(false);
        _roulette.transform.localRotation = new Quaternion(0.0f, 0.0f, 0.0f, 0.0f);

        _halo.SetActive(true);
        _halo.animation.Play();
        // Lobby music stops and a looping character sound starts. StartRoulette stops that loop
        // when the spin begins.
        Speaker.instance.StopMusic();
        Speaker.instance.Play(SoundTags.RouletteAppear);
        Speaker.instance.PlayLoop(SoundTags.RouletteSally);
    }

    public void StartRoulette(XXP_LINEDASH_V6_OpenLuckyBagInMailBoxToC info)
    {
        Debug.Log("StartRoulette");
        Debug.Log("info.rewardType = " + info.rewardType+"info.amount = " + info.amount);

        _type = info.rewardType;
        _amount = info.amount;
        // Finds the first slot whose type and amount both equal the reply. For example, reply (2,
        // 500) against [(1,100),(2,500),…] gives result 1. If no slot matches, result ends equal
        // to the list count.
        int result = 0;
        foreach (var rewardInfo in _rouletteInfo)
        {
            if (rewardInfo.rewardType == _type && (int)rewardInfo.rewardAmount == _amount)
                break;
            
            result++;
        }
        
        Speaker.instance.Play(SoundTags.RouletteSpin);
        Speaker.instance.StopLoop(SoundTags.RouletteSally);
        SetBulbEffect(2); 
        _Sally.PlayAnim(1);

        Hashtable args = new Hashtable();
        // iTween's RotateBy amounts are in full turns. For slot 1, -9 + 52/360 ≈ -8.856 turns is
        // nine backward spins ending 52 degrees from the start, and the start was reset in
        // ReadyForRoulette.
        args.Add("z", -9.0 + _rotationAngle[result] / 360.0f);
        args.Add("easetype", "easeOutExpo");
        args.Add("time", _duration);
        // When the five-second tween ends, iTween calls EndofTweenAnimation by name on this
        // GameObject and passes it the wheel object.
        args.Add("oncomplete", "EndofTweenAnimation");
        args.Add("oncompletetarget", this.gameObject);
        args.Add("oncompleteparams", _roulette.gameObject);
        iTween.RotateBy(_roulette.gameObject, args);
    }
    
    private void EndofTweenAnimation(GameObject obj)
    {
        SetBulbEffect(1); 
        _Sally.PlayAnim(2);
        _halo.animation.Stop();

        Speaker.instance.Play(SoundTags.RoulettePlus);
        Speaker.instance.PlayLoop(SoundTags.RouletteSally);
        // ShowResult is invoked by name, so renaming it breaks this call silently.
        Invoke("ShowResult", 1f);
    }

    /// <summary>
    /// Plays the given animation on _bulbs itself and on every child, inactive ones included, so
    /// each must carry a PackedSprite. The callers use 0 when idle, 2 while spinning and 1 after
    /// the stop.
    /// </summary>
    private void SetBulbEffect(int nLIndex)
    {
        int index = nLIndex;
        Transform[] _transform = _bulbs.GetComponentsInChildren<Transform>(true);
        foreach (var child in _transform)
        {
            child.gameObject.GetComponent<PackedSprite>().PlayAnim(child.name == "Bulb" ? index : nLIndex);
        }
    }
}
