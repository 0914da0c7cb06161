using UnityEngine;

/// <summary>
/// Result popup of a bonus (boss wife) stage, shown over the stage once the server has judged the
/// round. After a failure the player may buy a revival with rubies; LobbyControl.OnPurchaseRevivalItem
/// then closes the popup and the stage goes on. Closing the popup ends the round and returns to
/// the lobby; the shop button does the same and opens the ruby shop.
/// </summary>
public class BossWifeResult : MonoBehaviour
{
	public GameObject _success;
	public GameObject _failure;
	public UIButton _revivalPurchase;

	// Shop code of the revival item (the code after the game items of ItemType).
	public long _revivalItemCode = 11;

	// Revivals asked for in the current bonus stage; LobbyControl resets it when one is announced.
	public int _revivalCnt;

	public void SetResultInfo(XXP_LINEDASH_V3_SinglePlayBonusStageResultToC msg)
	{
		if (msg.errCode != 0)
		{
			Logger.LogError("bonus stage result error = " + (LINEDASH_ERROR_CODE)msg.errCode);
			CaramelBehaviour.ShowOkayDialog(desc.RequestFail, OnCloseButtonClicked);
			return;
		}

		// The popups' container stays active while the lobby is hidden.
		transform.parent = LobbyControl.instance._popups;
		gameObject.SetActive(true);

		_success.SetActive(msg.isComplete);
		_failure.SetActive(!msg.isComplete);
		_revivalPurchase.gameObject.SetActive(!msg.isComplete);
		_revivalPurchase.SetControlState(UIButton.CONTROL_STATE.NORMAL);

		Speaker.instance.Play(msg.isComplete ? SoundTags.BossWifeSuccess : SoundTags.BossWifeFailure);
	}

	public void ClosePopup()
	{
		gameObject.SetActive(false);
	}

	void OnRevivalButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Button);

		// Disabled until the answer; LobbyControl enables it again when the rubies fall short.
		_revivalPurchase.SetControlState(UIButton.CONTROL_STATE.DISABLED);
		_revivalCnt++;

		CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_LINEDASH_BuyItemInShopToS),
			"userNo", (long)Caramel.instance.user._number,
			"itemCode", _revivalItemCode));
	}

	void OnCloseButtonClicked()
	{
		Speaker.instance.Play(SoundTags.PopupClose);
		ClosePopup();
		StageControl.instance.Quit();
	}

	public void OnShopButtonClicked()
	{
		OnCloseButtonClicked();
		LobbyControl.instance.OnRubyPlusButtonClicked();
	}
}
