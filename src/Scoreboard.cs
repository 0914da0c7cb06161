/*
 * Keeps one play's score, combo, block and coin counts, shows them on the HUD, and sends the
 * play's result to the lobby. Gameplay calls Record, which first timestamps the hit so the hitTime
 * setter can extend or reset the combo, and then hands the sequence to the current ICounter, which
 * prices it with SeedPoint and adds the points to score. Result messages are built by the counter
 * and queued through Relay, and Update sends the lobby and room queues each frame. SendResult
 * repeats every 3 seconds until OnResultArrived or OnRouletteInfoArrived cancels it. The same
 * object also runs the heart countdown and the weekly reset countdown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using XDR;

using rush;

/// <summary>
/// The nested counters and the static helpers reach the scene's Scoreboard through instance or
/// _instance, so Awake must have run before any of them is used.
/// </summary>
public class Scoreboard : CaramelBehaviour {
	/// <summary>
	/// Gap between coin blocks, counted in removed blocks: CountBlock spawns one when the running
	/// count reaches 100, 200, 300 and so on.
	/// </summary>
	public const float ADD_COINBLOCK = 100f;

	public Counter _scorelabel;
	public SpriteText _combolabel;
	public PackedSprite _bossicon;
	public SpriteText _jellycount;
	public GameObject _bossBlockCnt;
	public PackedSprite _coinicon;
	public Counter _coincount;
	public GameObject _coinCnt;

	public FeverTime _fever;

	static public float FEVER_INTERVAL = 10f;

    public GAME_MODE _mode;

    public string savePurchaseLauncedProductID = string.Empty;

    static private Scoreboard _instance;

	/// <summary>
	/// A second Scoreboard only logs an error and leaves the first as the instance, but it still
	/// sets up its own score fields. The best score starts at 10000, so the score setter's
	/// high-score branch needs at least that score until scoreBest is changed.
	/// </summary>
	protected void Awake() {
		if (_instance && _instance != this) {
			Logger.LogError("already exist.");
		}
		else {
			_instance = this;
		}

        _score = new SecInt(0);
        _scoreBest = new SecInt(10000);
	}

	protected void Start() {
	}

	/// <summary>
	/// The setter raises maxCombo before passing the value on, so maxCombo is the highest combo set
	/// since Reset. Both accessors need counter to be assigned.
	/// </summary>
	public int combo {
		get { return counter.combo; }
		set {
            maxCombo = Mathf.Max(maxCombo, value);
            counter.combo = value;
        }
	}

	/// <summary>
	/// Holds the hit time that came before the latest one, shifted by the hitTime setter.
	/// </summary>
	public float lastHitTime { get { return _lastHitTime; } }

	/// <summary>
	/// Moves the stored hit time forward, so the next gap measured by the hitTime setter is
	/// shorter. For example, a 2 s pause after DelayTime(1) counts as 1 s against the combo
	/// interval.
	/// </summary>
	public void DelayTime(float deltaTime) {
		_hitTime += deltaTime;
	}

	/// <summary>
	/// The scoring strategy. combo, Record and the result senders use it without a null check, so
	/// it must be set before play starts.
	/// </summary>
	public ICounter counter { get; set; }

	public interface ICounter {
		void Reset();
		void Send();
		void Record(Sequence seq);
		void Record(int point);
		void SendResult();

        void SendRouletteInfo();

		int combo { get; set; }
		float duration { get; }
		float elapsed { get; set; }
	}

	/// <summary>
	/// Base strategy: adds a tenth of each sequence's points, has no time limit and sends nothing
	/// per hit.
	/// </summary>
	public class ClassicCounter : ICounter {
		private SecInt _combo;

		public ClassicCounter() : base() {
		}

		public virtual void Reset() {
			combo = 0;
		}

		public virtual void Send() {
		}

		public virtual float duration { get { return 0;} }
		public virtual float elapsed { get; set;}

		public virtual void Record(int point) {
			// Integer division, so 1234 points add 123 and any point below 10 adds nothing.
			instance.score += point /10;
		}

		public virtual void Record(Sequence seq) {
			var point = SeedPoint(seq);
			Record(point);
		}

		/// <summary>
		/// Created on first read, so reading combo before any set returns 0.
		/// </summary>
		public virtual int combo { 
			get { 
				if (_combo == null)
					_combo = new SecInt(0);
				return _combo;
			} 
			set {
				_combo = value;
			}
		}

		/// <summary>
		/// Builds one result message for the current mode and queues it with Relay. It returns
		/// early while a message of the same type is still pending, so the 3-second repeats do not
		/// stack copies in the queue.
		/// </summary>
		public virtual void SendResult() {
			if (Stage.instance.gameMode == Stage.GameMode.BossWife)
			{
				var resultMessageType = typeof(XXP_LINEDASH_V3_SinglePlayBonusStageResultToS);
				foreach (IMessage message in _instance.pendingPackets)
				{
					if (resultMessageType.IsInstanceOfType(message))
					{
						return;
					}
				}

				if (LobbyControl.instance)
				{
					// isComplete is true only when the boss-wife gauge has reached 0.
					IMessage result = CaramelBehaviour.MakeMessage(resultMessageType, 
						"userNo", (long)caramel.user._number,
						"isComplete", StageControl.instance._bossWifeMode._gaugeBossWife.Value == 0 ? true : false
						);
					
					_instance.Relay(result);
				}
			}
			else
			{
				var resultMessageType = typeof(XXP_LINEDASH_V5_SinglePlayResultToS);
				var extraData = new Dictionary<string, int>();
				extraData.Add("maxCombo", _instance.maxCombo);
                Logger.Log("LobbyControl.instance._roulette.rouletteScore = " + LobbyControl.instance._roulette.rouletteScore);
                // The roulette bonus is the roulette score minus the current score, e.g. 15000 and
                // 12000 give 3000. It is sent only when the roulette score is positive.
                if (LobbyControl.instance._roulette.rouletteScore > 0)
                    extraData.Add("RouletteBonusScore", LobbyControl.instance._roulette.rouletteScore - _instance.score);
                // The direction-clear count is sent as DBlock in Boss and Love, as MBlock in
                // Normal, and left out in other modes.
                if (Stage.instance.gameMode == Stage.GameMode.Boss || Stage.instance.gameMode == Stage.GameMode.Love)
                    extraData.Add("DBlock", _instance.directionClearBlockCnt);
                else if (Stage.instance.gameMode == Stage.GameMode.Normal)
                    extraData.Add("MBlock", _instance.directionClearBlockCnt);
                if (Stage.instance.gameMode == Stage.GameMode.Love)
                    extraData.Add("BossPlayMode", 2);
                Logger.Log("removeBlockCnt = " + _instance.removeBlockCnt);
                extraData.Add("RemoveBlocks", _instance.removeBlockCnt);

                foreach (IMessage message in _instance.pendingPackets)
                {
                    if (resultMessageType.IsInstanceOfType(message))
                    {
                        return;
                    }
                }

                if (LobbyControl.instance)
                {
                    // Fairy score is the per-block bonus times the blocks removed, e.g. 5 × 300 =
                    // 1500.
                    var fairy = (uint)((int)Scoreboard._instance._fairyBonusScore * _instance.removeBlockCnt);
                    IMessage result = CaramelBehaviour.MakeMessage(resultMessageType, 
                                                                   "userNo", (long)caramel.user._number,
                                                                   "score", (uint)(Scoreboard._instance.score),
                                                                   "fairyScore", fairy,
                                                                   "playMode", (uint)Stage.instance.gameMode + 100,
                                                                   "playCount", LobbyControl.instance.playCount,
                                                                   "coinBlock", (uint)Scoreboard._instance.coinBlockCnt,
                                                                   "extraData", extraData
                                                                  );
                    _instance.Relay(result);
                }
			}
            Logger.Log("SendResult !!!!!!!!!!!!!!!!!!!!!!!!!");
		}

        /// <summary>
        /// Same duplicate check and lobby check as SendResult, but the message carries only the
        /// user number.
        /// </summary>
        public virtual void SendRouletteInfo()
        {

            var resultMessageType = typeof(XXP_LINEDASH_V3_RouletteInfoToS);
            foreach (IMessage message in _instance.pendingPackets)
            {
                if (resultMessageType.IsInstanceOfType(message))
                {
                    return;
                }
            }

            if (LobbyControl.instance)
            {
                IMessage result = CaramelBehaviour.MakeMessage(resultMessageType, 
                                                               "userNo", (long)caramel.user._number
                                                              );
                _instance.Relay(result);
            }
        }
    }


	/// <summary>
	/// Time-attack strategy: adds full points, lasts 60 seconds, charges fever, and keeps the combo
	/// label and combo window in step with the combo.
	/// </summary>
	public class TimeAttackCounter : ClassicCounter {

		public TimeAttackCounter() : base() {
		}

		public override void Reset() {
			base.Reset();
		}

		public override void Send() {
		}

		public override float duration { get { return 60; } }

		public override int combo {
			get {
				return base.combo;
			}
			// Fever is charged only when the combo rises. The combo window is then recomputed from
			// the new value, because SetComboTime reads combo after the assignment.
			set { 
				if (base.combo < value) {
					instance.fever.Charge(value);
				}
				base.combo = value;

                SetComboTime();

                // During bonus time the label stays hidden whatever the combo is.
                if (StageControl.instance.bBonusTime)
                {
                    Scoreboard.instance._combolabel.Hide(true);
                }
                else
                {
                    // The text is set even when the label is about to be hidden. Stop then Play
                    // restarts the pop animation on every visible change.
                    Scoreboard.instance._combolabel.Text = combo + "c";
                    if (value == 0 || Stage.instance.gameMode == Stage.GameMode.BossWife)
                    {
                        Scoreboard.instance._combolabel.Hide(true);
                    }
                    else
                    {
                        Scoreboard.instance._combolabel.Hide(false);
                        instance._combolabel.animation.Stop();
                        instance._combolabel.animation.Play();
                    }
                }
			}
		}

        /// <summary>
        /// The combo window shrinks as the combo grows, and each threshold includes its bound:
        /// combo 10 gives 1.9 s, 11 gives 1.6 s, and 101 or more gives 0.7 s. Easy-combo mode adds
        /// 0.2 s, so combo 25 gets 1.4 s.
        /// </summary>
        private void SetComboTime()
        {
            if (combo <= 10)
            {
                COMBO_INTERVAL = 1.9f;
            }
            else if (combo <= 20)
            {
                COMBO_INTERVAL = 1.6f;
            }
            else if (combo <= 30)
            {
                COMBO_INTERVAL = 1.2f;
            }
            else if (combo <= 50)
            {
                COMBO_INTERVAL = 1f;
            }
            else if (combo <= 70)
            {
                COMBO_INTERVAL = 0.9f;
            }
            else if (combo <= 100)
            {
                COMBO_INTERVAL = 0.8f;
            }
            else
            {
                COMBO_INTERVAL = 0.7f;
            }


            if (StageControl.instance.hasEasyCombo == true)
            {
                COMBO_INTERVAL += 0.2f;
            }
        }

		/// <summary>
		/// Shows the points at the sequence before adding them in full.
		/// </summary>
		public override void Record(Sequence seq) {
			var point = SeedPoint(seq);
			instance.ShowScore(seq, point);
			Record(point);
		}
		
		public override void Record(int point) {
			instance.score += point;
		}
	}

    public FeverTime fever
    {
        get { return _fever; }
    }

    public GAME_MODE mode
    {
        get { return _mode; }
        set { _mode = value; }
    }

    static public Scoreboard instance
    {
        get { return _instance; }
    }

    private float _lastHitTime;
    private float _hitTime;
    /// <summary>
    /// The most seconds allowed between hits for the combo to go on. COMBO_INTERVAL goes through
    /// instance, so it needs the singleton.
    /// </summary>
    public float _comboInterval = 1.5f;
    public static float COMBO_INTERVAL
    {
        get { return instance._comboInterval; }
        set { instance._comboInterval = value; }
    }

    private SecInt _score;
    public GameObject HighScoreAnim;
    public GameObject HighScoreAnimBG;

    private bool _bHighScoreSound;
    /// <summary>
    /// Capped at 9,999,999, the same cap as score.
    /// </summary>
    private SecInt _fairyBonusScore = 0;
    public int fairyBonusScore
    {
        get { return _fairyBonusScore; }
        set
        {
            _fairyBonusScore = Mathf.Min(9999999, value);
        }
    }

    private SecInt _scoreBest;

    private int _removeBlockCnt;
    private int _coinBlockCnt;

    public Flyweights _flyweights;

    /// <summary>
    /// The setter clamps to 9,999,999 and animates the label from the old value over 0.3 s. When
    /// the score ties or passes the best, it becomes the new best. The sound and animation play at
    /// most once per play, until Reset clears _bHighScoreSound, and never in BossWife.
    /// </summary>
    public int score
    {
        get { return _score; }
        set
        {
            var old = _score;

            _score = Mathf.Min(9999999, value);

            _scorelabel.Count(old, _score, 0.3f);

            if (_score >= scoreBest)
            {
                scoreBest = _score;

                if (!_bHighScoreSound && Stage.instance.gameMode != Stage.GameMode.BossWife)
                {
                    Speaker.instance.Play(SoundTags.HighScore);
                    _bHighScoreSound = true;

                    if (!HighScoreAnim.activeSelf)
                    {
                        HighScoreAnim.SetActive(true);
                        HighScoreAnimBG.SetActive(true);
                    }

                    var rabitSpr = HighScoreAnim.GetComponent<PackedSprite>();
                    var rabitBgSpr = HighScoreAnimBG.GetComponent<PackedSprite>();

                    if (rabitSpr)
                    {
                        rabitBgSpr.PlayAnim(0);
                        rabitSpr.PlayAnim(0);

                        // Both high-score objects are switched off again once the rabbit sprite's
                        // animation finishes.
                        StartCoroutine(Stage.instance._TrackPlaying(rabitSpr.animation, () =>
                        {
                            HighScoreAnim.SetActive(false);
                            HighScoreAnimBG.SetActive(false);
                        }));
                    }
                }
            }
        }
    }

    public int scoreBest
    {
        get { return _scoreBest; }
        set
        {
            _scoreBest = Mathf.Min(9999999, value);
        }
    }

    public int removeBlockCnt
    {
        get { return _removeBlockCnt; }
    }

    public int coinBlockCnt
    {
        get
        {
            return _coinBlockCnt;
        }

        // 0 freezes the icon on frame 3 and shows "0". Other values count the label up at ten
        // times the block count, e.g. 2 to 3 animates 20 to 30 over 0.18 s. The old count is read
        // before _coinBlockCnt is overwritten at the end, so the order matters.
        set
        {
            if (value == 0)
            {
                _coinicon.SetCurFrame(3);
                _coinicon.PauseAnim();

                _coincount.Text = "0";
            }
            else
            {
                _coinicon.PlayAnim(0);
                _coincount.Count(_coinBlockCnt * 10, value * 10, 0.18f);
            }

            _coinBlockCnt = value;
        }
    }

    /// <summary>
    /// Only categories 0 to 4 are counted. Every 100th counted block makes a coin block, except in
    /// BossWife.
    /// </summary>
    public void CountBlock(Jewel.Category category)
    {
        if ((int)category >= 0 && (int)category < 5)
        {
            _removeBlockCnt++;

            if (_removeBlockCnt % Scoreboard.ADD_COINBLOCK == 0 && Stage.instance.gameMode != Stage.GameMode.BossWife) { Stage.instance.CreateCoinBlock(); }
        }
    }

    public void ResetFeverState()
    {
        fever.Reset();
    }

    public bool hasLongFever
    {
        get;
        set;
    }

    public int maxCombo
    {
        get;
        private set;
    }

    /// <summary>
    /// If the gap since the previous hit is longer than the window, the combo goes back to 0;
    /// otherwise it goes up by one. For example, with a 1.9 s window, hits at 10.0 and 11.5 add
    /// one, and a hit at 14.0 resets to 0. The combo is updated before the two stored times shift.
    /// </summary>
    public float hitTime
    {
        get { return _hitTime; }
        private set
        {
            float delta = value - _hitTime;
            if (delta > _comboInterval) {
                combo = 0;
            }
            else if (_comboInterval >= delta) {
                combo++;
            }

            _lastHitTime = _hitTime;
            _hitTime = value;
        }
    }

    /// <summary>
    /// Starts a new play. The counts go through their setters so the HUD follows, but _score is set
    /// directly, which is why the label text is reset by hand. Both HUD layouts depend on whether
    /// the camera's orthographic size is 480.
    /// </summary>
    public void Reset() {
        combo = 0;
		maxCombo = 0;
        _score = 0;
        _removeBlockCnt = 0;
        coinBlockCnt = 0;
        directionClearBlockCnt = 0;

		_scorelabel.Text = "0";
		_scorelabel.Hide((Stage.instance.gameMode == Stage.GameMode.BossWife));

        _bossBlockCnt.SetActive(Stage.instance.gameMode == Stage.GameMode.Normal || 
								Stage.instance.gameMode == Stage.GameMode.Boss);
		_coinCnt.SetActive(Stage.instance.gameMode != Stage.GameMode.BossWife);

        if (Stage.instance._camera.orthographicSize == 480.0f)
        {
            _bossBlockCnt.transform.localPosition = new Vector3(398.0f, 80.0f, -30.0f);
            _coinCnt.transform.localPosition = new Vector3(516.0f, 80.0f, -30.0f);
        }
        else
        {
            _bossBlockCnt.transform.localPosition = new Vector3(183.0f, 130.0f, -30.0f);
            _coinCnt.transform.localPosition = new Vector3(37.0f, 130.0f, -30.0f);
        }

        _bHighScoreSound = false;

        ResetFeverState();

        HighScoreAnim.SetActive(false);
        HighScoreAnimBG.SetActive(false);
    }

    private int _directionClearBlockCnt;

    /// <summary>
    /// When the count is positive in Boss mode, the label shows blocks already achieved plus this
    /// count, e.g. 40 + 3 shows "43". A positive count in other modes leaves the label alone, and
    /// zero shows the achieved count only.
    /// </summary>
    public int directionClearBlockCnt
    {
        get { return _directionClearBlockCnt; }
        private set
        {
            _directionClearBlockCnt = value;
            if (_directionClearBlockCnt > 0)
            {
                if (Stage.instance.gameMode == Stage.GameMode.Boss)
                {
                    _bossicon.PlayAnim(0);
                    _jellycount.Text = (StageControl.instance.achiveRemoveBlocks + directionClearBlockCnt).ToString();
                }
            }
            else
            {
                _jellycount.Text = StageControl.instance.achiveRemoveBlocks.ToString();
            }
        }
    }

    /// <summary>
    /// Acts only in BossWife, where broken blocks fill the gauge.
    /// </summary>
    public void SetBreakBlockInfo(int blockCnt, Jewel.Category category, Vector3 start)
    {
        if(Stage.instance.gameMode == Stage.GameMode.BossWife)
        {
            StageControl.instance._bossWifeMode.SetGauge(blockCnt, category, start);
        }
    }

    /// <summary>
    /// Points are (blockWeight × blocks + combo × comboWeight + doublePlus) × categoryWeight. For
    /// example, Normal mode with 5 categories, 4 blocks, combo 3 and no fever gives (800 + 540) ×
    /// 1.0 = 1340; with 4 categories it gives 1005.
    /// </summary>
    static protected int SeedPoint(Sequence seq) {
    	float categoryWeight = 1.0f;
    	switch (Stage.instance._maxCategory) {
    		case 3:
    			categoryWeight = 0.25f;
    			break;

    		case 4:
                if (Stage.instance.gameMode == Stage.GameMode.Love)
                    categoryWeight = 1.0f;
                else
    			    categoryWeight = 0.75f;
    			break;

    		default:
    			categoryWeight = 1.0f;
    			break;
    	}

    	var blockWeight = 200;
        if (Stage.instance.gameMode == Stage.GameMode.Boss)
    		blockWeight = 220;
        else if (Stage.instance.gameMode == Stage.GameMode.Love)
            blockWeight = 400;

		var comboWeight = 180;
		if (instance.fever.IsSpecialFever()) {
			comboWeight = 300;
		}

		// Only the first matching flag sets the weight: all-shot, then color pang, then direction
		// clear. Only direction clear changes state, by adding to directionClearBlockCnt, so this
		// must run once per sequence.
		if (seq.hasAllShot) {
            blockWeight = StageControl.instance.bBonusTime ? 2750 : 2500;
		}
		else if (seq.hasColorPang) {
            blockWeight = StageControl.instance.bBonusTime ? 1320 : 1200;
		}
		else if (seq.hasDirectionClear) {
            instance.directionClearBlockCnt++;

            if (Stage.instance.gameMode == Stage.GameMode.Boss)
            {
                blockWeight = StageControl.instance.bBonusTime ? 242 : 220;
            }
            else
            {
                blockWeight = StageControl.instance.bBonusTime ? 220 : 200;
            }
		}

        // Double-plus time adds a flat 3000 before the category weight is applied.
        int doublePlus = StageControl.instance.isDoublePlusTime ? 3000 : 0;
    	// Reads the counter's combo, which Record has already updated through Timestamp before
    	// scoring.
    	var point = (int)((blockWeight * seq.Count
                      + instance.counter.combo * comboWeight + doublePlus) * categoryWeight);

    	return point;
    }

    /// <summary>
    /// pos is a copy, so moving it up and toward the camera does not change the caller's vector.
    /// The pooled label fades out over 1.5 s and is then released back to the pool.
    /// </summary>
    static public void ShowScore(Vector3 pos, int point) {
        pos.y += 45f;
        pos.z -= 100f;

		GameObject go = Jewel.hyperEffects.Acquire(2) as GameObject;
		go.transform.position = pos;
		SpriteText scoreText = go.GetComponent<SpriteText>();
        scoreText.Text = point.ToString();
		FadeText.Do(scoreText, EZAnimation.ANIM_MODE.FromTo,
                    new Color(1f, 1f, 1f, 1f),
                    new Color(1f, 1f, 1f, 0f),
                    EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear),
                    1.5f, 0f,
                    null,
                    (EZAnimation anim) => {
						Jewel.hyperEffects.Release(scoreText);
					});
    }

    /// <summary>
    /// Works only during double-plus time. The label grows to 1.3 over 0.35 s, shrinks to zero over
    /// 0.15 s, and is then released.
    /// </summary>
    static public void ShowPlusLabel(Vector3 pos) {
        if (!StageControl.instance.isDoublePlusTime)
            return;

        pos.y += 45f;
        pos.z -= 100f;

        GameObject go = Jewel.hyperEffects.Acquire(2) as GameObject;
        go.transform.position = pos;
        AnimateScale.Do(go, EZAnimation.ANIM_MODE.To, new Vector3(1.3f, 1.3f, 1.0f),
                        EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.ElasticOut), 0.35f, 0.0f, null,
                        (EZAnimation grown) =>
                        {
                            AnimateScale.Do(go, EZAnimation.ANIM_MODE.To, new Vector3(0.0f, 0.0f, 1.0f),
                                            EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.ElasticIn),
                                            0.15f, 0.0f, null,
                                            (EZAnimation anim) =>
                                            {
                                                Jewel.hyperEffects.Release(go);
                                            });
                        });
        Speaker.instance.Play(SoundTags.PlusBlock);
    }

    /// <summary>
    /// Works only in easy-combo time without double-plus, and uses pool entry 5.
    /// </summary>
    static public void ShowEasyComboLabel(Vector3 pos)
    {
        if (!StageControl.instance.isEasyComboTime || StageControl.instance.isDoublePlusTime)
            return;

        pos.y += 45f;
        pos.z -= 100f;

        GameObject go = Jewel.hyperEffects.Acquire(5) as GameObject;
        go.transform.position = pos;
        AnimateScale.Do(go, EZAnimation.ANIM_MODE.To, new Vector3(1.3f, 1.3f, 1.0f),
                        EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.ElasticOutToBig), 0.5f, 0.0f, null,
                        (EZAnimation grown) =>
                        {
                            AnimateScale.Do(go, EZAnimation.ANIM_MODE.To, new Vector3(0.0f, 0.0f, 1.0f),
                                            EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.ElasticOutToBig),
                                            0.15f, 0.0f, null,
                                            (EZAnimation anim) =>
                                            {
                                                Jewel.hyperEffects.Release(go);
                                            });
                        });


        if (StageControl.instance.isEasyComboTime)
        {
            Speaker.instance.Play(SoundTags.EasyCombo);
        }
        else
        {
            if (StageControl.instance.isDoublePlusTime)
            {
                Speaker.instance.Play(SoundTags.PlusBlock);
            }
        }
    }

    public void ShowScore(ICollection<Jewel> seq, int point) {
    }

	/// <summary>
	/// Timestamp must come first, so the combo used by SeedPoint already counts this hit.
	/// </summary>
	public void Record(Sequence seq) {
		Timestamp(seq);
        counter.Record(seq);
        counter.Send();
	}

	public void Record(int point) {
        counter.Record(point);
        counter.Send();        
	}

    /// <summary>
    /// An empty sequence leaves the hit time and combo as they are. Every 10th combo (10, 20, and
    /// so on) allows a clear block, except in BossWife.
    /// </summary>
    private int Timestamp(ICollection<Jewel> jewels) {
        if (jewels.Count == 0) {
            return 0;
        }

        hitTime = Time.time;
		fever.PlayFeverSound(combo);

		if (combo == 0) {
			return 0;
		}

        if (combo % 10 == 0 && Stage.instance.gameMode != Stage.GameMode.BossWife)
        {
            StageControl.instance.isAllowClearBlock = true;
        }
        return combo;
    }

    /// <summary>
    /// With the roulette enabled outside BossWife, it sends roulette info at once and then every 3
    /// s. Otherwise it sends the result after 1 s and then every 3 s. The IsInvoking checks stop a
    /// second call from starting a second schedule.
    /// </summary>
    public void SendResult() {
        Logger.Log("ScoreBoard SendResult");
        if (LobbyControl.instance._roulette.enableRoulette && Stage.instance.gameMode != Stage.GameMode.BossWife)
        {
            if(this.IsInvoking(_SendRouletteInfo) == false)
                this.InvokeRepeating(_SendRouletteInfo, 0f, 3f);
        }
        else
        {
            if (this.IsInvoking(_SendResult) == false)
                this.InvokeRepeating(_SendResult, 1f, 3f);
        }
    }

    /// <summary>
    /// Same as the result branch of SendResult, but with no first delay and no roulette check.
    /// </summary>
    public void ImmediatelySendResult()
    {
        if (this.IsInvoking(_SendResult) == false)
            this.InvokeRepeating(_SendResult, 0f, 3f);
    }

    /// <summary>
    /// When the lobby connection is flagged as lost, the repeats stop if no lobby exists; otherwise
    /// a retry prompt is shown unless one is already waiting. The counter is called either way and
    /// skips queuing while a result is pending.
    /// </summary>
    private void _SendResult() {
        Logger.Log("Invoke _SendResult");
        if (caramel.HasFlavor("Disconnected.Lobby"))
        {
            if (!LobbyControl.instance)
                this.CancelInvoke(_SendResult);
            else if (!waiting)
                ShowRetryConnectQuestion();
        }
        counter.SendResult();
    }

    private void _SendRouletteInfo()
    {
        Logger.Log("Invoke _SendRouletteInfo");
        if (caramel.HasFlavor("Disconnected.Lobby"))
        {
            if (!LobbyControl.instance)
                this.CancelInvoke(_SendRouletteInfo);
            else if (!waiting)
                ShowRetryConnectQuestion();
        }
        counter.SendRouletteInfo();
    }

    public void OnResultArrived() {
        this.CancelInvoke(_SendResult);
    }

    public void OnRouletteInfoArrived()
    {
        this.CancelInvoke(_SendRouletteInfo);
    }

    /// <summary>
    /// AllShot sets a flag and Clear removes the given bits.
    /// </summary>
    private Obstacle _obstacle;
    public Obstacle obstacle {
        get { return _obstacle; }
    }

	public void AllShot() {
		Stage.instance.AllShot();
		_obstacle |= Obstacle.AllShot;
	}

	public void Clear(Obstacle flags) {
		_obstacle &= ~flags;
	}

	public int remainingForHeart { get { return _remainingForHeart; } }
	public int remainingForReset { get { return _remainingForReset; } }

	/// <summary>
	/// Only the lobby queue is exposed; the counters scan it for duplicates.
	/// </summary>
	public LinkedList<IMessage> pendingPackets { 
		get { return _lobbyPackets; } 
	}

	public void ClearPendingPackets() {
		_roomPackets.Clear();
		_lobbyPackets.Clear();
	}

	/// <summary>
	/// Messages not yet sent are dropped when the component is disabled.
	/// </summary>
	void OnDisable() {
		_roomPackets.Clear();
		_lobbyPackets.Clear();
	}

	LinkedList<IMessage> _roomPackets = new LinkedList<IMessage>();
	LinkedList<IMessage> _lobbyPackets = new LinkedList<IMessage>();

	public void RoomRelay(IMessage msg) {
		_roomPackets.AddLast(msg);
	}

	/// <summary>
	/// Buy-HP-item messages are dropped while no lobby is joined. All other messages are queued and
	/// sent by Update once a lobby is joined.
	/// </summary>
	public void Relay(params IMessage[] msgs) {
		foreach (var msg in msgs) {
			if (caramel.joinedLobby == null && msg.GetID() == XXP_LINEDASH_BuyHPItemInShopToS.nMsgID) {
				continue;
			}
			_lobbyPackets.AddLast(msg);
		}
	}

	Timer _timer = new Timer();

	public void SetTimer(Timer.Key key, float duration, System.Action<int> action) {
		_timer.SetTimer(key, duration, action);
	}

	/// <summary>
	/// Timers tick every frame, even without a controller. Each queue is sent in order, and a
	/// message is removed only after the relay reports no error, so a failed message stays first
	/// and is tried again next frame.
	/// </summary>
	void Update() {
		_timer.Tick();
		if (!caramel._controller) {
			return;
		}

		while (_roomPackets.Count > 0) {
			if (caramel.joinedRoom == null) {
				break;
			}
			controller.XRoomRelay(_roomPackets.First.Value);
			if (!caramel.noError) {
				break;
			}
			_roomPackets.RemoveFirst();
		}

		while (_lobbyPackets.Count > 0) {
			if (caramel.joinedLobby == null) {
				break;
			}
			Logger.LogWarning(_lobbyPackets.First.Value.GetName());
			controller.XLobbyRelay(_lobbyPackets.First.Value);
			if (!caramel.noError) {
				break;
			}
			_lobbyPackets.RemoveFirst();
		}
	}

	int _remainingForHeart = 0;

	public SpriteText heartTimer { get; set; }

	/// <summary>
	/// 0 cancels the countdown and returns before the label is stored. Otherwise a 1-second repeat
	/// starts unless one is already running.
	/// </summary>
	public void WaitForHeart(SpriteText timer, int seconds) {
		_remainingForHeart = seconds;
		if (seconds == 0) {
			CancelInvoke("HeartTimer");
			return;
		}
		else if (!IsInvoking("HeartTimer")) {
			InvokeRepeating("HeartTimer", 1f, 1f);
		}
		this.heartTimer = timer;
	}

	public void OnResume(int elapsed) {
		if (remainingForHeart <= 0) {
			return;
		}

		StartCoroutine(_OnResume(elapsed));
	}

	/// <summary>
	/// After a 0.5 s wait, the time spent away is taken off the remaining time and clamped at 0.
	/// For example, 300 remaining and 120 away gives 180, and 400 away gives 0, which stops the
	/// countdown. Nothing happens while the lobby is flagged as disconnected.
	/// </summary>
	IEnumerator _OnResume(int elapsed) {
		yield return new WaitForSeconds(0.5f);
		if (caramel.HasFlavor("Disconnected.Lobby")) {
			yield break;
		}
		var remaining = remainingForHeart - elapsed;
		WaitForHeart(Mathf.Max(0, remaining));
	}

	/// <summary>
	/// Without a stored label, it falls back to the lobby's heart label and logs any exception
	/// raised while looking it up.
	/// </summary>
	public void WaitForHeart(int seconds) {
		_remainingForHeart = seconds;
		if (seconds == 0) {
			CancelInvoke("HeartTimer");
			return;
		}
		else if (!IsInvoking("HeartTimer")) {
			InvokeRepeating("HeartTimer", 1f, 1f);
		}

		if (heartTimer == null) {
			try {
				heartTimer = LobbyControl.instance._hearts._heartPlusInfo;
			}
			catch (System.Exception e) {
				Logger.LogError(e.StackTrace);
				Logger.LogWarning(e.Message);
			}
		}
	}

	/// <summary>
	/// At exactly zero, it asks the lobby for a heart, stops repeating, and still writes the label.
	/// Below zero it returns. The label shows minutes:seconds, e.g. 185 shows "03:05".
	/// </summary>
	void HeartTimer() {
		if ((--_remainingForHeart) < 0) {
			return;
		}
		if (_remainingForHeart <= 0) {
			Logger.Log("XXP_LINEDASH_AddHPToS");
			LobbyRelay(MakeMessage(typeof(XXP_LINEDASH_AddHPToS), "userNo", (long)caramel.user._number));
			CancelInvoke("HeartTimer");
		}
		var timespan = System.TimeSpan.FromSeconds(_remainingForHeart);
		var str = string.Format("{0:D2}:{1:D2}", timespan.Minutes, timespan.Seconds);
		if (heartTimer) {
			heartTimer.Text = str;
		}
	}

	int _remainingForReset = 0;

	public SpriteText resetTimer { get; set; }

	/// <summary>
	/// Seconds become whole minutes by integer division, e.g. 3725 becomes 62. The tick runs every
	/// 60 s, and a call while it is running only replaces the count and the label.
	/// </summary>
	public void WaitForWeeklyReset(SpriteText timer, int seconds) {
		_remainingForReset = seconds/60;
		if (!IsInvoking("ResetTimer")) {
			InvokeRepeating("ResetTimer", 60f, 60f);
		}
		this.resetTimer = timer;
	}

	/// <summary>
	/// Counts down one minute per tick and stops at zero. The day-and-hour format is used from one
	/// full day up, e.g. 1500 minutes gives 1 day 1 hour; below a day it uses hours and minutes.
	/// </summary>
	void ResetTimer() {
		if ((--_remainingForReset) < 0) {
			return;
		}
		if (_remainingForReset == 0) {
			CancelInvoke("ResetTimer");
		}
		var timespan = System.TimeSpan.FromMinutes(_remainingForReset);
		if (timespan.Days > 0) {
			var text =  string.Format(desc.WeeklyResetTime_DayHour, timespan.Days.ToString(), timespan.Hours.ToString());
			resetTimer.Text = text;
		}
		else {
			var text =  string.Format(desc.WeeklyResetTime_HourMinute, timespan.Hours.ToString(), timespan.Minutes.ToString());
			resetTimer.Text = text;
		}
	}
}
