using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The round's board: Jewel.board, 7 columns by ROW rows, row 0 at the top. It fills the board
/// with jewels of _maxCategory colours, reads the player's move from the touch screen, bangs the
/// matches and records them on the Scoreboard, lets the jewels above fall (Jewel.Simulator) and
/// drops new ones from above the board, shows a hint when the player waits, fires the items, and
/// ends the round with the result.
/// </summary>
public class Stage : MonoBehaviour
{
	#region Game Mode

	/// <summary>
	/// The values follow the play modes the result reports, playMode = gameMode + 100 (PLAYMODETYPE):
	/// Normal 100 (moon), Boss 101, Love 102 (the result's "BossPlayMode" 2), BossWife 103 (bonus).
	/// Classic has no play mode of its own and comes last.
	/// </summary>
	public enum GameMode {
		Normal,
		Boss,
		Love,
		BossWife,
		Classic,
	}

	#endregion

	#region Pitfall Watch Dog

	/// <summary>
	/// Queued by Jewel.Simulator when the last falling jewel lands. It fills any cell left open,
	/// then bangs what the landings lined up, and when neither happens and no move is left it
	/// refreshes the board. Filling and banging start new falls, so another watchdog follows.
	/// </summary>
	public class PitfallWatchDog : IAction {
		public void Act(Stage stage) {
			if(stage.FillPits()) return;
			if(stage.Cascade()) return;
			if(!stage.HasMove()) stage.AnimateRefresh();
		}
	}

	#endregion

	#region Board Size

	public const int COLUMN = 7;
	/// <summary>
	/// Jewel.board is allocated once with ROW rows, so ROW starts at the largest board (8, normal
	/// rounds); bonus rounds use 7 of them.
	/// </summary>
	public static int ROW = 8;
	public const int CAPACITY = COLUMN * 8;

	// Flyweights index of the jewel prefab (Jewel uses 1 and up for its effects).
	const int JEWEL = 0;

	const float HINT_DELAY = 5f;
	const float READY_TIME = 1f;
	const float GO_TIME = 0.8f;
	const float TIMEUP_TIME = 1.5f;
	const float DOUBLEPLUS_TIME = 1.5f;

	#endregion

	#region Resources

	public Camera _camera;
	public Flyweights _flyweights;
	public Flyweights _hyperEffects;

	public int _maxCategory = 5;
	/// <summary>
	/// The level data's remove-block count, kept with the level; the board does not use it.
	/// </summary>
	public int prevent_hardlevel_move;
	public bool inputEnabled = false;
	/// <summary>
	/// True once the stage has run Start; StageControl waits for it before a round begins.
	/// </summary>
	public bool started = false;
	public GameMode gameMode = GameMode.Normal;
	/// <summary>
	/// Jewels taken off the board (Jewel.Unload adds them), reused for the next drop.
	/// </summary>
	public List<Jewel> freeJewels = new List<Jewel>(CAPACITY);

	int _level;
	bool _playing = false;
	bool _hinted = false;
	float _lastMove;
	Jewel _picked;
	LinkedList<IAction> _actions = new LinkedList<IAction>();

	public static Stage instance { get; private set; }

	/// <summary>
	/// Setting the level sets the mode of a normal round: below level 3 it is Normal, from level 3
	/// Boss (the result then shows the boss buttons). StageControl switches to Love afterwards.
	/// </summary>
	public int Level {
		get { return _level; }
		set {
			_level = value;
			gameMode = value < 3 ? GameMode.Normal : GameMode.Boss;
		}
	}

	#endregion

	#region System Hooks

	void Awake() {
		instance = this;
		Jewel.NewStage(this);
	}

	void Start() {
		started = true;
	}

	void Update() {
		if(!_playing) return;
		if(inputEnabled) ReadInput();
		Jewel.simulator.React(this);
		while(_actions.Count > 0) {
			IAction action = _actions.First.Value;
			_actions.RemoveFirst();
			action.Act(this);
		}
		ShowHint();
	}

	#endregion

	#region Round

	public void Begin(Action<Stage> onStarted) {
		StartCoroutine(_Begin(onStarted));
	}

