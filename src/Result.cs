/*
 * Drives the end-of-play result screen and the chain of report popups that follows it. SetInfo
 * fills the score and reward counters from the server result, and SetDancer and AdjustButtons pick
 * the character animation and the button layout from the game mode, lobby level and whether a
 * restart is allowed. The other SetInfo overloads store new-record, level-up and ranking-up data
 * on their popups, and OnCloseButtonClicked queues in _lstResult only the popups that received
 * data, showing the first at once. Each popup's closed callback calls CloseAllReports, which drops
 * the front entry and shows the next. When the queue empties, it restores the camera mask and
 * deferred event popups and returns the lobby to Main.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XDR;

public class Result : CaramelBehaviour
{
	public Counter _totalScore;

	public SpriteText _myScore;

	public SpriteText _levelBonus;

	public Counter _bestScore;

	public Counter _starCount;

	public Counter _coinCount;

	public PackedSprite _coinAnimaition;

	public UIButton _restartButton;

	public UIButton _closeButton;

	public GameObject _rankingList;

	public Levelup _levelup;

	public NewRecord _newRecord;

	public RankingUp _rankingup;

	public Transform _expStar;

	public ParticleEmitter _expStarEmitter;

	public Transform _main;

	public Transform _popups;

	public PackedSprite _moon;

	public PackedSprite _gm;

	public PackedSprite _love;

	public Counter _maxCombo;

	public PackedSprite _coinAni;

	public UIButton _bossWifeFull;

	public UIButton _bossWifeNormal;

	public SpriteText[] _bossWifeCount;

	public UIButton _bossCloseButton;

	public UIButton _bossRestartButton;

	public PackedSprite _bossIcon;

	public Counter _bossCount;

	public GameObject _bosswifeGuidePopup;

	public Counter _beanScore;

	/// <summary>
	/// Queue of report objects waiting to be shown; the front entry is the one on screen, and
	/// CloseAllReports always removes the front first.
	/// </summary>
	private LinkedList<GameObject> _lstResult = new LinkedList<GameObject>();

	public Result()
	{
	}

	public void Start()
	{
	}

	private void OnEnable()
	{
		// Runs on every activation so the character and button set match the current stage mode
		// each time the screen reappears.
		this.SetDancer();
	}

	private void SetDancer()
	{
		// Nothing is changed when there is no lobby instance; the stage check also guards against
		// a missing stage.
		if (LobbyControl.instance != null)
		{
			this.HideCharacterAnimations();
			if (Stage.instance != null)
			{
				// The moon character is the fallback for every mode other than Boss and Love.
				PackedSprite packedSprite = this._moon;
				if (Stage.instance.gameMode == Stage.GameMode.Boss)
				{
					packedSprite = this._gm;
				}
				else if (Stage.instance.gameMode == Stage.GameMode.Love)
				{
					packedSprite = this._love;
				}
				packedSprite.Hide(false);
				packedSprite.PlayAnim(0);
				// Exactly one button pair ends up active: the normal pair when IsShowNormalButton
				// is true, the boss pair otherwise.
				this._bossCloseButton.gameObject.SetActive(!this.IsShowNormalButton());
				this._bossRestartButton.gameObject.SetActive(!this.IsShowNormalButton());
				this._closeButton.gameObject.SetActive(this.IsShowNormalButton());
				this._restartButton.gameObject.SetActive(this.IsShowNormalButton());
			}
		}
	}

	public Transform mainBoard
	{
		get
		{
			return LobbyControl.instance._mainBoard;
		}
	}

	public void SetInfo(XXP_LINEDASH_V5_SinglePlayResultToC info)
	{
		Logger.Log(string.Concat(new object[]
		{
			"info.rewardCoin = ",
			info.rewardCoin,
			" info.fairyScore =",
			info.fairyScore
		}));
		base.transform.parent = this.mainBoard;
		base.transform.position = new Vector3(315f, -527f, 180f);
		this._bestScore.Text = info.bestScore.ToString("N0");
		// The level bonus rate keeps one decimal, so bonusScore 500 with rate 2.5 reads
		// "500(+2.5%)".
		this._levelBonus.Text = string.Format("{0:N0}(+{1:F1}%)", info.bonusScore, info.bonusScoreRate);
		Logger.Log("info.bonusScoreRate = " + info.bonusScoreRate);
		// Event score and exp bonuses are shown as percentages, while the coin bonus is shown as a
		// multiplier, e.g. 300 coins with rate 2 reads "300(X2)".
		if (info.eventBonusScoreRate > 0u)
		{
			this._myScore.Text = string.Format("{0:N0}(+{1}%)", info.score, info.eventBonusScoreRate);
		}
		else
		{
			this._myScore.Text = info.score.ToString("N0");
		}
		if (info.eventBonusExpRate > 0u)
		{
			this._starCount.Text = string.Format("{0:N0}(+{1}%)", info.rewardExp, info.eventBonusExpRate);
		}
		else
		{
			this._starCount.Text = info.rewardExp.ToString("N0");
		}
		if (info.eventBonusCoinRate > 0u)
		{
			this._coinCount.Text = string.Format("{0:N0}(X{1})", info.rewardCoin, info.eventBonusCoinRate);
		}
		else
		{
			this._coinCount.Text = info.rewardCoin.ToString("N0");
		}
		this._beanScore.Text = info.fairyScore.ToString("N0");
		// The combo count comes from the local Scoreboard, not from the server message.
		this._maxCombo.Text = Scoreboard.instance.maxCombo.ToString() + "combo";
		// The total adds the three parts, e.g. 1000 + 200 + 50 shows as 1,250.
		this._totalScore.Text = (info.score + info.bonusScore + info.fairyScore).ToString("N0");
		this.HideCharacterAnimations();
		this.SetDancer();
		// Must follow SetDancer because it overrides the button activation SetDancer just made.
		this.AdjustButtons(info.doRestart);
	}

	/// <summary>
	/// Call after SetInfo, because AdjustButtons hides these labels and icons again. The progress
	/// text reads like "7/10" on every label, and the full button appears only on exact equality,
	/// so a count above the goal still shows the normal button.
	/// </summary>
	public void SetBonusStageEnableInfo(XXP_LINEDASH_V3_BonusStageEnableInfoToC msg)
	{
		Logger.Log(string.Concat(new object[]
		{
			"SetBonusStageEnableInfo : msg.achivePlayCount = ",
			msg.achiveRemoveBlocks,
			" goalPlayCount = ",
			msg.goalRemoveBlocks
		}));
		string text = msg.achiveRemoveBlocks.ToString() + "/" + msg.goalRemoveBlocks.ToString();
		foreach (SpriteText spriteText in this._bossWifeCount)
		{
			spriteText.Text = text;
			spriteText.Hide(false);
		}
		if (msg.achiveRemoveBlocks == msg.goalRemoveBlocks)
		{
			this._bossWifeFull.Hide(false);
			this._bossWifeNormal.Hide(true);
		}
		else
		{
			this._bossWifeFull.Hide(true);
			this._bossWifeNormal.Hide(false);
		}
		// The boss icon and cleared-block count appear only in Boss mode.
		if (Stage.instance.gameMode == Stage.GameMode.Boss)
		{
			this._bossIcon.Hide(false);
			this._bossCount.Text = Scoreboard.instance.directionClearBlockCnt.ToString();
			this._bossCount.Hide(false);
		}
	}

	private void HideCharacterAnimations()
	{
		this._moon.StopAnim();
		this._moon.Hide(true);
		this._gm.StopAnim();
		this._gm.Hide(true);
		this._love.StopAnim();
		this._love.Hide(true);
	}

	public void ShowRewardEff()
	{
		this._coinAni.PlayAnim(0);
		this.ShowExpStar();
	}

	public void ShowExpStar()
	{
		this._expStar.animation.Play();
		this._expStarEmitter.animation.Play();
	}

	/// <summary>
	/// Hides all boss-bonus widgets, then lays out the buttons. In the boss layout the restart
	/// button is active only when a restart is allowed: with restart the boss close button moves to
	/// x -174 beside it. Without restart it is swapped for the normal close button, centred at x 0.
	/// </summary>
	private void AdjustButtons(bool restart)
	{
		Logger.Log("AdjustButtons");
		foreach (SpriteText spriteText in this._bossWifeCount)
		{
			spriteText.Hide(true);
		}
		this._bossWifeFull.Hide(true);
		this._bossWifeNormal.Hide(true);
		this._bossIcon.Hide(true);
		this._bossCount.Hide(true);
		if (!this.IsShowNormalButton())
		{
			this._bossRestartButton.gameObject.SetActive(restart);
			if (restart)
			{
				Vector3 localPosition = this._bossCloseButton.transform.localPosition;
				localPosition.x = -174f;
				this._bossCloseButton.transform.localPosition = localPosition;
			}
			else
			{
				this._bossCloseButton.gameObject.SetActive(false);
				this._closeButton.gameObject.SetActive(true);
				Vector3 localPosition2 = this._closeButton.transform.localPosition;
				localPosition2.x = 0f;
				this._closeButton.transform.localPosition = localPosition2;
			}
		}
		else
		{
			// In the normal layout, restart and its "label" child are hidden together, and close
			// sits at x -128 next to restart or at x 0 alone.
			this._restartButton.Hide(!restart);
			this._restartButton.transform.FindChild("label").GetComponent<GlobalSprite>().Hide(!restart);
			Vector3 localPosition3 = this._closeButton.transform.localPosition;
			localPosition3.x = ((!restart) ? 0f : -128f);
			this._closeButton.transform.localPosition = localPosition3;
		}
	}

	/// <summary>
	/// E.g. lobby level 2 in Boss mode gives normal buttons, while level 5 in Boss mode gives the
	/// boss buttons.
	/// </summary>
	private bool IsShowNormalButton()
	{
		return LobbyControl.instance.level < 3 || Stage.instance.gameMode == Stage.GameMode.Love;
	}

	/// <summary>
	/// OnCloseButtonClicked queues a popup only when its info is non-null, so these must be called
	/// before the close button is pressed.
	/// </summary>
	public void SetInfo(XXP_LINEDASH_V4_SinglePlayLvUpResultToC info)
	{
		this._levelup.info = info;
	}

	public void SetInfo(XXP_LINEDASH_SinglePlayNewRecordResultToC info)
	{
		this._newRecord.info = info;
	}

	public void SetInfo(XXP_LINEDASH_SinglePlayRankingResultToC info)
	{
		this._rankingup.info = info;
	}

	public void ClearAllReports()
	{
		Logger.LogWarning("ClearAllReports _lstResult.Count = " + this._lstResult.Count);
		// The parent check tells whether the result screen is still showing; if so, its effects
		// are stopped and it is hidden as on close.
		if (base.transform.parent == this.mainBoard)
		{
			Logger.LogWarning("ClosePopup");
			this._expStar.animation.Stop();
			this._expStarEmitter.animation.Stop();
			this._expStarEmitter.emit = false;
			this._expStarEmitter.ClearParticles();
			this._rankingList.transform.parent = this.mainBoard;
			if (this._lstResult.Count == 0)
			{
				// Queuing itself and closing it leaves an empty queue, so CloseAllReports runs its
				// final restore branch.
				this._lstResult.AddLast(base.gameObject);
				this.CloseAllReports();
			}
			base.transform.parent = this._popups;
			this.HideCharacterAnimations();
			base.gameObject.SetActive(false);
			this._coinAni.StopAnim();
		}
		// Each pass removes the front report and briefly activates the next, until the last
		// removal runs the restore branch.
		while (this._lstResult.Count > 0)
		{
			this.CloseAllReports();
		}
	}

	/// <summary>
	/// Needs a non-empty queue, since First is null on an empty LinkedList and reading its Value
	/// throws.
	/// </summary>
	public void CloseAllReports()
	{
		this.HideCharacterAnimations();
		Logger.LogWarning("CloseAllReports");
		Logger.Log("_lstResult.Count = " + this._lstResult.Count);
		GameObject report = this._lstResult.First.Value;
		report.SetActive(false);
		this._lstResult.RemoveFirst();
		if (this._lstResult.Count == 0)
		{
			UIScrollList component = this._rankingList.GetComponent<UIScrollList>();
			if (component)
			{
				component.ClearList(true);
			}
			// The layer bit is 1 shifted by the layer index, e.g. layer 8 gives 256.
			int mask = 1 << LayerMask.NameToLayer("Result");
			CaramelBehaviour.SetMask(LobbyControl.instance.cullingMask, mask);
			// The event popups that came while the result showed wait under the main board.
			foreach (EventPopup popup in LobbyControl.instance._mainBoard.GetComponentsInChildren<EventPopup>(true))
			{
				// The flag is cleared so each deferred popup is shown only once.
				if (popup.bShowResult)
				{
					popup.bShowResult = false;
					popup.gameObject.SetActive(true);
				}
			}
			// The state switch and the friend-ranking request from offset 0 happen only when the
			// lobby is not already in Main.
			if (LobbyControl.instance.state != LobbyState.Main)
			{
				LobbyControl.instance.SetState(LobbyState.Main);
				CaramelBehaviour.LobbyRelay(new IMessage[]
				{
					CaramelBehaviour.MakeMessage(typeof(XXP_LINEDASH_V6_FriendRankingToS), new object[]
					{
						"userNo",
						(long)CaramelBehaviour.caramel.user._number,
						"rankingOffset",
						0u
					})
				});
			}
		}
		else
		{
			int mask2 = 1 << LayerMask.NameToLayer("Result");
			// Same mask call as when OnCloseButtonClicked opens the first report.
			CaramelBehaviour.SetMask(mask2, ~mask2);
			GameObject nextResult = this._lstResult.First.Value;
			nextResult.transform.parent = this._main;
			nextResult.transform.localPosition = new Vector3(320f, -480f, -50f);
			nextResult.SetActive(true);
			Logger.Log("nextResult.naem = " + nextResult.name);
			// The sound is chosen by object name; names other than these two play nothing here.
			if (nextResult.name == "RankingUp")
			{
				Speaker.instance.Play(SoundTags.RankUp);
			}
			else if (nextResult.name == "Levelup")
			{
				Speaker.instance.Play(SoundTags.Levelup);
			}
		}
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Reports are checked in a fixed order: new record, level up, ranking up. The first with info
	/// is shown at once, and later ones are only appended. E.g. with a new record and a ranking up,
	/// NewRecord shows now, and its close makes CloseAllReports show RankingUp. With no reports,
	/// the screen queues itself so cleanup runs immediately.
	/// </summary>
	public void OnCloseButtonClicked()
	{
		this._expStarEmitter.emit = false;
		this._expStarEmitter.ClearParticles();
		this._rankingList.transform.parent = this.mainBoard;
		LobbyControl.instance._mainBoard.gameObject.SetActive(true);
		Speaker.instance.Play(SoundTags.Button);
		if (this._newRecord.info != null)
		{
			this._newRecord.closed = new Action(this.CloseAllReports);
			if (this._lstResult.Count == 0)
			{
				int mask = 1 << LayerMask.NameToLayer("Result");
				CaramelBehaviour.SetMask(mask, ~mask);
				this._newRecord.transform.parent = this._main;
				this._newRecord.transform.localPosition = new Vector3(320f, -480f, -50f);
				this._newRecord.gameObject.SetActive(true);
				Speaker.instance.Play(SoundTags.NewRecord);
			}
			this._lstResult.AddLast(this._newRecord.gameObject);
		}
		if (this._levelup.info != null)
		{
			this._levelup.closed = new Action(this.CloseAllReports);
			if (this._lstResult.Count == 0)
			{
				int mask2 = 1 << LayerMask.NameToLayer("Result");
				CaramelBehaviour.SetMask(mask2, ~mask2);
				this._levelup.transform.parent = this._main;
				this._levelup.transform.localPosition = new Vector3(320f, -480f, -50f);
				this._levelup.gameObject.SetActive(true);
				Speaker.instance.Play(SoundTags.Levelup);
			}
			this._lstResult.AddLast(this._levelup.gameObject);
		}
		if (this._rankingup.info != null)
		{
			this._rankingup.closed = new Action(this.CloseAllReports);
			if (this._lstResult.Count == 0)
			{
				int mask3 = 1 << LayerMask.NameToLayer("Result");
				CaramelBehaviour.SetMask(mask3, ~mask3);
				this._rankingup.transform.parent = this._main;
				// The ranking-up popup sits at z -70, in front of the -50 used for the other
				// reports.
				this._rankingup.transform.localPosition = new Vector3(320f, -480f, -70f);
				this._rankingup.gameObject.SetActive(true);
				Speaker.instance.Play(SoundTags.RankUp);
			}
			this._lstResult.AddLast(this._rankingup.gameObject);
		}
		if (this._lstResult.Count == 0)
		{
			this._lstResult.AddLast(base.gameObject);
			this.CloseAllReports();
		}
		// The result screen itself is always parked under _popups and deactivated, whether or not
		// reports follow.
		base.transform.parent = this._popups;
		this.HideCharacterAnimations();
		base.gameObject.SetActive(false);
		this._coinAni.StopAnim();
	}

	public void OnRestartButtonClicked()
	{
		this._coinAni.StopAnim();
		this.HideCharacterAnimations();
		Speaker.instance.Play(SoundTags.Button);
		// The screen stays up here; OnRestartResponse hides it once the restart is answered.
		StageControl.instance.Restart();
	}

	public void OnRestartResponse(bool withItem)
	{
		// Does nothing if the screen is already inactive.
		if (base.gameObject.activeSelf)
		{
			if (!withItem)
			{
				// Without an item, the ranking list moves to this screen's current parent before
				// the screen leaves it.
				this._rankingList.transform.parent = base.transform.parent;
			}
			base.gameObject.SetActive(false);
			base.transform.parent = this._popups;
		}
	}

	private void OnBossWifeButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Button);
		// The guide is parented under the Main state object, looked up by the enum's integer
		// value, and is returned to the lobby popups on close.
		this._bosswifeGuidePopup.transform.parent = LobbyControl.instance._states[(int)LobbyState.Main].transform;
		this._bosswifeGuidePopup.transform.localPosition = new Vector3(320f, -430f, -80f);
		this._bosswifeGuidePopup.SetActive(true);
	}

	private void OnBossWifeCloseClicked()
	{
		Speaker.instance.Play(SoundTags.Button);
		this._bosswifeGuidePopup.transform.parent = LobbyControl.instance._popups;
		this._bosswifeGuidePopup.SetActive(false);
	}
}
