/*
 * Plays the game's music and sound effects through a single shared component that owns two
 * AudioSources, one for music and one for effects. Awake keeps the first instance as the singleton
 * and fills a static map from sound tag to a resource path under "Audio/". Start then loads one
 * clip per frame from that map into a per-instance cache until the map is empty, and only
 * afterwards sets clips and saved volumes on the sources. GetClip reads the cache and falls back
 * to loading on demand, rebuilding the map when a tag's entry has already been consumed. Play only
 * queues a tag, and LateUpdate plays the queue once per frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class Speaker : MonoBehaviour {

	/// <summary>
	/// Set true only at the end of Start, after every pending tag has been loaded and both sources
	/// are configured.
	/// </summary>
	bool _started = false;
	AudioSource _music;
	AudioSource _effect;
	
	/// <summary>
	/// Set by the first Awake; the static volume setters touch the sources only when this is not
	/// null.
	/// </summary>
	static Speaker _instance;
	bool _mute = false;
	
	/// <summary>
	/// Entries are removed as LoadClip consumes them, so the map holds only tags not yet loaded;
	/// being static, it is shared by every instance.
	/// </summary>
	static SortedList<SoundTags, string> _tags = null; // <SoundTags, fileName>

	// <SoundTags, clip>
	SortedList<SoundTags, AudioClip> _clips = new SortedList<SoundTags, AudioClip>();
	/// <summary>
	/// Tags requested through Play during the current frame; being a HashSet, a tag asked for twice
	/// in one frame plays once.
	/// </summary>
	HashSet<SoundTags> _reservations = new HashSet<SoundTags>();
	
	/// <summary>
	/// Defaults used until Start reads the saved values from the PlayerPrefs keys "musicVolume" and
	/// "effectVolume".
	/// </summary>
	static float _musicVolume = 0.5f;
	static float _effectVolume = 0.5f;
	
	public bool started { get { return _started; } }
	
	/// <summary>
	/// The value is stored even when no instance exists yet; when one exists, it is also applied to
	/// the music source at once.
	/// </summary>
	public static float musicVolume { get { return _musicVolume; } set {
		_musicVolume = value;
		if (_instance == null) return;
		_instance._music.volume = value;
	} }

	/// <summary>
	/// Setter only; like musicVolume, it stores the value and forwards it to the effect source when
	/// the singleton exists.
	/// </summary>
	public static float effectVolume { set {
		_effectVolume = value;
		if (_instance == null) return;
		_instance._effect.volume = value;
	} }
	
	/// <summary>
	/// Applies to both sources, so it needs the AudioSources that Awake creates on the singleton.
	/// </summary>
	public bool Mute { get { return _mute; } set { _mute = value; _effect.mute = value; _music.mute = value;} }
	
	public static Speaker instance { get { return _instance; } }

	/// <summary>
	/// Launch
	/// </summary>
	public void Awake() {
		// The first instance builds the tag map here because Start's loading loop reads it; both
		// new sources take on this component's enabled state.
		if(_instance == null) {
			TagClips();
			_music = gameObject.AddComponent< AudioSource >();
			_effect = gameObject.AddComponent< AudioSource >();
			_music.enabled = _effect.enabled = enabled;
			_instance = this;
			
		} else if ( _instance != this ) {
			// A second Speaker destroys its whole GameObject, so only one object ever holds the
			// sources and the clip cache.
			Destroy(gameObject);
			Debug.LogWarning("speaker object already exist.");
		} else {
			Debug.Log("already asigned same object instance.");
		}
	}
	
	/// <summary>
	/// Clears any existing map and re-adds every entry; the paths are relative to "Audio/", which
	/// LoadClip prepends. Dictionary Add throws on a key that is already present, so each tag can
	/// appear only once per build.
	/// </summary>
	static void TagClips()
	{
		if(_tags == null) _tags = new SortedList<SoundTags, string>();
		else _tags.Clear();
		
		_tags.Add(SoundTags.Combo1, "Compressed/Game/SE_Blocknormal");
		_tags.Add(SoundTags.Combo2, "Compressed/Game/SE_Blockcombo1_1");
		_tags.Add(SoundTags.Combo3, "Compressed/Game/SE_Blockcombo1_2");
		_tags.Add(SoundTags.Combo4, "Compressed/Game/SE_Blockcombo1_3");
		_tags.Add(SoundTags.Combo5, "Compressed/Game/SE_Blockcombo1_4");
		_tags.Add(SoundTags.Combo6, "Compressed/Game/SE_Blockcombo1_5");
		_tags.Add(SoundTags.Combo7, "Compressed/Game/SE_Blockcombo1_6");
		_tags.Add(SoundTags.Alarm, "Compressed/Game/SE_Timealert");
		_tags.Add(SoundTags.Miss, "Compressed/Game/SE_Impossible");
		_tags.Add(SoundTags.Music, "Compressed/Stream/BGM_Play");
		_tags.Add(SoundTags.BossWifeModeMusic, "Compressed/Stream/BGM_Mrs");
		_tags.Add(SoundTags.Hint, "Compressed/Game/SE_Hint");
		_tags.Add(SoundTags.AllShot, "Compressed/Game/SE_Item03");
		_tags.Add(SoundTags.ClearSameColor, "Compressed/Game/SE_Item01");
		_tags.Add(SoundTags.ClearDirection, "Compressed/Game/SE_Item04");
		_tags.Add(SoundTags.HighScore, "Compressed/Game/SE_Recordbest");
		_tags.Add(SoundTags.ComboMode2, "Compressed/Game/SE_Blockcombo2");
		_tags.Add(SoundTags.ComboMode3, "Compressed/Game/SE_Blockcombo3");
		_tags.Add(SoundTags.ComboMode4, "Compressed/Game/SE_Holiccombo");
		_tags.Add(SoundTags.LobbyMusic, "Compressed/Stream/BGM_lobby");
		_tags.Add(SoundTags.NewRecord, "Compressed/Lobby/SE_Newscore");
		_tags.Add(SoundTags.Levelup, "Compressed/Lobby/SE_Levelup");
		_tags.Add(SoundTags.RankUp, "Compressed/Lobby/SE_Rankingup");
		_tags.Add(SoundTags.Result, "Compressed/Lobby/SE_Result");
		_tags.Add(SoundTags.NewHeart, "Compressed/Lobby/SE_Heartcharge");
		_tags.Add(SoundTags.PopupOpen, "Compressed/Lobby/SE_Popup");
		_tags.Add(SoundTags.PopupClose, "Compressed/Lobby/SE_Popdn");
		_tags.Add(SoundTags.FallingHeart, "Compressed/Lobby/SE_fallingheart");
		_tags.Add(SoundTags.PlayButton, "Compressed/Lobby/SE_Startbutton");
		_tags.Add(SoundTags.Flash, "Compressed/Mo_pangpang_FX_refresh");
		_tags.Add(SoundTags.ItemLunched, "Compressed/Mo_pangpang_FX_distblock eff lock");
		_tags.Add(SoundTags.Button, "Compressed/Lobby/SE_Button");
		//Voice
		_tags.Add(SoundTags.VoiceComboMode2, "Compressed/Game/SE_Combo2nd");
		_tags.Add(SoundTags.VoiceComboMode4, "Compressed/Game/SE_Combo4th");
		
		_tags.Add(SoundTags.Buy, "Compressed/Lobby/SE_Cashitemuse");
		_tags.Add(SoundTags.BuyCancel, "Compressed/Lobby/SE_Cashitemcancel");
		
		_tags.Add(SoundTags.SpinBtn, "Compressed/Lobby/SE_spinbtn");
		_tags.Add(SoundTags.Spining, "Compressed/Lobby/SE_spin");
		_tags.Add(SoundTags.SpinStop, "Compressed/Lobby/SE_spinstop");
		
		_tags.Add(SoundTags.BestSpin, "Compressed/Lobby/SE_bestwin");
		_tags.Add(SoundTags.GoodSpin, "Compressed/Lobby/SE_win");
		_tags.Add(SoundTags.NormalSpin, "Compressed/Lobby/SE_normwin");

		_tags.Add(SoundTags.ScaleUpAllShot, "Compressed/Game/SE_Item_allshot");
		_tags.Add(SoundTags.ScaleUpColorpang, "Compressed/Game/SE_Item_colorpang");
		_tags.Add(SoundTags.ScaleUpClearBlock, "Compressed/Game/SE_Item_moon");
		
		_tags.Add(SoundTags.Start, "Compressed/Game/SE_Gamestart");
		_tags.Add(SoundTags.TimeUp, "Compressed/Game/SE_Gameend");
		_tags.Add(SoundTags.BounusPang, "Compressed/Game/VE_BonusRush");
		_tags.Add(SoundTags.FullCombo, "Compressed/Game/SE_Combo_complete");
		
		_tags.Add(SoundTags.GM_Ready, "Compressed/Game/SE_Headappear");
		_tags.Add(SoundTags.Bosswife_Ready, "Compressed/Game/GM_READY_JP");
		_tags.Add(SoundTags.GM_Go, "Compressed/Game/SE_Gamestart_JP_1");

		_tags.Add(SoundTags.EasyCombo, "Compressed/Game/SE_Combovoice_2");
		
		//WIFEMODE
		_tags.Add(SoundTags.BossWifeWarning, "Compressed/Game/SE_Mrsalert");
		_tags.Add(SoundTags.BossWifeAttack, "Compressed/Game/SE_Mrsegg");
		_tags.Add(SoundTags.BossWifePresent, "Compressed/Game/SE_present");
		_tags.Add(SoundTags.BossWifeWink, "Compressed/Game/SE_wink");
		_tags.Add(SoundTags.BossWifeSuccess, "Compressed/Game/SE_Success");
		_tags.Add(SoundTags.BossWifeFailure, "Compressed/Game/SE_failure");
		
		_tags.Add(SoundTags.Revival, "Compressed/Game/SE_revival");
		
		//LOVE MODE
		_tags.Add(SoundTags.LoveModeAlert, "Compressed/Game/SE_Lovemode");
		_tags.Add(SoundTags.LoveSpecialBlock, "Compressed/Game/SE_Loveblock");
		
		_tags.Add(SoundTags.BossWifeModeFever, "Compressed/Game/SE_Feverstart");
		
		_tags.Add(SoundTags.BossWifeCombo_8, "Compressed/Game/SE_Blockcombo1_7");
		_tags.Add(SoundTags.BossWifeCombo_9, "Compressed/Game/SE_Blockcombo1_8");
		
		//MISC
		_tags.Add(SoundTags.BossWife_VS, "Compressed/Game/SE_Versus");
		
		_tags.Add(SoundTags.PowerLoveBlock, "Compressed/Game/SE_UltraMrs_re");
		_tags.Add(SoundTags.SexyBoss, "Compressed/Game/SE_itemMr");
		
		_tags.Add(SoundTags.BreakCoinBlock, "Compressed/Lobby/SE_Coinblock");
		_tags.Add(SoundTags.EquipBean, "Compressed/Lobby/SE_mini_click");
		_tags.Add(SoundTags.ShowBeanBonus, "Compressed/Lobby/SE_mini_medal");
		_tags.Add(SoundTags.EventReward, "Compressed/Lobby/SE_mini_rainbow");
		_tags.Add(SoundTags.UpgradeBean_1, "Compressed/Lobby/SE_mini_pet1");
		_tags.Add(SoundTags.UpgradeBean_2, "Compressed/Lobby/SE_mini_pet2");
		_tags.Add(SoundTags.UpgradeBean, "Compressed/Lobby/SE_mini_get");
		
		// The voice and announcer entries are chosen by language when the map is built, so a
		// language change only takes effect after a rebuild.
		if(GlobalText.lang == SystemLanguage.Japanese) {
			_tags.Add(SoundTags.Combo10, "Compressed/Game/combo_JP/VE_combo10_JP_1");
			_tags.Add(SoundTags.Combo20, "Compressed/Game/combo_JP/VE_combo20_JP_1");
			_tags.Add(SoundTags.Combo30, "Compressed/Game/combo_JP/VE_combo30_JP_1");
			_tags.Add(SoundTags.Combo40, "Compressed/Game/combo_JP/VE_combo40_JP_1");
			_tags.Add(SoundTags.Combo50, "Compressed/Game/combo_JP/VE_combo50_JP_1");
			_tags.Add(SoundTags.Combo60, "Compressed/Game/combo_JP/VE_combo60_JP_1");
			_tags.Add(SoundTags.Combo70, "Compressed/Game/combo_JP/VE_combo70_JP_1");
			_tags.Add(SoundTags.Combo80, "Compressed/Game/combo_JP/VE_combo80_JP_1");
			_tags.Add(SoundTags.Combo90, "Compressed/Game/combo_JP/VE_combo90_JP_1");
			_tags.Add(SoundTags.Combo100, "Compressed/Game/combo_JP/VE_combo100_JP_1");
			_tags.Add(SoundTags.ComboOver, "Compressed/Game/combo_JP/VE_combo_JP_1");

			_tags.Add(SoundTags.Combo10_GM, "Compressed/Game/combo_jp_GM/GM_10COMBO_JP");
			_tags.Add(SoundTags.Combo20_GM, "Compressed/Game/combo_jp_GM/GM_20COMBO_JP");
			_tags.Add(SoundTags.Combo30_GM, "Compressed/Game/combo_jp_GM/GM_30COMBO_JP");
			_tags.Add(SoundTags.Combo40_GM, "Compressed/Game/combo_jp_GM/GM_40COMBO_JP");
			_tags.Add(SoundTags.Combo50_GM, "Compressed/Game/combo_jp_GM/GM_50COMBO_JP");
			_tags.Add(SoundTags.Combo60_GM, "Compressed/Game/combo_jp_GM/GM_60COMBO_JP");
			_tags.Add(SoundTags.Combo70_GM, "Compressed/Game/combo_jp_GM/GM_70COMBO_JP");
			_tags.Add(SoundTags.Combo80_GM, "Compressed/Game/combo_jp_GM/GM_80COMBO_JP");
			_tags.Add(SoundTags.Combo90_GM, "Compressed/Game/combo_jp_GM/GM_90COMBO_JP");
			_tags.Add(SoundTags.Combo100_GM, "Compressed/Game/combo_jp_GM/GM_100COMBO_JP");
			_tags.Add(SoundTags.ComboOver_GM, "Compressed/Game/combo_jp_GM/GM_COMBO_JP");
			_tags.Add(SoundTags.Start_GM, "Compressed/Game/combo_jp_GM/GM_GOGO_JP");
			_tags.Add(SoundTags.TimeUp_GM, "Compressed/Game/combo_jp_GM/GM_TIMEUP_JP");
			_tags.Add(SoundTags.BounusPang_GM, "Compressed/Game/combo_jp_GM/GM_BONUSRUSH_JP");
			_tags.Add(SoundTags.FullCombo_GM, "Compressed/Game/combo_jp_GM/GM_PERFECT_JP");
			_tags.Add(SoundTags.VoiceComboMode2_GM, "Compressed/Game/combo_jp_GM/GM_YOSI_JP");
			_tags.Add(SoundTags.VoiceComboMode4_GM, "Compressed/Game/combo_jp_GM/GM_YATTA_JP");
			_tags.Add(SoundTags.ScaleUpClearBlock_GM, "Compressed/Game/combo_jp_GM/GM_ITEMSOUND_JP");
		} else {
			_tags.Add(SoundTags.Combo10, "Compressed/Game/combo_EN/VE_combo10_EN_1");
			_tags.Add(SoundTags.Combo20, "Compressed/Game/combo_EN/VE_combo20_EN_1");
			_tags.Add(SoundTags.Combo30, "Compressed/Game/combo_EN/VE_combo30_EN_1");
			_tags.Add(SoundTags.Combo40, "Compressed/Game/combo_EN/VE_combo40_EN_1");
			_tags.Add(SoundTags.Combo50, "Compressed/Game/combo_EN/VE_combo50_EN_1");
			_tags.Add(SoundTags.Combo60, "Compressed/Game/combo_EN/VE_combo60_EN_1");
			_tags.Add(SoundTags.Combo70, "Compressed/Game/combo_EN/VE_combo70_EN_1");
			_tags.Add(SoundTags.Combo80, "Compressed/Game/combo_EN/VE_combo80_EN_1");
			_tags.Add(SoundTags.Combo90, "Compressed/Game/combo_EN/VE_combo90_EN_1");
			_tags.Add(SoundTags.Combo100, "Compressed/Game/combo_EN/VE_combo100_EN_1");
			_tags.Add(SoundTags.ComboOver, "Compressed/Game/combo_EN/VE_combo_EN_1");

			_tags.Add(SoundTags.Combo10_GM, "Compressed/Game/combo_en_GM/GM_10COMBO_EN");
			_tags.Add(SoundTags.Combo20_GM, "Compressed/Game/combo_en_GM/GM_20COMBO_EN");
			_tags.Add(SoundTags.Combo30_GM, "Compressed/Game/combo_en_GM/GM_30COMBO_EN");
			_tags.Add(SoundTags.Combo40_GM, "Compressed/Game/combo_en_GM/GM_40COMBO_EN");
			_tags.Add(SoundTags.Combo50_GM, "Compressed/Game/combo_en_GM/GM_50COMBO_EN");
			_tags.Add(SoundTags.Combo60_GM, "Compressed/Game/combo_en_GM/GM_60COMBO_EN");
			_tags.Add(SoundTags.Combo70_GM, "Compressed/Game/combo_en_GM/GM_70COMBO_EN");
			_tags.Add(SoundTags.Combo80_GM, "Compressed/Game/combo_en_GM/GM_80COMBO_EN");
			_tags.Add(SoundTags.Combo90_GM, "Compressed/Game/combo_en_GM/GM_90COMBO_EN");
			_tags.Add(SoundTags.Combo100_GM, "Compressed/Game/combo_en_GM/GM_100COMBO_EN");
			_tags.Add(SoundTags.ComboOver_GM, "Compressed/Game/combo_en_GM/GM_COMBO_EN");
			_tags.Add(SoundTags.Start_GM, "Compressed/Game/combo_en_GM/GM_GOGO_EN");
			_tags.Add(SoundTags.TimeUp_GM, "Compressed/Game/combo_en_GM/GM_TIMEUP_EN");
			_tags.Add(SoundTags.BounusPang_GM, "Compressed/Game/combo_en_GM/GM_BONUSRUSH_EN");
			_tags.Add(SoundTags.FullCombo_GM, "Compressed/Game/combo_en_GM/GM_PERFECT_EN");
			_tags.Add(SoundTags.VoiceComboMode2_GM, "Compressed/Game/combo_en_GM/GM_WOOHOO_EN");
			_tags.Add(SoundTags.VoiceComboMode4_GM, "Compressed/Game/combo_en_GM/GM_OHYE_EN");
			_tags.Add(SoundTags.ScaleUpClearBlock_GM, "Compressed/Game/combo_en_GM/GM_ITEMSOUND_EN");
		}
		
		
		_tags.Add(SoundTags.DoublePlus, "Compressed/Game/SE_Doubleplus");
		_tags.Add(SoundTags.PlusBlock, "Compressed/Game/SE_Plusblock");
		
		_tags.Add(SoundTags.RouletteAppear, "Compressed/Lobby/Roulette_appear");
		_tags.Add(SoundTags.RoulettePlus, "Compressed/Lobby/Roulette_result_plus");
		_tags.Add(SoundTags.RouletteMinus, "Compressed/Lobby/Roulette_result_minus");
		_tags.Add(SoundTags.RouletteSpin, "Compressed/Lobby/Roulette_roll");
		_tags.Add(SoundTags.RouletteSelly, "Compressed/Lobby/Roulette_result_plus_sally");
		
		_tags.Add(SoundTags.Ready, "Compressed/Game/SE_Gameready");
	}
	
	/// <summary>
	/// Consumes the tag's map entry and puts its clip in the cache. Returns false when the tag has
	/// no entry (already consumed or never added) or the resource does not load, and returns true
	/// once the cache holds a clip for the tag.
	/// </summary>
	bool LoadClip(SoundTags tag)
	{
		string fileName;
		if(_tags.TryGetValue(tag, out fileName)) {
			// The entry is removed before loading, so even a failed load consumes it; this is what
			// lets Start's loop finish.
			_tags.Remove(tag); // Load Tags remove
		} else {
			Debug.LogError("unable to find filename : " + tag);
			return false;
		}
		
		if(fileName != null) {
			// The asset name is the text after the last slash: "Compressed/Game/SE_Hint" gives
			// "SE_Hint". With no slash, LastIndexOf returns -1 and the whole path is kept.
			int i = fileName.LastIndexOf('/');
			string aname = fileName.Substring(i + 1);
			// If a clip with that name is already cached under another tag, the tag is mapped to
			// the same clip object instead of loading it again.
			foreach(AudioClip clip in _clips.Values) { // 이미 로딩한 파일이
				if(clip != null && clip.name == aname) {
					_clips.Add(tag, clip); // 태그만 추가해주면됨
					Debug.Log("already loaded AudioClip : " + fileName);
					return true;
				}
			}
		} else {
			Debug.LogError ("tag (" + tag + ") does not have a filename.");
		}
		
		// 로딩한적 있으면 리턴
		AudioClip ac;
		if(_clips.TryGetValue(tag, out ac)) {
			Debug.Log("already loaded AudioClip : " + tag.ToString ());
			return true;
		}

		// Resources.Load returns null for a missing path, and "as" gives null for an asset that is
		// not an AudioClip; either case returns false.
		ac = Resources.Load("Audio/" + fileName, typeof(AudioClip)) as AudioClip;
		if (ac == null) {
			Debug.LogError ("unable to find audio clip  : " + fileName);
			return false;
		}
		
		// If the tag is already cached, Add throws ArgumentException; this is logged, and the
		// method still returns true.
		try {
			_clips.Add(tag, ac);
		} catch(System.ArgumentException) {
			Debug.LogError (tag + " is already exist. : " + ac.name);
		}
		
		return true;
	}
	
	/// <summary>
	/// Precache clips
	/// </summary>
	IEnumerator Start() {
		// Keys[0] is the smallest remaining tag in sort order, and LoadClip always removes it, so
		// the count drops by one each frame. Yielding spreads the loading over as many frames as
		// there are entries.
		while(_tags.Count > 0) {
			SoundTags tag = _tags.Keys[0]; // _tags 하나씩빼
			LoadClip(tag);
			yield return null;
		}
		
		// This runs only after the loop, so GetClip finds the lobby music and Alarm clips in the
		// cache if they loaded.
		_music.clip = GetClip (SoundTags.LobbyMusic);
		_music.loop = true;
		_music.playOnAwake = false;
		
		// The saved value replaces both the default and anything set through musicVolume before
		// Start reached this point.
		_musicVolume = PlayerPrefs.GetFloat("musicVolume", 0.5f); 
		
		_music.volume = _musicVolume;
		
		// The effect source is preset to loop the Alarm clip, which is also StopLoop's default
		// tag.
		_effect.clip = GetClip (SoundTags.Alarm);
		_effect.loop = true;
		_effect.playOnAwake = false; 
		
		_effectVolume = PlayerPrefs.GetFloat("effectVolume", 0.5f);
		_effect.volume = _effectVolume;
		
		_started = true;
	}
	
	/// <summary>
	/// A cache hit returns at once. On a miss, find loads the tag and reads it back into the
	/// captured ac. If the entry was already consumed, LoadClip fails, so the whole map is rebuilt
	/// with TagClips and find is tried once more; entries for other tags stay in the rebuilt map
	/// until they are loaded. Returns null when both tries fail.
	/// </summary>
	AudioClip GetClip(SoundTags tag) {
		AudioClip ac;
		if (_clips.TryGetValue(tag, out ac)) return ac;
		else {
			System.Func<bool> find = () => {
				if(LoadClip(tag)) {
					return _clips.TryGetValue(tag, out ac);
				}
				return false;
			};
			if( find() ) return ac;
			else {
				TagClips();
				if(find()) return ac;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Unlike the static effectVolume, this writes only the source's volume and leaves
	/// _effectVolume unchanged.
	/// </summary>
	public float EffectVolume {
		get { return _effect.volume; }
		set { _effect.volume = value;
			Debug.LogWarning("eff vol = " + _effect.volume);
		}
	}
	
	/// <summary>
	/// Writes only the music source's volume; _musicVolume keeps its earlier value.
	/// </summary>
	public float MusicVolume {
		get { return _music.volume; }
		set { _music.volume = value;
			Debug.LogWarning("_music vol = " + _music.volume);
		}
	}
	
	/// <summary>
	/// Play lobby musics
	/// </summary>
	public void PlayMusic(SoundTags tag) {
		// While the component is disabled the request is dropped, not queued.
		if(! enabled) return;
		if(_music.isPlaying) _music.Stop ();
		_music.clip = GetClip(tag);
		_music.Play ();
	}
	
	/// <summary>
	/// Pitch 2 stays on the music source afterwards; nothing in this class sets it back, so later
	/// PlayMusic calls also play at double speed.
	/// </summary>
	public void PlayMusic2X (SoundTags tag) {
		_music.pitch = 2.0f;
		PlayMusic (tag);
	}
	
	public void StopMusic () {
		_music.Stop();
	}
	public void EffStop () {
		_effect.Stop();
	}
	
	public void Stop() {
		_effect.Stop();
		_music.Stop();
	}

	/// <summary>
	/// Request to play
	/// </summary>
	public void Play(SoundTags tag) {
		_reservations.Add(tag);
	}
	
	/// <summary>
	/// Each queued tag plays once with PlayOneShot, so several effects can overlap without changing
	/// the effect source's assigned clip.
	/// </summary>
	public void LateUpdate() {
		foreach(SoundTags tag in _reservations) {
			AudioClip ac = GetClip (tag);
			if(ac == null) {
				Debug.LogError("unable to find audio clip : " + tag.ToString());
				// Leaving the loop here means the Clear below also drops any tags not yet played
				// this frame.
				break;
			}
			_effect.PlayOneShot(ac);
		}
		_reservations.Clear();
	}
	
	/// <summary>
	/// Uses the effect source's own clip slot for one looping sound. If the same clip is already
	/// playing it returns without restarting, and a different playing clip is stopped and replaced.
	/// </summary>
	public void PlayLoop(SoundTags tag) {
		if(! enabled) return;
		
		AudioClip ac = GetClip(tag);
		if(_effect.isPlaying) {
			if(_effect.clip != ac) {
				Debug.LogWarning("forced to stop playing audio clip : " + _effect.clip.name);
				_effect.Stop();
			}
			else return;
		}
		
		_effect.clip = ac;
		_effect.loop = true;
		_effect.Play();
	}
	
	/// <summary>
	/// Pitch 2 stays on the effect source, so every later effect played through it is affected.
	/// </summary>
	public void Play2X(SoundTags tag) {
		_effect.pitch = 2.0f;
	}
	
	/// <summary>
	/// Returns true only while the effect source is playing and its assigned clip is the tag's
	/// clip; GetClip may load that clip as a side effect.
	/// </summary>
	public bool isPlaying(SoundTags tag) {
		if(! _effect.isPlaying) return false;
		
		AudioClip ac = GetClip(tag);
		if(_effect.clip == ac) return true;
		else return false;
	}
	
	/// <summary>
	/// Stops the effect source only when its assigned clip is the tag's clip, and returns whether
	/// it stopped; the default tag is Alarm.
	/// </summary>
	public bool StopLoop(SoundTags tag = SoundTags.Alarm) {
		if(! _effect.isPlaying) return false;

		AudioClip ac = GetClip(tag);
		if(_effect.clip != ac) {
			return false;
		}
		else {
			_effect.Stop();
		}
		return true;
	}
	
	/// <summary>
	/// Removes the two AudioSources that Awake added to this GameObject.
	/// </summary>
	void OnDestroy() {
		Destroy (_effect);
		Destroy (_music);
	}
}