	IEnumerator _Begin(Action<Stage> onStarted) {
		StageControl sc = StageControl.instance;
		_playing = false;
		inputEnabled = false;
		_picked = null;
		_actions.Clear();
		Jewel.NewStage(this);

		// A classic round scores a tenth of the points; every other round is the timed one.
		Scoreboard.instance.counter = gameMode == GameMode.Classic ? new Scoreboard.ClassicCounter() : new Scoreboard.TimeAttackCounter();
		Scoreboard.instance.Reset();
		sc.Setup(this);
		sc.SetInfo();

		Clear();
		Fill();

		if(gameMode == GameMode.BossWife) {
			BossWifeMode bossWife = sc._bossWifeMode;
			bool shown = false;
			bossWife.InitBossWifeMode();
			bossWife.StartCoroutine(bossWife.ShowBossVSBosswife(() => shown = true));
			while(!shown) yield return null;
			bossWife.ShowBosswifeAppearAni();
			if(sc.hasSexyBoss) PickNormal().sexybossLunched = true;
		}
		else {
			sc._bossWifeMode.SetEnableBossWifeMode();
		}

		bool gm = gameMode == GameMode.Boss || gameMode == GameMode.Love;
		ShowCommon(gameMode == GameMode.BossWife ? StageControl.CommonAnimType.BOSSREADY : StageControl.CommonAnimType.READY);
		Speaker.instance.Play(gameMode == GameMode.BossWife ? SoundTags.Bosswife_Ready : gm ? SoundTags.GM_Ready : SoundTags.Ready);
		yield return new WaitForSeconds(READY_TIME);
		ShowCommon(StageControl.CommonAnimType.GO);
		Speaker.instance.Play(gm ? SoundTags.GM_Go : SoundTags.Start);
		yield return new WaitForSeconds(GO_TIME);
		sc.GetCommonAnim(StageControl.CommonAnimType.GO);	// hides them all

		Logger.Log("Stage begins: level " + Level + ", mode " + gameMode + ", colours " + _maxCategory);
		_lastMove = Time.time;
		_hinted = false;
		_playing = true;
		inputEnabled = true;
		onStarted(this);
	}

	/// <summary>
	/// Time is up: the input stops, the jewels still falling land and their matches still count,
	/// then "time up" shows and the result goes to the Scoreboard.
	/// </summary>
	public void WaitForResult() {
		StartCoroutine(_WaitForResult());
	}

	IEnumerator _WaitForResult() {
		inputEnabled = false;
		_picked = null;
		while(Jewel.fallingCount > 0 || _actions.Count > 0) yield return null;
		_playing = false;

		bool gm = gameMode == GameMode.Boss || gameMode == GameMode.Love;
		ShowCommon(StageControl.CommonAnimType.TIME_UP);
		Speaker.instance.Play(gm ? SoundTags.TimeUp_GM : SoundTags.TimeUp);
		yield return new WaitForSeconds(TIMEUP_TIME);
		StageControl.instance.GetCommonAnim(StageControl.CommonAnimType.TIME_UP);	// hides them all

		Logger.Log("Stage ends: score " + Scoreboard.instance.score + ", max combo " + Scoreboard.instance.maxCombo);
		Scoreboard.instance.SendResult();
	}

	void ShowCommon(StageControl.CommonAnimType type) {
		PackedSprite anim = StageControl.instance.GetCommonAnim(type);
		if(!anim) return;
		anim.gameObject.SetActive(true);
		anim.PlayAnim(0);
	}

	public void AddLast(IAction action) {
		_actions.AddLast(action);
	}

	#endregion

	#region Board

	static Jewel[,] board {
		get { return Jewel.board; }
	}

	/// <summary>
	/// Takes every jewel off the board, falling ones included, and hides the free ones. The board
	/// keeps its full size, so a row left from a larger round is cleared too.
	/// </summary>
	void Clear() {
		Jewel.simulator.Cleanup();
		foreach(Jewel j in board) {
			if(j) j.Unload();
		}
		foreach(Jewel j in freeJewels) j.gameObject.SetActive(false);
	}

