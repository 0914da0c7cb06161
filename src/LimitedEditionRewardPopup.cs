/*
 * Shows the four-fairy set of one limited group: slot i gets id LIMITEDFAIRY_ID + i + groupID * 4
 * (e.g. group 2, slot 1 gives LIMITEDFAIRY_ID + 9), and alternating slots play the two clips.
 */
using UnityEngine;

public class LimitedEditionRewardPopup : MonoBehaviour
{
	public Fairys[] _fairys;
	public PackedSprite _reward;
	public AnimationClip[] _fairyAni;

	public void ShowRewardPopup(int groupID)
	{
		for(int i = 0 ; i < _fairys.Length; ++i)
		{
			GameObject fairy = _fairys[i].CreateFairy(Fairys.LIMITEDFAIRY_ID + i + (groupID * 4), false);
			fairy.AddComponent<Animation>();
			fairy.animation.clip = (i%2 == 0) ? _fairyAni[0] : _fairyAni[1];
			fairy.animation.AddClip(fairy.animation.clip, "fairyAni");
			fairy.animation.Play("fairyAni");			
			_fairys[i].PlayArms();
			_fairys[i].transform.localScale = new Vector3(0.8f, 0.8f, 1);
		}
	}

	void OnCloseButtonClicked()
	{
		gameObject.SetActive(false);
		gameObject.transform.parent = LobbyControl.instance._popups;
	}
}
