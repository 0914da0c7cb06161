#define SUPPORT_SIMULATION
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Jewel : MonoBehaviour
{
	#region Pango Jewel Catetory

	public enum Category {
		Green,
		Yellow,
		White,
		Blue,
		Red,

		RowClear,
		ColClear,

		AllShot,
		ColorPang,
		SuperChange,

		GMRowClear,
		GMColClear,

		HGMRowClear,
		HGMColClear,

		LoveRowClear,
		LoveColClear,
		LoveCrossClear,

		SexyBoss,

		Max,
	}

	#endregion

	#region Internal Implements

	public const int W = 90, H = 90;
	static Jewel[,] _board = new Jewel[Stage.COLUMN, Stage.ROW];
	static Stage _stage = null;
	static Flyweights _flyweights = null, _hyperEffects = null;
	static Simulator _simulator = new Simulator ();

	public static Jewel[,] board {
		get { return _board; }
	}

	public int x {
		get { return _x; }
	}

	public int y {
		get { return _y; }
	}

	public Category category {
		get
		{
			return _category;
		}

		set
		{
			int cate = (int)value;
			if(cate >= (int)Category.Max) cate = Random.Range (0, _stage._maxCategory);
			_category = (Category)cate;
		}
	}

	public void DeleteLunchedItems() {
		superChangeLunched = false;
		allShotLunched = false;
		colorPangLunched = false;
		_sucessiveAllShot = false;
		_sucessiveColorPang = false;
		_sexybossLunched = false;
		coinLunched = false;
	}

	public bool IsNormalBlock() {
		return !IsItemBlockLunched () && !IsClearDirectionBlock();
	}

	public int seqCount {
		get {
			return _sequence == null? 0 : _sequence.Count;
		}
	}

	#endregion

	#region Resource Management

	public bool _physical = false;
	public int _x = 0, _y = 0;
	public Category _category = Category.Max;

	#endregion

	#region Public Resources

	public bool _sucessiveAllShot = false, _sucessiveColorPang = false;
	public float _landingTime = 0.0f;

	#endregion

	#region Behaviour Hooks

	const int FRAGMENTS   = 1;
	const int FRAGMENTS_DSP     = 1;
	const int HINT        = 2;
	const int COLLORPANGFRAGMENT= 3;
	const int MISS        = 5;
	const int SEXYBOSS    = 9;
	const int COINBREAK   = 11;

	#endregion

	#region Public Behaviors

	public static void NewStage(Stage s) {
		_stage = s;
		_flyweights = _stage._flyweights;
		_hyperEffects = _stage._hyperEffects;
	}

	public static Flyweights flyweights {
		get { return _flyweights; }
	}

	public static Flyweights hyperEffects {
		get { return _hyperEffects; }
	}

	public PackedSprite sprite {
		get { return _sprite; }
	}

	public Fragments fragments {
		get { return _fragments; }
	}

	public FragmentsDSP fragmentsDsp {
		get { return _fragmentsDsp; }
	}

	public ColorPangFragments colorPangFragments {
		get { return _colorPangFragments; }
	}

	public SexyBossFragments sexybossFragments {
		get { return _sexybossFragments; }
	}

	public CoinFragments coinFragments {
		get { return _coinFragments; }
	}

	public Miss miss {
		get { return _miss; }
	}

	public bool hintShow
	{
		get { return _hintShow; }
		set {
			if(_hintShow == value) return;
			if(value)
			{
				_effHint = _effHint ?? new EffHint (this);
				_effHint.Load ();
				Add (_effHint);
			} else {
				_effHint.Unload ();
			}
			_hintShow = value;
		}	
	}

	public bool allShotLunched {
		get {
			return _allShotLunched;
		}

		set {
			if(_allShotLunched == value) return;
			if(value)
			{
				_allShot = _allShot ?? new AllShot (this);
				_allShot.Load ();
				Add (_allShot);
			}
			else
			{
				_allShot.Unload ();
				Remove (_allShot);
			}
			_allShotLunched = value;
		}
	}

	public bool sexybossLunched {
		get {
			return _sexybossLunched;
		}
		
		set {
			if(_sexybossLunched == value) return;
			if(value)
			{
				_sexyboss = _sexyboss ?? new SexyBoss (this);
				_sexyboss.Load ();
				Add (_sexyboss);
			}
			else
			{
				_sexyboss.Unload ();
				Remove (_sexyboss);
			}
			_sexybossLunched = value;
		}
	}

	public bool superChangeLunched {
		get {
			return _superChangeLunched;
		}

		set {
			if(_superChangeLunched == value) return;
			if(value)
			{
				_superChange = _superChange ?? new SuperChange(this);
				_superChange.Load ();
				Add (_superChange);
			}
			else
			{
				_superChange.Unload ();
				Remove (_superChange);
			}
			_superChangeLunched = value;
		}
	}

	public bool colorPangLunched {
		get {
			return _colorPangLunched;
		}
		
		set {
			if(_colorPangLunched == value) return;
			if(value)
			{
				_clearSameColor = _clearSameColor ?? new ClearSameColor(this);
				_clearSameColor.Load ();
				Add (_clearSameColor);
			}
			else
			{
				_clearSameColor.Unload ();
				Remove (_clearSameColor);
			}
			_colorPangLunched = value;
		}
	}

	public bool coinLunched {
		get {
			return _coinLunched;
		}
		
		set {
			if(_coinLunched == value) return;
			if(value)
			{
				_coinImage = _coinImage ?? new CoinImage(this);
				_coinImage.Load ();
				Add (_coinImage);
			}
			else
			{
				_coinImage.Unload ();
				Remove (_coinImage);
			}
			_coinLunched = value;
		}
	}

	public bool IsItemBlockLunched()
	{
		return allShotLunched || colorPangLunched || superChangeLunched || sexybossLunched;
	}

	public bool IsItemBlock() {
		return ((int)category >= (int)Category.AllShot &&
		        (int)category <= (int)Category.SuperChange) ||
		        category == Category.SexyBoss;
	}

	public bool IsClearDirectionBlock() {
		return ((int)category >= (int)Category.RowClear && (int)category <= (int)Category.ColClear) ||
		       ((int)category >= (int)Category.GMRowClear && (int)category <= (int)Category.GMColClear) ||
		       ((int)category >= (int)Category.HGMRowClear && (int)category <= (int)Category.HGMColClear) ||
		       ((int)category >= (int)Category.LoveRowClear && (int)category <= (int)Category.LoveColClear) ||
		       category == Category.LoveCrossClear;
	}

	#endregion

	#region System Hooks

	void Awake() {
		_sprite = GetComponent<PackedSprite>();
		_tm = transform;
		_fragments = new Fragments (this);
		_fragmentsDsp = new FragmentsDSP (this);
		_colorPangFragments = new ColorPangFragments (this);
		_sexybossFragments	= new SexyBossFragments (this);
		_coinFragments = new CoinFragments (this);
		_miss = new Miss (this);
		_effHint = new EffHint (this);
		_coinImage = new CoinImage (this);
	}

	void Start() {
		_physical = rigidbody != null ;
		if(_physical) rigidbody.Sleep();
	}

	#endregion

	#region Commands

	public interface ICommand {
		void Load();
		void Fire();
		void Unload();
		Trigger trigger {
			get;
		}
		bool ended {
			get;
		}
		Jewel component {
			get;
		}
	}

	List<ICommand>[] _commands = new List<ICommand>[] {
		new List<ICommand> (), new List<ICommand> ()
	};

	public enum Trigger {
		Touch,
		Bang,
		None,
	}

	public abstract class JewelCommand : ICommand {
		protected Jewel _j;

		public virtual Trigger trigger { get; private set; }
		public virtual bool ended { get { return false; } }

		public JewelCommand(Jewel j, Trigger t) {
			_j = j;
			trigger = t;
		}

		public virtual void Unload() {}


		#region implemented abstract members of ICommand
		public abstract void Load ();
		public abstract void Fire ();

		#endregion

		public Jewel component {
			get { return _j; }
		}

		public Flyweights flyweights {
			get { return Jewel.flyweights; }
		}

		public Flyweights effects {
			get { return Jewel.hyperEffects; }
		}

		public static implicit operator bool(JewelCommand d) { return !(d == null); }
		public static implicit operator Jewel(JewelCommand d) { return d._j; }
	}

	public class AttachedSprite : JewelCommand {
		protected int _sort, _index;
		protected PackedSprite _sprite;

		public AttachedSprite(Jewel j, int index, Trigger t) : base(j, t) {
			_sort = 14;
			_index = index;
		}

		#region implemented abstract members of ICommand

		public override void Load ()
		{
			if(!_j) return;
			if(_j.invalid) return;
			if(_sprite) return;

			Transform tm = _j.transform;
			_sprite = (PackedSprite)flyweights.Acquire(_sort);
			_sprite.SetAnchor(SpriteRoot.ANCHOR_METHOD.TEXTURE_OFFSET);
			_sprite.PlayAnim(_index);
			_sprite.transform.parent = tm;
			Vector3 vh = tm.position;
			vh.z -= 2;
			_sprite.transform.position = vh;
		}

		public override void Fire ()
		{
			Unload ();
		}

		#endregion
		
		public override void Unload() {
			if(!_sprite) return;
			if(flyweights.Release(_sprite, _sort)) _sprite = null;
		}

		public override bool ended {
			get { return true; }
		}
	}

	public class EffHint : JewelCommand {
		PackedSprite _sprite;

		public EffHint(Jewel j) : base(j, Trigger.Touch) {}

		#region implemented abstract members of ICommand

		public override void Load ()
		{
			if(!_j) return;
			if(_j.invalid) return;

			_sprite = _sprite ?? (PackedSprite)flyweights.Acquire(HINT);
			if(!_sprite.gameObject.activeSelf) _sprite.gameObject.SetActive(true);

			_sprite.transform.parent = _j.transform;
			Vector3 vh = _j.transform.position;
			vh.z -= 3.0f;
			_sprite.transform.position = vh;
			_sprite.PlayAnim(0);

			Speaker.instance.Play(SoundTags.Hint);
		}

		public override void Fire ()
		{
			_j.hintShow = false;
		}

		#endregion

		public override void Unload() {
			if(!_sprite) return;
			flyweights.Release(_sprite, HINT);
			_sprite = null;
		}
	}

	public class Miss : JewelCommand {
		PackedSprite _sprite;

		public Miss(Jewel j) : base(j, Trigger.None) {}

		#region implemented abstract members of ICommand

		public override void Load ()
		{
			if(!_j) return;
			if(_j.invalid) return;

			_sprite = _sprite ?? (PackedSprite)flyweights.Acquire(MISS);
			if(!_sprite.gameObject.activeSelf) _sprite.gameObject.SetActive(true);
			_sprite.transform.parent = _j.transform;
			Vector3 vh = _j.transform.position;
			vh.z -= 3.0f;
			_sprite.transform.position = vh;
			
			if( _j.IsNormalBlock() )	// normal block
			{
				_sprite.PlayAnim (0);
				_sprite.SetAnimCompleteDelegate( s => Fire() );
				Speaker.instance.Play (SoundTags.Miss);
			}
			else if(_j.category == Category.SexyBoss) 	// sexyboss block
			{
				_sprite.PlayAnim (1);
				_sprite.SetAnimCompleteDelegate( s => Fire() );
				Speaker.instance.Play (SoundTags.Miss);
			}
			else	// special block such as ItemBlock
			{
				Fire ();
			}
		}

		public override void Fire ()
		{
			if(!_sprite) return;
			flyweights.Release(_sprite, MISS);
			_sprite = null;
		}

		#endregion
	}


	public class FragmentsDSP : JewelCommand {
		PackedSprite _sprite;

		public FragmentsDSP(Jewel j) : base(j, Trigger.None) {}

		#region implemented abstract members of ICommand

		public override void Load ()
		{
			if( !_j )	return;
			if( _j.invalid )	return;

			_sprite = _sprite ?? (PackedSprite)flyweights.Acquire(FRAGMENTS_DSP);
			Vector3 v = _j.transform.position;
			v.z -= 5.0f;
			_sprite.transform.position = v;

			_sprite.PlayAnim(2);
			_sprite.SetAnimCompleteDelegate( sprite => Fire() );

			_j.Unload();
			_j.gameObject.SetActive(false);
		}

		public override void Fire ()
		{
			if(!_sprite) return;
			flyweights.Release(_sprite, FRAGMENTS_DSP);
			_sprite = null;
		}

		#endregion
	}

	public class Fragments : JewelCommand {
		PackedSprite _sprite;

		public Fragments(Jewel j) : base(j, Trigger.None) {}

		public void Load(int animationIndex)
		{
			if( !_j )	return;
			if( _j.invalid )	return;
			
			_sprite = _sprite ?? (PackedSprite)flyweights.Acquire(FRAGMENTS);
			_sprite.gameObject.transform.localScale = new Vector3 (1, 1, 1);
			_sprite.PlayAnim (animationIndex);

			if (animationIndex == 12) 	// love cross clear
			{
				Vector3 posZ	=_j.transform.position;
				posZ.z -= 150.0f;
				_sprite.transform.position = posZ;
				AnimateScale.Do(_sprite.gameObject, EZAnimation.ANIM_MODE.To, new Vector3 (1.3f, 1.3f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Spring), 0.15f, 0.0f, null, 
				                grown =>{
									if(_sprite)
									{
										AnimateScale.Do(_sprite.gameObject, EZAnimation.ANIM_MODE.To, new Vector3 (0, 0), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Spring), 0.15f, 0.2f, null, 
									                shrunk => Fire());
									}
									else
										Fire();
								});
			}
			else
			{
				Vector3 posZ	=_j.transform.position;
				posZ.z -= 100.0f;
				_sprite.transform.position = posZ;
				_sprite.SetAnimCompleteDelegate( sprite => Fire() );
			}
			
			_j.Unload();
			_j.gameObject.SetActive (false);
		}

		#region implemented abstract members of ICommand

		public override void Load ()
		{
			if( !_j )	return;
			if( _j.invalid )	return;

			_sprite = _sprite ?? (PackedSprite)flyweights.Acquire(FRAGMENTS);
			Vector3 v = _j.transform.position;
			v.z -= 5.0f;
			_sprite.transform.position = v;

			int idx = 1;
			if(_j.IsNormalBlock())
			{
				if(Scoreboard.instance.fever.IsNormalFever()) idx = 2;
				else if(Scoreboard.instance.fever.IsSpecialFever()) idx = 3;
				if (_j._sucessiveAllShot)
					idx = 4;
				_sprite.gameObject.transform.localScale = new Vector3 (1, 1, 1);
				_sprite.PlayAnim(idx);
				_sprite.SetAnimCompleteDelegate( sprite => Fire() );
			}
			else
			{
				if(_j.allShotLunched) 
				{
					idx = 5;
					Speaker.instance.Play (SoundTags.ScaleUpAllShot);
				}
				else if(_j.superChangeLunched) {
					idx = 6;
				}
				else if(_j.IsClearDirectionBlock())
				{
					if(Stage.instance.gameMode == Stage.GameMode.Classic) 
						{
							idx = 7;
							Speaker.instance.Play (SoundTags.ScaleUpClearBlock);
						}
					else if (Stage.instance.gameMode == Stage.GameMode.Love) 
						{
							if(_j.category == Category.LoveCrossClear) 
							{
								idx = 12;
							}
							else
							{
								idx = 10;
							}
						}
					else 
						{
						if(StageControl.instance.isAllowDoubleClearBlock) idx = 9;
						else idx = 8;
						Speaker.instance.Play (SoundTags.ScaleUpClearBlock_GM);
						}
					_sprite.transform.localPosition = new Vector3(_sprite.transform.localPosition.x 
					                                       ,_sprite.transform.localPosition.y ,-200.0f);
				}
				
				_sprite.PlayAnim(idx);
				AnimateScale.Do(_sprite.gameObject, EZAnimation.ANIM_MODE.To, new Vector3 (1.3f, 1.3f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Spring), 0.2f, 0.0f, null, 
				                grown =>{
					if(_sprite)
					{
						AnimateScale.Do(_sprite.gameObject, EZAnimation.ANIM_MODE.To, new Vector3 (0, 0), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Spring), 0.15f, 0.0f, null, 
						                shrunk => Fire());
					}
					else
						Fire();
				});
			}
			
			_j.Unload();
			_j.gameObject.SetActive (false);
		}
		
		public override void Fire ()
		{
			if(!_sprite) return;
			flyweights.Release(_sprite, FRAGMENTS);
			_sprite = null;
		}

		#endregion
	}

	public class SexyBossFragments : JewelCommand {
		PackedSprite _sprite;
		ParticleEmitter _particle;
		
		public SexyBossFragments(Jewel j) : base(j, Trigger.None) {}

		#region implemented abstract members of ICommand

		public override void Load ()
		{
			if( !_j )	return;
			if( _j.invalid )	return;

			_sprite = _sprite ?? (PackedSprite)flyweights.Acquire(SEXYBOSS);
			_particle = _particle ?? _sprite.gameObject.transform.FindChild("particle").GetComponent<ParticleEmitter>();
			_sprite.PlayAnim(0);
			_sprite.animation.Play( );
			_particle.emit = true;
			Speaker.instance.Play( SoundTags.SexyBoss );
			
			Stage.instance.StartCoroutine(Stage.TrackPlaying(_sprite.animation, ()=>{
				_particle.emit = false;
				_sprite.animation.Stop();
				StageControl.instance._bossWifeMode.ShowSexyBossEff();
				Fire();
			}));
			
			_j.Unload();
			_j.gameObject.SetActive(false);
		}
		
		public override void Fire ()
		{
			if(!_sprite) return;
			flyweights.Release(_sprite, SEXYBOSS);
			_particle = null;
			_sprite = null;
		}

		#endregion
	}

	public class ColorPangFragments : JewelCommand {
		PackedSprite _sprite;

		public ColorPangFragments(Jewel j) : base(j, Trigger.None) {}

		#region implemented abstract members of ICommand

		public override void Load ()
		{
			if( !_j )	return;
			if( _j.invalid )	return;

			int index = (int) _j.category;
			_j.Unload();
			
			_j.gameObject.SetActive(false);
			_sprite = _sprite ?? (PackedSprite)flyweights.Acquire(COLLORPANGFRAGMENT);
			Vector3 v = _j.transform.position;
			v.z -= 5.0f;
			_sprite.transform.position = v;
			
			if (_j.colorPangLunched) 
			{
				_sprite.PlayAnim(5);
				AnimateScale.Do(_sprite.gameObject, EZAnimation.ANIM_MODE.To, new Vector3 (1.3f, 1.3f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Spring), 0.2f, 0.0f, null, 
				                grown => AnimateScale.Do(_sprite.gameObject, EZAnimation.ANIM_MODE.To, new Vector3 (0, 0), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Spring), 0.15f, 0.0f, null, 
				                                      shrunk => Fire()));
				Speaker.instance.Play (SoundTags.ScaleUpColorpang);
			} 
			else 
			{
				_sprite.PlayAnim (index);
				_sprite.SetAnimCompleteDelegate (sprite => Fire ());
			}
		}
		
		public override void Fire ()
		{
			if(!_sprite) return;
			flyweights.Release(_sprite, COLLORPANGFRAGMENT);
			_sprite = null;
		}

		#endregion
	}

	public class CoinFragments : JewelCommand {
		GameObject _obj;
		
		public CoinFragments(Jewel j) : base(j, Trigger.None) {}
		
		#region implemented abstract members of ICommand
		
		public override void Load ()
		{
			if( !_j )	return;
			if( _j.invalid )	return;

			Scoreboard.instance.coinBlockCnt++;
			_obj = _obj ?? (GameObject)flyweights.Acquire(COINBREAK);
			Vector3 v = _j.transform.position;
			v.z -= 20.0f;
			_obj.transform.position = v;

			ParticleSystem ps = _obj.GetComponent<ParticleSystem>();
			ps.Play();
			Speaker.instance.Play (SoundTags.BreakCoinBlock);
			Stage.instance.StartCoroutine(Stage.TrackParticle(ps, ()=>Fire()));
		}
		
		public override void Fire ()
		{
			if(!_obj) return;
			flyweights.Release(_obj);
			_obj = null;
		}
		
		#endregion
	}

	public class SuperChange : JewelCommand {
		PackedSprite _sprite;
		const int SUPER_CHANGE = 4;
		
		public SuperChange(Jewel j) : base(j, Trigger.Bang) {}

		#region implemented abstract members of ICommand
		
		public override void Load ()
		{
			if(!_j) return;
			if(_j.invalid) return;
			
			_j.category = Category.SuperChange;
			_j.sprite.Hide (true);
			Speaker.instance.Play (SoundTags.ItemLunched);
			
			_sprite = _sprite ?? (PackedSprite)flyweights.Acquire(SUPER_CHANGE);
			_sprite.transform.parent = _j.transform;
			Vector3 v = _j.transform.position;
			v.z -= 3;
			_sprite.transform.position = v;
			_sprite.PlayAnim(0);
			_sprite.Hide (false);
		}
		
		public override void Fire ()
		{
			Unload ();
			Jewel._stage.AnimateRefresh( );
		}


		public override void Unload() {
			flyweights.Release(_sprite, SUPER_CHANGE);
			_sprite = null;
		}

		public static implicit operator bool(SuperChange j) {
			if(j == null) return false;
			return !j.ended;
		}

		#endregion
	}

	public class ClearSameColor : JewelCommand {
		PackedSprite _sprite;
		
		public ClearSameColor(Jewel j) : base(j, Trigger.Bang) {}

		#region implemented abstract members of ICommand
		
		public override void Load ()
		{
			if(!_j) return;
			if(_j.invalid) return;
			
			_j.category = Category.ColorPang;
			_j.sprite.Hide (true);
			Speaker.instance.Play (SoundTags.ItemLunched);
			
			_sprite = _sprite ?? (PackedSprite)flyweights.Acquire(6);
			_sprite.transform.parent = _j.transform;
			Vector3 v = _j.transform.position;
			v.z -= 3;
			_sprite.transform.position = v;
			_sprite.PlayAnim(0);
			_sprite.Hide (false);
		}
		
		public override void Fire ()
		{
			Unload ();
		}
		
		
		public override void Unload() {
			flyweights.Release(_sprite, 6);
			_sprite = null;
		}
		
		public static implicit operator bool(ClearSameColor j) {
			if(j == null) return false;
			return !j.ended;
		}
		
		#endregion
	}

	public class AllShot : JewelCommand {
		PackedSprite _allShot;
		const int ALLSHOT = 7;
		
		public AllShot(Jewel j) : base(j, Trigger.Bang) {}

		#region implemented abstract members of ICommand

		public override void Load ()
		{
			if(!_j) return;
			if(_j.invalid) return;

			_j.category = Category.AllShot;
			_j.sprite.Hide (true);
			Speaker.instance.Play (SoundTags.ItemLunched);
			
			_allShot = _allShot ?? (PackedSprite)flyweights.Acquire(ALLSHOT);
			_allShot.transform.parent = _j.transform;
			Vector3 v = _j.transform.position;
			v.z -= 3;
			_allShot.transform.position = v;
			_allShot.PlayAnim(0);
			_allShot.Hide (false);
		}

		public override void Fire ()
		{
			Unload ();
		}


		public override void Unload() {
			flyweights.Release(_allShot, ALLSHOT);
			_allShot = null;
		}

		public static implicit operator bool(AllShot j) {
			if(j == null) return false;
			return !j.ended;
		}
		#endregion
	}

	public class SexyBoss : JewelCommand 
	{
		PackedSprite _sexyboss;
		const int SEXYBOSS_INDEX = 8;
		
		public SexyBoss(Jewel j) : base(j, Trigger.Bang) {}
		
		#region implemented abstract members of ICommand
		
		public override void Load ()
		{
			if(!_j) return;
			if(_j.invalid) return;
			
			_j.category = Category.SexyBoss;
			_j.sprite.Hide (true);
			
			_sexyboss = _sexyboss ?? (PackedSprite)flyweights.Acquire(SEXYBOSS_INDEX);
			_sexyboss.transform.parent = _j.transform;
			Vector3 v = _j.transform.position;
			v.z -= 2.5f;
			_sexyboss.transform.position = v;
			_sexyboss.PlayAnim(0);
			_sexyboss.Hide (false);
		}
		
		public override void Fire ()
		{
			Unload ();
		}
		
		
		public override void Unload() {
			flyweights.Release(_sexyboss, SEXYBOSS_INDEX);
			_sexyboss = null;
		}
		
		public static implicit operator bool(SexyBoss j) {
			if(j == null) return false;
			return !j.ended;
		}
		#endregion
	}

	public class CoinImage : JewelCommand 
	{
		PackedSprite _sprite;
		const int COINIMAGE_INDEX = 10;
		
		public CoinImage(Jewel j) : base(j, Trigger.Bang) {}
		
		#region implemented abstract members of ICommand
		
		public override void Load ()
		{
			if(!_j) return;
			if(_j.invalid) return;
			
			_sprite = _sprite ?? (PackedSprite)flyweights.Acquire(COINIMAGE_INDEX);
			if(!_sprite.gameObject.activeSelf) _sprite.gameObject.SetActive(true);
			_sprite.transform.parent = _j.transform;
			_sprite.transform.localPosition = new Vector3(18, -17, -1);
			_sprite.PlayAnim(0);
		}
		
		public override void Fire ()
		{
			Logger.Log("CoinImage Fire");
			Unload ();
		}

		public override void Unload() {
			if(!_sprite)
				return;
			_sprite.StopAnim();
			flyweights.Release(_sprite, COINIMAGE_INDEX);
			_sprite = null;
		}
		#endregion
	}

	#endregion

	#region physical properties

	public Jewel[] adjacency {
		get {
			_adjacency[0] = top;
			_adjacency[1] = left;
			_adjacency[2] = right;
			_adjacency[3] = bottom;
			return _adjacency;
		}
	}

	public bool landed {
		get { return _landed; }
		private set { 
			if(!invalid) {
				_landed = value; dirty = true;
				landingTime = Time.time;
			} else _landed = false;
			
		}
	}

	public float landingTime {
		get { return _landingTime; }
		private set { _landingTime = value; } 
	}

	Transform _tm;
	Vector3 _begin;
	float _elapsed = 0.0f;
	float _altitude = 0.0f;

	public bool _landed = true;
	Jewel[] _adjacency = new Jewel[4];

	public enum Direction {
		Top, 
		Left, 
		Right, 
		Bottom, 
		NoDirection,
	}

	public Jewel GetNext(Direction d) {
		switch(d) {
		case Direction.Top: return top;
		case Direction.Left: return left;
		case Direction.Right: return right;
		case Direction.Bottom: return bottom;
		case Direction.NoDirection: return null;
		default: Logger.LogError("invalid direction."); break;
		}
		return null;

	}

	static void Exchange<T>(ref T x, ref T y) {
		var tmp = x; x = y; y = tmp;
	}

	public void Exchange(Jewel j) {
		if(!landed || !j.landed) return;
		_board[_x, _y] = j; _board[j._x, j._y] = this;
		Exchange(ref _x, ref j._x);
		Exchange(ref _y, ref j._y);
	}


	public bool HitTest(Jewel j) {
		int dy = y - j.y, dx = x - j.x;
		Direction d = Direction.NoDirection;
		if(dx == 1 && dy == 0) d = Direction.Left;
		if(dx == -1 && dy == 0) d = Direction.Right;
		if(dx == 0 && dy == 1) d = Direction.Top;
		if(dx == 0 && dy == -1) d = Direction.Bottom;
		if(d == Direction.NoDirection) return false;

		return HitTest(d);
	}

	public bool IsAdjacent(Jewel j) {
		int dy = Mathf.Abs(y - j.y), dx = Mathf.Abs(x - j.x);
		return (dx == 0 && dy == 1) || (dy == 0 && dx == 1);
	}

	public bool HitTest(Direction d) {
		return HitTest(d, true);
	}

	public bool HitTest(Direction d, bool bidirectional) {
		Jewel jewel = GetNext(d);
		if(!jewel || !jewel.landed || jewel.category == category) return false;
		Exchange(jewel);
		bool b = HitVertically() || HitHorizontally();
		if(bidirectional && !b && jewel) b = jewel.HitVertically() || jewel.HitHorizontally();
		Exchange(jewel);
		return b;
	}

	public bool HitVertically() {
		int cnt = _CountMatch(Direction.Top, Direction.Bottom);
		return cnt >= 3;
	}

	public bool HitHorizontally() {
		int cnt = _CountMatch(Direction.Left, Direction.Right);
		return cnt >= 3;
	}

	int _CountMatch(params Direction[] dirs) {
		int cnt = 1;
		Jewel jewel;
		foreach(Direction d in dirs) {
			jewel = GetNext(d);
			if(!jewel) continue;
			cnt += _CountMatch(jewel, category, d);
		}
		return cnt;
	}

	int _CountMatch(Jewel j, Category c, Direction d) {
		int i = 0;
		for(; i < 2; ++i) {
			if(!j) return i;
			if(j.category != c) return i;
			j = j.GetNext(d);
		}
		return i;
	}

	public bool GetValidDirection(List<Direction> dirs) {
		return GetValidDirection (dirs, true);
	}

	public bool GetValidDirection(List<Direction> dirs, bool bidirectional) {
		for(int i = 0; i < 4; ++i) {
			Direction d = (Direction)i;
			if(HitTest(d, bidirectional)) dirs.Add (d);
		}
		return dirs.Count > 0;
	}

	public int matchCount {
		get {
			int cnt = 0;
			for(int i = 0; i < 4; ++i) if(HitTest((Direction)i, false)) ++cnt;
			return cnt;
		}
	}

	PackedSprite _sprite;
	Fragments _fragments;
	FragmentsDSP _fragmentsDsp;
	ColorPangFragments _colorPangFragments;
	SexyBossFragments _sexybossFragments;
	CoinFragments _coinFragments;
	Miss _miss;
	bool _hintShow = false;
	bool _allShotLunched = false;
	bool _sexybossLunched = false;
	bool _superChangeLunched = false;
	bool _colorPangLunched	= false;
	bool _coinLunched = false;
	AllShot _allShot;
	SexyBoss _sexyboss;
	SuperChange _superChange;
	ClearSameColor _clearSameColor;
	EffHint 		_effHint;
	CoinImage		_coinImage;
	LinkedList<Jewel> _sequence = new LinkedList<Jewel>();


	public Jewel left {
		get {
			return _x > 0 ? _board[_x - 1, _y] : null;
		}
	}

	public Jewel top {
		get {
			return _y > 0 ? _board[_x, _y - 1] : null;
		}
	}

	public Jewel right {
		get {
			return (_x > -1 && _x < Stage.COLUMN - 1) ? _board[_x + 1, _y] : null;
		}
	}

	public Jewel bottom {
		get {
			return (_y > -1 && _y < Stage.ROW - 1) ? _board[_x, _y + 1] : null;
		}
	}

	public Jewel leftTop {
		get {
			return left ? left.top : null;
		}
	}
	
	public Jewel rightTop {
		get {
			return right ? right.top : null;
		}
	}
	
	public Jewel leftBottom {
		get {
			return left ? left.bottom : null;
		}
	}
	
	public Jewel rightBottom {
		get {
			return right ? right.bottom : null;
		}
	}
	
	public int index {
		get {
			return _x | (((Stage.ROW - 1) - _y) << 16);
		}
	}

	public class Simulator {

		SortedList<int, Jewel> _tickables = new SortedList<int, Jewel> (Stage.CAPACITY);
		List<int> _removals = new List<int> (Stage.CAPACITY);
		int _fallCnt = 0;

		public SortedList<int, Jewel> tickables {
			get { return _tickables; }
		}

		public void Cleanup() {
			while(tickables.Count > 0) tickables.Values[0].Unload();
		}

		public void React(Stage s) {
			if(_tickables.Count == 0) { _fallCnt = 0; return; }
			foreach(var kvp in _tickables) {
				if(kvp.Value.NextPosition()) continue;
				_fallCnt++;
				_removals.Add (kvp.Key);
			}
			foreach(int i in _removals) _tickables.Remove (i);
			_removals.Clear ();
			if(_tickables.Count == 0) s.AddLast (new Stage.PitfallWatchDog ());
		}
	}

	static SortedList<int, Jewel> tickables { get { return _simulator.tickables; } }

	public static Simulator simulator {
		get { return _simulator; }
	}

	public void FreeFall() {
		landed = false;
		_begin = _tm.localPosition;
		_elapsed = -0.05f + 0.01f * y;
		tickables[index] = this;
	}

	public static int fallingCount {
		get { return tickables.Count; }
	}

	public static bool dirty { get; set; }

	public Vector3 position {
		get { return _tm.position; }
		set { _tm.position = value; }
	}

	public Vector3 localPosition {
		get { return _tm.localPosition; }
		set { _tm.localPosition = value; }
	}

	#endregion

	#region Debugging Symbols

	public override string ToString()
	{
		return string.Concat("jewel = ", _x, ", ", _y, ", cat = ", category);
	}

	#endregion

	#region Gravity Simulation

	public bool NextPosition() {
#if SUPPORT_SIMULATION
		if(invalid) {
			Logger.LogWarning("invalid jewel's nextposition");
			return false;
		}
		Vector3 cur = _tm.localPosition;
		if(cur.y <= (_altitude = -H * (_y+1))) {
			Land();
			return false;
		}
		Vector3 next = _tm.localPosition;
		_elapsed += Time.deltaTime;
		float acceleration = Scoreboard.instance.fever.IsFever()? -4.5f : -3.0f;
		next.y = acceleration * 9810.0f / 2.0f * _elapsed * _elapsed + _begin.y;
		next.y = next.y < _altitude ? _altitude : next.y;
		Jewel j = bottom;
		if(j) {
			Vector3 pos = j._tm.localPosition;
			if(pos.y > next.y - H) { _elapsed -= Time.deltaTime; return true; }
		} else if(y < Stage.ROW - 1) {
			board[_x, _y] = null;
			board[_x, _y = ++_y] = this;
		}
		_tm.localPosition = next;
#endif
		return true;
	}

	public Vector3 dest {
		get {
			return Position(_x, _y);
		}
	}

	public static Vector3 Position(int x, int y) {
		return new Vector3(x * W + W / 2, -H * (y + 1), y * -1.0f);
	}

	public void Load(int x, int y) {
		_x = x; _y = y; _landed = true; _board[x, y] = this;
	}

	#endregion

	#region Dispatchee

	public void ForceReloadLaunchedItem() {
		var canSuperChangeLunched = superChangeLunched;
		var canAllShotLunched = allShotLunched;
		var canColorPangLunched = colorPangLunched;
		var canSexyBossLunched = sexybossLunched;
		DeleteLunchedItems();
		superChangeLunched = canSuperChangeLunched;
		allShotLunched = canAllShotLunched;
		colorPangLunched = canColorPangLunched;
		sexybossLunched = canSexyBossLunched;
	}

	public void Dispatch() {
		if(!gameObject.activeSelf) gameObject.SetActive(true);
		_sprite.PlayAnim((int)category);
		if(category < Category.RowClear) _sprite.PauseAnim();
		_sequence.Clear ();
	}

	public void Unload() {
		int k = tickables.IndexOfValue(this);
		if(k >= 0) tickables.RemoveAt(k);
		_board[_x, _y] = null;
		_x = _y = short.MinValue;
		_landed = false;
		_stage.freeJewels.Add(this);
		_sequence.Clear ();
		ClearCommands();
	}

	public bool invalid {
		get { return _y < 0 || _y >= Stage.ROW; }
	}

	public void Bang(bool bClearDirection = false) {
		Handle (Trigger.Bang);
		
		if ( _coinLunched )
			_coinFragments.Load ();
		
		if (_sucessiveColorPang) 
		{
			_colorPangFragments.Load ();
		} 
		else if (bClearDirection) 
		{
			Unload ();
			gameObject.SetActive (false);
		} 
		else 
		{
			_fragments.Load ( );
			
		}

		ResetItemBlockLunched();
		Scoreboard.instance.CountBlock (category);
	}

	public void LoveCrossBang(int animationIndex) {
		Handle (Trigger.Bang);
		if ( _coinLunched )
			_coinFragments.Load ();
		
		_fragments.Load (animationIndex);

		ResetItemBlockLunched();
		Scoreboard.instance.CountBlock (category);
	}

	public void SexyBossBang() {
		Handle (Trigger.Bang);
		
		_sexybossFragments.Load ();
		
		ResetItemBlockLunched();
		Scoreboard.instance.CountBlock (category);
	}

	void ResetItemBlockLunched() {
		superChangeLunched = false;
		allShotLunched = false;
		colorPangLunched = false;
		sexybossLunched = false;
		_sucessiveAllShot = false;
		_sucessiveColorPang = false;
		coinLunched	= false;
	}

	void ClearCommands() {
		foreach(var lst in _commands) {
			foreach(var cmd in lst) cmd.Unload();
			lst.Clear();
		}
	}

	public void Touch() {
		GlobalHandle (Trigger.Touch);
	}

	public void GlobalHandle(Trigger t) {
		for(int i = 0; i < Stage.COLUMN; ++i)
			for(int j = 0; j < Stage.ROW; ++j) {
			Jewel jewel = board[i, j];
			if(jewel) jewel.PropagateHandle(t);
		}
	}


	public void PropagateHandle(Trigger t) {
		Handle(t);
	}

	void Handle(Trigger t) {
		var lst = _commands[(int)t];
		for(int i = 0; i < lst.Count; ++i) {
			lst[i].Fire();
			if(lst[i].ended) lst.RemoveAt(i--);
		}
	}

	public void Add(ICommand cmd) {
		var lst = _commands[(int)cmd.trigger];
		if(!lst.Contains(cmd)) lst.Add(cmd);
	}

	public void Remove(ICommand cmd) {
		var lst = _commands[(int)cmd.trigger];
		lst.Remove(cmd);
	}

	#endregion

	#region Motion Sensation

	public void Move(int x, int y) {
		int k = tickables.IndexOfValue(this);
		if(k >= 0) tickables.RemoveAt(k);
		_board[_x, _y] = null;
		_board[_x = x, _y = y] = this;
		FreeFall ();
	}

	public void Attach(AnimatePosition anim) {
		Rotate();
	}

	public void Rotate() {
		Rotate(0);
	}

	public void Rotate(int loop) {
		if(allShotLunched) return;
		UVAnimation anim = _sprite.GetCurAnim();
		if(anim != null) anim.loopCycles = loop;
		_sprite.PlayAnim((int)category);
		_sprite.SetAnimCompleteDelegate(s => {
			_sprite.SetCurFrame(0);
			_sprite.PauseAnim();
			_sprite.SetAnimCompleteDelegate(null);
		});
	}

	#region Motion Delegates

	public void Arrive() {}

	public void Land() {
		landed = true;
		Vector3 dst = dest;
		Vector3 lp = transform.localPosition;
		if(lp.x == dst.x && lp.y > dst.y) FreeFall();
		else transform.localPosition = dst;

		Jewel l;
		var b = board;
		for(int i = 0, len0 = b.GetLength(0); i < len0; ++i)
			for(int j = 0, len1 = b.GetLength(1); j < len1; ++j) {
			l = b[i, j];
			if(l) l.hintShow = false;
		}
	}

	public LinkedList<Jewel> CollectSequence() {
		LinkedList<Jewel> seq = new LinkedList<Jewel> ();
		for(int i = 0; i < 4; ++i) {
			Direction d = (Direction)i;
			Jewel next = GetNext(d);
			while(next != null) {
				if(next.category == this.category) seq.AddLast(next);
				else break;
				next = next.GetNext (d);
			}
		}
		return seq;
	}

	#endregion
	#endregion

	public void Normalize() {
		_sprite.PlayAnim ((int)category);
	}
	
	public void PullTimePlus() {
	}

	public static implicit operator PackedSprite(Jewel j) { return j._sprite; }
}