	void Fill() {
		for(int y = 0; y < ROW; ++y)
			for(int x = 0; x < COLUMN; ++x) {
				Jewel j = NewJewel();
				j.Load(x, y);
			}
		Recolor();
		for(int y = 0; y < ROW; ++y)
			for(int x = 0; x < COLUMN; ++x) {
				Jewel j = board[x, y];
				j.Dispatch();
				j.localPosition = j.dest;
			}
	}

	/// <summary>
	/// A free jewel (or a new one from the flyweights) with no item on it and a random colour.
	/// </summary>
	Jewel NewJewel() {
		Jewel j;
		if(freeJewels.Count > 0) {
			j = freeJewels[freeJewels.Count - 1];
			freeJewels.RemoveAt(freeJewels.Count - 1);
		}
		else {
			j = (Jewel)_flyweights.Acquire(JEWEL);
			j.transform.parent = transform;
		}
		j.DeleteLunchedItems();
		j.hintShow = false;
		j.category = Jewel.Category.Max;	// Max picks a random colour
		return j;
	}

	/// <summary>
	/// Gives every landed normal jewel a random colour that lines up no three with the jewels left
	/// of it and above it, until the board has a move.
	/// </summary>
	void Recolor() {
		do {
			for(int y = 0; y < ROW; ++y)
				for(int x = 0; x < COLUMN; ++x) {
					Jewel j = board[x, y];
					if(!j || !j.landed || !j.IsNormalBlock()) continue;
					do {
						j.category = Jewel.Category.Max;
					} while(LinesUp(j));
				}
		} while(!HasMove());
	}

	static bool LinesUp(Jewel j) {
		Jewel l = j.left, ll = l ? l.left : null;
		Jewel t = j.top, tt = t ? t.top : null;
		return (ll && l.category == j.category && ll.category == j.category) ||
		       (tt && t.category == j.category && tt.category == j.category);
	}

	/// <summary>
	/// Closes the pits: in each column the jewels move down onto the lowest open cells (each takes
	/// its final cell at once and falls there from where it is), and new jewels, stacked above the
	/// board, fall into the cells left open at the top. Returns whether anything falls.
	/// </summary>
	bool FillPits() {
		bool filled = false;
		for(int x = 0; x < COLUMN; ++x) {
			int r = ROW - 1;
			for(int y = ROW - 1; y >= 0; --y) {
				Jewel j = board[x, y];
				if(!j) continue;
				if(y != r) {
					j.Move(x, r);
					filled = true;
				}
				--r;
			}
			for(int y = r; y >= 0; --y) {
				Jewel j = NewJewel();
				j.Load(x, y);
				j.Dispatch();
				j.localPosition = Jewel.Position(x, y - (r + 1));
				j.FreeFall();
				filled = true;
			}
		}
		return filled;
	}

	/// <summary>
	/// Bangs, as one match, every line of three or more that the landings made.
	/// </summary>
	bool Cascade() {
		Sequence seq = new Sequence();
		Jewel origin = null;
		for(int y = ROW - 1; y >= 0; --y)
			for(int x = 0; x < COLUMN; ++x) {
				Jewel j = board[x, y];
				if(!j || !j.landed || !j.IsNormalBlock()) continue;
				int before = seq.Count;
				Collect(j, seq);
				if(!origin && seq.Count > before) origin = j;
			}
		if(seq.Count == 0) return false;
		Pang(seq, origin, false);
		return true;
	}

	/// <summary>
	/// Adds the jewel and the lines of three or more it stands in (Jewel.CollectSequence walks its
	/// four directions; a direction counts only along a line that matches).
	/// </summary>
	static void Collect(Jewel j, Sequence seq) {
		bool vertical = j.HitVertically(), horizontal = j.HitHorizontally();
		if(!vertical && !horizontal) return;
		seq.Add(j);
		foreach(Jewel k in j.CollectSequence()) {
			if((vertical && k.x == j.x) || (horizontal && k.y == j.y)) seq.Add(k);
		}
	}

	/// <summary>
	/// A landed normal jewel that has a move (a swap with a neighbour lines up three), or null.
	/// </summary>
	Jewel FindMove() {
		for(int y = 0; y < ROW; ++y)
			for(int x = 0; x < COLUMN; ++x) {
				Jewel j = board[x, y];
				if(j && j.landed && j.IsNormalBlock() && j.matchCount > 0) return j;
			}
		return null;
	}

