/*
 * Shows an event message popup parented under the lobby's main board and handles its OK button.
 * ShowEventInfo stores the URL, event ID and an optional completion callback. OnOKButtonClicked
 * then uses them: it opens the URL and relays the user number and event ID to the lobby, runs the
 * callback once, and destroys the popup.
 */
using UnityEngine;
using System;

public class EventPopup : MonoBehaviour
{
	public SpriteText[] _message;
	public PackedSprite _character;

	private string _strUrl = string.Empty;
	private string _strEventID = string.Empty;
	private bool _bShowResult = false;

	private Action _completed = null;

	public bool bShowResult
	{
		get
		{
			return _bShowResult;
		}

		set
		{
			_bShowResult  = value;
		}
	}

	public void OnDestroy()
	{
		_message = null;
		_character = null;

		_strUrl = null;
		_strEventID = null;

		_completed = null;
	}

	public void ShowEventInfo(string strEventID, string strURL, string msg, int nIndex)
	{
		gameObject.transform.parent = LobbyControl.instance._mainBoard;

		// Each index moves the popup 5 units along z, so stacked popups get distinct depths;
		// nIndex 2 gives z = -90 + 10 = -80.
		gameObject.transform.localPosition = new Vector3(-3, -35, -90 + (nIndex * 5));		
		
		if(msg != null)
		{
			foreach (SpriteText text in _message)
			{
				text.Text = msg;
			}
		}

		_strUrl = strURL;
		_strEventID = strEventID;

		// The callback is cleared first so that only the "EVENT_RELEASE_V130" event sets one.
		_completed = null;

		if(_strEventID == "EVENT_RELEASE_V130")
		{
			_completed = LobbyControl.instance.OnMiniBeanButtonClicked;
			_character.PlayAnim(1);
		}
		else
		{
			_character.PlayAnim(0);
		}

		Logger.Log("ShowEventInfo Message = " + msg);
	}

	void ClosePopup()
	{
		Speaker.instance.Play(SoundTags.PopupClose);
		Transform[] trans = gameObject.GetComponentsInChildren<Transform>(true);
		foreach (Transform t in trans)
		{
			GameObject.Destroy(t.gameObject);
		}		
		GameObject.Destroy(this.gameObject);
		
		Resources.UnloadUnusedAssets();
	}
	
	void OnOKButtonClicked()
	{
		// With an empty URL, both the web launch and the lobby relay are skipped.
		if(_strUrl != string.Empty)
		{
			Caramel.instance.controller.LaunchWeb("EVENT", _strUrl);

			Logger.LogWarning("send XXP_LINEDASH_AchivementRewardToS");
			CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_LINEDASH_AchivementRewardToS), "userNo", (long)Caramel.instance.user._number, "strEventID", _strEventID  ));
		}

		if(_completed != null)
		{
			_completed();
			// Clearing the callback after calling it means it runs at most once for each
			// ShowEventInfo.
			_completed = null;
		}
			
		ClosePopup();
	}
}
