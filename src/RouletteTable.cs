/*
 * Runs a score multiplier roulette. SetRouletteInfo stores the wheel values, resets the spin count
 * and copies the scoreboard score, and ReadyForRoulette then lays out the board and the button
 * group for the current state. A free, coin or ruby click sends a spin request at once and resends
 * it through SendMessage until StartRoulette(index) cancels the repeat and tweens the wheel to
 * that slot. When the tween ends the multiplier is shown and ShowResultScore multiplies the held
 * score. EndScoreAni then offers one paid retry after the first spin, or only a close button after
 * the second, and closing sends the score result and hides the table.
 */
using System.Collections;
using UnityEngine;

public class RouletteTable : MonoBehaviour
{
    public PackedSprite _roulette;
    public SpriteText[] _rouletteBoardNumber;
    public Counter _myScore;
    public Counter _resultScore;
    public PackedSprite _Selly;

    public GameObject _freeButtons;
    public GameObject _coinButtons;
    public GameObject _rubyButtons;
    public GameObject _onemoreButtons;
    public GameObject _closeButton;

    public SpriteText _priceRuby;
    public SpriteText _priceCoin;

    public GameObject _bulbs;
    public Transform _halo;
    //top count
    public SpriteText _rubyCount;
    public SpriteText _coinCount;

    public SpriteText _level;
    public SpriteText _experience;
    public UIProgressBar _experienceProgress;

    public ParticleSystem[] _resultParticle;


    public PackedSprite _arrowSpinningAni;
    public PackedSprite _arrowResultAni;
    public ShopControl _shop;
    public SpriteText _resultScoreNum;
    public PackedSprite _title;
    public GlobalSprite _myscoreLabel;
    public GameObject _score;

    public PackedSprite _rubySaleMark;
    public PackedSprite _coinSaleMark;
    public PackedSprite _powerMark;
    public PackedSprite _rouletteFrame;
    public GameObject _rubyRouletteEff;

    public UIButton _freeButton;
    public UIButton _coinButton;
    public UIButton _rubyButton;

    /// <summary>
    /// Which button group the table offers. Hide is set once a spin request goes out or the table
    /// closes, and it disables all three spin buttons.
    /// </summary>
    public enum Buttonstate
    {
        Hide,
        Free,
        Coin,
        Ruby,
        OneMore,
        Close,
    }

    Buttonstate _state;

    public Buttonstate state
    {
        // Only Hide disables buttons, and Free, Coin and Ruby each re-enable just their own
        // button. OneMore and Close change no button state, so a button stays disabled until its
        // own state is set again.
        set
        {
            _state = value;
            if (_state == Buttonstate.Hide)
            {
                _freeButton.SetControlState(UIButton.CONTROL_STATE.DISABLED);
                _coinButton.SetControlState(UIButton.CONTROL_STATE.DISABLED);
                _rubyButton.SetControlState(UIButton.CONTROL_STATE.DISABLED);
            }
            else if (_state == Buttonstate.Free)
            {
                _freeButton.SetControlState(UIButton.CONTROL_STATE.NORMAL);
            }
            else if (_state == Buttonstate.Coin)
            {
                _coinButton.SetControlState(UIButton.CONTROL_STATE.NORMAL);
            }
            else if (_state == Buttonstate.Ruby)
            {
                _rubyButton.SetControlState(UIButton.CONTROL_STATE.NORMAL);
            }
        }
        get
        {
            return _state;
        }
    }

    private XXP_LINEDASH_V3_RouletteInfoToC _info;
    private XXP_LINEDASH_V3_RouletteDiscountInfoToC _discounInfo;

    private rush.SecInt _rouletteScore;
    public int rouletteScore
    {
        get
        {
            // A null score reads as zero and is created on first read, so the property works
            // before SetRouletteInfo has copied the scoreboard score.
            if (_rouletteScore == null)
                _rouletteScore = new rush.SecInt(0);
            return (int)_rouletteScore;
        }
        set
        {
            _rouletteScore = (rush.SecInt)value;
        }
    }

    private bool _enableRoulette = false;
    public bool enableRoulette
    {
        set { _enableRoulette = value; }
        get { return _enableRoulette; }
    }