	/// <summary>
	/// A move is a swap that lines up three, or a special jewel to fire.
	/// </summary>
	bool HasMove() {
		if(FindMove()) return true;
		for(int y = 0; y < ROW; ++y)
			for(int x = 0; x < COLUMN; ++x) {
				Jewel j = board[x, y];
				if(j && !j.IsNormalBlock()) return true;
			}
		return false;
	}

	/// <summary>
	/// A random landed normal jewel without a coin (a falling one when none has landed), or null.
	/// </summary>
	Jewel PickNormal() {
		List<Jewel> landed = new List<Jewel>(CAPACITY), falling = new List<Jewel>(CAPACITY);
		foreach(Jewel j in board) {
			if(!j || !j.IsNormalBlock() || j.coinLunched) continue;
			if(j.landed) landed.Add(j);
			else falling.Add(j);
		}
		List<Jewel> from = landed.Count > 0 ? landed : falling;
		return from.Count > 0 ? from[UnityEngine.Random.Range(0, from.Count)] : null;
	}

	/// <summary>
	/// Gives the normal jewels new colours (with a move left), and each turns to its new colour.
	/// </summary>
	public void AnimateRefresh() {
		Recolor();
		for(int y = 0; y < ROW; ++y)
			for(int x = 0; x < COLUMN; ++x) {
				Jewel j = board[x, y];
				if(j && j.landed && j.IsNormalBlock()) j.Rotate();
			}
		_hinted = false;
	}

	void ShowHint() {
		if(_hinted || !inputEnabled || Jewel.fallingCount > 0 || Time.time - _lastMove < HINT_DELAY) return;
		Jewel j = FindMove();
		if(!j) return;
		j.hintShow = true;
		_hinted = true;
	}

	#endregion

	#region Input

	/// <summary>
	/// One finger. A touch position is read in world units, the units of the jewels' transform
	/// positions (the board camera is orthographic at one unit per screen pixel): a touch hits the
	/// jewel whose position lies within half a cell (W/2, H/2) of it, so a touch at
	/// Jewel.board[x, y].position (its x and y) hits the jewel at (x, y). A move is a touch that
	/// begins on a jewel and moves onto, or ends on, a neighbour; a touch that begins and ends on
	/// one jewel is a tap, which fires a special jewel and otherwise keeps the jewel picked, so that
	/// touching a neighbour next swaps the two.
	/// </summary>
	void ReadInput() {
		if(Input.touchCount == 0) return;
		Touch touch = Input.GetTouch(0);
		Jewel j = JewelAt(touch.position);
		switch(touch.phase) {
		case TouchPhase.Began:
			if(j) j.Touch();
			if(_picked && j && _picked.IsAdjacent(j)) Swap(j);
			else _picked = j;
			break;
		case TouchPhase.Moved:
			if(_picked && j && _picked.IsAdjacent(j)) Swap(j);
			break;
		case TouchPhase.Ended:
			if(!_picked || !j) _picked = null;
			else if(_picked.IsAdjacent(j)) Swap(j);
			else if(j != _picked) _picked = null;
			else if(!j.IsNormalBlock() && j.landed) {
				_picked = null;
				Fire(j, null);
			}
			break;
		case TouchPhase.Canceled:
			_picked = null;
			break;
		}
	}

	static Jewel JewelAt(Vector2 p) {
		foreach(Jewel j in board) {
			if(!j) continue;
			Vector3 at = j.position;
			if(Mathf.Abs(p.x - at.x) <= Jewel.W / 2 && Mathf.Abs(p.y - at.y) <= Jewel.H / 2) return j;
		}
		return null;
	}

	void Swap(Jewel j) {
		Jewel a = _picked;
		_picked = null;
		Move(a, j);
	}

