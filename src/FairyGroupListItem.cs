/*
 * Builds and updates one scrolling list item holding rows of fairy groups, with normal groups kept
 * in _fairyGroupList[0] and limited-edition groups in _fairyGroupList[1]. Callers add the group
 * rows first and then fill each deck slot through SetFairyGroup or SetLimitedFairyGroup, which
 * index into those lists, so a group must be added before its slots are set. Limited rows should
 * be added before normal rows, because normal rows are placed below as many rows as the limited
 * list holds at that moment. A single equip mark, upgrade animation, price tag, bonus label,
 * coming-soon sign and two edition labels are shared, not cloned: each is reparented onto
 * whichever slot currently needs it. EquipFairy, BuyFairy and UpgradeFairy then change the slots
 * that already exist when the player's fairy state changes.
 */
using UnityEngine;
using System.Collections.Generic;

public class FairyGroupListItem : UIListItemContainer
{
	public PackedSprite _myFairyMark;
	public PackedSprite _UpgradeAni;
	public SpriteText _upgradePrice;
	public GameObject _upgradeBeanBonus;
	public SpriteText _upgradeBeanBonusLabel;
	public GameObject _price;
	public GameObject _fairys;
	public GameObject _fairyGroup;
	public GameObject _curveLoadLeft;
	public GameObject _curveLoadRight;
	public GameObject _comingSoon;
	public PackedSprite _comingSoonLabel;
	public AnimationClip _selectFairy;
	public PackedSprite _saleMark;
	public GameObject _limitedEdition;
	public GameObject _normalEdition;
	public GameObject _limitedFairyGroup;
	/// <summary>
	/// Index 0 holds normal groups and index 1 holds limited groups; every method picks the list by
	/// this index.
	/// </summary>
	private List<FairyGroup>[] _fairyGroupList = new List<FairyGroup>[2]{new List<FairyGroup>(), new List<FairyGroup>()}; 

	public override void OnDestroy()
	{
		base.OnDestroy();
	
		_myFairyMark = null;
		_UpgradeAni = null;
		_upgradePrice = null;
		_upgradeBeanBonusLabel = null;
		_upgradeBeanBonus = null;
		_price = null;
		_fairys = null;
		_fairyGroup = null;
		_curveLoadLeft = null;
		_curveLoadRight = null;
		_selectFairy = null;
		_comingSoon = null;
		_comingSoonLabel = null;
		_saleMark = null;
		_limitedFairyGroup = null;
		_limitedEdition = null;
		_normalEdition = null;

		// Each entry is set to null and then both lists are emptied, so the destroyed item keeps
		// no FairyGroup references.
		for(int i = 0 ; i < _fairyGroupList.Length ; ++i)
		{
			for(int j = 0 ; j < _fairyGroupList[i].Count ; ++j)
			{
				_fairyGroupList[i][j] = null;
			}
			
			_fairyGroupList[i].Clear();
		}
	}

	/// <summary>
	/// Hides the shared markers and stops their animations so a reused item starts without marks
	/// from earlier data; the Set and Upgrade methods turn them back on where needed.
	/// </summary>
	public void InitValue()
	{
		_myFairyMark.gameObject.SetActive(false);
		_price.SetActive(false);
		_UpgradeAni.StopAnim();
		_UpgradeAni.gameObject.SetActive(false);
		_upgradeBeanBonus.SetActive(false);
		_saleMark.StopAnim();
		_saleMark.gameObject.SetActive(false);
		_limitedEdition.SetActive(false);
		_normalEdition.SetActive(false);
	}

	/// <summary>
	/// groupindex indexes the limited list directly, so it must be lower than the number of limited
	/// groups added so far.
	/// </summary>
	public void OpenLimitedFairyBG(int groupindex)
	{
		_fairyGroupList[1][groupindex].OpenFairyBG(groupindex);
	}

