using UnityEngine;

/// <summary>
/// The equipped fairy beside the board (StageControl.fairyID, -1 for none). It shows when the
/// round's character state first changes, waves its arms in fever and in the last seconds, and
/// plays its fever animation in fever.
/// </summary>
public class StageFairys : MonoBehaviour {
	public Fairys _fairys;
	public PackedSprite _fairyBG;

	/// <summary>
	/// Sets up the background and the fairy for the round; an id that the deck does not hold (as
	/// RankingListItem checks) leaves the fairy out.
	/// </summary>
	public void SetFairyBG() {
		int id = StageControl.instance.fairyID;
		_fairyBG.Hide(id == -1);
		if(id == -1) return;
		_fairyBG.PlayAnim(0);
		if((id >= Fairys.LIMITEDFAIRY_ID && id - Fairys.LIMITEDFAIRY_ID < _fairys._limitedfairys.Length)
			|| (id < Fairys.LIMITEDFAIRY_ID && id < _fairys._fairys.Length))
			_fairys.CreateFairy(id, true);
	}

	public void SetFairysState(bool fever, bool alert) {
		if(!gameObject.activeSelf) gameObject.SetActive(true);
		if(fever) _fairys.ShowFeverAni(0);
		else _fairys.HideFeverAni();
		if(fever || alert) _fairys.PlayArms();
		else _fairys.StopArms();
	}

	public void AllStopAni() {
		_fairys.HideFeverAni();
		_fairys.AnimationStop();
	}
}
