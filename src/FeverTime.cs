/*
 * Tracks a running combo chain and switches the game into a normal or special fever state, showing
 * the matching sprite effects and playing voice and combo sounds for the current game mode. Charge
 * records each hit and enters fever when the combo has grown by exactly THRESHOLD over the
 * _lastCombo baseline. The feverState setter hides every effect, shows the ones for the new state,
 * and restarts the _ChainWatchdog and _FeverWatchdog coroutines. _ChainWatchdog ends the chain and
 * calls Miss when no charge comes within Scoreboard.COMBO_INTERVAL. _FeverWatchdog ends fever
 * after Scoreboard.FEVER_INTERVAL. PauseFeverState and ResumeFeverState freeze both timers through
 * the shared _pauseChain flag.
 */
using UnityEngine;
using System.Collections;
using System;

public class FeverTime : MonoBehaviour {
	/// <summary>
	/// Charge tests combo - _lastCombo == THRESHOLD with exact equality, so a jump past 7 in one
	/// call does not start fever.
	/// </summary>
	const int THRESHOLD = 7;
	public int feverValue = 3;
	public GameObject _comboModeParent;

	public PackedSprite[] _FeverMode2;
	public PackedSprite[] _SpecialFeverMode4;
	public PackedSprite[] _bosswifeModeFever;
	public PackedSprite[] _loveMovdSpecialFever;

	public Sprite _loveModeFeverBack;

	public enum FEVER_STATE
	{
		NONE = 0,
		NORMAL,
		SPECIAL,
	}

	/// <summary>
	/// Assign through the feverState property rather than this field, so that effects, sounds and
	/// coroutines are updated.
	/// </summary>
	FEVER_STATE _feverState = FEVER_STATE.NONE;

	public float lastCharged;
	public float lastFever { get; private set;}

	/// <summary>
	/// Set by PauseFeverState and cleared by ResumeFeverState and Charge. While it is set, both
	/// watchdogs hold their elapsed time fixed.
	/// </summary>
	bool _pauseChain;
	
	bool _isHalfInFever;

	float _interval;
	float _intervalFever;

	/// <summary>
	/// The combo count from which the next fever is measured.
	/// </summary>
	int _lastCombo;

	// Use this for initialization
	public void Start () {
		_comboModeParent.transform.position = new Vector3(0, 0, 0);
		HideUIEffect(_FeverMode2, true);
		HideUIEffect(_SpecialFeverMode4, true);
		HideUIEffect(_bosswifeModeFever, true);
		HideUIEffect(_loveMovdSpecialFever, true);
		_loveModeFeverBack.Hide(true);

		_pauseChain = false;
	}

	public void Reset()
	{
		_interval = 0.0f;
		lastCharged = 0.0f;
		lastFever = 0.0f;
		_intervalFever = 0.0f;
		_lastCombo = 0;

		_isHalfInFever = false;

		// Assigning NONE through the property hides all effects and restarts the chain watchdog.
		feverState = FEVER_STATE.NONE;
	}

	public void HideUIEffect(PackedSprite[] uiEffect, bool bHide)
	{
		foreach(var sprite in uiEffect)
		{
			// The GameObject is toggled only when its active state differs from the requested one,
			// so repeated calls leave it as it is.
			if(bHide == sprite.gameObject.activeSelf)
				sprite.gameObject.SetActive(!bHide);
			sprite.Hide(bHide);
			if (!bHide)
			{
				if(sprite.textureAnimations.Length > 1)
					sprite.PlayAnim(UnityEngine.Random.Range(0, 2)); // other type using Random Type (Min inclusive and Max exclusive)
				else
					sprite.PlayAnim(0);
			}
			else
				sprite.StopAnim();
		}
	}
	
	public bool IsFever()
	{
		return feverState != FEVER_STATE.NONE;
	}

	public bool IsSpecialFever()
	{
		return feverState == FEVER_STATE.SPECIAL;
	}
	
	public bool IsNormalFever()
	{
		return feverState == FEVER_STATE.NORMAL;
	}

	/// <summary>
	/// feverValue defaults to 3, so fever starts as SPECIAL unless feverValue is changed.
	/// </summary>
	public bool bSpecialFever {get{return feverValue == 3;}}

