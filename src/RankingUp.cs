/*
 * Ranking-up popup that shows the player's and one opponent's nickname, rank and score, loads both
 * profile photos, and lets the player share the change or close. Assigning info (or calling
 * SetInfo) fills the labels and keeps the opponent's number; enabling afterwards puts the default
 * texture back on both portraits and starts one download per photo, whose callbacks swap the
 * result in only if the popup is still active. Closing clears info, runs the closed callback once,
 * moves the popup under _popups and deactivates it.
 */
using UnityEngine;
using System.Collections;

public class RankingUp : PackedSprite
{
	public	Sprite	_me;
	public	Sprite	_opponent;
	
	public	SpriteText	_myRank;
	public	SpriteText	_opponentRank;
	
	public	Transform	_popups;
	public	Transform	_main;
	
	public	DynamicText _myNick;
	public	DynamicText _opponentNick;
	
	public	SpriteText	_myScore;
	public	SpriteText	_opponentScore;
	
	public	Texture2D	_defaultTexture;
		
	/// <summary>
	/// Opponent's user number taken from the message in SetInfo and sent as the friend number when
	/// sharing; stays 0 until info is set.
	/// </summary>
	long _opponentNo = 0;
	
	XXP_LINEDASH_SinglePlayRankingResultToC _info;
	/// <summary>
	/// The setter also refreshes every label, so info must be assigned before the popup is enabled
	/// for OnEnable to start the photo downloads.
	/// </summary>
	public	XXP_LINEDASH_SinglePlayRankingResultToC info
	{
		get { return _info; }
		set
		{
			_info = value;
			SetInfo( value );
		}
	}
	
	public	System.Action	closed { get; set; }
	
	public override void Start ()
	{
		base.Start ();
	}
	
	public	void	SetInfo( XXP_LINEDASH_SinglePlayRankingResultToC msg )
	{	
		_info = msg;
		Logger.Log("photoURL :" + msg.photoUrl + " other = " + msg.otherUserPhotoUrl);
		Logger.Log( "Ranking up : my nick = " + msg.nick + " otherUserNick = " + msg.otherUserNick );
		Logger.Log( "Ranking up : my score = " + msg.score + " otherUserscore = " + msg.otherUserScore);
		
		_myNick.Text = msg.nick;
		_myRank.Text = msg.rank.ToString();
		// "N0" adds group separators and drops decimals, e.g. 1234567 shows as "1,234,567" under a
		// culture that groups with commas.
		_myScore.Text = msg.score.ToString("N0");
		_opponentNo = msg.otherUserNo;
		_opponentNick.Text = msg.otherUserNick;
		_opponentRank.Text = msg.otherUserRank.ToString();
		_opponentScore.Text = msg.otherUserScore.ToString("N0");
	}
	
	/// <summary>
	/// Puts the default texture back on both portraits, destroying whatever texture each one held
	/// unless it already is the default, so photos from an earlier showing are released before new
	/// ones arrive. Does nothing when no default texture is assigned.
	/// </summary>
	private	void	RestoreDefaultTexture()
	{
		if( !_defaultTexture ) return;
		
		Texture texture = _me.renderer.material.mainTexture;
		
		if( texture != _defaultTexture )
		{
			if( texture ) Destroy( texture );
			
			_me.renderer.material.mainTexture = _defaultTexture;
		}
		
		texture = _opponent.renderer.material.mainTexture;
		
		if( texture != _defaultTexture )
		{
			if( texture ) Destroy( texture );
			
			_opponent.renderer.material.mainTexture = _defaultTexture;
		}
	}
	
