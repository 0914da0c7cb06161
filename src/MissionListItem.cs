/*
 * Fills one mission row. A completed mission loses its progress text and keeps the clear marker
 * with a darker green label. An open mission loses the clear marker and shows current/goal
 * progress with a lighter label.
 */
using UnityEngine;

public class MissionListItem : UIListItemContainer
{
	public SpriteText _missionState;
	public GlobalSprite _missionClear;

	public PackedSprite _missionNum;
	public GlobalText _missionLablel;

	// Use this for initialization
	public override void Start ()
	{
		base.Start();
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		_missionState = null;
		_missionClear = null;

		_missionNum = null;
		_missionLablel = null;
	}

	/// <summary>
	/// Each branch removes one of the two child objects from the container, destroys it and nulls
	/// its field, so only the other one is left to use.
	/// </summary>
	public void SetMissionInfo (int index, XXP_LINEDASH_V2_StickerMission mission)
	{
        Debug.Log("SetMissionInfo " + index);
        if (mission.isCompleted) {
            this.RemoveChild(_missionState.gameObject);
            // デススト
            GameObject.Destroy(_missionState.gameObject);
            _missionState = null;
			// The frame index is clamped to 0..8, so index 12 plays frame 8 and -1 plays frame 0.
			this._missionNum.PlayAnim(Mathf.Clamp(index, 0, 8));
			this._missionLablel.Text = mission.title;
			this._missionLablel.SetColor(new Color(0.3f, 0.5f, 0.04f, 1f));
        } else {
            this.RemoveChild(_missionClear.gameObject);
           	// デススト
            GameObject.Destroy(_missionClear.gameObject);
            _missionClear = null;
			this._missionNum.PlayAnim(Mathf.Clamp(index, 0, 8));
			// For example, curAchievement 3 and goalAchievement 10 give "3/10".
			this._missionState.Text = mission.curAchievement + "/" + mission.goalAchievement;
			this._missionLablel.Text = mission.title;
			this._missionLablel.SetColor(new Color(0.8f, 1f, 0.6f, 1f));
		}
	}
}