	/// <summary>
	/// The player moves a onto its neighbour b. A special jewel fires; a swap that lines up three
	/// bangs the lines; any other swap is a miss and nothing moves.
	/// </summary>
	void Move(Jewel a, Jewel b) {
		if(!a.landed || !b.landed) return;
		if(!a.IsNormalBlock()) { Fire(a, b); return; }
		if(!b.IsNormalBlock()) { Fire(b, a); return; }
		if(!a.HitTest(b)) {
			a.miss.Load();
			return;
		}
		a.Exchange(b);
		a.localPosition = a.dest;
		b.localPosition = b.dest;
		Sequence seq = new Sequence();
		Collect(a, seq);
		Collect(b, seq);
		Pang(seq, seq.Contains(a) ? a : b, false);
	}

	#endregion

	#region Matches

	/// <summary>
	/// Records the match on the Scoreboard, then bangs its jewels and fills the pits. On the combo
	/// that allows a clear block (every tenth), the jewel the match started from stays as a
	/// direction-clear block. Jewels swept by a direction clear go without fragments.
	/// </summary>
	void Pang(Sequence seq, Jewel origin, bool sweep) {
		Scoreboard sb = Scoreboard.instance;
		Vector3 at = origin.position;
		bool row = origin.HitHorizontally();
		sb.Record(seq);
		sb.SetBreakBlockInfo(seq.Count, origin.category, at);
		Scoreboard.ShowPlusLabel(at);
		Scoreboard.ShowEasyComboLabel(at);

		if(!sweep && origin.IsNormalBlock() && StageControl.instance.isAllowClearBlock) {
			MakeClearBlock(origin, row);
			seq.Remove(origin);
		}
		foreach(Jewel j in seq) j.Bang(sweep && j != origin);

		_lastMove = Time.time;
		_hinted = false;
		FillPits();
	}

	/// <summary>
	/// The clear block follows the mode: Boss mode's (with the director power-up, the double
	/// one), Love mode's (with power love, the cross), else the plain one; a row clear for a
	/// horizontal match and a column clear for a vertical one.
	/// </summary>
	void MakeClearBlock(Jewel j, bool row) {
		StageControl sc = StageControl.instance;
		sc.isAllowClearBlock = false;
		Jewel.Category c = Jewel.Category.RowClear;
		if(gameMode == GameMode.Boss) {
			c = sc.isAllowDoubleClearBlock ? Jewel.Category.HGMRowClear : Jewel.Category.GMRowClear;
		}
		else if(gameMode == GameMode.Love) {
			c = sc.hasPowerLove ? Jewel.Category.LoveCrossClear : Jewel.Category.LoveRowClear;
			Speaker.instance.Play(sc.hasPowerLove ? SoundTags.PowerLoveBlock : SoundTags.LoveSpecialBlock);
		}
		if(!row && c != Jewel.Category.LoveCrossClear) c = c + 1;	// each column clear follows its row clear
		j.category = c;
		j.Normalize();
	}

	/// <summary>
	/// Fires a special jewel, tapped or moved onto the partner. All-shot bangs every normal jewel,
	/// color pang every jewel of the partner's colour (on a tap, a neighbour's), super change
	/// gives the board new colours (its Bang trigger calls AnimateRefresh), the sexy boss plays its
	/// effect, and a direction clear sweeps its row or column (the double one two, the cross both).
	/// </summary>
	void Fire(Jewel special, Jewel partner) {
		Sequence seq = new Sequence();
		seq.Add(special);
		switch(special.category) {
		case Jewel.Category.AllShot:
			Speaker.instance.Play(SoundTags.AllShot);
			foreach(Jewel j in board) {
				if(!j || !j.IsNormalBlock() || j.invalid) continue;
				j._sucessiveAllShot = true;
				seq.Add(j);
			}
			Pang(seq, special, false);
			break;
		case Jewel.Category.ColorPang:
			Speaker.instance.Play(SoundTags.ClearSameColor);
			Jewel.Category colour = ColourBeside(partner, special);
			foreach(Jewel j in board) {
				if(j && j.IsNormalBlock() && !j.invalid && j.category == colour) seq.Add(j);
			}
			foreach(Jewel j in seq) j._sucessiveColorPang = true;
			Pang(seq, special, false);
			break;
		case Jewel.Category.SuperChange:
			StageControl.instance.isSuperChangePlusCombo = true;
			special.Bang();
			_lastMove = Time.time;
			FillPits();
			break;
		case Jewel.Category.SexyBoss:
			special.SexyBossBang();
			_lastMove = Time.time;
			FillPits();
			break;
		default:
			Speaker.instance.Play(SoundTags.ClearDirection);
			Jewel.Category c = special.category;
			int x = special.x, y = special.y;
			int x2 = c == Jewel.Category.HGMColClear ? (x < COLUMN - 1 ? x + 1 : x - 1) : x;
			int y2 = c == Jewel.Category.HGMRowClear ? (y < ROW - 1 ? y + 1 : y - 1) : y;
			if(Sweeps(c, true))
				for(int i = 0; i < COLUMN; ++i) {
					Sweep(board[i, y], seq);
					Sweep(board[i, y2], seq);
				}
			if(Sweeps(c, false))
				for(int i = 0; i < ROW; ++i) {
					Sweep(board[x, i], seq);
					Sweep(board[x2, i], seq);
				}
			Pang(seq, special, true);
			break;
		}
	}