	public FEVER_STATE feverState
	{
		get
		{
			return _feverState;
		}
		set
		{
			_feverState = value;

			HideUIEffect(_FeverMode2, true);
			HideUIEffect(_SpecialFeverMode4, true);
			HideUIEffect(_bosswifeModeFever, true);
			HideUIEffect(_loveMovdSpecialFever, true);
			_loveModeFeverBack.Hide(true);

			switch (value)
			{
			case FEVER_STATE.NONE:
				StopCoroutine("_ChainWatchdog");
				StartCoroutine("_ChainWatchdog");

				StopCoroutine("_FeverWatchdog");

				if (Stage.instance.gameMode == Stage.GameMode.BossWife)
				{
					StageControl.instance._bossWifeMode.ResetFeverState(false);
				}
				break;
			case FEVER_STATE.NORMAL:
				{
					if(Stage.instance.gameMode == Stage.GameMode.Love)
					{
						_loveModeFeverBack.Hide(false);
						HideUIEffect(_loveMovdSpecialFever, false);
					}

					if(Stage.instance.gameMode == Stage.GameMode.Normal)
						Speaker.instance.Play(SoundTags.VoiceComboMode2);
					else
						Speaker.instance.Play(SoundTags.VoiceComboMode2_GM);
					HideUIEffect(_FeverMode2, false);
				}
				break;
			case FEVER_STATE.SPECIAL:
				{
					if(Stage.instance.gameMode == Stage.GameMode.Love)
					{
						_loveModeFeverBack.Hide(false);
						HideUIEffect(_loveMovdSpecialFever, false);
					}

					if (Stage.instance.gameMode == Stage.GameMode.BossWife)
						Speaker.instance.Play(SoundTags.BossWifeModeFever);
					else if (Stage.instance.gameMode == Stage.GameMode.Normal)
						Speaker.instance.Play(SoundTags.VoiceComboMode4);
					else
						Speaker.instance.Play(SoundTags.VoiceComboMode4_GM);
					
					if(Stage.instance.gameMode == Stage.GameMode.BossWife)
						HideUIEffect(_bosswifeModeFever, false);
					else
						HideUIEffect(_SpecialFeverMode4, false);
				}
				break;
			}

			// This relies on the enum order NONE=0 < NORMAL < SPECIAL, so it holds for both fever
			// states. It stamps the start of fever for _FeverWatchdog.
			if (value > FEVER_STATE.NONE)
			{
				StopCoroutine("_ChainWatchdog");
				StartCoroutine("_ChainWatchdog");

				lastFever = Time.time;

				StartCoroutine("_FeverWatchdog");
			}
		}
	}
	
	public void Charge(int combo)
	{
		_pauseChain = false;

		lastCharged = Time.time;

		// In BossWife mode Charge never enters fever. That mode's fever is cleared through
		// _bossWifeMode when the state returns to NONE.
		if (Stage.instance.gameMode == Stage.GameMode.BossWife)
			return;

		if (combo - _lastCombo == THRESHOLD)
		{
			if (bSpecialFever)
			{
				feverState = FEVER_STATE.SPECIAL;
			}
			else
			{
				feverState = FEVER_STATE.NORMAL;
			}
			Logger.LogWarning("FeverTime.comboMode = " + feverState);
		}

	}

