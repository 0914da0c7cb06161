using UnityEngine;

/// <summary>
/// Holds a row of FairyDeck slots and forwards server info to the slot at a given position. It also
/// shows an optional background animation that marks the group as complete.
/// </summary>
public class FairyGroup : MonoBehaviour
{
	public FairyDeck[] _fairyDeck;
	public PackedSprite _fairyBG;

	private bool _fairyComplete = false;

	public bool fairyComplete
	{
		get{ return _fairyComplete; }
	}

	public void OnDestroy()
	{
		for(int i=0; i<_fairyDeck.Length; ++i)
		{
			_fairyDeck[i] = null;
		}
	}

	/// <summary>
	/// position must be a valid index into _fairyDeck.
	/// </summary>
	public void SetFairyInfo(int position, int fairyindex, XXP_RENVIMEX_V5_MyFairyInfo info)
	{
		_fairyDeck[position].SetFairyInfo(fairyindex, info);
	}

	public void SetLimitedFairyInfo(int position, XXP_RENVIMEX_V5_CashFairyInfo info, int equiptFairyID)
	{
		_fairyDeck[position].SetLimitedFairyInfo(info, equiptFairyID);
	}

	/// <summary>
	/// fairyComplete changes only when _fairyBG is assigned; without one it stays false.
	/// </summary>
	public void InitFairyGroup()
	{
		if(_fairyBG)
		{
			_fairyBG.gameObject.SetActive(false);
			_fairyComplete = false;
		}
	}
	
	/// <summary>
	/// groupIndex selects the background animation to play.
	/// </summary>
	public void OpenFairyBG(int groupIndex)
	{
		if(_fairyBG)
		{
			_fairyBG.gameObject.SetActive(true);
			_fairyBG.PlayAnim(groupIndex);
			_fairyComplete = true;
		}
	}
}