	static Jewel.Category ColourBeside(Jewel partner, Jewel special) {
		if(partner && partner.IsNormalBlock()) return partner.category;
		foreach(Jewel j in special.adjacency) {
			if(j && j.IsNormalBlock()) return j.category;
		}
		return (Jewel.Category)UnityEngine.Random.Range(0, instance._maxCategory);
	}

	static bool Sweeps(Jewel.Category c, bool row) {
		switch(c) {
		case Jewel.Category.RowClear:
		case Jewel.Category.GMRowClear:
		case Jewel.Category.HGMRowClear:
		case Jewel.Category.LoveRowClear:
			return row;
		case Jewel.Category.LoveCrossClear:
			return true;
		default:
			return !row;
		}
	}

	static void Sweep(Jewel j, Sequence seq) {
		if(j && !j.IsItemBlock()) seq.Add(j);
	}

	#endregion

	#region Items

	public void AllShot() {
		Jewel j = PickNormal();
		if(j) j.allShotLunched = true;
	}

	public void ClearSameColor() {
		Jewel j = PickNormal();
		if(j) j.colorPangLunched = true;
	}

	public void SuperChange() {
		Jewel j = PickNormal();
		if(j) j.superChangeLunched = true;
	}

	public void CreateCoinBlock() {
		Jewel j = PickNormal();
		if(j) j.coinLunched = true;
	}

	/// <summary>
	/// The time-plus bonus: its banner shows, then the timer that StageControl suspended resumes
	/// for the extra seconds, in which every match scores more.
	/// </summary>
	public void DoublePlus() {
		StartCoroutine(_DoublePlus());
	}

	IEnumerator _DoublePlus() {
		StageControl sc = StageControl.instance;
		sc._doublePlus.gameObject.SetActive(true);
		sc._doublePlus.PlayAnim(0);
		Speaker.instance.Play(SoundTags.DoublePlus);
		yield return new WaitForSeconds(DOUBLEPLUS_TIME);
		sc.ResumeTimer();
	}

	#endregion

	#region Tracking

	/// <summary>
	/// Waits until the animation has stopped playing, then calls the action.
	/// </summary>
	public static IEnumerator TrackPlaying(Animation anim, Action action) {
		while(anim && anim.isPlaying) yield return null;
		action();
	}

	public IEnumerator _TrackPlaying(Animation anim, Action action) {
		return TrackPlaying(anim, action);
	}

	/// <summary>
	/// Waits until the particle system has stopped playing, then calls the action.
	/// </summary>
	public static IEnumerator TrackParticle(ParticleSystem particle, Action action) {
		while(particle && particle.isPlaying) yield return null;
		action();
	}

	#endregion

	#region View Port

	public static void AdjustViewPortSize() {
		AdjustViewPortSize(Camera.main);
	}

	/// <summary>
	/// The screens are laid out 640 units wide: the orthographic size keeps that width on any
	/// aspect and never goes below 480, the 640 x 960 layout (Scoreboard places its counters by it).
	/// </summary>
	public static void AdjustViewPortSize(Camera camera) {
		if(!camera) return;
		camera.orthographicSize = Mathf.Max(480f, 320f / camera.aspect);
	}

	#endregion
}
