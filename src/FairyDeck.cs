/*
 * Drives one fairy slot's lock, open and equip buttons from server data: SetFairyInfo handles
 * owned-fairy progression and SetLimitedFairyInfo handles purchasable limited fairies. Both store
 * _fairyID, which the click handlers then send. Upgrade and purchase are forwarded to the lobby's
 * profile popup. Equipping first plays the child Fairys selection animation, waits for it to
 * finish, and only then relays the equip message. OpenFairyDeck forces the unlocked layout and
 * creates the fairy in the child Fairys.
 */
using UnityEngine;
using System.Collections;

public class FairyDeck : MonoBehaviour
{
	public UIButton _fairyLock;
	public UIButton _fairyOpen;
	public UIStateToggleBtn _equipBtn;

	private int _fairyID;

	public int fairyID
	{
		get
		{
			return _fairyID;
		}
	}

	void OnDestroy()
	{
		_fairyLock = null;
		_fairyOpen = null;
		_equipBtn = null;
	}

	public void SetFairyInfo(int fairyindex, XXP_RENVIMEX_V5_MyFairyInfo info)
	{
		_fairyID = fairyindex;
		
		// With ownMaxFairyId 3, index 4 is locked and index 3 is not; -1 locks every index.
		bool locked = (info.ownMaxFairyId == -1 || fairyindex > info.ownMaxFairyId);
		
		_fairyLock.gameObject.SetActive(locked);
		// Only the slot matching upgradeFairyId gets a clickable lock button.
		_fairyLock.controlIsEnabled = fairyindex == info.upgradeFairyId;

		_equipBtn.gameObject.SetActive(!locked);
		// Equip and open are shown for unlocked slots but disabled on the fairy already equipped.
		_equipBtn.controlIsEnabled = fairyindex != info.equipFairyId;
		
		_fairyOpen.gameObject.SetActive(!locked);
		_fairyOpen.controlIsEnabled = fairyindex != info.equipFairyId;
	}

	public void SetLimitedFairyInfo(XXP_RENVIMEX_V5_CashFairyInfo info, int equiptFairyID)
	{
		Logger.Log("SetLimitedFairyInfo : info.isPurchasable = " + info.isPurchasable + " info.isReserved = " + info.isReserved);
		Logger.Log("info.fairyId = " + info.fairyId);

		_fairyID = info.fairyId;

		// A limited fairy shows the lock until reserved, and it is clickable only while
		// purchasable and not reserved.
		_fairyLock.gameObject.SetActive(!info.isReserved);
		_fairyLock.controlIsEnabled = info.isPurchasable && !info.isReserved;
		
		// The optional "deco" child animates and shows only while the lock is clickable; a missing
		// child is skipped.
		Transform tr = _fairyLock.gameObject.transform.FindChild("deco");
		if(tr)
		{
			if(_fairyLock.controlIsEnabled)
			{
				tr.GetComponent<PackedSprite>().PlayAnim(0);
			}
			else
			{
				tr.GetComponent<PackedSprite>().StopAnim();
			}

			tr.gameObject.SetActive( _fairyLock.controlIsEnabled );
		}


		_equipBtn.gameObject.SetActive(info.isReserved);
		_equipBtn.controlIsEnabled = equiptFairyID != info.fairyId;
		
		_fairyOpen.gameObject.SetActive(info.isReserved);
		_fairyOpen.controlIsEnabled = equiptFairyID != info.fairyId;

		// The open button's deco animates whenever that button is active, which here means
		// isReserved.
		tr = _fairyOpen.gameObject.transform.FindChild("deco");
		if(tr)
		{
			if(_fairyOpen.gameObject.activeSelf)
			{
				tr.GetComponent<PackedSprite>().PlayAnim(0);
			}
			else
			{
				tr.GetComponent<PackedSprite>().StopAnim();
			}
		}
	}

	void OnUpgradeFairyButtonClicked()
	{
		Logger.Log ("OnUpgradeFairyButtonClicked");
		LobbyControl.instance._profilePopup.RequestUpgradeFairy(_fairyID);
	}

	void OnPurchaseFairyButtonClicked()
	{
		Logger.Log ("OnUpgradeFairyButtonClicked");
		LobbyControl.instance._profilePopup.RequestBuyLimitedFairy(_fairyID);
	}


	void OnEquipFairyButtonClicked()
	{
		Logger.Log ("OnEquipFairyButtonClicked _fairyID = " + _fairyID);

		// Without a joined lobby this only retries the connection: no animation plays and no equip
		// message is sent.
		if(Caramel.instance.joinedLobby == null)
		{
			CaramelBehaviour.RetryConnect();
		}
		else
		{
			Transform fairys = gameObject.transform.FindChild("Fairys");
			if(fairys)
			{
				Fairys fs = fairys.GetComponent<Fairys>();
				if(fs)
				{
					StartCoroutine(WaitPlaying(fs.SelectFairy()));
					Speaker.instance.Play(SoundTags.EquipBean);
				}
			}
		}
	}

	/// <summary>
	/// Waits the clip's length, then yields each frame until the animation stops, so the equip
	/// message goes out only after it ends.
	/// </summary>
	IEnumerator WaitPlaying(Animation anim)
	{
		float length = anim.clip.length;
		
		yield return new WaitForSeconds(length);
		
		while(anim.isPlaying)
		{
			yield return null;
		}

		CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_RENVIMEX_V5_EquipFairyToS), 
		                                                         "userNo", (long)Caramel.instance.user._number,
		                                                         "fairyId", (System.UInt32)_fairyID
		                                                         ));
	}

	/// <summary>
	/// Requires a child named "Fairys" carrying a Fairys component; unlike the equip handler, this
	/// path does not check for it.
	/// </summary>
	public GameObject OpenFairyDeck(int fairyindex)
	{
		_fairyLock.gameObject.SetActive(false);
		_equipBtn.gameObject.SetActive(true);
		_fairyOpen.gameObject.SetActive(true);

		Transform tr = _fairyOpen.gameObject.transform.FindChild("deco");
		if(tr)
		{
			if(_fairyOpen.gameObject.activeSelf)
			{
				tr.GetComponent<PackedSprite>().PlayAnim(0);
			}
			else
			{
				tr.GetComponent<PackedSprite>().StopAnim();
			}
		}

		Transform fairys = gameObject.transform.FindChild("Fairys");
		Fairys fs = fairys.GetComponent<Fairys>();
		fs.gameObject.SetActive(true);
		
		return fs.CreateFairy(fairyindex, true);
	}

	/// <summary>
	/// Only this slot's buttons are disabled; other slots are left as they are.
	/// </summary>
	public void EquipFairy()
	{
		_equipBtn.controlIsEnabled = false;
		_fairyOpen.controlIsEnabled = false;
	}
}
