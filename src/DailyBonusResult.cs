/*
 * Result panel for a daily bonus or event reward. SetType and SetEventRewardType map a reward type
 * code to an icon animation index and a count label; SetType also plays a sound that depends on
 * the reward. The OK button runs a stored one-shot callback, hides the panel and moves it back
 * under the root "/popups" object if that object exists.
 */
using UnityEngine;

public class DailyBonusResult
: MonoBehaviour
{
	public PackedSprite _icon;
	public SpriteText	_plusCount;
	
	/// <summary>
	/// This callback runs at most once. OnOkayButtonClicked clears it after invoking it.
	/// </summary>
	System.Action 			_completed;
	
	public void SetDelegate(System.Action completed)
	{
		_completed = completed;
	}
	
	void Start()
	{
	}
	
	void OnOkayButtonClicked()
	{
		Logger.Log("DailyBonusResult.OnOkayButtonClicked");
		
		if (_completed != null)
		{
			// The callback runs before the panel deactivates and is reparented.
			_completed();
			_completed = null;
		}
		gameObject.SetActive(false);
		GameObject popups = GameObject.Find ("/popups");
		if(popups)
			transform.parent = popups.transform;
		Speaker.instance.Play(SoundTags.Button);
	}
	
	public string plusCount
	{
		set { _plusCount.Text = value; }
		get { return _plusCount.Text; }
	}
	
	public void SetType(int type)
	{
		// NormalSpin is the fallback sound. A type that matches no case leaves the icon and count
		// unchanged but still plays this sound.
		SoundTags tag = SoundTags.NormalSpin;
		switch ((GachaRewardType_V2)type)
		{
		case GachaRewardType_V2.GT_V2_ITEM_COLORPANG:
			_icon.PlayAnim (0);
			plusCount = "*1";
			break;
		case GachaRewardType_V2.GT_V2_ITEM_TIMEPLUS:
			_icon.PlayAnim (1);
			plusCount = "*1";
			tag = SoundTags.GoodSpin;
			break;
		case GachaRewardType_V2.GT_V2_ITEM_ALLSHOT:
			_icon.PlayAnim (2);
			plusCount = "*1";
			break;
		case GachaRewardType_V2.GT_V2_ITEM_SPECIALFEVER:
			_icon.PlayAnim (3);
			plusCount = "*1";
			tag = SoundTags.GoodSpin;
			break;
		// All three coin amounts share icon index 4 and differ only in the count text and the
		// BestSpin sound.
		case GachaRewardType_V2.GT_V2_COIN_10:
			_icon.PlayAnim (4);
			plusCount = "*10";
			tag = SoundTags.BestSpin;
			break;
		case GachaRewardType_V2.GT_V2_COIN_50:
			_icon.PlayAnim (4);
			tag = SoundTags.BestSpin;
			plusCount = "*50";
			break;
		case GachaRewardType_V2.GT_V2_COIN_200:
			_icon.PlayAnim (4);
			tag = SoundTags.BestSpin;
			plusCount = "*200";
			break;
		case GachaRewardType_V2.GT_V2_ITEM_SUPERCHANGE:
			_icon.PlayAnim (5);
			tag = SoundTags.GoodSpin;
			plusCount = "*1";
			break;
		default:
			break;
		}

		Speaker.instance.Play (tag);
	}
	
	public void SetEventRewardType(byte type, int count)
	{
		// The count is shown with a leading asterisk, so a count of 3 becomes "*3". This method
		// plays no sound.
		plusCount = "*" + count;
		switch ((LuckyBagRewardType)type)
		{
		case LuckyBagRewardType.LBRT_ITEM_COLORPANG:
			_icon.PlayAnim (0);
			break;
		case LuckyBagRewardType.LBRT_ITEM_TIMEPLUS:
			_icon.PlayAnim (1);
			break;
		case LuckyBagRewardType.LBRT_ITEM_ALLSHOT:
			_icon.PlayAnim (2);
			break;
		case LuckyBagRewardType.LBRT_ITEM_SPECIALFEVER:
			_icon.PlayAnim (3);
			break;
		// Here coin uses icon index 6 and cash uses index 4, which differs from SetType, where
		// coins use index 4.
		case LuckyBagRewardType.LBRT_COIN:
			_icon.PlayAnim (6);
			break;
		case LuckyBagRewardType.LBRT_CASH:
			_icon.PlayAnim (4);
			break;
		case LuckyBagRewardType.LBRT_ITEM_SUPERCHANGE:
			_icon.PlayAnim (5);
			break;
		default:
			break;
		}
	}
}
