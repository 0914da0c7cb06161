/*
 * Shows a queue of notices one at a time as a popup in the lobby's main state, with each notice
 * displaying either text or a downloaded image in a scroll list. Show stores the message and hides
 * the popup, and PopNotice then displays the first notice. A notice already seen or dismissed is
 * skipped through OnCloseButtonClicked, which removes it and chains to the next one. PlayerPrefs
 * holds two serialized maps from notice sequence to timestamp: one for once-only notices, pruned
 * after 30 days, and one for always-shown notices dismissed with the toggle, kept while their day
 * of year is today. Closing clears the items, destroys downloaded textures and saves PlayerPrefs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;

using Color = UnityEngine.Color;
using Debug = UnityEngine.Debug;
using GameObject = UnityEngine.GameObject;
using Input = UnityEngine.Input;

using Object = UnityEngine.Object;
using Random = UnityEngine.Random;
using Transform = UnityEngine.Transform;

using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;
using Vector4 = UnityEngine.Vector4;

using Application = UnityEngine.Application;
using PlayerPrefs = UnityEngine.PlayerPrefs;
using Rect = UnityEngine.Rect;

using FieldInfo = System.Reflection.FieldInfo;
using PropertyInfo = System.Reflection.PropertyInfo;
using Texture2D = UnityEngine.Texture2D;
using WWW = UnityEngine.WWW;


public class NoticePopup : Sprite
{
	// Use this for initialization
	public override void Start ()
	{
		base.Start();
	}
	
	public UIButton _inputBlocker;
	public UIStateToggleBtn _exposeCheck;
	public UIScrollList _scrollList;
	public NoticeListItem _noticeItem;
	public UIButton _detailButton;
	public Transform _popups;

	private XXP_LINEDASH_V3_NoticeListToC _info;

	/// <summary>
	/// Resets first, so the popup stays hidden until PopNotice is called.
	/// </summary>
	public void Show(XXP_LINEDASH_V3_NoticeListToC msg){
		Logger.Log("XXP_LINEDASH_V3_NoticeListToC count = " + msg.noticeList.Count);
		ResetPopup();

		_info = msg;
	}

	/// <summary>
	/// False when no message is stored or its list is empty; the first notice in the list is always
	/// the current one.
	/// </summary>
	private bool hasMoreNotices {
		get
		{
			Logger.Log("hasMoreNotices = " + (_info != null ? _info.noticeList.Count : 0));
			return _info != null && _info.noticeList.Count > 0;
		}
	}

	/// <summary>
	/// Downloaded textures, destroyed and cleared in ClosePopup.
	/// </summary>
	public List<Texture2D> _instanceTextures = new List<Texture2D>();

	/// <summary>
	/// Moves the input blocker and the popup back under _popups and deactivates both, so they are
	/// off screen and the list is empty.
	/// </summary>
	public void ResetPopup()
	{
		_info = null;
		_scrollList.ClearList(true);

		_inputBlocker.transform.parent = _popups;
		_inputBlocker.gameObject.SetActive(false);

		this.transform.parent = _popups;
		if(gameObject.activeSelf)
			gameObject.SetActive(false);
	}

	/// <summary>
	/// Pruning drops entries older than 30 days before the write. For example, an entry stored 31
	/// days ago is removed even if it is unrelated to this sequence. The map is written to
	/// PlayerPrefs but only flushed on the next PlayerPrefs.Save.
	/// </summary>
	private void SetOneTimeNotice(long sequence, bool toggled)
	{
		var oneTimeNoticeSequences = LoadNoticeSequences(OneTimeNotice);
		if (oneTimeNoticeSequences.Count > 0)
		{
			var now = DateTime.Now;
			oneTimeNoticeSequences.RemoveIf(kv => (now - kv.Value).TotalDays > 30);
		}

		if(toggled)
			oneTimeNoticeSequences.Add(sequence, DateTime.Now);
		else
			oneTimeNoticeSequences.Remove(sequence);

		var serialized = Formatter.Serialize(oneTimeNoticeSequences);
		PlayerPrefs.SetString(OneTimeNotice, serialized);
	}

	/// <summary>
	/// Keeps only entries stamped on today's day of year, so an entry from yesterday is dropped
	/// before the new state is stored.
	/// </summary>
	private void SetExpiredSequence(long sequence, bool toggled)
	{
		var expiredNoticeSequences = LoadNoticeSequences(ExpiredNotice);
		if (expiredNoticeSequences.Count > 0)
		{
			var now = DateTime.Now;
			expiredNoticeSequences.RemoveIf(kv => now.Date.DayOfYear != kv.Value.Date.DayOfYear);
		}

		if(toggled)
			expiredNoticeSequences.Add(sequence, DateTime.Now);
		else
			expiredNoticeSequences.Remove(sequence);

		var serialized = Formatter.Serialize(expiredNoticeSequences);
		PlayerPrefs.SetString(ExpiredNotice, serialized);
	}

	/// <summary>
	/// Binary layout: an Int32 count, then for each pair an Int64 sequence and an Int64 from
	/// DateTime.ToBinary, in key order.
	/// </summary>
	public class Dictionary : SortedList<long, DateTime>, Formatter.ISerializable
	{
		public void Write(BinaryWriter stream)
		{
			stream.Write(this.Count);
			foreach (var pair in this)
			{
				stream.Write(pair.Key);
				stream.Write(pair.Value.ToBinary());
			}
		}

		/// <summary>
		/// Entries are added to whatever the list already holds, so it is read into a fresh
		/// instance.
		/// </summary>
		public void Read(BinaryReader stream)
		{
			var count = stream.ReadInt32();
			for (var i = 0; i < count; i++)
			{
				var key = stream.ReadInt64();
				var val = DateTime.FromBinary(stream.ReadInt64());
				this.Add(key, val);
			}
		}
	}

	private const string ExpiredNotice = "ExpiredNotice";
	private const string OneTimeNotice = "OneTimeNotice";

	/// <summary>
	/// Never returns null: a missing key, an empty string or a failed deserialization all give an
	/// empty map.
	/// </summary>
	private Dictionary LoadNoticeSequences(string tag)
	{
		var serialized = PlayerPrefs.GetString(tag, string.Empty);
		Dictionary deserailzied = null;
		if (string.IsNullOrEmpty(serialized))
		{
			deserailzied = new Dictionary();
		}
		else
		{
			deserailzied = Formatter.Deserialize<Dictionary>(serialized);
			if (deserailzied == null)
				deserailzied = new Dictionary();
		}
		return deserailzied;
	}

	/// <summary>
	/// The 30-day pruning here only affects this check and is not written back.
	/// </summary>
	public bool IsOneTimeNotice(long sequence)
	{
		var oneTimeNoticeSequences = LoadNoticeSequences(OneTimeNotice);
		if (oneTimeNoticeSequences.Count > 0)
		{
			var now = DateTime.Now;
			oneTimeNoticeSequences.RemoveIf(kv => (now - kv.Value).TotalDays > 30);
		}
		return oneTimeNoticeSequences.ContainsKey(sequence);
	}

	/// <summary>
	/// Stored data is rewritten only when pruning removed something, that is, when the day has
	/// changed since the last entry.
	/// </summary>
	public bool IsExpiredNotice(long sequence)
	{
		var expiredNoticeSequences = LoadNoticeSequences(ExpiredNotice);
		if (expiredNoticeSequences.Count > 0)
		{
			var count = expiredNoticeSequences.Count;
			var now = DateTime.Now;
			expiredNoticeSequences.RemoveIf(kv => now.Date.DayOfYear != kv.Value.Date.DayOfYear);
			if (count != expiredNoticeSequences.Count)
			{
				//day is changed.
				var serialized = Formatter.Serialize(expiredNoticeSequences);
				PlayerPrefs.SetString(ExpiredNotice, serialized);
			}
		}
		return expiredNoticeSequences.ContainsKey(sequence);
	}

	public void PopNotice()
	{
		Logger.Log("PopNotice");
		//create notice item.
		if (!hasMoreNotices)
		{
			Logger.Log("empty notice");
			return;
		}

		// Returning here leaves the notice at the head of the list, so it can be shown by a later
		// call.
		var stageControl = StageControl.instance;
		if (stageControl && stageControl.gameObject.activeInHierarchy)
			return;

		var notice = _info.noticeList.First.Value;

		Logger.Log("notice.isAlways = " + notice.isAlways);
		// Once-only notices are recorded as shown before they are displayed, and the dismiss
		// toggle is hidden for them.
		if (!notice.isAlways)
		{
			if (IsOneTimeNotice(notice.llNoticeSeq))
			{
				OnCloseButtonClicked();
				return;
			}
			
			SetOneTimeNotice(notice.llNoticeSeq, true);
			_exposeCheck.transform.FindChild("description").GetComponent<GlobalText>().Hide(true);
			_exposeCheck.Hide(true);
		}
		else
		{
			// Always-shown notices reappear unless they were dismissed today, and they show the
			// toggle.
			if (IsExpiredNotice(notice.llNoticeSeq))
			{
				OnCloseButtonClicked();
				return;
			}
			_exposeCheck.transform.FindChild("description").GetComponent<GlobalText>().Hide(false);
			_exposeCheck.Hide(false);
		}

		var noticePapge = LobbyControl.instance._states[(int)LobbyState.Main].transform;
		this.transform.parent = noticePapge; 

		gameObject.transform.localPosition = new Vector3(320, -480, -10f);
		CaramelBehaviour.AdjustPosition(this.transform, 20f);

		// After AdjustPosition, only y is forced to -440; x and z keep the adjusted values.
		Vector3 _local = this.transform.localPosition;
		_local.y = -440f;
		this.transform.localPosition = _local;

		_scrollList.ClearList(true);

		// Flag bits are tested with Text first, so 0x3000 shows text; a type with neither bit logs
		// an error and shows nothing.
		if ((notice.nNoticeType & (int)NoticeType.Text) == (int)NoticeType.Text)
		{
			PutText(notice.strContent);
		}
		else if ((notice.nNoticeType & (int)NoticeType.Image) == (int)NoticeType.Image)
		{
			PutImage(notice.strContent);
		}
		else
		{
			Logger.LogError("unable to determine notice category. = " + notice.nNoticeType);
		}
	}

	/// <summary>
	/// The item is created before the lobby-state check, and ClosePopup clears it again if the
	/// lobby is not in its main state.
	/// </summary>
	public void PutText(string text)
	{
		var item = _scrollList.CreateItem(_noticeItem.gameObject) as NoticeListItem;
		if(! item)
		{
			Logger.LogError("unable to cast noticelistitem");
			ClosePopup();
			return;
		}

		if(LobbyControl.instance.state != LobbyState.Main)
		{
			ClosePopup();
			return;
		}

		gameObject.SetActive(true);
		_inputBlocker.transform.parent = this.transform;
		_inputBlocker.transform.localPosition = new Vector3(0, -40f, 1f);
		_inputBlocker.gameObject.SetActive(true);

		CheckDetailInfo();

		//remove texture
		var image = item._image;
		// The unused image child is removed from the item before it is destroyed.
		item.RemoveChild(image.gameObject);
		Object.Destroy(image.gameObject);
		
		var message = item._message;
		message.Text = text;
		// y decreases downward, so height is top minus bottom; the background is sized to the text
		// bounds.
		var width = message.UnclippedBottomRight.x - message.UnclippedTopLeft.x;
		var height = message.UnclippedTopLeft.y - message.UnclippedBottomRight.y;
		item._background.SetSize(width, height);
		_scrollList.RepositionItems();
	}

	/// <summary>
	/// The popup is inactive here, and Unity does not start coroutines on inactive objects, so the
	/// download runs on the loader's instance.
	/// </summary>
	public void PutImage(string url)
	{
		var item = _scrollList.CreateItem(_noticeItem.gameObject) as NoticeListItem;

		if (! item)
		{
			Logger.LogError("unable to cast noticelistitem");
			ClosePopup();
			return;
		}

		if (LobbyControl.instance.state != LobbyState.Main)
		{
			ClosePopup();
			return;
		}

		var message = item._message;
		item.RemoveChild(message.gameObject);
		Object.Destroy(message.gameObject);

		Logger.LogWarning("url : " + url);
		PortraitLoader.instance.StartCoroutine(_Download(url, www => {

			Logger.Log("LobbyControl.instance.state = " + LobbyControl.instance.state);
			// The item may have been destroyed by a close during the download; in that case the
			// destroyed item tests false, and the popup closes.
			if(!item || LobbyControl.instance.state != LobbyState.Main)
			{
				ClosePopup();
				return;
			}

			this.gameObject.SetActive(true);
			_inputBlocker.transform.parent = this.transform;
			_inputBlocker.transform.localPosition = new Vector3(0, -40f, 1f);
			_inputBlocker.gameObject.SetActive(true);

			CheckDetailInfo();
			
			var image = item._image;
			var texture = www.textureNonReadable;

			image.Hide(false);
			image.renderer.sharedMaterial.mainTexture = texture;

			image.SetColor(new Color(1, 1, 1, 1)); // color have to be white for expected effect.
			// A lower-left pixel of (0, height) together with the full pixel dimensions selects
			// the whole texture.
			image.SetLowerLeftPixel(0, texture.height);
			image.SetPixelDimensions(texture.width, texture.height);

			// The image is stretched to the viewable width, while the background uses the
			// texture's own size.
			image.SetSize(_scrollList.viewableArea.x, texture.height);
			item._background.SetSize(texture.width, texture.height);
			
			image.SetUVs(new Rect(0, 0, 1, 1));

			_scrollList.RepositionItems();
			_instanceTextures.Add(texture);
		}));
	}
	
	
	/// <summary>
	/// Yields until the request finishes, then invokes the callback whether or not the download
	/// succeeded.
	/// </summary>
	IEnumerator _Download(string url, Action<WWW> completed)
	{
		var www = new WWW(url);
		yield return www;
		completed(www);
	}

	/// <summary>
	/// Lays out the list for the current notice. An empty URL gives a 570-high view shifted down 36
	/// with no detail button; otherwise the view is 460 high and the button is shown.
	/// </summary>
	void CheckDetailInfo()
	{
		var notice = _info.noticeList.First.Value;

		Logger.Log("notice.strUrl = " + notice.strUrl);
		if(notice.strUrl == string.Empty)
		{
			_scrollList.transform.localPosition = new Vector3(0, -36, -1);
			_scrollList.viewableArea = new Vector2(490, 570);
			_detailButton.gameObject.SetActive(false);
		}
		else
		{
			_scrollList.transform.localPosition = new Vector3(0, 0, -1);
			_scrollList.viewableArea = new Vector2(490, 460);
			_detailButton.gameObject.SetActive(true);

		}

		_exposeCheck.SetState(0); // have to set start state value.
		_scrollList.UpdateCamera();
	}

	/// <summary>
	/// Bit flags in nNoticeType.
	/// </summary>
	[Flags]
	public enum NoticeType
	{
		Text = 0x1000,
		Image = 0x2000
	}

	/// <summary>
	/// ClosePopup runs before RemoveFirst. PopNotice may call back here for each skipped notice, so
	/// the list is walked until a notice is shown or the list is empty.
	/// </summary>
	void OnCloseButtonClicked()
	{
		Logger.Log("OnCloseButtonClicked");

		ClosePopup();
		
		_info.noticeList.RemoveFirst();

		if (hasMoreNotices)
			PopNotice();

		PlayerPrefs.Save();
	}

	void ClosePopup()
	{
		Logger.Log("ClosePopup");
		Speaker.instance.Play(SoundTags.PopupClose);
		_inputBlocker.transform.parent = _popups;
		_inputBlocker.gameObject.SetActive(false);
		
		this.transform.parent = _popups;
		if (gameObject.activeSelf)
			gameObject.SetActive(false);

		_scrollList.ClearList(true);

		// Textures are taken from the front and destroyed, leaving the list empty.
		while (_instanceTextures.Count > 0)
		{
			var texture = _instanceTextures[0];
			_instanceTextures.RemoveAt(0);
			if (texture)
				Object.Destroy(texture);
		}

		PlayerPrefs.Save();
	}

	/// <summary>
	/// StateNum 1 records the current notice as dismissed for today, and any other state removes
	/// it.
	/// </summary>
	void OnExposeRadioClicked()
	{
		Logger.Log("expose check - " + _exposeCheck.StateNum);

		if (!hasMoreNotices)
			return;

		var notice = _info.noticeList.First.Value;
		SetExpiredSequence(notice.llNoticeSeq, _exposeCheck.StateNum == 1);
	}


	/// <summary>
	/// Opens the current notice's URL with its title.
	/// </summary>
	void OnDetailButtonClicked()
	{
		var notice = _info.noticeList.First.Value;
		Caramel.instance.controller.LaunchWeb(notice.strTitle, notice.strUrl);
	}
}
