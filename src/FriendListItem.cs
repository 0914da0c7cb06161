/*
 * One row in the friend list. It holds a friend's user number and photo URL, and its buttons send
 * invite or heart-request messages after an okay dialog. It also requests the portrait on every
 * enable. On disable it cancels the download and restores a default texture.
 */
using UnityEngine;
using XDR;

public class FriendListItem : UIListItemContainer
{
	public DynamicText _nickname;
	public Sprite _profile;
	public SpriteText _rewardCoin;
	/// <summary>
	/// An empty URL means the row has no portrait to fetch.
	/// </summary>
	string _photoUrl = string.Empty;
	
	long _userNo;
	public Texture2D _defaultTexture;

	
	public override void Start ()
	{
		base.Start ();
	}
	
	public override void OnDestroy ()
	{
		_nickname = null;
		_profile = null;
		_photoUrl = null;
	}
	
	public void SetInfo( long userNo,string photoURL ){
		_userNo = userNo;
		_photoUrl = photoURL;
	}
	/// <summary>
	/// Invite variant. A reward of 50 shows "X50" when the reward label exists.
	/// </summary>
	public void SetInfo( long userNo,string photoURL, int rewardCoin ){
		_userNo = userNo;
		_photoUrl = photoURL;
		if(_rewardCoin){
			_rewardCoin.Text = "X" + rewardCoin.ToString();
		}
	}

	void OnInviteButtonClicked()
	{
		Logger.LogWarning("on invite button clicked");
		CaramelBehaviour.ShowOkayDialog(desc.OnInviteButtonClicked,OnInviteButtonOKClicked);
	}

	/// <summary>
	/// Sends the invite with this user's number, the friend's number and this row's list Index,
	/// cast to uint.
	/// </summary>
	void OnInviteButtonOKClicked()
	{
		CaramelBehaviour.LobbyRelay(new IMessage[]{
			CaramelBehaviour.MakeMessage(typeof(XXP_LINEDASH_V5_InviteFriendToS), new object[]{"userNo", (long)Caramel.instance.user._number, "friendUserNo", _userNo, "friendIndex", (uint)Index})
		});
	}
	void OnRequestHeartClicked()
	{
		Logger.LogWarning("on RequestHeart button clicked");
		CaramelBehaviour.ShowOkayDialog(desc.OnRequestHeartClicked,OnRequestHeartOKClicked);
	}

	void OnRequestHeartOKClicked()
	{
		CaramelBehaviour.LobbyRelay(new IMessage[]{
			CaramelBehaviour.MakeMessage(typeof(XXP_LINEDASH_ReqHPFriendToS), new object[]{"userNo", (long)Caramel.instance.user._number, "friendUserNo", _userNo, "friendIndex", Index})
		});
	}

	/// <summary>
	/// Called with the fetched photo. It returns early if the row was destroyed, is inactive, or
	/// got no photo.
	/// </summary>
	public void OnDownloadComplete(Texture2D photo ) {
		Logger.LogWarning("OnDownloadComplete");
		if( this == null)
			return;
		if( !this.gameObject.activeInHierarchy )
			return;
		if( photo == null ) {
			Logger.LogWarning(" photo == null ");
			return;
		}
		_profile.renderer.material.mainTexture = photo;
		// Full UVs make the whole downloaded image fill the sprite, and the sprite is then
		// unhidden.
		_profile.gameObject.GetComponent<SpriteRoot>().SetUVs(new Rect(0,0,1,1));
		_profile.GetComponent<SpriteRoot>().Hide(false);
	}

	public override void OnEnable()
	{
		Logger.Log("OnEnable Friendlistitem  >> _photoUrl = " + _photoUrl );
		base.OnEnable ();

		// Rows without a photo URL request nothing.
		if(_photoUrl == string.Empty)
			return;
		PortraitLoader.instance.Download(_profile, _photoUrl, _userNo);		
	}
	
	public override void OnDisable()
	{
		base.OnDisable ();
		
		// The Application.isPlaying check keeps this cleanup out of edit mode.
		if(Application.isPlaying){
			if(_photoUrl == string.Empty)
				return;
			if(PortraitLoader.instance)
				PortraitLoader.instance.CancelDownload(_photoUrl, _userNo);
			SetDefaultTexture();
		}
	}
	
	/// <summary>
	/// Only a texture with an empty name is destroyed and swapped for _defaultTexture. Named
	/// textures stay on the material.
	/// </summary>
	void SetDefaultTexture() {
		if(_profile )
		{
			Texture texture = _profile.renderer.material.mainTexture;
			if(texture && texture.name.Length == 0) 
			{
				Destroy(texture);
				if(_defaultTexture)
					_profile.renderer.material.mainTexture = _defaultTexture;
			}
		}
	}
}
