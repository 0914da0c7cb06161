/*
 * Shows a modal offer for one rare item described by a lobby message, and reports whether the
 * player took it. SetItem stores the message and chooses one of five panels by item type. It also
 * picks the free or priced button and checks the joined lobby's shop sale list to set the sale
 * marker. The purchase and close handlers both fade the backdrop and slide the popup down. When
 * the slide ends, they reparent and hide the popup, report to LobbyControl and lock input again,
 * which pairs with the unlock in SetItem.
 */
using System;
using UnityEngine;

using XDR;

public class RareItemPopup : MonoBehaviour
{
	public SpriteText _price;
	bool _free;

	public UIButton _normalBtn;
	public UIButton _freeBtn;
	public UIButton _inputblocker;

	public GameObject _popupPowerup;
	public GameObject _popupEasyCombo;
	public GameObject _popupBossWife;
	public GameObject _popupPowerLove;
	public GameObject _popupSexyBoss;
	
	public PackedSprite _saleMarker;

	internal RareItemType type { get; private set; }

	public GameObject _rareItemPopup;
	public PackedSprite _bosswifeGift;

	private XXP_LINEDASH_RareItemInfo _msg;

	public Transform _popups;
	
	void OnEnable()
	{
		SetPopupType();
	}
	
	/// <summary>
	/// Hides all five panels, then shows only the one that matches type. For any other type it
	/// returns false before setting up the buttons, so SetItem can hide the popup.
	/// </summary>
	bool SetPopupType()
	{
		Logger.Log("SetPopupType");

		_popupPowerup.SetActive(false);
		_popupEasyCombo.SetActive(false);
		_popupBossWife.SetActive(false);
		_popupPowerLove.SetActive(false);
		_popupSexyBoss.SetActive(false);

		if (type == RareItemType.RIT_DIRECTOR_POWERUP)
			_popupPowerup.SetActive(true);
		else if (type == RareItemType.RIT_EASY_COMBO)
			_popupEasyCombo.SetActive(true);
		else if (type == RareItemType.RIT_SUPRISE_GIFT)
			_popupBossWife.SetActive(true);
		else if (type == RareItemType.RIT_POWER_LOVE)
			_popupPowerLove.SetActive(true);
		else if (type == RareItemType.RIT_CHARMING_BOSS)
			_popupSexyBoss.SetActive(true);
		else
			return false;

		SetFreeBtn();

		return true;
		
	}
	
	/// <summary>
	/// Only one of the two buttons is shown. The visible one is reset to NORMAL so that a DISABLED
	/// state left by an earlier purchase does not carry over.
	/// </summary>
	void SetFreeBtn()
	{
		_normalBtn.gameObject.SetActive(!_free);
		if (!_free)
			_normalBtn.SetControlState(UIButton.CONTROL_STATE.NORMAL);
			
		_freeBtn.gameObject.SetActive(_free);
		if (_free)
			_freeBtn.SetControlState(UIButton.CONTROL_STATE.NORMAL);
	}
	
	public bool SetItem(XXP_LINEDASH_RareItemInfo msg)
	{
		Logger.Log("Show RareItem Popup");

		UIManager.instance.UnlockInput();

		_msg = msg;

        type = (RareItemType)msg.itemType;

		Logger.Log("type = " + type.ToString());

		// A price of 0 switches the popup to its free button.
		_free = (msg.price == 0);

		if (!SetPopupType())
		{
			this.gameObject.SetActive(false);
			// An unknown type hides the popup and puts it back under _popups, the same teardown
			// the dismissal callbacks do.
			this.transform.parent = _popups;
			return false;
		}
		
		this.gameObject.SetActive(true);
		
		// Restores the backdrop's dim, which each dismissal fades to fully transparent.
		_inputblocker.SetColor(new Color(0.0f, 0.0f, 0.0f, 0.7058824f));
		// Undoes the 1200-unit downward slide left by a previous dismissal.
		_rareItemPopup.transform.localPosition = new Vector3(0, 0, 0);

		if (type == RareItemType.RIT_SUPRISE_GIFT)
		{
			// The int overload excludes the maximum, so giftIndex is 0, 1 or 2. The same index
			// drives the animation and the boss-wife mode.
			int giftIndex = UnityEngine.Random.Range(0, 3);
			_bosswifeGift.PlayAnim(giftIndex);
			StageControl.instance._bossWifeMode.SetGift(giftIndex);
		}
		
		_price.Text = "X" + msg.price;

		// The marker starts hidden, and only a matching shop entry can show it.
		_saleMarker.Hide(true);
		
		if (!_free)
		{
			IMessage _obj;
			Lobby lby = Caramel.instance.joinedLobby;
			if (lby._extras.TryGetValue(XXP_LINEDASH_V2_GameItemShopToC.nMsgID, out _obj))
			{
				XXP_LINEDASH_V2_GameItemShopToC gameItemShop = _obj as XXP_LINEDASH_V2_GameItemShopToC;

				foreach(XXP_LINEDASH_V2_GameItemInfo info in gameItemShop.saleGameItemList)
				{
					ItemType itemType = (ItemType)info.itemType;
					
					if (itemType == ItemType.IT_EASY_COMBO)
					{
						if (type != RareItemType.RIT_EASY_COMBO)
							continue;
					}
					else if (itemType == ItemType.IT_DIRECTOR_POWERUP)
					{
						if (type != RareItemType.RIT_DIRECTOR_POWERUP)
							continue;
					}
					else if (itemType == ItemType.IT_SUPRISE_GIFT)
					{
						if (type != RareItemType.RIT_SUPRISE_GIFT)
							continue;
					}
					else if (itemType == ItemType.IT_POWER_LOVE)
					{
						if (type != RareItemType.RIT_POWER_LOVE)
							continue;
					}
					else if (itemType == ItemType.IT_CHARMING_BOSS)
					{
						if (type != RareItemType.RIT_CHARMING_BOSS)
							continue;
					}
					else
						continue;

					// The marker shows only when this offer is cheaper than the shop price: 30
					// against 50 shows it, while 50 against 50 hides it. If several entries match,
					// the last one decides.
					_saleMarker.Hide(msg.price >= info.price);
				}
			}
		}
		
		return true;
	}
	
