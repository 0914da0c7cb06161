/*
 * Popup that reports the last ranking reward. SetLastReward fills in the message, offsets the
 * popup and points the confirm button at the handler that also closes the last-week ranking list;
 * the other handler only hides the popup.
 */
using UnityEngine;

public class RewardPopup : CaramelBehaviour {

	public enum Category
	{
		LastRankingReward = 0,	
	};
	
	public	GlobalText	_message;
	public	UIButton	_btnConfirm;	
	
	bool	_validReward	=	false;
			
	// Use this for initialization
	void Start () {
	
	}
		
	public	bool	validReward
	{
		get { return _validReward; }
		set { _validReward = value; }
	}
	
	public	void	SetLastReward(Category cValue, int amount, int nRank)
	{
		if(cValue == Category.LastRankingReward)
		{
			// Only a positive amount makes the reward valid; 0 or less gives false.
			validReward = amount > 0 ? true : false;
			_message.Text = string.Format( desc.LastRankingReward, nRank, amount );			
			AdjustPosition( transform, 50 );
			// The button is rewired by method name, so after this call confirming also closes the
			// ranking list.
			_btnConfirm.methodToInvoke = "OnLastRewardButtonClicked";
		}
	}
	
	public	void	ShowRewardPopup()
	{
		gameObject.SetActive( true );
	}
	
	void	OnLastRewardButtonClicked()
	{
		Speaker.instance.Play( SoundTags.PopupClose );
		gameObject.SetActive( false );
		
		// Found by object name, and GameObject.Find returns only active objects, so when none is
		// active only this popup closes.
		GameObject lastRankingList = GameObject.Find( "LastWeekRanking" );
		
		if( lastRankingList )
		{
			lastRankingList.GetComponent<LastWeekRankingList>().ClosePopup();
		}	
	}
	
	void	OnConfirmButtonClicked()
	{
		Speaker.instance.Play( SoundTags.Button );
		gameObject.SetActive( false );
	}
}
