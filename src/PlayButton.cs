/*
 * Button that logs a warning when its renderer becomes invisible.
 */
using UnityEngine;

public class PlayButton : UIButton
{
	// Use this for initialization
	public override void Start ()
	{
		base.Start();
	}
	
	void OnBecameVisible()
	{
	}
	
	void OnBecameInvisible()
	{
		Logger.LogWarning("OnBecameInvisible");
	}
}
