/*
 * Popup offering more hearts, whose buttons switch the lobby to the friends-invite or shop state
 * and then hide it.
 */
using UnityEngine;

public class HeartAcquisition : PackedSprite {

	// Use this for initialization
	public override void Start () {
		base.Start();
	}

	void OnInvite()
	{
		LobbyControl.instance.SetState(LobbyState.Friends);
		gameObject.SetActive(false);
	}

	void OnPurchase()
	{
		LobbyControl.instance.SetState(LobbyState.Shop);
		gameObject.SetActive(false);
	}

	void OnCloseButtonClicked()
	{
		gameObject.SetActive(false);
	}

}