	/// <summary>
	/// Returns the index of the first completed limited group whose deck contains fairyID; a fairy
	/// found only in incomplete groups gives false with groupID -1.
	/// </summary>
	public bool isCompleteLimitedEdition(int fairyID, out int groupID)
	{
		Logger.Log("isCompleteLimitedEdition");
		for(int i = 0 ; i < _fairyGroupList[1].Count ; ++i)
		{
			foreach(FairyDeck fairydeck in _fairyGroupList[1][i]._fairyDeck)
			{
				if(fairyID == fairydeck.fairyID 
				   && _fairyGroupList[1][i].fairyComplete)
				{
					groupID = i;
					Logger.Log("isCompleteLimitedEdition groupID = " + groupID);
					return true;
				}
			}
		}

		groupID = -1;
		return false;
	}

	public void AddLimitedFairyGroup(int groupindex, int maxline)
	{
		GameObject instance = Instantiate(_limitedFairyGroup) as GameObject;
		instance.transform.parent = gameObject.transform;
		// Rows are spaced 143 units apart, e.g. groupindex 2 gives y = -7 - 286 = -293.
		instance.transform.localPosition = new Vector3(15f, -7f - 143f *(float)(groupindex), 0f);
		instance.name = "FairyGroup";
		AddChild(instance);
		FairyGroup fg = instance.GetComponent<FairyGroup>();
		fg.InitFairyGroup();
		_fairyGroupList[1].Add(fg);
		
		// There is only one limited-edition label, so it is attached to the first limited row
		// alone.
		if(groupindex == 0)
		{
			_limitedEdition.SetActive(true);
			_limitedEdition.transform.parent = _fairyGroupList[1][groupindex].transform;
			_limitedEdition.transform.localPosition = new Vector3(-68f, 130f, 0f);
		}
	}

	public void AddFairyGroup(int groupindex, int maxline, int curFairyCnt, int myFairyCnt)
	{
		#region create fairyroup
		GameObject instance = Instantiate(_fairyGroup) as GameObject;
		instance.transform.parent = gameObject.transform;
		// Normal rows start after the limited rows, e.g. with 2 limited groups, groupindex 1 gives
		// y = -65 - 143 * 3 = -494.
		instance.transform.localPosition = new Vector3(7f, -65f - 143f *(float)(groupindex + _fairyGroupList[1].Count), 0f);
		instance.name = "FairyGroup";

		// Every row except the one with index maxline gets a connecting curve, on the right for
		// even rows and on the left for odd rows, which alternates the path's direction.
		if(groupindex != maxline)
		{
			if(groupindex%2 == 0)
			{
				GameObject curve = Instantiate(_curveLoadRight) as GameObject;
				curve.transform.parent = instance.transform;
				curve.transform.localPosition = new Vector3(420f, -115f, 0f);
				curve.name = "CurveLoadRight";
			}
			else
			{
				GameObject curve = Instantiate(_curveLoadLeft) as GameObject;
				curve.transform.parent = instance.transform;
				curve.transform.localPosition = new Vector3(-33f, -115f, 0f);
				curve.name = "CurveLoadLeft";
			}
		}
		
		// The shared coming-soon sign moves to row maxline - 1; its label plays frame 1 when
		// curFairyCnt is greater than myFairyCnt and frame 0 otherwise.
		if(groupindex == maxline - 1)
		{
			_comingSoon.transform.parent = instance.transform;
			_comingSoon.transform.localPosition = new Vector3(198f, -147f, -1f);
			_comingSoonLabel.PlayAnim(curFairyCnt > myFairyCnt ? 1 : 0);						
		}
		
		AddChild(instance);
		FairyGroup fg = instance.GetComponent<FairyGroup>();
		// Unlike limited groups, InitFairyGroup is not called on normal groups here.
		_fairyGroupList[0].Add(fg);
		
		if(groupindex == 0)
		{
			_normalEdition.SetActive(true);
			_normalEdition.transform.parent = _fairyGroupList[0][groupindex].transform;
			_normalEdition.transform.localPosition = new Vector3(-60f, 120f, 0f);
		}
		#endregion
	}