	public void PlayFeverSound(int combo)
	{
		// During fever the baseline moves past the current combo. For example, if fever is still
		// running at combo 20, the baseline becomes 21 and the next fever comes at combo 28.
		if(feverState >= FEVER_STATE.NORMAL)
			_lastCombo = combo+1;

		if(Stage.instance.gameMode != Stage.GameMode.BossWife)
			if (combo%10 == 0)
			{
				// Milestone sounds are picked by offset. For example, combo 30 gives
				// ComboParticle10 + min(9, 2), the third tag. Combo 110 goes to ComboOver.
				if(combo != 0 && combo <= 100)
					if(Stage.instance.gameMode == Stage.GameMode.Boss || Stage.instance.gameMode == Stage.GameMode.Love)
						Speaker.instance.Play((SoundTags)((int)SoundTags.ComboParticle10_GM + Mathf.Min(9, combo/10 - 1)));
					else
						Speaker.instance.Play((SoundTags)((int)SoundTags.ComboParticle10 + Mathf.Min(9, combo/10 - 1)));
				else if(combo > 100)
				{
					if(Stage.instance.gameMode == Stage.GameMode.Boss || Stage.instance.gameMode == Stage.GameMode.Love)
						Speaker.instance.Play(SoundTags.ComboOver_GM);
					else
						Speaker.instance.Play(SoundTags.ComboOver);
				}
			}
		if (feverState == FEVER_STATE.NONE)
		{
			// A combo below the baseline means the counter was reset, so the baseline drops to 0.
			if(combo - _lastCombo < 0)
				_lastCombo = 0;
		}
	
		if(Stage.instance.gameMode != Stage.GameMode.BossWife)
		{
			switch(feverState){
			case FEVER_STATE.NONE:
				// The offset is capped at 6. For example, combo 3 with baseline 0 plays Combo2 +
				// 3.
				Speaker.instance.Play((SoundTags)((int)SoundTags.Combo2 + Mathf.Min(6, combo - _lastCombo)));
				break;
			case FEVER_STATE.NORMAL:
				if(!_isHalfInFever)
					Speaker.instance.Play(SoundTags.ComboMode2);
				else
					Speaker.instance.Play(SoundTags.ComboMode3);
				break;
			case FEVER_STATE.SPECIAL:
				if(!_isHalfInFever)
					Speaker.instance.Play(SoundTags.ComboMode3);
				else
					Speaker.instance.Play(SoundTags.ComboMode4);
				break;
			}
		}
	}

	bool IsComboOK()
	{
		if (StageControl.instance.hasEasyCombo)
		{
			float costTime = Time.time - lastCharged;
			// Flags the last half second before the chain expires, the window [COMBO_INTERVAL -
			// 0.5, COMBO_INTERVAL).
			StageControl.instance.isEasyComboTime = (costTime < Scoreboard.COMBO_INTERVAL && costTime >= Scoreboard.COMBO_INTERVAL - 0.5f);
		}
		return Time.time - lastCharged < Scoreboard.COMBO_INTERVAL;
	}

	IEnumerator _ChainWatchdog()
	{
		lastCharged = Time.time;
		yield return null;

		while (IsComboOK())
		{
			while (_pauseChain)
			{
				// This keeps the elapsed time at 70% of the value captured at pause, so the chain
				// cannot expire while paused and resumes with that margin.
				lastCharged = Time.time - _interval*0.7f;
				yield return null;
			} 
			yield return null;
		}
		_isHalfInFever = false;
		// When the chain lapses, the scoreboard combo is zeroed and Miss resets all timers and the
		// state.
		Scoreboard.instance.counter.combo = 0;

		Miss();
	}

	IEnumerator _FeverWatchdog()
	{
		Logger.LogWarning("FEVER START");

		yield return null;

		while (feverState != FEVER_STATE.NONE && Time.time - lastFever < Scoreboard.FEVER_INTERVAL)
		{
			// Passing half of FEVER_INTERVAL switches PlayFeverSound to its later combo-mode
			// sounds.
			if(Time.time - lastFever > Scoreboard.FEVER_INTERVAL/2)
				_isHalfInFever = true;
			while (_pauseChain)
			{
				// This pins the elapsed fever time to the value captured at pause.
				lastFever = Time.time - _intervalFever;
				yield return null;
			}
			yield return null;
		}

		_isHalfInFever = false;
		if(Stage.instance.gameMode == Stage.GameMode.Boss || Stage.instance.gameMode == Stage.GameMode.Love)
			Speaker.instance.Play(SoundTags.FullCombo_GM);
		else if(Stage.instance.gameMode == Stage.GameMode.Normal)
			Speaker.instance.Play(SoundTags.FullCombo);
		Logger.LogWarning("FEVER END");
		// Returning to NONE hides the effects and restarts the chain watchdog.
		feverState = FEVER_STATE.NONE;
	}
	
	public void PauseFeverState()
	{
		// Captures the elapsed chain and fever times, which the watchdogs use to rebuild
		// lastCharged and lastFever while paused.
		_interval = Time.time - lastCharged;
		_intervalFever = Time.time - lastFever;
		_pauseChain = true;
	}

	public void ResumeFeverState()
	{
		_pauseChain = false;
	}

	public void Miss()
	{
		Reset();
	}


}
