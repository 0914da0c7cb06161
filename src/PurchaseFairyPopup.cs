/*
 * Confirms a fairy purchase. ShowPopup places the popup under the Profile state, shows the price
 * and the ruby and bean-bonus messages, and stores the callback. The purchase button runs that
 * callback once and then clears it; the close button only hides the popup and reparents it to
 * _popups.
 */
using UnityEngine;
using System;

public class PurchaseFairyPopup : MonoBehaviour
{
	public SpriteText _price;
	public GlobalText _rubyMessage;
	public GlobalText _bonusMessage;

	private Action _completed;

	public void ShowPopup(int price, int beanbonus, Action completed)
	{
		Debug.Log("PurchaseFairyPopup price = " + price + " beanbonus = " + beanbonus);
		gameObject.transform.parent = LobbyControl.instance._states[(int)LobbyState.Profile].transform;
		gameObject.transform.localPosition = new Vector3(320f, -465f, -80f);
		gameObject.SetActive(true);
		_price.Text = "X" + price.ToString();
		_rubyMessage.Text = string.Format(desc.UseRubyMessage, price);
		_bonusMessage.Text = string.Format(desc.BeanBonusMessage, beanbonus);
		_completed = completed;
	}

	public void ClosePopup()
	{
		gameObject.SetActive(false);
		gameObject.transform.parent = LobbyControl.instance._popups;
	}

	void OnCloseButtonClicked()
	{
		ClosePopup();
	}

	void OnPurchaseButtonClicked()
	{
		if(_completed != null)
		{
			_completed();
			_completed = null;
		}
		ClosePopup();
	}
}