	/// <summary>
	/// Fills one limited slot: the group sets the slot's data, then a Fairys view is cloned under
	/// that slot at 0.65 scale. The view shows a fairy only when info.isReserved is set.
	/// </summary>
	public void SetLimitedFairyGroup(int groupindex, int position, XXP_RENVIMEX_V5_CashFairyInfo info, int equiptFairyID)
	{
		_selectFairy.name = "Select";
		_fairyGroupList[1][groupindex].SetLimitedFairyInfo(position, info, equiptFairyID);
		GameObject fairys = Instantiate(_fairys) as GameObject;
		fairys.transform.parent = _fairyGroupList[1][groupindex]._fairyDeck[position].gameObject.transform;
		fairys.transform.localPosition = new Vector3(1f, 25.0f, -5.0f);
		fairys.transform.localScale = new Vector3(0.65f,0.65f,1);
		fairys.name = "Fairys";
		Fairys f = fairys.GetComponent<Fairys>();
		if(info.isReserved)
		{
			GameObject fairy = f.CreateFairy(info.fairyId, true);		
			// The fairy gets a non-autoplaying Animation that holds _selectFairy under the name
			// "Select", for later playback.
			fairy.AddComponent<Animation>();
			fairy.animation.playAutomatically = false;
			fairy.animation.clip = _selectFairy;
			fairy.animation.AddClip(_selectFairy, "Select");
			f.gameObject.SetActive(true);
		}
		else
		{
			f.gameObject.SetActive(false);
		}
		AddChild(fairys);			

		//장착의 경우
		if(info.fairyId == equiptFairyID)
		{
			// The single equip mark moves to this slot, so if several slots match, it ends on the
			// last one set.
			_myFairyMark.gameObject.SetActive(true);
			_myFairyMark.transform.parent = _fairyGroupList[1][groupindex]._fairyDeck[position].transform;
			_myFairyMark.transform.localPosition = new Vector3(7, 65f, -5f);
			_myFairyMark.animation.Play();
			_myFairyMark.PlayAnim(0);
		}
	}

