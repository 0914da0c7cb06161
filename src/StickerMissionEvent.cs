/*
 * Builds and drives the sticker mission event panel from a server message. SetMissionEvent must
 * run first. It fills the scroll list with one item per mission, shows either the event period or
 * a finished label, and enables the ruby and stamp buttons according to completion. It also stores
 * a flag set in _state. The click handlers read _state to choose between sign-in, a download
 * request and a notice dialog. Closing destroys the whole hierarchy and returns the lobby to its
 * main state.
 */
using System;
using UnityEngine;

public class StickerMissionEvent : MonoBehaviour {
	/// <summary>
	/// Flag set: the low two bits say whether the event is open or finished, and bit 2 marks all
	/// missions done. Bits 8 to 15 together mark not all done, so each flag is tested with a
	/// nonzero bitwise AND.
	/// </summary>
	public enum Missionstate {
		None = 0,
		OnGoingEvent = 1,
		FinishEvent = 2,

		MissionComplete = 1 << 2,
		MissionInComplete = 1 << 8 | 1 << 9 | 1 << 10 | 1 << 11 | 1 << 12 | 1 << 13 | 1 << 14 | 1 << 15
	}

	public UIButton _btnRuby;
	public UIButton _btnStamp;

	public GlobalText _period;

	public MissionListItem _listItem;
	public UIScrollList _list;

	public GameObject _finishEventLabel;
    public GameObject _periodObj;

	/// <summary>
	/// Index 0 is shown when the matching button is enabled and index 1 when it is disabled, so
	/// each array needs at least two entries.
	/// </summary>
	public GlobalSprite[] _btnRubyLabel;
	public GlobalSprite[] _btnStampLabel;

	[HideInInspector]
	public Missionstate _state = Missionstate.None;

	void Start() {
        // The period text sits at x 70 for Japanese and at x 119 for every other language.
        if(LPUIManager.language == SystemLanguage.Japanese)
            _period.gameObject.transform.localPosition = new Vector3(70, 0, -1);
        else
            _period.gameObject.transform.localPosition = new Vector3(119, 0, -1);
    }

	void OnDestroy() {
		_btnRuby = null;
		_btnStamp = null;
		_period = null;
		_listItem = null;
		_list = null;
		_finishEventLabel = null;
        _periodObj = null;
	}

	public void Destroy() {
		// The search includes inactive objects and this object itself, so the whole panel is
		// removed. Unity performs the destruction later in the frame, and OnDestroy then clears
		// the fields.
		Transform[] ts = gameObject.GetComponentsInChildren<Transform>(true);
		foreach(Transform t in ts) {
			UnityEngine.Object.Destroy(t.gameObject);
		}
	}