	protected override	void	OnEnable ()
	{
		base.OnEnable ();
		
		// With no info there are no URLs to load; because closing clears info, a later re-enable
		// shows nothing new until info is assigned again.
		if( null == _info ) return;
		
		RestoreDefaultTexture();
		
		// my photo
		StartCoroutine( _Download( _info.photoUrl, delegate(WWW www)
			{
				// The popup may have been closed or destroyed while the request ran, in which case
				// the result is dropped.
				if( !gameObject || !gameObject.activeInHierarchy || null == www ) return;
				
				if( null != www.error )
				{
					Logger.LogWarning( www.error );
					return;
				}
				else if( www.progress == 1.0f )
				{
					// update photo
					Texture2D texture = www.textureNonReadable;
					_me.renderer.material.mainTexture = texture;
					_me.SetUVs( new Rect( 0, 0, 1, 1 ) );
				}
				
				www.Dispose();
				www = null;
			}
		) );
		
		// other photo
		StartCoroutine( _Download( _info.otherUserPhotoUrl, delegate(WWW www)
			{
				if( !gameObject || !gameObject.activeInHierarchy || null == www ) return;
				
				if( null != www.error )
				{
					Logger.LogWarning( www.error );
					return;
				}
				else if( www.progress == 1.0f )
				{
					// update photo
					Texture2D texture = www.textureNonReadable;
					_opponent.renderer.material.mainTexture = texture;
					_opponent.SetUVs( new Rect( 0, 0, 1, 1 ) );
				}
				
				www.Dispose();
				www = null;
			}
		) );
	}
	
	/// <summary>
	/// Waits on the request until it finishes, then passes it to the callback, which disposes it on
	/// the success path.
	/// </summary>
	IEnumerator _Download(string url, System.Action<WWW> completed )
	{
	    WWW www = new WWW(url);
	    yield return www;
		Logger.LogWarning("_Download complete!!!!!!");
		completed( www );
	}
	
	public void OnCloseButtonClicked()
	{
		Speaker.instance.Play( SoundTags.PopupClose );
		
		// Info is cleared first so the next enable does not reload these photos; the callback is
		// then dropped so a later close cannot run it again.
		_info = null;
				
		if( null != closed )
		{
			closed();
		}
		
		closed = null;
		
		// Reparenting under _popups before deactivating takes the popup out of whatever hierarchy
		// it was shown in.
		transform.parent = _popups;
		
		gameObject.SetActive( false );
	}
	
	void OnShareButtonClicked()
	{	
		// Confirming the dialog runs OnShareMyRankingClicked.
		CaramelBehaviour.ShowOkayDialog( desc.ShareRankingUp, OnShareMyRankingClicked, null );
	}
	
	void OnShareMyRankingClicked()
	{
		CaramelBehaviour.LobbyRelay( new XDR.IMessage[] { CaramelBehaviour.MakeMessage( typeof( XXP_RENVIMEX_ShareChangedRankingToS ), "userNo", (long)Caramel.instance.user._number, "friendUserNo", _opponentNo) } );
	}
	
	/// <summary>
	/// Second way to set the portraits, for photos delivered from elsewhere; it ignores null photos
	/// and calls made while the popup is inactive, and also unhides the sprite.
	/// </summary>
	public	void	OnDownloadCompleteMe( Texture2D photo )
	{
		Logger.LogWarning("OnDownloadCompleteMe");
		
		if( !gameObject.activeInHierarchy ) return;
		
		if( null != photo )
		{
			_me.renderer.material.mainTexture = photo;
			_me.gameObject.GetComponent<SpriteRoot>().SetUVs( new Rect( 0,0,1,1) );
			_me.GetComponent<SpriteRoot>().Hide( false );
		}
	}
	
	public	void	OnDownloadCompleteOther( Texture2D photo )
	{
		Logger.LogWarning("OnDownloadCompleteOther");
		
		if( !gameObject.activeInHierarchy ) return;
		
		if( null != photo )
		{
			_opponent.renderer.material.mainTexture = photo;
			_opponent.gameObject.GetComponent<SpriteRoot>().SetUVs( new Rect( 0, 0, 1, 1) ) ;
			_opponent.GetComponent<SpriteRoot>().Hide(false);
		}
	}
	
}