	/// <summary>
	/// Fills one normal slot. A fairy counts as owned when fairyindex &lt;= info.ownMaxFairyId,
	/// e.g. with ownMaxFairyId 5, indexes 0 to 5 are shown and 6 and above get a hidden Fairys
	/// view.
	/// </summary>
	public void SetFairyGroup(int groupindex, int position, int fairyindex, XXP_RENVIMEX_V5_MyFairyInfo info, bool isFairySale)
	{
		_selectFairy.name = "Select";
		_fairyGroupList[0][groupindex].SetFairyInfo(position, fairyindex, info);
		GameObject fairys = Instantiate(_fairys) as GameObject;
		fairys.transform.parent = _fairyGroupList[0][groupindex]._fairyDeck[position].gameObject.transform;
		fairys.transform.localPosition = new Vector3(1f, 25.0f, -5.0f);
		fairys.transform.localScale = new Vector3(0.65f,0.65f,1);
		fairys.name = "Fairys";
		Fairys f = fairys.GetComponent<Fairys>();
		if(fairyindex <= info.ownMaxFairyId)
		{
			GameObject fairy = f.CreateFairy(fairyindex, true);		
			fairy.AddComponent<Animation>();
			fairy.animation.playAutomatically = false;
			fairy.animation.clip = _selectFairy;
			fairy.animation.AddClip(_selectFairy, "Select");
			f.gameObject.SetActive(true);
		}
		else
		{
			f.gameObject.SetActive(false);
		}
		AddChild(fairys);
		
		//장착의 경우
		if(fairyindex == info.equipFairyId)
		{
			_myFairyMark.gameObject.SetActive(true);
			_myFairyMark.transform.parent = _fairyGroupList[0][groupindex]._fairyDeck[position].transform;
			_myFairyMark.transform.localPosition = new Vector3(7, 65f, -5f);
			_myFairyMark.animation.Play();
			_myFairyMark.PlayAnim(0);
		}
		else if(fairyindex == info.upgradeFairyId)
		{
			// Because this branch is an else-if, the equipped slot never shows the upgrade
			// animation, price or bonus, even if it is also the upgrade target.
			_UpgradeAni.gameObject.SetActive(true);
			_UpgradeAni.transform.parent = _fairyGroupList[0][groupindex]._fairyDeck[position].transform;
			_UpgradeAni.transform.localPosition = new Vector3(0f, 11.0f, -5.0f);
			_UpgradeAni.PlayAnim(0);
			
			_price.SetActive(true);
			_price.transform.parent = _fairyGroupList[0][groupindex]._fairyDeck[position].transform;
			_price.transform.localPosition = new Vector3(-3f, -47f, -3f);
			// "N0" formats the cost as a whole number with group separators, e.g. 12000 becomes
			// "12,000" in an English culture.
			_upgradePrice.Text = info.upgradeCost.ToString("N0");		
			_saleMark.gameObject.SetActive(isFairySale);
			if(isFairySale)
			{
				_saleMark.PlayAnim(0);
			}

			_upgradeBeanBonus.SetActive(true);
			_upgradeBeanBonus.transform.parent = _fairyGroupList[0][groupindex]._fairyDeck[position].transform;
			_upgradeBeanBonus.transform.localPosition = new Vector3(0f, 65f, -3f);
			_upgradeBeanBonusLabel.Text = "+" + info.upgradeBlockPoint.ToString();
		}
	}

	/// <summary>
	/// Walks the first ProfilePopup.FAIRY_GROUP_CNT slots of every group in both lists, so each
	/// _fairyDeck must have at least that many entries. The matching slot receives the mark and is
	/// equipped. Other slots that are already open get their equip and open controls enabled again.
	/// </summary>
	public void EquipFairy(int fairyindex)
	{
		Logger.Log("EquipFairy fairyindex = " + fairyindex);
		//장착
		for(int i = 0 ; i < _fairyGroupList.Length ; ++i)
		{
			for (int j = 0; j < _fairyGroupList[i].Count; ++j)
			{			
				for (int k = 0; k < ProfilePopup.FAIRY_GROUP_CNT; ++k)
				{
					FairyDeck fairydeck = _fairyGroupList[i][j]._fairyDeck[k];
					
					if(fairydeck.fairyID == fairyindex)
					{
						_myFairyMark.gameObject.SetActive(true);
						_myFairyMark.transform.parent = fairydeck.transform;
						_myFairyMark.transform.localPosition = new Vector3(7, 65f, -5f);
						_myFairyMark.animation.Play();
						_myFairyMark.PlayAnim(0);
						fairydeck.EquipFairy();
					}
					else
					{
						if(fairydeck._fairyOpen.gameObject.activeSelf)
						{
							fairydeck._equipBtn.controlIsEnabled = true;
							fairydeck._fairyOpen.controlIsEnabled = true;
						}
					}
				}			
			}
		}
		ScanChildren();
	}

