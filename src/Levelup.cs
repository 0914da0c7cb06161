using System;
using UnityEngine;

/// <summary>
/// Popup for a level-up after a round, with the level reached and the reward; closing returns it
/// under _popups and hides it. Sharing posts the level-up to the timeline, and the server's answer
/// closes the popup (LobbyControl.OnShareLevelUp).
/// </summary>
public class Levelup : PackedSprite
{
	public SpriteText _level;
	public SpriteText _reward;
	public Transform _popups;

	private XXP_LINEDASH_V4_SinglePlayLvUpResultToC _info;

	public XXP_LINEDASH_V4_SinglePlayLvUpResultToC info
	{
		get { return _info; }
		set
		{
			_info = value;
			_level.Text = _info.lv.ToString();
			_reward.Text = "X" + _info.lvUpRewardAmount.ToString("N0");
		}
	}

	public Action closed { get; set; }

	public void OnCloseButtonClicked()
	{
		Speaker.instance.Play(SoundTags.PopupClose);
		_info = null;
		// The callback is cleared after one call so a reused popup does not fire an old handler.
		if (closed != null)
		{
			closed();
		}
		closed = null;
		this.transform.parent = _popups;
		gameObject.SetActive(false);
	}

	void OnShareButtonClicked()
	{
		if (LobbyControl.instance.CheckLineLogin())
		{
			CaramelBehaviour.ShowOkayDialog(desc.ShareLevelUp, OnRequestLevelUp, null);
		}
		else
		{
			CaramelBehaviour.ShowOkayDialog(desc.PlzLineLogin);
		}
	}

	void OnRequestLevelUp()
	{
		CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_LINEDASH_ShareTimeLineLevelUpToS),
			"userNo", (long)Caramel.instance.user._number,
			"fromDevice", LobbyControl.instance.GetOsInfo(),
			"region", CaramelController.CaramelString(null, new long[] { 6L })));
	}
}