	public void SetMissionEvent(XXP_LINEDASH_V2_StickerMissionToC msg) {
		gameObject.SetActive(true);
		// Resetting before OR-ing keeps flags from an earlier message out. For example, an open
		// event with missions left becomes OnGoingEvent plus the MissionInComplete bits.
		_state = Missionstate.None;
		_state |= msg.isOpen ? Missionstate.OnGoingEvent : Missionstate.FinishEvent;
		_state |= (msg.isAllCompleted ? Missionstate.MissionComplete : Missionstate.MissionInComplete);

		int n = 0;
		foreach(XXP_LINEDASH_V2_StickerMission mission in msg.missionList) {
			MissionListItem item = _list.CreateItem(_listItem.gameObject) as MissionListItem;
			item.gameObject.SetActive(true);
			item.SetMissionInfo(item.Index, mission);

			// n counts completed missions; it decides the buttons only when the message does not
			// report all completed.
			if(mission.isCompleted)
				n++;
		}

        Logger.Log("mission nCompleteCnt = " + n + " isAllCompleted = " + msg.isAllCompleted + "isOpen = " + msg.isOpen);

		if(msg.isOpen) {
			// Months and days are zero padded to two digits, so March 5 gives 03 and 05.
			_period.Text = string.Format(desc.MissionEventPeriod, msg.startMonth.ToString("D2"), msg.startDay.ToString("D2"), msg.endMonth.ToString("D2"), msg.endDay.ToString("D2"));
			_periodObj.SetActive(true);
			_finishEventLabel.SetActive(false);
		} else {
            _periodObj.SetActive(false);
			_finishEventLabel.SetActive(true);
		}

		if(msg.isAllCompleted) {
			_btnRuby.SetControlState(UIButton.CONTROL_STATE.NORMAL);
			_btnRubyLabel[0].Hide(false);
			_btnRubyLabel[1].Hide(true);

			_btnStamp.SetControlState(UIButton.CONTROL_STATE.NORMAL);
			_btnStampLabel[0].Hide(false);
			_btnStampLabel[1].Hide(true);
		} else {
			// With at least four missions done but not all, only the ruby button opens. For
			// example, 4 of 5 completed enables ruby and leaves the stamp button disabled.
			if(n >= 4) {
				_btnRuby.SetControlState(UIButton.CONTROL_STATE.NORMAL);
				_btnRubyLabel[0].Hide(false);
				_btnRubyLabel[1].Hide(true);
				_btnStamp.SetControlState(UIButton.CONTROL_STATE.DISABLED);
				_btnStampLabel[0].Hide(true);
				_btnStampLabel[1].Hide(false);
			} else {
				_btnRuby.SetControlState(UIButton.CONTROL_STATE.DISABLED);
				_btnRubyLabel[0].Hide(true);
				_btnRubyLabel[1].Hide(false);
				_btnStamp.SetControlState(UIButton.CONTROL_STATE.DISABLED);
				_btnStampLabel[0].Hide(true);
				_btnStampLabel[1].Hide(false);
			}
        }

	}

	void OnStickerDownloadClicked() {
		Speaker.instance.Play(SoundTags.Button);
		// Only the all-completed flag leads to downloading. Without social sign-in, it starts
		// sign-in unless a flavor named Loading.Social already exists. Otherwise it asks the lobby
		// to approve the download for this user.
		if((_state & Missionstate.MissionComplete) != 0) {
			Logger.Log("OnStickerDownloadClicked >> MissionComplete");

			if(!Caramel.instance.SignedinAs(Caramel.SNS.Line)) {
				Flavor flavor = Caramel.instance.GetFlavor("Loading.Social");
				if(flavor == null) {
                    Logger.Log("LaunchSignin");
					Caramel.instance.controller.LaunchSignin(Caramel.SNS.Line);
				}
			} else {
				CaramelBehaviour.LobbyRelay(
					CaramelBehaviour.MakeMessage(
						typeof(XXP_LINEDASH_V2_ApproveStickerDownloadToS),
						new object[] { "userNo", (long)Caramel.instance.user._number }
					)
				);
			}
		} else if((_state & Missionstate.MissionInComplete) != 0) {
			// Unfinished missions get a notice that depends on whether the event is still open or
			// already over.
			if((_state & Missionstate.OnGoingEvent) != 0) {
				CaramelBehaviour.ShowOkayDialog(desc.MissionInComplete, null, null);
			} else if((_state & Missionstate.FinishEvent) != 0) {
				CaramelBehaviour.ShowOkayDialog(desc.MissionEventFinish, null, null);
			}
		}
	}

	void OnCloseButtonClicked() {
		Speaker.instance.Play(SoundTags.Button);
		LobbyControl.instance.SetState(LobbyState.Main);

		Destroy();
		// Assets left without references after the panel is torn down are then unloaded.
		Resources.UnloadUnusedAssets();
	}

	void OnInfoButtonClicked() {
		Speaker.instance.Play(SoundTags.Button);
		Caramel.instance.controller.LaunchWeb(string.Empty, desc.InfoMissionSticker);
    }

    void OnRubyButtonClicked() {
        // Requests the ruby reward for the current user's number; unlike the download handler, it
        // checks no _state flags.
        CaramelBehaviour.LobbyRelay(
            CaramelBehaviour.MakeMessage(
                typeof(XXP_LINEDASH_V2_StickerMissionRewardToS), new object[] { "userNo", (ulong)Caramel.instance.user._number }
            )
        );
    }
}