	/// <summary>
	/// Opens the bought fairy's slot in any limited group where that slot is still closed, and
	/// gives the revealed fairy the same "Select" animation setup that SetLimitedFairyGroup uses.
	/// </summary>
	public void BuyFairy(int buyFairyID)
	{		
		int openCnt = 0;
		for(int i = 0 ; i < _fairyGroupList[1].Count ; ++i)
		{
			// The open count restarts for each group. Because the check runs inside the slot loop
			// after the count is updated, the background opens at the slot that brings the count
			// to FAIRY_GROUP_CNT.
			openCnt = 0;
			foreach(FairyDeck fairydeck in _fairyGroupList[1][i]._fairyDeck)
			{
				if(buyFairyID == fairydeck.fairyID 
				   && !fairydeck._fairyOpen.gameObject.activeSelf)
				{
					_selectFairy.name = "Select";		
					GameObject fairyAni = fairydeck.OpenFairyDeck(buyFairyID);		
					fairyAni.AddComponent<Animation>();
					fairyAni.animation.playAutomatically = false;
					fairyAni.animation.clip = _selectFairy;
					fairyAni.animation.AddClip(_selectFairy, "Select");
					AddChild(fairyAni);
				}
				
				if(fairydeck._fairyOpen.gameObject.activeSelf)
					openCnt++;
				
				if(openCnt == ProfilePopup.FAIRY_GROUP_CNT)
				{
					// This also runs on later calls for any group whose slots are all open, not
					// only when this purchase completes the group.
					_fairyGroupList[1][i].OpenFairyBG(i);	
				}
			}
		}
	}

	/// <summary>
	/// -1 in upgradeFairyId or ownMaxFairyId means there is nothing to show for that part.
	/// </summary>
	public void UpgradeFairy(XXP_RENVIMEX_V5_MyFairyInfo info)
	{
		Logger.Log("upgradeFairyId = " + info.upgradeFairyId);
		//강화
		if(info.upgradeFairyId != -1)
		{
			// Normal fairy ids map to groups of FAIRY_GROUP_CNT in order, e.g. id 9 with 4 slots
			// per group is in group 2.
			int groupIndex = info.upgradeFairyId / ProfilePopup.FAIRY_GROUP_CNT;
			
			foreach(FairyDeck fairydeck in _fairyGroupList[0][groupIndex]._fairyDeck)
			{
				if(info.upgradeFairyId == fairydeck.fairyID)
				{
					fairydeck._fairyLock.controlIsEnabled = true;					
					// Moves the existing upgrade widgets to the new target slot and refreshes
					// their texts; their active state is not changed here.
					_UpgradeAni.transform.parent = fairydeck.transform;	
					_UpgradeAni.transform.localPosition = new Vector3(0f, 11.0f, -5.0f);
					_UpgradeAni.PlayAnim(0);	
					
					_price.transform.parent = fairydeck.transform;
					_price.transform.localPosition = new Vector3(-3f, -47f, -3f);
					_upgradePrice.Text = info.upgradeCost.ToString("N0");		
					_upgradeBeanBonus.transform.parent = fairydeck.transform;
					_upgradeBeanBonus.transform.localPosition = new Vector3(0f, 65f, -3f);
					_upgradeBeanBonusLabel.Text = "+" + info.upgradeBlockPoint.ToString();
					break;
				}
			}
		}
		else
		{
			_UpgradeAni.StopAnim();
			_UpgradeAni.gameObject.SetActive(false);
			_upgradeBeanBonus.SetActive(false);
			_price.SetActive(false);
		}
		
		// Reveals the newest owned fairy's slot if it is not open yet, using the same "Select"
		// animation setup as SetFairyGroup.
		if(info.ownMaxFairyId != -1)
		{				
			int groupIndex = info.ownMaxFairyId / ProfilePopup.FAIRY_GROUP_CNT;
			foreach(FairyDeck fairydeck in _fairyGroupList[0][groupIndex]._fairyDeck)
			{
				if(info.ownMaxFairyId == fairydeck.fairyID 
				   && !fairydeck._fairyOpen.gameObject.activeSelf)
				{
					_selectFairy.name = "Select";		
					GameObject fairyAni = fairydeck.OpenFairyDeck(info.ownMaxFairyId);		
					fairyAni.AddComponent<Animation>();
					fairyAni.animation.playAutomatically = false;
					fairyAni.animation.clip = _selectFairy;
					fairyAni.animation.AddClip(_selectFairy, "Select");
					AddChild(fairyAni);
					break;
				}
			}
		}
	}
}