	public void OnPurchasingButtonClicked()
	{
		if (Caramel.instance.joinedLobby == null)
		{
			CaramelBehaviour.ShowRetryConnectQuestion();
			return;
		}
		
		int needMoreRubies = LobbyControl.instance.itemPurchasing.GetCurrentNormalItemPrice();

		// The check also counts the current normal item price: an offer of 20 plus a price of 30
		// needs at least 50 rubies.
		if (_msg.price + needMoreRubies > LobbyControl.instance.rubies)
		{
			CaramelBehaviour.ShowOkayDialog(desc.NeedMoreRubies, () => LobbyControl.instance.OnRubyPlusButtonClicked(), null);
			return;
		}
		
		// The visible button's enabled state guards against a second tap while the dismissal
		// animation is still running.
		if ((_free && _freeBtn.controlIsEnabled) || (!_free && _normalBtn.controlIsEnabled))
		{
			Logger.LogWarning("OnPurchasingButtonClicked");
			
			// Both buttons are disabled, so the close handler also finds the button disabled and
			// returns.
			_freeBtn.SetControlState(UIButton.CONTROL_STATE.DISABLED);
			_normalBtn.SetControlState(UIButton.CONTROL_STATE.DISABLED);
			
			Speaker.instance.Play( SoundTags.PlayButton );
			
			FadeSprite.Do(_inputblocker, EZAnimation.ANIM_MODE.To, 
				new Color(0.0f, 0.0f, 0.0f, 0.0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 0.2f, 0.4f, null, null);
			
			// Slides the popup 1200 units down over 0.6 s, and the teardown runs in the completion
			// delegate.
			AnimatePosition.Do(_rareItemPopup, EZAnimation.ANIM_MODE.By, 
				new Vector3(0.0f, 0.0f, 0.0f), new Vector3(0.0f, -1200, 0.0f),
				EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.QuadraticIn), 0.6f, 0.0f, null, 
				delegate(EZAnimation anim)
				{
					this.transform.parent = _popups;

					if (this.gameObject.activeSelf)
						this.gameObject.SetActive(false);

					LobbyControl.instance.OnRareItemBought(true, type);

					UIManager.instance.LockInput();
				}
			);
		}
	}
	
	void OnCloseButtonClicked()
	{
		if (Caramel.instance.joinedLobby == null)
		{
			CaramelBehaviour.ShowRetryConnectQuestion();
			return;
		}
		
		Speaker.instance.Play( SoundTags.PopupClose );
		
		// A disabled visible button means a dismissal is already under way, so this close is
		// ignored, although the sound above has already played.
		if ((_free && !_freeBtn.controlIsEnabled) || (!_free && !_normalBtn.controlIsEnabled))
			return;
		
		Logger.Log("OnCloseButtonClicked");
		
		FadeSprite.Do(_inputblocker, EZAnimation.ANIM_MODE.To, 
			new Color(0.0f, 0.0f, 0.0f, 0.0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 0.2f, 0.4f, null, null);
		
		AnimatePosition.Do(_rareItemPopup, EZAnimation.ANIM_MODE.By, 
			new Vector3(0.0f, 0.0f, 0.0f), new Vector3(0.0f, -1200, 0.0f),
			EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.QuadraticIn), 0.6f, 0.0f, null, 
			delegate(EZAnimation anim)
			{
				this.transform.parent = _popups;

				if (this.gameObject.activeSelf)
					this.gameObject.SetActive(false);

				LobbyControl.instance.OnRareItemBought(false, type);

				UIManager.instance.LockInput();
			}
		);
	}
}