    /// <summary>
    /// The method SendMessage calls on each repeat tick. The click handlers point it at the
    /// matching Send*Roulette method, and every path that cancels the repeat sets it back to null.
    /// </summary>
    private System.Action message { get; set; }

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Shows only the group that matches the stored state, so re-enabling the table restores the
    /// group it had when it was disabled; Hide shows none.
    /// </summary>
    void OnEnable()
    {
        _freeButtons.SetActive(false);
        _coinButtons.SetActive(false);
        _rubyButtons.SetActive(false);
        _onemoreButtons.SetActive(false);
        _closeButton.SetActive(false);

        if (state == Buttonstate.Free)
            _freeButtons.SetActive(true);
        else if (state == Buttonstate.Coin)
            _coinButtons.SetActive(true);
        else if (state == Buttonstate.Ruby)
            _rubyButtons.SetActive(true);
        else if (state == Buttonstate.OneMore)
            _onemoreButtons.SetActive(true);
        else if (state == Buttonstate.Close)
            _closeButton.SetActive(true);
    }

    void OnDisable()
    {
        // Stops the looping character sound so it doesn't outlive the table; the instance check
        // covers the case where Speaker.instance is already missing.
        if (Speaker.instance && Speaker.instance.isPlaying(SoundTags.RouletteSelly))
            Speaker.instance.StopLoop(SoundTags.RouletteSelly);
    }

    public void OnShopButtonClicked()
    {
        // The shop can't open while a spin request or a spin is in progress.
        if (state == Buttonstate.Hide)
            return;

        Speaker.instance.Play(SoundTags.Button);

        _shop.gameObject.SetActive(true);
        _shop.OnRubyTabClicked();
        // The shop is moved under this table and drawn in front of it.
        _shop.gameObject.transform.parent = gameObject.transform;
        _shop.gameObject.transform.localPosition = new Vector3(0, 0, -100);

        Transform parent = _shop.gameObject.transform;
        Transform button = parent.FindChild("close_button");

        if (button)
        {
            // Points the shop's close button at this table instead of the lobby;
            // OnCloseShopButtonClicked restores LobbyControl.instance as its target.
            button.GetComponent<UIButton>().scriptWithMethodToInvoke = this;
        }

    }

    void OnCloseShopButtonClicked()
    {
        Speaker.instance.Play(SoundTags.Button);
        Transform parent = _shop.gameObject.transform;
        Transform button = parent.FindChild("close_button");

        if (button)
        {
            button.GetComponent<UIButton>().scriptWithMethodToInvoke = LobbyControl.instance;
        }

        // Undoes the reparenting done in OnShopButtonClicked before hiding the shop.
        _shop.gameObject.transform.parent = LobbyControl.instance.transform.parent;
        _shop.gameObject.transform.localPosition = new Vector3(640, 960, 100);
        _shop.gameObject.SetActive(false);
    }

    void OnFreeButtonClicked()
    {
        Logger.Log("OnFreeButtonClicked");
        if (_freeButton.controlIsEnabled == false)
            return;

        Speaker.instance.Play(SoundTags.Button);

        // The resend target is set before the repeat starts. The repeat fires after 2 s and then
        // every 3 s until StartRoulette, HideRoulette, SetRouletteInfo or the close button cancels
        // it, and the IsInvoking check stops a second click from starting another repeat.
        message = SendFreeRoulette;
        if (this.IsInvoking(SendMessage) == false)
            this.InvokeRepeating(SendMessage, 2.0f, 3.0f);

        // Hide disables all spin buttons so the request can't be triggered again by clicking.
        state = Buttonstate.Hide;
        _freeButtons.SetActive(false);

        // The first request goes out immediately; the repeat keeps resending it until
        // StartRoulette runs.
        SendFreeRoulette();
    }



