/*
 * Runs the two-gauge duel of the boss-wife mode. A once-per-second InvokeRepeating tick counts up
 * to a period and then lets the wife attack, which fills the boss gauge, while SetGauge drains her
 * gauge as the player breaks blocks. A full boss gauge or an empty wife gauge reaches SendResult,
 * and the _sendResult flag lets it through only once until Revival clears it. Animation index 3 on
 * the wife sprite is her defeat pose, set in SendResult, and the delayed callbacks check for it so
 * they do nothing after she has lost.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class BossWifeMode : MonoBehaviour
{
	public UIProgressBar _gaugeBoss;
	public PackedSprite	_gaugeBossEff;
	public UIProgressBar _gaugeBossWife;
	public PackedSprite	_gaugeBossWifeEff;

	public UIProgressBar _feverGauge;
	public PackedSprite _boss;
	public PackedSprite _bossWife;

	public PackedSprite _egg;				// 이쁜이 공격
	public PackedSprite _surpriseGift;		// 서프라이즈 선물
	public PackedSprite _surpriseGiftBack;	
	public PackedSprite[] _surpriseStar;	// 서프라이즈 반짝이
	public PackedSprite[] _boardPaint;		// 판을 칠함

	public PackedSprite _warningLabel;		// 공격 경고	
	public PackedSprite _thunderbolt;		// 번개

	public PackedSprite _lamp;

	public PackedSprite _bosswifeAppear;	// appear 이펙트
	public PackedSprite _revivalGo;			// go 이펙트

	public GameObject _bossWifeLove;		// 공격할때 이쁜이가 보여주는 하트 이펙트
	public PackedSprite _surpriseText;		// 서프라이즈 텍스트
	public GameObject _bosswifeHeart;		// 하트가 날라감

	public GameObject _versus;				// 보스vs보스와이프
	public GameObject _versusEff;
	public PackedSprite _versusBoss;
	public PackedSprite _versusBosswife;
	public PackedSprite _versusAni;			// vs 텍스트

	public GameObject _sexybossFlower;			// 플라워 붐
	public PackedSprite _sexybossHeart;			// 하트 기
	public PackedSprite _sexybossHeartAni;		// 하트 애니 2
	public ParticleEmitter _sexybossHeartEff;	// 하트 이펙트

	/// <summary>
	/// Damage taken by the boss, from 0 to BOSS_HP; the boss bar shows it as a fill fraction.
	/// </summary>
	private int _curBossGauge;			// 보스 게이지
	/// <summary>
	/// Damage dealt to the wife, from 0 to BOSSWIFE_HP; her bar shows what is left, so it starts at
	/// 1 and falls toward 0.
	/// </summary>
	private int _curBossWifeGauge;		// 보스와이프 게이지
	/// <summary>
	/// Animation index that the surprise gift sprite plays, as set by SetGift.
	/// </summary>
	int _gift;			// 어떤 선물인가
	/// <summary>
	/// Flipped by the curBossWifeBomb setter once per attack cycle, so with the gift item the
	/// cycles alternate between a gift and an attack.
	/// </summary>
	bool _giftTime;		// 선물받을 시간
	/// <summary>
	/// Set by SendResult to block repeat result sends; only Revival sets it back to false.
	/// </summary>
	bool _sendResult;	// 실패했을때 결과 초기화 방지

	[HideInInspector]
	public bool isAttack;					// 보스가 공격

	[HideInInspector]
	public bool isWarningAttack;			// 경고공격

	[HideInInspector]
	public bool isShowingSexyBoss;

	public int bossFeverCnt				// 보스와이프 게이지가 풀게이지가 됐을 때 발동하는 피버
	{ 
		get 
		{ 
			return _bossFeverCnt; 
		} 
		set 
		{ 
			_bossFeverCnt = value;
			// Float division gives the fever bar fill, e.g. 4 of a goal of 10 fills it to 0.4.
			_feverGauge.Value = (float)bossFeverCnt / (float)BOSS_FEVER;
		} 
	}
	
	/// <summary>
	/// Tick counter of the attack cycle. Reaching BOSSWIFE_ATTACK_GAUGE flips _giftTime, and one
	/// past it wraps to 0. With a period of 10, the ticks read 1 to 10 and then 0, so a full cycle
	/// takes 11 ticks.
	/// </summary>
	public int curBossWifeBomb
	{
		get 
		{ 
			return _curBossWifeBomb; 
		}
		set
		{
			_curBossWifeBomb = value;

			if (_curBossWifeBomb == BOSSWIFE_ATTACK_GAUGE)
			{
				_giftTime = !_giftTime;
			}

			if (_curBossWifeBomb == BOSSWIFE_ATTACK_GAUGE + 1)
			{
				_curBossWifeBomb = 0;
			}
		}
	}

	void Start()
	{

	}

	void OnEnable()
	{
		// Keeps this object active only while the stage runs the boss-wife game mode, and does
		// nothing if no stage instance exists yet.
		if(gameObject && Stage.instance)
		{
			gameObject.SetActive(Stage.instance.gameMode == Stage.GameMode.BossWife);
		}
	}

	public void SetEnableBossWifeMode()
	{
		if(gameObject && Stage.instance)
		{
			gameObject.SetActive(Stage.instance.gameMode == Stage.GameMode.BossWife);
		}
	}

	/// <summary>
	/// Defaults that stay in use until SetAttackInfo replaces them with the server's values.
	/// </summary>
	int BOSSWIFE_ATTACK_GAUGE = 10;	// 보스와이프의 공격 주기
	int BOSSWIFE_ATTACK_CNT = 200;	// 공격 한번당 증가 양

	int BOSS_HP = 700;						// 보스의 하트 개수
	int BOSSWIFE_HP = 1000;					// 보스와이프의 하트 개수

	// 피버럴 관련 10개 이상하면 피버로 됨
	int BOSS_FEVER = 10;					// 보스와이프 피버 발동 값
	int _bossFeverCnt = 0;					// 보스와이프 피버 발동 값

	// 공격 카운트 0으로 초기화, 1씩 증가 
	int _curBossWifeBomb = 0;				// 보스와이프 공격 카운트

	int SEXYBOSS_ATTACK = 400;	// 아름다운 비단이 공격

	public void SetAttackInfo(XXP_RENVIMEX_V4_BonusStage_Level_GameInfoData msg)
	{
		Logger.Log("SetAttackInfo bossHP = " + msg.bossHP +
			" mrsBossHP= " + msg.mrsBossHP + 
			" mrsBossAttackPeriod = " + msg.mrsBossAttackPeriod + 
			" mrsBossAttackBlocks = " + msg.mrsBossAttackBlocks);
		// The server values overwrite all six tuning fields, and each tick or hit that reads them
		// afterwards uses the new numbers.
		BOSS_HP = msg.bossHP;
		BOSSWIFE_HP = msg.mrsBossHP;
		BOSSWIFE_ATTACK_GAUGE = msg.mrsBossAttackPeriod;
		BOSSWIFE_ATTACK_CNT = msg.mrsBossAttackBlocks;
		// Fever goal comes from the server, and SetGauge tests it for triggering
		// fever.
		BOSS_FEVER = msg.bossBombGoalBlocks;
		SEXYBOSS_ATTACK = msg.charmingBossAttackBlocks;
	}

	// 보스모드 초기화
	public void InitBossWifeMode()
	{ 
		// Resets both gauges, the counters, the result guard, the attack flags and every effect
		// sprite to hidden, and it activates the object whatever the game mode.
		Logger.Log("InitBossWifeMode");

		gameObject.SetActive(true);

		// 보스 초기화
		{ 
			_gaugeBoss.Value = 0;
			_gaugeBossWife.Value = 1f;

			// 보스
			_curBossGauge = 0;
			_curBossWifeGauge = 0;	

			// 보스와이프
			curBossWifeBomb = 0;
			// Cleared after the counter setter runs, because that setter flips _giftTime when the
			// period matches the value assigned.
			_giftTime = false;

			_feverGauge.Value = 0;
			_sendResult = false;
		}

		isAttack = false;
		isWarningAttack = false;
		isShowingSexyBoss = false;

		// Home positions of both characters; the charm effect moves them away and later restores
		// these same values.
		_boss.transform.localPosition = new Vector3(15, 51, -15f);
		_bossWife.transform.localPosition = new Vector3(625, 51, -15f);

		// surpriseStar hide
		for (int i = 0; i < _surpriseStar.Length; ++i)
		{
			_surpriseStar[i].Hide(true);
			_surpriseStar[i].animation.Stop();
		}

		// gaugeEff 초기화
		SetGaugeEff(true);
		// Called once for each bar so both edge effects jump to the fill level just reset.
		SetGaugeEff(false);

		_boardPaint[0].Hide(true);
		_boardPaint[1].Hide(true);
	
		// 경고 레이블 초기화
		_warningLabel.Hide(true);

		// 이쁜이 공격 초기화
		_egg.Hide(true);

		// lamp 초기화
		_lamp.Hide(true);

		// 공격 경고(번개) 초기화
		_thunderbolt.Hide(true);

		// 서프라이즈 선물 초기화
		_surpriseGift.Hide(true);
		_surpriseGift.animation.Stop();

		_surpriseGiftBack.Hide(true);
		_surpriseGiftBack.animation.Stop();

		// 보스와이프 나타나는 애니 초기화
		_bosswifeAppear.Hide(true);
		_bossWife.Hide(true);

		// 다시하기 초기화
		_revivalGo.Hide(true);

		// 서프라이즈 텍스트
		_surpriseText.Hide(true);
		_surpriseText.animation.Stop();

		// vs화면
		_versusEff.SetActive(false);

		// 섹시 보스 초기화
		_sexybossFlower.SetActive(false);
		_sexybossHeart.Hide(true);
		_sexybossHeartAni.Hide(true);
		_sexybossHeartEff.emit = false;
	}

	/// <summary>
	/// Moves a bar's edge sparkle to its current fill point and restarts the sparkle animation.
	/// </summary>
	private void SetGaugeEff(bool boss)
	{
		PackedSprite gaugeEffect = boss ? _gaugeBossEff : _gaugeBossWifeEff;
		UIProgressBar progressbar = boss ? _gaugeBoss : _gaugeBossWife;

		Vector3 pos = gaugeEffect.transform.localPosition;
		// The width of the boss bar scales both bars, with a +3 offset on the boss side and -4 on
		// the wife side. At value 0.5 the boss sparkle sits at half that width plus 3.
		pos.x = _gaugeBoss.width * progressbar.Value;
		pos.x += boss ? 3 : -4;

		gaugeEffect.PlayAnim(0);
		gaugeEffect.transform.localPosition = pos;
	}

	// 블록 속성으로 게이지 갱신
	public void SetGauge(int breakBlock, Jewel.Category category, Vector3 start)
	{
		// Ignores hits that break nothing, hits after the wife is already beaten, and blocks of
		// the SexyBoss category, which ShowSexyBossEff scores on its own.
		if (breakBlock == 0 || _gaugeBossWife.Value == 0 || category == Jewel.Category.SexyBoss)
			return;

		// Damage adds up and is clamped to BOSSWIFE_HP. With 1000 HP and 250 damage in total, the
		// bar shows (1000-250)/1000 = 0.75.
		_curBossWifeGauge = Mathf.Clamp(_curBossWifeGauge + breakBlock, 0, BOSSWIFE_HP);
		_gaugeBossWife.Value = (float)(BOSSWIFE_HP - _curBossWifeGauge) / (float)BOSSWIFE_HP;
		// During special fever three hearts fly, each started 50 units further right and 0.2 s
		// later than the one before.
		int count = Scoreboard.instance.fever.IsSpecialFever() ? 3 : 1;
		for (int i = 0; i < count; i++)
		{
			Vector3 startForStraight = start;
			startForStraight.x += i * 50;
			GameObject go = (GameObject)GameObject.Instantiate(_bosswifeHeart);
			go.transform.parent = gameObject.transform;
			EZAnimation.CompletionDelegate heartEvent = null;
			// Only the last heart plays the love particles and shakes the wife, and it shakes her
			// only while she is idle in animation 0, so one hit makes a single reaction.
			if(i == count - 1)
			{
				heartEvent = (s) => 
				{
					GameObject effGo = (GameObject)GameObject.Instantiate(_bossWifeLove);
					effGo.transform.parent = gameObject.transform;
					effGo.transform.localPosition = new Vector3(548, 115f, -20f);
					effGo.GetComponent<ParticleEmitter>().Emit();
					if(_bossWife.CurAnimIndex == 0)
					{
						_bossWife.transform.localPosition = new Vector3(625f, 51f, -15f);
						Shake.Do(_bossWife.gameObject, new Vector3(10f, 0, 0), 2f, 0.2f);
					}
					go.animation.Stop();
					Destroy(go);
				};
			}
			else
			{
				heartEvent = (s) => 
				{
					go.animation.Stop();
					Destroy(go);
				};
			}

			// Each heart flies for 1 s to the wife's position and is destroyed when it arrives.
			AnimatePosition.Do(go.gameObject, EZAnimation.ANIM_MODE.FromTo, 
				startForStraight, new Vector3(550, 114f, -24), 
				EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.EaseInQuad), 1, i * 0.2f, 
				null, heartEvent);		
		}

		// 이쁜이 게이지가 0이면 결과 보냄
		if(_gaugeBossWife.Value == 0)
		{
			_gaugeBossWifeEff.StopAnim();
			SendResult();
		}

		// Outside special fever each hit plays the combo sound for the current count, with no
		// sound from count 9 on, and moves the count one step. Exactly reaching BOSS_FEVER
		// switches the scoreboard to special fever. During special fever only the fever sound
		// plays and the count stays put.
		if(Scoreboard.instance.fever.IsSpecialFever() == false)
		{
			switch(bossFeverCnt)
			{
			case 0:
				Speaker.instance.Play(SoundTags.BossWifeCombo_1);
				break;
			case 1:
				Speaker.instance.Play(SoundTags.BossWifeCombo_2);
				break;
			case 2:
				Speaker.instance.Play(SoundTags.BossWifeCombo_3);
				break;
			case 3:
				Speaker.instance.Play(SoundTags.BossWifeCombo_4);
				break;
			case 4:
				Speaker.instance.Play(SoundTags.BossWifeCombo_5);
				break;
			case 5:
				Speaker.instance.Play(SoundTags.BossWifeCombo_6);
				break;
			case 6:
				Speaker.instance.Play(SoundTags.BossWifeCombo_7);
				break;
			case 7:
				Speaker.instance.Play(SoundTags.BossWifeCombo_8);
				break;
			case 8:
				Speaker.instance.Play(SoundTags.BossWifeCombo_9);
				break;
			}
			bossFeverCnt++;		// 보스와이프 피버 게이지 증가
			if (bossFeverCnt == BOSS_FEVER)
			{
				if (_boss.CurAnimIndex == 0)
				{
					_boss.PlayAnim(4);
				}
				Speaker.instance.Play(SoundTags.ComboMode4);
				Scoreboard.instance.fever.feverState = FeverTime.FEVER_STATE.SPECIAL;
			}
		}
		else
		{
			Speaker.instance.Play(SoundTags.ComboMode4);
		}
		SetGaugeEff(false);
	}

	public void ResetFeverState(bool bInit)
	{
		// Clears the fever count only after it reached BOSS_FEVER, or on a forced reset, and returns the
		// boss from the fever animation 4 to idle.
		if (bossFeverCnt == BOSS_FEVER || bInit)
		{
			if (_boss.CurAnimIndex == 4)
			{
				_boss.PlayAnim(0);
			}
			bossFeverCnt = 0;
		}
	}

	// 보스와이프 나타나는 이펙트 애니 보여주기(게임 시작)
	public void ShowBosswifeAppearAni()
	{
		// 보스와이프 나타나는 이펙트 애니
		_bosswifeAppear.PlayAnim(0);
		_bosswifeAppear.Hide(false);
		// After the appear effect finishes, the wife is shown in her idle animation.
		_bosswifeAppear.SetAnimCompleteDelegate(delegate(SpriteBase sprite)
		{
			{
				_bosswifeAppear.Hide(true);
				_bossWife.PlayAnim(0);
				_bossWife.Hide (false);
			}
		});
	}

	// 게이지 감소 함수(1초마다 감소)
	// 5% 미만이면 넘어감
	// 5%~49% 판이 바닥이 I 모양 변함
	// 50% 판이 바닥이 H 모양에서 I 모양 변함
	// 100%(보스 게이지가 전체 채워지면) 보스 굴복
	public void StartGauge()
	{
		// Cancelling any running schedule first leaves a single DecreaseGauge timer. The first
		// tick comes 1 s after the call.
		if (IsInvoking("DecreaseGauge"))
		{
			CancelInvoke("DecreaseGauge");
		}
		InvokeRepeating("DecreaseGauge", 1, 1);

		// 보스의 평소 애니
		_boss.PlayAnim(0);

		// lamp
		_lamp.PlayAnim(0);
		_lamp.Hide(false);

		// Forcing the fever reset also clears any fever left over from an earlier run.
		ResetFeverState(true);
	}
	/// <summary>
	/// Hides the gift effects only if the tick schedule was running. It clears the attack and charm
	/// flags in every case.
	/// </summary>
	public void StopGauge()
	{
		if (IsInvoking("DecreaseGauge"))
		{
			CancelInvoke("DecreaseGauge");

			HideSupriseGift();
		}

		isAttack = false;
		isWarningAttack = false;
		isShowingSexyBoss = false;
	}

	private void HideSupriseGift()
	{
		_surpriseGift.StopAnim();
		_surpriseGift.Hide(true);
		_surpriseGift.animation.Stop();

		_surpriseGiftBack.Hide(true);
		_surpriseGiftBack.animation.Stop();

		// 서프라이즈 텍스트
		_surpriseText.Hide(true);
		_surpriseText.animation.Stop();

		// surpriseStar 스톱
		for (int i = 0; i < _surpriseStar.Length; ++i)
		{
			_surpriseStar[i].Hide(true);
			_surpriseStar[i].animation.Stop();
		}
	}

	/// <summary>
	/// One tick of the attack cycle. The steps count from the period: a wind-up two ticks before
	/// it, a warning one tick before it, and at the period either a gift or an attack, the attack
	/// adding BOSSWIFE_ATTACK_CNT to the boss gauge. With a period of 10 this gives wind-up at 8,
	/// warning at 9 and action at 10. The boss bar sparkle is moved on every tick.
	/// </summary>
	void DecreaseGauge()
	{
		// 보스와이프 게이지 1 증가
		curBossWifeBomb++;

		// 보스 공격(8 공격)
		if (curBossWifeBomb == BOSSWIFE_ATTACK_GAUGE)
		{ 
			// The setter has already flipped _giftTime for this tick. With the gift item, the
			// first cycle turns it true and gives a gift, and the next turns it false and attacks.
			if (StageControl.instance.hasSupriseGiftItem && _giftTime && _bossWife.CurAnimIndex != 3)
			{
				_bossWife.PlayAnim(4);	// 서프라이즈 애니메이션
				_bossWife.SetAnimCompleteDelegate(delegate(SpriteBase s)
				{
					// Each stage of the nested gift sequence (surprise animation, wink, boss
					// reaction) quits if the wife has been defeated in the meantime.
					if (_bossWife.CurAnimIndex == 3)
						return;

					Speaker.instance.Play(SoundTags.BossWifePresent);
					Scoreboard.instance.fever.HideUIEffect(Scoreboard.instance.fever._bosswifeModeFever, true);
					_surpriseGift.PlayAnim(_gift);	// 보스 이쁜이
					_surpriseGift.Hide(false);
					_surpriseGift.animation.Play();
					_surpriseGiftBack.Hide(false);
					_surpriseGiftBack.animation.Play();
					_surpriseText.Hide(false);
					_surpriseText.animation.Play();

					// 서프라이즈 스타
					for (int i = 0; i < _surpriseStar.Length; ++i)
					{
						_surpriseStar[i].Hide(false);
						_surpriseStar[i].animation.Play();
					}

					_boss.transform.localScale = new Vector3(1f, 1f);
					_boss.PlayAnim(0);
					_bossWife.PlayAnim(1);	// 이쁜이 윙크하는 애니메이션

					_bossWife.SetAnimCompleteDelegate(delegate(SpriteBase sprite)
					{
						if (_bossWife.CurAnimIndex == 3)
							return;

						Logger.Log("SetAnimCompleteDelegate");
						AnimateScale.Do(_surpriseGift.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(0, 0), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.EaseInCubic), 0.2f, 0, null, 
						(giftAnim) => 
						{
							_surpriseGift.Hide(true);
							_surpriseGift.animation.Stop();						
						});
						AnimateScale.Do(_surpriseText.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(0, 0), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.EaseInCubic), 0.2f, 0, null, 
						(textAnim) => 
						{
							_surpriseText.Hide(true);
							_surpriseText.animation.Stop();						
						});

						_surpriseGiftBack.Hide(true);
						_surpriseGiftBack.animation.Stop();						

						// 서프라이즈 스타 스톱
						for (int i = 0; i < _surpriseStar.Length; ++i)
						{
							_surpriseStar[i].Hide(true);
							_surpriseStar[i].animation.Stop();
						}
						Speaker.instance.Play(SoundTags.BossWifeWink);
						_bossWife.PlayAnim(1);
						_boss.PlayAnim(1);

						_boss.SetAnimCompleteDelegate(delegate(SpriteBase bossSprite)
						{
							if (_bossWife.CurAnimIndex == 3)
								return;

							_bossWife.PlayAnim(0);
							_boss.PlayAnim(0);
						});
					});
				});
			}
			else
			{
				// With 700 HP and 200 per attack the bar reads 200/700 ≈ 0.29 after one attack.
				// The fourth attack clamps 800 to 700, so the bar reads exactly 1 and the result
				// is sent.
				_curBossGauge = Mathf.Clamp(_curBossGauge + BOSSWIFE_ATTACK_CNT, 0, BOSS_HP);
				_gaugeBoss.Value = (float)_curBossGauge / (float)BOSS_HP;

				int nAttackCnt = 0;

				// 보스이쁜이 애니 2, false
				StartCoroutine(AttackFire(nAttackCnt));

				// 게이지가 100%이면 졌다는 메시지 보냄
				if (_gaugeBoss.Value == 1)
				{
					_gaugeBossEff.StopAnim();
					SendResult();
				}
			}
		}
		// 공격 경고(7 경고)
		else if (curBossWifeBomb == BOSSWIFE_ATTACK_GAUGE - 1)
		{
			// The warning is skipped in the cycles where the gift item is held and _giftTime is
			// still false, since those cycles end in a gift. It is also skipped while the charm
			// effect is playing.
			bool showWarning = true;
			if (StageControl.instance.hasSupriseGiftItem)
			{
				if (!_giftTime)
				{
					showWarning = false;
				}
			}

			if (isShowingSexyBoss)
			{
				showWarning = false;
			}

			if (showWarning == true)
			{
				Speaker.instance.Play(SoundTags.BossWifeWarning);
				// 경고 레이블 보여주기
				_warningLabel.Hide(false);
				_warningLabel.animation.Play();

				// 번개 보여주기
				_thunderbolt.Hide(false);
				_thunderbolt.PlayAnim(0);
				_thunderbolt.SetAnimCompleteDelegate(delegate(SpriteBase s)
				{
					_thunderbolt.Hide(true);
				});
			}
		}
		// 보스이쁜이 애니 1, true(6 공격 대기)
		else if (curBossWifeBomb == BOSSWIFE_ATTACK_GAUGE - 2)
		{
			// Set in every cycle. AttackFire clears it when the egg lands, and StopGauge clears it
			// as well.
			isWarningAttack = true;

			// Uses the same gift condition as the warning, so the boss's brace animation 3 comes
			// only before a real attack.
			if(!StageControl.instance.hasSupriseGiftItem || (StageControl.instance.hasSupriseGiftItem && _giftTime))
			{
				if(isShowingSexyBoss == false)
					_boss.PlayAnim(3);
			}			
		}

		SetGaugeEff(true);
	}

	/// <summary>
	/// Attack sequence. The wife punches in scale and throws the egg, which flies for 0.3 s after a
	/// 0.2 s delay. When it lands, the attack phase begins and the jelly spreads. After 1.8 s the
	/// boss and the board paint are restored.
	/// </summary>
	IEnumerator AttackFire(int nAttactCnt)
	{
		// 공격 목소리
		Speaker.instance.Play(SoundTags.BossWifeAttack);

		// A defeated wife does not attack, although the attack voice has already played.
		if (_bossWife.CurAnimIndex == 3)
			yield break;
		_bossWife.PlayAnim(2);
		AnimateScale.Do(_bossWife.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(1.2f, 1.2f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Punch), 0,
			0, null, (punched) =>
			{
				AnimateScale.Do(_bossWife.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(1, 1), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Punch), 0,
				0.2f);
			});
		AnimatePosition.Do(_egg.gameObject, EZAnimation.ANIM_MODE.FromTo,
				new Vector3(419, 195, -10f), new Vector3(198f, 195f, -10f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 0.3f, 0.2f, 
			delegate(EZAnimation pre)
			{
				_egg.Hide(false);
			}, 
			delegate(EZAnimation anim)
			{
				// isAttack stays true from the landing until the 1.8 s wait ends.
				isAttack = true;
				isWarningAttack = false;

				if (_bossWife.CurAnimIndex != 3)
					_bossWife.PlayAnim(0);

				_boss.transform.localScale = new Vector3(1.2f, 1.2f);
				_boss.PlayAnim(2);

				_egg.Hide(true);

				// 보스와 이쁜이가 협동해서 게임판에 젤리 퍼뜨림
				StartCoroutine("SpreadJelly");
			});

		yield return new WaitForSeconds(1.8f);
		_boss.transform.localScale = new Vector3(1f, 1f);
		_boss.PlayAnim(0);
	
		// The paint sprites are moved back under this object after SpreadJelly placed them under
		// the stage.
		_boardPaint[0].transform.gameObject.transform.parent = gameObject.transform;
		_boardPaint[0].Hide(true);

		_boardPaint[1].transform.gameObject.transform.parent = gameObject.transform;
		_boardPaint[1].Hide(true);

		isAttack = false;
		yield return null;
	}	

	// 젤리 구멍 채우기
	IEnumerator SpreadJelly()
	{
		yield return null;

		// Each paint layer is put under the stage object so it covers the board. The second layer
		// follows 0.3 s later with a weaker shake.
		_boardPaint[0].transform.gameObject.transform.parent = Stage.instance.gameObject.transform;
		_boardPaint[0].Hide(false);
		StartCoroutine(_Vibrate(-7));
			
		yield return new WaitForSeconds(0.3f);

		_boardPaint[1].transform.gameObject.transform.parent = Stage.instance.gameObject.transform;
		_boardPaint[1].Hide(false);
		StopCoroutine("_Vibrate");
		StartCoroutine(_Vibrate(-3));
		yield return null;
	}
	
	/// <summary>
	/// Restarts the ticks and sets both characters to idle. It does not cancel a running schedule
	/// or reset the fever state as StartGauge does.
	/// </summary>
	public void ResumeGauge()
	{
		// 게이지 감소
		InvokeRepeating("DecreaseGauge", 1, 1);

		// 보스이쁜이 평상시
		_boss.PlayAnim(0);
		_bossWife.PlayAnim(0);
	}
	/// <summary>
	/// Stops the named coroutines before the guard, so every call does that. Only the first call
	/// disables input and the timer, stops the ticks and forwards the result to the scoreboard.
	/// </summary>
	void SendResult()
	{
		// 보스 젤리 구멍 빠지는 코루틴 중지
		StopCoroutine("SpreadJelly");
		StopCoroutine("AttackFire");

		if (_sendResult)
			return;

		_sendResult = true;
		Stage.instance.inputEnabled = false;
		StageControl.instance.updatingTimer = false;
		StopGauge();

		// 이쁜이 게이지가 0이면 이쁜이 패배 애니
		if (_gaugeBossWife.Value == 0)
		{
			// Only an empty wife bar plays her defeat animation 3; a full boss bar leaves the
			// animations as they are.
			_boss.PlayAnim(0);
			_bossWife.PlayAnim(3);
		}

        Scoreboard.instance.ResetFeverState();
        Scoreboard.instance.SendResult();
	}

	public void StopAnimation()
	{ 
		_boss.PauseAnim();
		_bossWife.PauseAnim();
	}

	/// <summary>
	/// Shakes the stage sideways for about 0.3 s. The offset flips sign every 1/30 s, e.g. -7, +7,
	/// -7, around nine steps, and then the saved position comes back.
	/// </summary>
	IEnumerator _Vibrate(float posVib)
	{
		yield return null;
		
		GameObject stage = Stage.instance.gameObject;
		// The local position is fixed first, so the world position saved next is where the shake
		// returns.
		stage.transform.localPosition = new Vector3(-315, 219f);
		Vector3 p = stage.transform.position;
		var started = Time.time;
		while (Time.time - started < 0.3f)
		{
			stage.transform.position = new Vector3(p.x + posVib, p.y, p.z);
			posVib = -posVib;
			yield return new WaitForSeconds(0.03333f);
		}
		stage.transform.position = p;
	}

	// 서프라이즈 선물
	public void SetGift(int gift)
	{
		// Stored for the next gift; _surpriseGift uses it as an animation index.
		_gift = gift;
	}

	public void Revival()
	{ 
		Speaker.instance.Play(SoundTags.Revival);
		// 리바이벌 go 애니
		_revivalGo.Hide(false);
		_revivalGo.animation.Play();

		// Once the go animation finishes, it clears the result guard, enables input and the timer,
		// and restarts the ticks. The boss gauge drops to half: BOSS_HP 700 gives 350, and 0.5 on
		// the bar. The division is an integer one, so an odd HP rounds down.
		StartCoroutine(Stage.TrackPlaying(_revivalGo.animation, () =>
		                                  {
			// 부활한다고 하면 초기화
			_revivalGo.Hide(true);
			_sendResult = false;
			Stage.instance.inputEnabled = true;
			StageControl.instance.updatingTimer = true;
			StartGauge();
			// 보스 게이지 50% 되돌림
			_curBossGauge = BOSS_HP / 2;
			_gaugeBoss.Value = (float)_curBossGauge / (float)BOSS_HP;
			_bossWife.PlayAnim(0);
			SetGaugeEff(true);
		}));
	}

	public void SetTutorial(bool bTutorial)
	{
		// Adds to the current depths rather than setting them, so a true call and a false call
		// cancel out. Two calls with the same value move the bars by 100.
		float newzPos = bTutorial ? -50f : 50f;
		Vector3 fpos = _feverGauge.transform.localPosition;
		fpos.z += newzPos;
		_feverGauge.transform.localPosition = fpos;
		fpos = _gaugeBoss.transform.localPosition;
		fpos.z += newzPos;
		_gaugeBoss.transform.localPosition = fpos;
		fpos = _gaugeBossWife.transform.localPosition;
		fpos.z += newzPos;
		_gaugeBossWife.transform.localPosition = fpos;

		fpos = _versus.transform.localPosition;
		fpos.z += newzPos;
		_versus.transform.localPosition = fpos;
	}

	/// <summary>
	/// Coroutine for the intro. The two portraits slide in from opposite sides over 0.3 s, the VS
	/// text plays after 0.9 s, and the overlay closes 1.5 s later, about 2.4 s after the first
	/// frame. ended is called without a null check.
	/// </summary>
	public IEnumerator ShowBossVSBosswife(System.Action ended)
	{
		yield return null;
		_versusEff.SetActive(true);
		_versusEff.transform.localPosition = new Vector3(320, -45f, -300f);
		_versusAni.Hide(true);
		_versusAni.animation.Stop();
		// 보스
		AnimatePosition.Do(_versusBoss.gameObject, EZAnimation.ANIM_MODE.FromTo, new Vector3(1000, -294, -1f), new Vector3(0, -294, -1f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.EaseInCubic), 0.3f, 0, null, null);
		AnimatePosition.Do(_versusBosswife.gameObject, EZAnimation.ANIM_MODE.FromTo, new Vector3(-1000, 78f, -1f), new Vector3(0, 78f, -1f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.EaseInCubic), 0.3f, 0, null, null);
		Speaker.instance.Play(SoundTags.BossWife_VS);

		yield return new WaitForSeconds(0.9f);

		// VS
		_versusAni.Hide(false);
		_versusAni.animation.Play();
		yield return new WaitForSeconds(1.5f);
		_versusEff.SetActive(false);
		ended();
	}

	/// <summary>
	/// Charm effect. isShowingSexyBoss is true for its whole run and suppresses the warning and the
	/// wind-up. After the heart animation the wife takes SEXYBOSS_ATTACK damage, e.g. 400 of 1000
	/// lowers her bar by 0.4. After the shake both characters return home and an empty bar sends
	/// the result.
	/// </summary>
	public void ShowSexyBossEff()
	{
		isShowingSexyBoss = true;
		_boss.transform.localPosition = new Vector3(-30, 51, -15f);
		_boss.PlayAnim(5);
		_bossWife.transform.localPosition = new Vector3(640, 51, -15f);
		_bossWife.PlayAnim(5);

		_sexybossFlower.SetActive(true);
		_sexybossHeart.Hide(false);
		_sexybossHeart.transform.localPosition = new Vector3(145f, 145f, -20f);
		_sexybossHeart.animation.Play();
		_sexybossHeartEff.emit = true;
		StartCoroutine(Stage.TrackPlaying(_sexybossHeart.animation, () =>
		{
			_sexybossHeart.animation.Stop();
			_sexybossHeart.Hide(true);
			_sexybossHeartEff.emit = false;

			_sexybossHeartAni.Hide(false);
			_sexybossHeartAni.animation.Play();

			// Damage is skipped once a result has been sent, but the second heart animation still
			// plays and clears the flag at its end.
			if (!_sendResult)
			{
				_curBossWifeGauge = Mathf.Clamp(_curBossWifeGauge + SEXYBOSS_ATTACK, 0, BOSSWIFE_HP);
				_gaugeBossWife.Value = (float)(BOSSWIFE_HP - _curBossWifeGauge) / (float)BOSSWIFE_HP;
				SetGaugeEff(false);
				Shake.Do(_bossWife.gameObject, new Vector3(15, 0f), 4f, 0.3f, 0.3f, null,
				(s) =>
				{
					_boss.transform.localPosition = new Vector3(15, 51, -15f);
					_boss.PlayAnim(0);
					_bossWife.transform.localPosition = new Vector3(625, 51, -15f);
					_bossWife.PlayAnim(0);
					if (_gaugeBossWife.Value == 0)
					{
						_gaugeBossWifeEff.StopAnim();
						SendResult();
					}
				});
			}
			StartCoroutine(Stage.TrackPlaying(_sexybossHeartAni.animation, () =>
			{
				_sexybossFlower.SetActive(false);
				_sexybossHeartAni.animation.Stop();
				_sexybossHeartAni.Hide(true);
				isShowingSexyBoss = false;
			}));
		}));
	}

	/// <summary>
	/// Sets the wife bar directly, moves its sparkle, and ends the round when the value is 0.
	/// </summary>
	void UpdateGauge(float newValue)
	{
		_gaugeBossWife.Value = newValue;
		SetGaugeEff(false);
		if (_gaugeBossWife.Value == 0)
		{
			_gaugeBossWifeEff.StopAnim();
			SendResult();
		}
	}
}
