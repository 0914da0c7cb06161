/*
 * Fills a scroll list with friends from a friend-list message and requests their portraits.
 * Enabling while the lobby is in the RequestHeart state shows a "Loading..." label and moves the
 * panel into place; OnRequestHP then hides it, shows the empty-list text when there are no
 * friends, or builds one item per friend. preObj only exposes the object stored by
 * OpenRequestHeartStyle.
 */
using UnityEngine;
using System.Collections.Generic;

public	class	RequestHeartList : MonoBehaviour
{
	public UIScrollList		_list;
	public FriendListItem 	_requestItem;
	public GlobalText		_emptyListLabel;

	private GameObject	_preobj;
	
	Dictionary<FriendListItem, string> _lstPhotoUrl = new Dictionary<FriendListItem, string>();
	
	public	GameObject	preObj
	{
		get
		{
			return _preobj;
		}
	}
	
	void Start()
	{
		
	}
	
	void ShowLoading( bool bShow )
	{
        // The same label serves as both loading indicator and empty-list message, so its text is
        // reset here each time.
        _emptyListLabel.gameObject.SetActive(bShow);
		_emptyListLabel.Text = "Loading...";
	}
	
	private	void OnEnable()
	{
		if( !LobbyControl.instance ) return;
        
		if( LobbyControl.instance.state == LobbyState.RequestHeart )
		{
			ShowLoading(true);
			transform.localPosition = new Vector3(-305f, -480f, 50f);
		}
	}
	
	public void OpenRequestHeartStyle(GameObject preobj)
	{
		_preobj = preobj;
	}
	
	public	void	OnRequestHP( XXP_LINEDASH_V5_FriendListToC msg )
	{
		// Stops by name any download coroutines still running on this behaviour before the new
		// list is handled.
		StopCoroutine( "_Download" );
		StopCoroutine( "_StartDownloadPhoto" );
		
		_lstPhotoUrl.Clear();
		
		ShowLoading(false);
		
		Logger.LogWarning("OnRequestHP");
		
		// An empty friend list reuses the label with the empty-list text instead of building
		// items.
		if( 0 == msg.friendList.Count )
		{	
			Logger.LogWarning("Count 0");
            _emptyListLabel.gameObject.SetActive(true);
			_emptyListLabel.Text = desc.Invite_EmptyList;
		}
		else
		{
            _emptyListLabel.gameObject.SetActive(false);
			foreach( var friend in msg.friendList )
			{
				FriendListItem item = _list.CreateItem( _requestItem.gameObject ) as FriendListItem;
				item._nickname.Text = friend.nick;
				item.SetInfo( friend.userNo, friend.photoURL );
				
				Logger.LogWarning("nick =="+friend.nick);
				
				// A portrait is requested only when the URL is non-empty and the item's profile
				// sprite is not hidden; other items keep their default image.
				if(friend.photoURL != string.Empty)
				{
					if(!item._profile.IsHidden())
					{	
						PortraitLoader.instance.Download( item._profile, friend.photoURL, friend.userNo );
					}
				}
			}
		}
	}
	
	public	void	RemoveFriendItem(int index)
	{
		_list.RemoveItem( index, true );
	}
	
	public	void	ClearList(bool destroy)
	{
		_list.ClearList(destroy);
	}
	
	void	OnInviteFriendButtonClicked()
	{
		LobbyControl.instance.SetState( LobbyState.Friends );
	}
}
