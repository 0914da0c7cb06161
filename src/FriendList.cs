/*
 * Fills a scroll list of friends in one of three styles: inviting, sharing a score or level-up, or
 * requesting hearts. An Open*Style call records the caller object and shows the loading label. The
 * matching On* handler is then called with the friend-list message. It hides the loading label and
 * creates one list item per friend, or shows an empty-list message. Portrait downloads start for
 * items that have a photo URL.
 */
using UnityEngine;
using XDR;

public class FriendList : MonoBehaviour {
	public GameObject _friendsLabel;
	public GameObject _shareScoreLabel;
	public GameObject _shareLevelLabel;
	public UIScrollList _list;
	public FriendListItem _friendItem;
	public FriendListItem _shareMsgItem;
	public GlobalText _emptyListLabel;

	/// <summary>
	/// The object passed to the last Open*Style call, exposed through preObj.
	/// </summary>
	GameObject _preobj;
	/// <summary>
	/// Coin reward from the last invite message, shown on every invite item.
	/// </summary>
	int _inviteRewardCoin = 0;



	public GameObject preObj{
		get{return _preobj;}
	}
	void Start () {
	}

	/// <summary>
	/// The same label serves as both loading indicator and empty-list message, so this also
	/// overwrites its text.
	/// </summary>
	void ShowLoading(bool bShow)
	{
		_emptyListLabel.gameObject.SetActive(bShow);
		_emptyListLabel.Text = "Loading...";
	}

	void OnEnable()
	{
		if(!LobbyControl.instance){
			return;
		}

		// Friends state uses a fixed local position.
		if(LobbyControl.instance.state == LobbyState.Friends){
			gameObject.transform.localPosition = new Vector3(-305, -540, 50);
		}
	}

	public void OpenInvitingStyle(GameObject preobj){
		_preobj = preobj;
		_shareScoreLabel.gameObject.SetActive(false);
		_shareLevelLabel.gameObject.SetActive(false);
		_emptyListLabel.gameObject.SetActive(false);
		ShowLoading(true);
	}

	/// <summary>
	/// Keeps only the share label that matches the current lobby state. Any other state leaves both
	/// share labels as they are.
	/// </summary>
	public void OpenSharingStyle(GameObject preobj){
		_preobj = preobj;
		_friendsLabel.SetActive(false);
		_emptyListLabel.gameObject.SetActive(false);

		LobbyState state = LobbyControl.instance.state;
		if(state == LobbyState.ShareScore)
			_shareLevelLabel.SetActive(false);
		else if(state == LobbyState.ShareLevelup)
			_shareScoreLabel.SetActive(false);

		ShowLoading(true);
	}

	public void OpenRequestHeartStyle(GameObject preobj){
		_preobj = preobj;
		_shareScoreLabel.gameObject.SetActive(false);
		_shareLevelLabel.gameObject.SetActive(false);
		_emptyListLabel.gameObject.SetActive(false);
		ShowLoading(true);
	}

	/// <summary>
	/// Called with the server's friend list for the inviting style.
	/// </summary>
	public void OnInviteFriends(XXP_LINEDASH_V5_FriendListToC msg){
		ShowLoading(false);
		// StopCoroutine with a string only stops coroutines started on this component under that
		// name.
		StopCoroutine("_Download");
		StopCoroutine("_StartDownloadPhoto");
		
		// An empty list shows the invite empty text and creates no items.
		if(msg.friendList.Count == 0)
		{
			_emptyListLabel.gameObject.SetActive(true);
			_emptyListLabel.Text = desc.Invite_EmptyList;
			return;
		}
		_inviteRewardCoin = msg.inviteReward.coin;
		foreach(XXP_LINEDASH_SimpleFriendInfo friend in msg.friendList)
		{
			// Each item is cloned from _friendItem, and the invite reward appears on every row.
			FriendListItem item = _list.CreateItem(_friendItem.gameObject) as FriendListItem;
			item._nickname.Text = friend.nick;
			item.SetInfo(friend.userNo, friend.photoURL, _inviteRewardCoin);
			// A portrait download starts only when the URL is non-empty and the profile sprite is
			// not hidden.
			if(friend.photoURL != string.Empty && !item._profile.IsHidden() ) {
				PortraitLoader.instance.Download(item._profile, friend.photoURL, friend.userNo);
			}
		}
	}

	/// <summary>
	/// Like OnInviteFriends, but it clones _shareMsgItem, passes no reward, and stops no
	/// coroutines.
	/// </summary>
	public void OnShareLevelup(XXP_LINEDASH_V5_FriendListToC msg){
		ShowLoading(false);

		if(msg.friendList.Count == 0	)
		{
			_emptyListLabel.gameObject.SetActive(true);
			_emptyListLabel.Text = desc.Share_EmptyList;
			return;
		}

		foreach(XXP_LINEDASH_SimpleFriendInfo data in msg.friendList)
		{
			FriendListItem item = _list.CreateItem(_shareMsgItem.gameObject) as FriendListItem;
			item._nickname.Text = data.nick;
			item.SetInfo(data.userNo, data.photoURL);
			
			if(data.photoURL != string.Empty && !item._profile.IsHidden() ) {
				PortraitLoader.instance.Download(item._profile, data.photoURL, data.userNo);
			}
		}

	}
	
	/// <summary>
	/// Same as OnShareLevelup, with its own entry point for the share-score state.
	/// </summary>
	public void OnShareScore(XXP_LINEDASH_V5_FriendListToC msg){
		ShowLoading(false);
		if(msg.friendList.Count == 0)
		{
			_emptyListLabel.gameObject.SetActive(true);
			_emptyListLabel.Text = desc.Share_EmptyList;
			return;
		}
		foreach(XXP_LINEDASH_SimpleFriendInfo data in msg.friendList)
		{
			FriendListItem item = _list.CreateItem(_shareMsgItem.gameObject) as FriendListItem;
			item._nickname.Text = data.nick;
			item.SetInfo(data.userNo, data.photoURL);
			
			if(data.photoURL != string.Empty && !item._profile.IsHidden() ) {
				PortraitLoader.instance.Download(item._profile, data.photoURL, data.userNo);
			}
		}
	}
	
	/// <summary>
	/// The true argument is passed on to the list's RemoveItem along with the index.
	/// </summary>
	public void RemoveFriendItem(int index){
		_list.RemoveItem(index, true);
	}
	public void ClearList(bool destroy){
		_list.ClearList(destroy);
	}
}
