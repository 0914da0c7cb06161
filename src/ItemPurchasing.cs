using System;
using System.Collections.Generic;
using UnityEngine;
using XDR;

/// <summary>
/// The item panel before a round. The player checks the normal items to use; those held in the
/// inventory are used up, the others are bought with rubies when the round starts. A rare item
/// bought in RareItemPopup joins the list for that round only. The checked items are saved when
/// the round's start is sent (SavePurchasedItemList) and checked again when the panel next opens.
/// </summary>
public class ItemPurchasing : MonoBehaviour
{
	// The normal items, in the order of _itemButtons and _itemCounts.
	static readonly ItemType[] _normalItems = {
		ItemType.IT_COLOR_PANG, ItemType.IT_TIME_PLUS, ItemType.IT_ALL_SHOT, ItemType.IT_HOLIC_MODE, ItemType.IT_SUPER_CHANGE
	};

	// Key of the game item shop in the lobby's extras.
	const uint GameItemShopTag = XXP_LINEDASH_V2_GameItemShopToC.nMsgID;
	const string PurchasedItemListKey = "PurchasedItemList";

	public UIStateToggleBtn[] _itemButtons = new UIStateToggleBtn[0];	// state 1 is checked
	public SpriteText[] _itemCounts = new SpriteText[0];
	public GameObject _loveMode;
	public UIButton _slotButton;

	/// <summary>
	/// Codes of the items for the next round. The start request takes this list as it is, so it
	/// is replaced, never changed in place.
	/// </summary>
	public List<long> activeitems = new List<long>();

	// Items held, by code.
	Dictionary<long, int> _inventory = new Dictionary<long, int>();

	static bool IsNormal(long code)
	{
		return Array.IndexOf(_normalItems, (ItemType)code) >= 0;
	}

	int HeldCount(long code)
	{
		int count;
		_inventory.TryGetValue(code, out count);
		return count;
	}

	/// <summary>
	/// Price in rubies from the game item shop handed over at join.
	/// </summary>
	static uint PriceOf(long code)
	{
		IMessage msg;
		if (Caramel.instance.joinedLobby._extras.TryGetValue(GameItemShopTag, out msg))
		{
			foreach (XXP_LINEDASH_V2_GameItemInfo info in ((XXP_LINEDASH_V2_GameItemShopToC)msg).saleGameItemList)
			{
				if (info.itemType == code)
					return info.price;
			}
		}
		return 0;
	}

	public void RefreshInventory(XXP_LINEDASH_UserItemListToC msg)
	{
		_inventory.Clear();
		foreach (_LINEDASH_USER_ITEM item in msg.listItemList.Values)
		{
			_inventory[item.itemCode] = HeldCount(item.itemCode) + item.remainCount;
		}
		RefreshItems(false);
	}

	/// <summary>
	/// Shows the checked items and the counts held. With load, the checked items are those saved
	/// by SavePurchasedItemList, and rare items of an earlier round are dropped.
	/// </summary>
	public void RefreshItems(bool load)
	{
		if (load)
		{
			List<long> items = new List<long>();
			foreach (string code in PlayerPrefs.GetString(PurchasedItemListKey, "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
			{
				items.Add(long.Parse(code));
			}
			activeitems = items;
		}

		for (int i = 0; i < _itemButtons.Length; ++i)
		{
			_itemButtons[i].SetState(activeitems.Contains((long)_normalItems[i]) ? 1 : 0);
		}
		for (int i = 0; i < _itemCounts.Length; ++i)
		{
			_itemCounts[i].Text = HeldCount((long)_normalItems[i]).ToString();
		}
	}

	/// <summary>
	/// Takes the checked normal items from the buttons, keeping the rare items.
	/// </summary>
	void CollectCheckedItems()
	{
		List<long> items = new List<long>();
		for (int i = 0; i < _itemButtons.Length; ++i)
		{
			if (_itemButtons[i].StateNum == 1)
				items.Add((long)_normalItems[i]);
		}
		foreach (long code in activeitems)
		{
			if (!IsNormal(code))
				items.Add(code);
		}
		activeitems = items;
	}

	void OnItemButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Button);
		CollectCheckedItems();
	}

	/// <summary>
	/// A bonus stage comes next, where the normal items do nothing.
	/// </summary>
	public void SetUncheckedButtons()
	{
		foreach (UIStateToggleBtn button in _itemButtons)
		{
			button.SetState(0);
		}
		CollectCheckedItems();
	}

	public void OnAddRareItem(RushItem item)
	{
		List<long> items = new List<long>(activeitems);
		items.Add((long)item);
		activeitems = items;
	}

	/// <summary>
	/// Rubies that the checked normal items cost: those not held, at the shop's price.
	/// </summary>
	public int GetCurrentNormalItemPrice()
	{
		int price = 0;
		foreach (long code in activeitems)
		{
			if (IsNormal(code) && HeldCount(code) == 0)
				price += (int)PriceOf(code);
		}
		return price;
	}

	/// <summary>
	/// The items that count in a bonus stage (see StageControl.SetStartGameInfo).
	/// </summary>
	public List<long> GetBonusStageItemList()
	{
		List<long> items = new List<long>();
		foreach (long code in activeitems)
		{
			if (code == (long)ItemType.IT_SUPRISE_GIFT || code == (long)ItemType.IT_CHARMING_BOSS)
				items.Add(code);
		}
		return items;
	}

	/// <summary>
	/// Called once the round's start request is sent: the checked normal items are kept for the
	/// next panel, and the rare items, bought for this round, leave the list.
	/// </summary>
	public void SavePurchasedItemList()
	{
		List<long> items = new List<long>();
		List<string> codes = new List<string>();
		foreach (long code in activeitems)
		{
			if (IsNormal(code))
			{
				items.Add(code);
				codes.Add(code.ToString());
			}
		}
		PlayerPrefs.SetString(PurchasedItemListKey, string.Join(",", codes.ToArray()));
		PlayerPrefs.Save();
		activeitems = items;
	}

	/// <summary>
	/// Love mode was announced while the panel is open (LobbyControl.OnBonusStageNoti).
	/// </summary>
	public void ShowLoveModeAni()
	{
		_loveMode.SetActive(true);
		Speaker.instance.Play(SoundTags.LoveModeAlert);
	}

	public void OnCloseLoveModepopup()
	{
		_loveMode.SetActive(false);
	}
}
