/*
 * Drives a button's own animation clips from its control state changes. Entering ACTIVE plays
 * "button_press". Returning to NORMAL plays "button_normal". Entering DISABLED stops the animation
 * only when _disableStageStopAnimation is set. Disabling the component stops any clip that is
 * still playing.
 */
using UnityEngine;

public class AnimationButton : UIButton
{
	/// <summary>
	/// When false, a button entering DISABLED keeps whatever clip it was playing.
	/// </summary>
	public bool _disableStageStopAnimation;

	protected override void OnDisable()
	{
		base.OnDisable();
		if (base.gameObject.animation.isPlaying)
		{
			base.gameObject.animation.Stop();
		}
	}

	public override void Highlight(int newState, int prevState)
	{
		if (newState == (int)CONTROL_STATE.ACTIVE)
		{
			AnimationClip clip = base.gameObject.animation.GetClip("button_press");
			// A missing clip is skipped, so buttons without a press or normal animation still
			// change state without error.
			if (clip)
			{
				base.gameObject.animation.Play("button_press");
			}
		}
		else if (newState == (int)CONTROL_STATE.NORMAL)
		{
			if (prevState == (int)CONTROL_STATE.ACTIVE)
			{
				if (base.gameObject.animation.IsPlaying("button_press"))
				{
					// Leaving the active state while the press clip still runs hands the normal clip to the
					// callback given to Stage.TrackPlaying instead of playing it at once.
					base.StartCoroutine(Stage.TrackPlaying(base.gameObject.animation, delegate
					{
						AnimationClip clip = base.gameObject.animation.GetClip("button_normal");
						if (clip)
						{
							base.gameObject.animation.Play("button_normal");
						}
					}));
				}
				else
				{
					AnimationClip clip = base.gameObject.animation.GetClip("button_normal");
					if (clip)
					{
						base.gameObject.animation.Play("button_normal");
					}
				}
			}
			else
			{
				// Reaching NORMAL from any state other than ACTIVE plays the normal clip at once.
				AnimationClip clip = base.gameObject.animation.GetClip("button_normal");
				if (clip)
				{
					base.gameObject.animation.Play("button_normal");
				}
			}
		}
		else if (newState == (int)CONTROL_STATE.DISABLED && _disableStageStopAnimation)
		{
			base.gameObject.animation.Stop();
		}
	}
}