    void SendFreeRoulette()
    {
        // Asks the lobby relay for a spin with the free charge type; SendCoinRoulette and
        // SendRubyRoulette differ from it only in the chargeType byte.
        CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_LINEDASH_V3_RouletteSpinningToS),
              "userNo", (System.Int64)Caramel.instance.user._number,
              "chargeType", (System.Byte)RouletteChargeType.RCT_FREE
          ));
    }

    void SendCoinRoulette()
    {
        CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_LINEDASH_V3_RouletteSpinningToS),
              "userNo", (System.Int64)Caramel.instance.user._number,
              "chargeType", (System.Byte)RouletteChargeType.RTC_COIN
          ));
    }
    void SendRubyRoulette()
    {
        CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_LINEDASH_V3_RouletteSpinningToS),
              "userNo", (System.Int64)Caramel.instance.user._number,
              "chargeType", (System.Byte)RouletteChargeType.RCT_CASH
          ));
    }

    void OnCoinButtonClicked()
    {

        if (_coinButton.controlIsEnabled == false)
            return;

        Speaker.instance.Play(SoundTags.Button);

        // The coin check uses the discounted coin price, the same value EndScoreAni shows on the
        // retry button.
        if (LobbyControl.instance.coins < _discounInfo.discountBettingCoin)
        {
            // show dialog
            CaramelBehaviour.ShowOkayDialog(desc.NeedMoreCoinForRoulette, null);
            return;
        }

        message = SendCoinRoulette;
        if (this.IsInvoking(SendMessage) == false)
            this.InvokeRepeating(SendMessage, 2.0f, 3.0f);

        state = Buttonstate.Hide;
        _coinButtons.SetActive(false);
        SendCoinRoulette();
    }

    void OnRubyButtonClicked()
    {
        if (_rubyButton.controlIsEnabled == false)
            return;

        Speaker.instance.Play(SoundTags.Button);

        // With too few rubies, a dialog appears whose callback opens the shop on its ruby tab.
        if (LobbyControl.instance.rubies < _discounInfo.discountBettingCash)
        {
            // show dialog
            CaramelBehaviour.ShowOkayDialog(desc.NeedMoreRubies, () =>
            {
                OnShopButtonClicked();
            });
            return;
        }

        message = SendRubyRoulette;
        if (this.IsInvoking(SendMessage) == false)
            this.InvokeRepeating(SendMessage, 2.0f, 3.0f);

        state = Buttonstate.Hide;
        _rubyButtons.SetActive(false);
        SendRubyRoulette();
    }

    void OnCloseButtonClicked()
    {
        message = null;
        // Stops any pending resend before closing.
        CancelInvoke("SendMessage");

        Speaker.instance.Play(SoundTags.Button);
        Speaker.instance.StopLoop(SoundTags.RouletteSelly);
        state = Buttonstate.Hide;
        _closeButton.SetActive(false);

        // Sends the score result immediately, before the table hides.
        Scoreboard.instance.ImmediatelySendResult();

        HideRoulette();
    }

    void SendMessage()
    {
        // 현재 releay 함수에서 정보를 가져올수없을 경우 다시 접속해서 relay 정보 재설정 후 재요청 해야한다.
        if (Caramel.instance.joinedLobby == null)
        {
            CaramelBehaviour.ShowRetryConnectQuestion();
            return;
        }

        // message is null after any cancel, so a repeat tick that fires late sends nothing.
        if (message != null)
            message();
    }


    public void HideRoulette()
    {
        // Stops the resend, the wheel tween, the particles and the halo, and moves the table back
        // under the lobby popups before deactivating it. Deactivating triggers OnDisable, which
        // stops the looping sound.
        Logger.Log("HideRoulette");
        message = null;
        CancelInvoke("SendMessage");

        iTween.Stop(_roulette.gameObject);

        gameObject.transform.parent = LobbyControl.instance._popups;

        foreach (var particle in _resultParticle)
            particle.Stop();

        _halo.animation.Stop();
        _shop.gameObject.SetActive(false);

        gameObject.SetActive(false);
    }

    void OnRetryCoinButtonClicked()
    {
        Speaker.instance.Play(SoundTags.Button);

        if (LobbyControl.instance.coins < _discounInfo.discountBettingCoin)
        {
            // show dialog
            CaramelBehaviour.ShowOkayDialog(desc.NeedMoreCoinForRoulette, null);
            return;
        }

        // Unlike the spin buttons, the retry buttons only switch state and redraw the board. The
        // spin itself waits for a click on the coin or ruby button that ReadyForRoulette then
        // shows.
        state = Buttonstate.Coin;
        ReadyForRoulette();
    }

    void OnRetryRubyButtonClicked()
    {
        Speaker.instance.Play(SoundTags.Button);

        if (LobbyControl.instance.rubies < _discounInfo.discountBettingCash)
        {
            // show dialog
            CaramelBehaviour.ShowOkayDialog(desc.NeedMoreRubies, () =>
            {
                OnShopButtonClicked();
            });
            return;
        }

        state = Buttonstate.Ruby;
        ReadyForRoulette();
    }

    public void SetRouletteInfo(XXP_LINEDASH_V3_RouletteInfoToC msg)
    {
        Transform p = StageControl.instance.gameObject.transform;
        transform.parent = p;
        transform.localPosition = new Vector3(-5, -55, -200);

        message = null;
        // Clears any resend left over from an earlier session.
        CancelInvoke("SendMessage");

        // 룰렛 가이드 표시.
        if (PlayerPrefs.HasKey("RouletteGuide2") == false)
        {
            // The key is written before the guide appears, so the call made when the guide closes
            // skips this block; that call reruns the whole setup with the same message.
            PlayerPrefs.SetInt("RouletteGuide2", 1);

            GameObject guide = Instantiate(Resources.Load("Prefabs/Roulette_Guide_2")) as GameObject;
            guide.transform.parent = this.gameObject.transform;
            guide.transform.localPosition = new Vector3(320, -480, -10);
            guide.GetComponent<RouletteGuide>().closed = delegate()
            {
                SetRouletteInfo(msg);
            };
        }

        _info = msg;
        // A count of zero makes ReadyForRoulette show the free spin, and the held score starts
        // from the scoreboard's current score.
        _curRouletteCnt = 0;
        _enableRoulette = false;
        _rouletteScore = (rush.SecInt)Scoreboard.instance.score;

        gameObject.SetActive(true);
        _shop.gameObject.SetActive(false);
        _title.animation.Play();

        SetTopInfo();
        ReadyForRoulette();
    }

    /// <summary>
    /// True while the ruby wheel is shown. It makes StartRoulette read payBettingNumbers instead of
    /// freeBettingNumbers, and it adds the +3 offset to the bulb animations.
    /// </summary>
    private bool _bRubyRoulette;
    private void ReadyForRoulette()
    {
        Logger.Log("ReadyForRoulette");
        int i = 0;
        // The first round always uses the free wheel. Later rounds use the coin wheel for state
        // Coin and the ruby wheel for any other state.
        if (_curRouletteCnt == 0)
        {
            _bRubyRoulette = false;
            _roulette.PlayAnim(0);
            _rouletteFrame.PlayAnim(0);
            _rubyRouletteEff.SetActive(false);
            state = Buttonstate.Free;
            _freeButtons.SetActive(true);
            _coinButtons.SetActive(false);
            _rubyButtons.SetActive(false);

            Logger.Log(" _info.freeBettingNumbers count = " + _info.freeBettingNumbers.Count);
            // Each value fills the next board label, so _rouletteBoardNumber needs at least as
            // many entries as the list.
            foreach (var num in _info.freeBettingNumbers)
            {
                Logger.Log("num - " + num);
                _rouletteBoardNumber[i].Text = "*" + num;
                i++;
            }
        }
        else
        {
            _freeButtons.SetActive(false);
            if (state == Buttonstate.Coin)
            {
                _bRubyRoulette = false;
                _roulette.PlayAnim(0);
                _rouletteFrame.PlayAnim(0);
                _rubyRouletteEff.SetActive(false);
                _coinButtons.SetActive(true);

                Logger.Log(" Coin _info.freeBettingNumbers count = " + _info.freeBettingNumbers.Count);
                foreach (var num in _info.freeBettingNumbers)
                {
                    Logger.Log("num - " + num);
                    _rouletteBoardNumber[i].Text = "*" + num;
                    i++;
                }
            }
            else
            {
                _roulette.PlayAnim(1);
                _bRubyRoulette = true;
                _rouletteFrame.PlayAnim(1);
                _rubyRouletteEff.SetActive(true);
                _rubyButtons.SetActive(true);
                Logger.Log(" Ruby _info.payBettingNumbers count = " + _info.payBettingNumbers.Count);
                foreach (var num in _info.payBettingNumbers)
                {
                    Logger.Log("num - " + num);
                    _rouletteBoardNumber[i].Text = "*" + num;
                    i++;
                }
            }
        }
        SetBulbEffect(0);

        _onemoreButtons.SetActive(false);
        _closeButton.SetActive(false);

        _Selly.PlayAnim(0);
        _Selly.Hide(false);

        _roulette.transform.localRotation = new Quaternion(0, 0, 0, 0);

        _halo.animation.Play();

        _arrowSpinningAni.gameObject.transform.localPosition = new Vector3(3, 205, -1);
        _arrowSpinningAni.animation.Stop();
        _arrowResultAni.animation.Stop();
        _arrowResultAni.Hide(true);
        _resultScoreNum.Hide(true);
        _powerMark.StopAnim();

        foreach (var particle in _resultParticle)
            particle.Stop();

        int temp = (int)_rouletteScore;
        // Shows the current score with a pending multiplier and an unknown result until the spin
        // finishes. N0 adds thousands separators for the current culture, so 12345 shows as 12,345
        // under a culture that groups with commas.
        _myScore.Text = temp.ToString("N0") + "*?";
        _myScore.transform.localPosition = new Vector3(323, -698, -2);
        _resultScore.Text = "=?";

        // The score is shifted right by half the label's width. The label is then placed left of
        // the score by half the score's rendered width plus a 5-unit gap, so it sits just left of
        // the text whatever its length.
        var vec = _myScore.transform.localPosition;
        vec.x += _myscoreLabel.width / 2;
        _myScore.transform.localPosition = vec;

        vec = _myscoreLabel.transform.localPosition;
        vec.x = _myScore.transform.localPosition.x - _myScore.TotalWidth / 2 - 5;
        _myscoreLabel.transform.localPosition = vec;
        _myscoreLabel.Hide(false);

        // Background music stops here. The looping sound started here is stopped when a spin
        // starts, on close, or when the table is disabled.
        Speaker.instance.StopMusic();
        Speaker.instance.Play(SoundTags.RouletteAppear);
        Speaker.instance.PlayLoop(SoundTags.RouletteSelly);
    }

    //top count
    public void SetTopInfo()
    {
        // Copies level, experience and currency from the lobby's widgets, so it shows whatever the
        // lobby last displayed; StartRoulette calls it again to refresh the totals.
        _level.Text = LobbyControl.instance._level.text;
        _experience.Text = LobbyControl.instance._experience.text;
        _experienceProgress.Value = LobbyControl.instance._experienceProgress.Value;

        _rubyCount.Text = LobbyControl.instance.rubies.ToString();
        _coinCount.Text = LobbyControl.instance.coins.ToString();
    }

    private float _duration = 5.0f;
    /// <summary>
    /// Landing angle in degrees for each of the nine slots. The index passed to StartRoulette
    /// selects from it, so that index must be 0 to 8 and must also be valid for the betting-number
    /// list in use.
    /// </summary>
    float[] _rotationAngle = { 0, 35, 78, 112, 155, 189, 232, 275, 315 };

    public int rouletteCounter
    {
        get { return _curRouletteCnt; }
    }
    int _curRouletteCnt = 0;

    /// <summary>
    /// Multiplier of the slot landed on. A value of 1 or less plays the losing animation and skips
    /// the particles.
    /// </summary>
    float _resultvalue = 1;
    public void StartRoulette(int index)
    {
        Logger.Log("StartRoulette");
        message = null;
        // An arriving spin ends the resend loop.
        CancelInvoke("SendMessage");

        Speaker.instance.Play(SoundTags.RouletteSpin);
        Speaker.instance.StopLoop(SoundTags.RouletteSelly);
        if (_bRubyRoulette)
            _resultvalue = _info.payBettingNumbers[index];
        else
            _resultvalue = _info.freeBettingNumbers[index];
        // The count rises when a spin starts, so EndScoreAni sees 1 after the first spin and 2
        // after the second.
        _curRouletteCnt++;

        SetTopInfo();
        SetBulbEffect(2);
        _Selly.PlayAnim(_bRubyRoulette == false ? 1 : 2);

        _halo.animation.Play();
        _arrowSpinningAni.animation.wrapMode = WrapMode.Loop;
        _arrowSpinningAni.animation.Play();

        Hashtable hash = new Hashtable();
        // iTween RotateBy takes full turns, so the wheel spins about ten turns backwards on z,
        // less the slot's fraction. For index 1, -10 + 35/360 ≈ -9.903 turns, about -3565 degrees,
        // which lands on the same orientation as a +35 degree turn from the start.
        hash.Add("z", -10.0 + (_rotationAngle[index] / 360));
        hash.Add("easetype", "easeOutExpo");
        hash.Add("time", _duration);
        // When the tween ends, iTween calls EndofTweenAnimation on this object and passes the
        // wheel as its argument.
        hash.Add("oncomplete", "EndofTweenAnimation");
        hash.Add("oncompletetarget", gameObject);
        hash.Add("oncompleteparams", _roulette.gameObject);
        iTween.RotateBy(_roulette.gameObject, hash);
    }

    private void EndofTweenAnimation(GameObject obj)
    {
        SetBulbEffect(1);
        if (_resultvalue <= 1)
        {
            _Selly.PlayAnim(4);
            Speaker.instance.Play(SoundTags.RouletteMinus);
        }
        else
        {
            _Selly.PlayAnim(3);
            Speaker.instance.Play(SoundTags.RoulettePlus);
            Speaker.instance.PlayLoop(SoundTags.RouletteSelly);
        }
        _resultScoreNum.Hide(false);
        _resultScoreNum.Text = "*" + _resultvalue;
        _resultScoreNum.animation.Play();

        // The score update is handed to Stage.TrackPlaying, with the result-number animation as
        // the clip it tracks.
        StartCoroutine(Stage.TrackPlaying(_resultScoreNum.animation, () =>
       {
           ShowResultScore();
       }));

        _arrowSpinningAni.animation.Stop();
        _arrowResultAni.animation.Play();
        _arrowResultAni.Hide(false);
    }

    void ShowResultScore()
    {
        int temp = (int)_rouletteScore;
        // Shows the score times the landed multiplier, and the label is moved to fit the longer
        // text.
        _myScore.Text = temp.ToString("N0") + "*" + _resultvalue;

        var vec = _myscoreLabel.transform.localPosition;
        vec.x = _myScore.transform.localPosition.x - _myScore.TotalWidth / 2 - 5;
        _myscoreLabel.transform.localPosition = vec;

        // The product is computed as a float and truncated toward zero: 12345 × 1.5 = 18517.5
        // becomes 18517. This result becomes the base for the next spin.
        float result = (int)_rouletteScore * _resultvalue;
        _rouletteScore = (rush.SecInt)(int)result;

        // The result counter counts up from 0 over 1.5 s, and EndScoreAni is scheduled for the
        // same 1.5 s so it runs as the count finishes.
        _resultScore.Count(0, (int)_rouletteScore, 1.5f, "=");
        Invoke("EndScoreAni", 1.5f);
    }

    void EndScoreAni()
    {
        _halo.animation.Stop();

        if (_resultvalue > 1)
            foreach (var particle in _resultParticle)
                particle.Play();

        // Only one retry is offered: after the first spin the count is 1 and the paid offer
        // appears, and after the second it is 2 and only close is offered.
        if (_curRouletteCnt < 2)
        {
            state = Buttonstate.OneMore;
            _onemoreButtons.SetActive(true);
            _priceRuby.Text = "X" + _discounInfo.discountBettingCash;
            _priceCoin.Text = "X" + _discounInfo.discountBettingCoin;

            // Each sale mark is hidden when the base and discounted prices are equal, so it shows
            // only on a real discount.
            _rubySaleMark.Hide(_discounInfo.bettingCash == _discounInfo.discountBettingCash);
            _coinSaleMark.Hide(_discounInfo.bettingCoin == _discounInfo.discountBettingCoin);
            _powerMark.PlayAnim(LPUIManager.language == SystemLanguage.Japanese ? 0 : 1);
            // The comparison groups as (bettingCash == discountBettingCash) == false. The power
            // mark is therefore hidden when the ruby price is discounted and shown when it is not.
            _powerMark.Hide(_discounInfo.bettingCash == _discounInfo.discountBettingCash == false);
        }
        else
        {
            state = Buttonstate.Close;
            _closeButton.SetActive(true);
        }

    }

    void SetBulbEffect(int nLIndex)
    {
        // nLIndex is 0 while ready, 2 while spinning and 1 for the result. Objects named Bulb
        // shift by 3 on the ruby wheel, so a ruby spin plays clip 5 on them while the rest still
        // play clip 2.
        int nIndex = nLIndex;
        if (_bRubyRoulette == true)
            nIndex += 3;

        // The returned array includes _bulbs itself and any inactive children, and each returned
        // object must carry a PackedSprite.
        Transform[] ary = _bulbs.GetComponentsInChildren<Transform>(true);
        foreach (var a in ary)
        {
            if (a.name == "Bulb")
                a.gameObject.GetComponent<PackedSprite>().PlayAnim(nIndex);
            else
                a.gameObject.GetComponent<PackedSprite>().PlayAnim(nLIndex);
        }
    }

    public void SetDiscountInfo(XXP_LINEDASH_V3_RouletteDiscountInfoToC info)
    {
        // This must be called before any coin or ruby check or EndScoreAni runs, since they all
        // read these prices.
        _discounInfo = info;
    }
}
