/*
 * Runs the mailbox screen. OnEnable shows the loading indicator and hides the empty-state pieces
 * until ShowMailList arrives with the server's mail list. ShowMailList sets count, whose setter
 * updates the unread badge and accept button and then calls SetLayout to switch between the empty
 * and non-empty layouts. Each mail becomes a lucky-bag row for types 10 to 14, or else a regular
 * row that may start a portrait download. ClearMailList strips the regular rows and keeps the
 * lucky-bag ones, and the accept-all handler relays a request and shows a confirmation.
 */
using UnityEngine;
using System.Collections.Generic;

public class Messages : MonoBehaviour
{
	public PackedSprite		_noMessages;
	public GlobalText		_noMessageLabel;
    public UIScrollList     _messageList;
	public UIButton			_acceptButton;
	public SpriteText		_unreadCount;
	public PackedSprite		_unreadCountBack;

	public MsgListItem		_msgListItem;
    public LuckyBagMsgListItem _luckybagListItem;


	public GlobalText _messageLimit;

	public GameObject _loading;

    public int _count;
    int _coinReward;

    public int count
    {
        get {return _count;}
        set
        {
            _count = value;
            // A count of zero hides the badge and accept button. SetLayout then also shows the "no
            // messages" label and hides the message limit.
            if (value == 0)
            {
                _unreadCountBack.gameObject.SetActive(false);
                _unreadCountBack.Hide(true);
                _unreadCount.Hide(true);
                _acceptButton.gameObject.SetActive(false);
            }
            else
            {
                _unreadCountBack.gameObject.SetActive(true);
                _unreadCountBack.Hide(false);
                _unreadCount.Hide(false);
                _unreadCount.Text = value.ToString();
                _acceptButton.gameObject.SetActive(true);
            }

			SetLayout(value);
        }
    }

    public int coinReward
    {

        get {return _coinReward;}
        set
        { 
            _coinReward = value;
        }
    }


	void Start()
	{
	}

	void OnEnable()
	{
		// Loading stays visible until ShowMailList turns it off.
		_loading.SetActive(true);
		
		_noMessages.Hide(true);
		_noMessageLabel.Hide(true);

		if (!_messageLimit.IsHidden())
		{
			_messageLimit.Hide(true);
		}

		_acceptButton.gameObject.SetActive(false);

		// The early return leaves the panel reset but not repositioned when there is no lobby
		// instance.
		if (!LobbyControl.instance)
		{
			return;
		}

		if (LobbyControl.instance.state == LobbyState.Messages)
		{
			gameObject.transform.localPosition = new Vector3(-320.0f, -500.0f, 50.0f);
		}
	}

	public void ShowMailList(List<XXP_RENVIMEX_MailInfo> list)
	{
		_loading.SetActive(false);
		// The count includes lucky-bag mails, and it is set before the rows are built.
		count = list.Count;

		_messageList.ClearList(true);
		Logger.Log("maillist Count = " + list.Count);
		foreach (XXP_RENVIMEX_MailInfo info in list)
		{
            
            Logger.Log("XXP_RENVIMEX_MailInfo type = " + info.mailType);
            // Types 10 to 14 inclusive are lucky bags, matching the offset of 10 that
            // LuckyBagMsgListItem subtracts.
            if(info.mailType >= 10 && info.mailType <= 14)
            {
                LuckyBagMsgListItem msgItem = _messageList.CreateItem(_luckybagListItem.gameObject) as LuckyBagMsgListItem;

                msgItem.SetInfo(info);
            }
            else
            {
	            MsgListItem msgItem = _messageList.CreateItem(_msgListItem.gameObject) as MsgListItem;
				if (!msgItem)
				{
					continue;
				}
	                
				msgItem.SetInfo(info, coinReward);
                
	            // A portrait is fetched only when a URL is present and the profile sprite is still
	            // visible after SetInfo.
	            if ( info.friendPhotoUrl != string.Empty && !msgItem._profile.IsHidden() )
				{
	                PortraitLoader.instance.Download( msgItem._profile, info.friendPhotoUrl, info.friendUserNo);
				}
            }
		}
	}

    public void ClearMailList()
    {
	    Logger.Log("_messageList.Count = " + _messageList.Count);

	    // After each removal the scan restarts from the top, because removing a row shifts the
	    // later indexes. For rows [regular, bag, regular], the first pass removes index 0, the
	    // second pass removes the remaining regular row, and the third pass finds only the bag and
	    // ends.
	    for (int i=0; i<_messageList.Count; i++) 
	    {
	    	IUIListObject item = _messageList.GetItem(i);
	    	
	    	LuckyBagMsgListItem luckbagMsgItem = item.gameObject.GetComponent<LuckyBagMsgListItem>();

	    	if (!luckbagMsgItem) 
	    	{
	    		Logger.Log("msgItem item.Index = " + item.Index);
	    		// Removes the row by its own Index rather than by the loop counter.
	    		_messageList.RemoveItem( item.Index, true);
	    		ClearMailList();

	    		return;
	    	}
	    } 
    }

	void SetLayout(int cnt)
	{
		if (cnt == 0)
		{
			_noMessageLabel.Hide(false);
			_noMessages.Hide(false);
			_messageLimit.Hide(true);
			_noMessages.gameObject.SetActive(true);

			_acceptButton.gameObject.SetActive(false);
			_messageLimit.gameObject.SetActive(false);

		}
		else
		{
			_noMessageLabel.Hide(true);
			_noMessages.Hide(true);
			_messageLimit.Hide(false);
			_noMessages.gameObject.SetActive(false);

			_acceptButton.gameObject.SetActive(true);
			_messageLimit.gameObject.SetActive(true);

		}
	}


    public void RemoveMailItem(int index)
    {
        _messageList.RemoveItem(index, true);
    }



	void OnAcceptAllButoonClicked()
	{
        // Sends only the user number, and the confirmation dialog appears right away without
        // waiting for a reply.
        CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_RENVIMEX_AcceptAllMailToS), "userNo", (long)Caramel.instance.user._number));

		CaramelBehaviour.ShowOkayDialog(desc.AllAccepted);
	}
}
