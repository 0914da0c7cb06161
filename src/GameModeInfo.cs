using UnityEngine;

/// <summary>
/// The round's time display: the seconds left, as whole seconds.
/// </summary>
public class GameModeInfo : MonoBehaviour {
	public SpriteText _time;

	public void setTime(int seconds) {
		_time.Text = seconds.ToString();
	}
}
