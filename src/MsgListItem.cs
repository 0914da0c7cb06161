/*
 * Shows one mailbox row and sends the matching lobby request when its button is pressed. SetInfo
 * picks the layout from the mail type: types 2, 3 and 4 drop the send button, and type 1 drops the
 * accept button and the reward icons. Every type stores the mail ID, and types 1 to 4 also store
 * the friend's photo URL and user number. The stored ID and the row's Index go into the send or
 * accept message. OnEnable starts the portrait download once a URL is set, and OnDisable cancels
 * it and restores the default texture.
 */
using System;
using UnityEngine;

public class MsgListItem : UIListItemContainer
{
	public Sprite _profile;
	public UIButton _sendButton;
	public UIButton _acceptButton;
	public DynamicText _nickDesc;
	public GlobalText _mailDesc;

    public GameObject _rewardHeart;
    public GameObject _rewardHeartCoin;

	public Texture2D _defaultTexture;

	/// <summary>
	/// An empty value means no portrait was set, so OnEnable and OnDisable skip all download
	/// handling.
	/// </summary>
	private string _photoUrl = string.Empty;
    private long _mailID = 0;
    private long _userNo = 0;

    // Use this for initialization
    public override void Start ()
	{
		base.Start();
	}

	public override void OnDestroy()
	{
		_profile = null;
		_sendButton = null;
		_acceptButton = null;
		_mailDesc = null;
		_nickDesc = null;
        _rewardHeart = null;
        _rewardHeartCoin = null;
	}

	/// <summary>
	/// For mail types other than 1 to 4, no text or button changes and only the mail ID is stored.
	/// In each handled branch, the button's children are removed from the container first, then the
	/// button itself, which is then destroyed and its field nulled.
	/// </summary>
	public void SetInfo(XXP_RENVIMEX_MailInfo info, int coinReward)
	{
		if (info.mailType == 2 || info.mailType == 3)
		{
			this._sendButton.gameObject.transform.position = Vector3.zero;
			foreach (Transform child in this._sendButton.transform)
			{
				this.RemoveChild(child.gameObject);
			}

			this.RemoveChild(this._sendButton.gameObject);
			//デススト
			GameObject.Destroy(this._sendButton.gameObject);

			this._sendButton = null;

            this._nickDesc.Text = info.friendNick + desc.FromWho;
            this._mailDesc.Text = desc.GiveHeart;
            this._photoUrl = info.friendPhotoUrl;
            this._userNo = info.friendUserNo;

            _rewardHeartCoin.SetActive(false);
            _rewardHeart.SetActive(true);
		}
		else if (info.mailType == 4) // GiveHeartPlusCoin
		{
			this._sendButton.gameObject.transform.position = Vector3.zero;
			foreach (Transform child in this._sendButton.transform)
			{
				this.RemoveChild(child.gameObject);
			}

			this.RemoveChild(this._sendButton.gameObject);
			//デススト
			GameObject.Destroy(this._sendButton.gameObject);

			this._sendButton = null;
			
			this._nickDesc.Text = info.friendNick + desc.FromWho;
            // coinReward is formatted into the desc.GiveHeartPlusCoin template.
            this._mailDesc.Text = string.Format(desc.GiveHeartPlusCoin, coinReward);
            this._photoUrl = info.friendPhotoUrl;
            this._userNo = info.friendUserNo;

            _rewardHeartCoin.SetActive(true);
            _rewardHeart.SetActive(false);
        }
        else if (info.mailType == 1)
        {
			this._acceptButton.gameObject.transform.position = Vector3.zero;
			foreach (Transform child in this._acceptButton.transform)
			{
				this.RemoveChild(child.gameObject);
			}
			this.RemoveChild(this._acceptButton.gameObject);
			//デススト
			GameObject.Destroy(this._acceptButton.gameObject);

            // For request mails the reward icon fields are only nulled here, not deactivated or
            // destroyed.
            _rewardHeart = null;
            _rewardHeartCoin = null;
			this._acceptButton = null;
			
			this._nickDesc.Text = info.friendNick + desc.FromWho;
            this._mailDesc.Text = desc.RequestHeart;
            this._photoUrl = info.friendPhotoUrl;
            this._userNo = info.friendUserNo;
        }
        this._mailID = info.mailID;
    }

    void OnSendButtonClicked()
    {
        Logger.Log("OnSendButtonClicked");
        // The mail ID is stored as a long but sent cast to int, and the row Index is sent as uint.
        CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_RENVIMEX_GiveHPInMailBoxToS), "userNo", (long)Caramel.instance.user._number, "mailIndex", (uint)this.Index, "mailID", (int)this._mailID));
    }

    void OnAcceptButtonClicked()
    {
        Logger.Log("OnAcceptButtonClicked");
        CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_LINEDASH_UseHPInMailBoxToS), "userNo", (long)Caramel.instance.user._number, "mailIndex", (uint)this.Index, "mailID", (int)this._mailID));
    }

    public override void OnEnable()
    {
        base.OnEnable();

        if (_photoUrl == string.Empty)
        {
            return;
        }
        // The download is requested again on each enable, because OnDisable cancels it.
        PortraitLoader.instance.Download(_profile, _photoUrl, _userNo);
    }

    public override void OnDisable()
    {
        base.OnDisable();

        if (_photoUrl == string.Empty)
        {
            return;
        }
        // Cancelling is skipped when no PortraitLoader instance exists.
        if (PortraitLoader.instance)
        {
            PortraitLoader.instance.CancelDownload(_photoUrl, _userNo);
        }
        SetDefaultTexture();
    }

    /// <summary>
    /// Only a current texture with an empty name is destroyed and replaced by _defaultTexture; a
    /// named texture stays in place.
    /// </summary>
    void SetDefaultTexture()
    {
        if (_profile)
        {
            Texture current = _profile.renderer.material.mainTexture;
            if (current && current.name.Length == 0)
            {
                GameObject.Destroy(current);
                if (_defaultTexture)
                {
                    _profile.renderer.material.mainTexture = _defaultTexture;
                }
            }
        }
    }
}
