/*
 * SpriteText that counts its number from a start value to a destination value, redrawing it every
 * frame. The coroutine runs on Scoreboard.instance. The shared fields hold the current start,
 * destination and duration, and the latch allows only one count to run at a time. When the object
 * is inactive, the final value is written at once and nothing animates.
 */
using UnityEngine;
using System.Collections;

public class Counter : SpriteText
{
	/// <summary>
	/// True while _Animate is running. A second start exits at once, but the running loop reads the
	/// fields each frame, so new start, destination and duration values take effect mid-count while
	/// keeping the old begin time.
	/// </summary>
	private bool _latch = false;
	private float _start = 0;
	private float _dest = 0;
	private float _duration = 0;
	public string format = "N0";
	private string append = "";
	public bool usingBuzz = true;
	
	public void Count(int start, int dest, float duration)
	{
		if (gameObject.activeInHierarchy)
		{
			Text = start.ToString();
			_start = start;
			_dest = dest;
			_duration = duration;
			Scoreboard.instance.StartCoroutine(_Animate());
		}
		else
			Text = dest.ToString(format);
	}

	public void Count(int start, int dest, float duration, float delay)
	{
		if (gameObject.activeInHierarchy)
		{
			Text = start.ToString();
			_start = start;
			_dest = dest;
			_duration = duration;
			// This overload waits `delay` seconds before ShowCountEff starts the same coroutine.
			Invoke("ShowCountEff", delay);
		}
		else
			Text = dest.ToString(format);
	}
	
	public void Count(int start, int dest, float duration, string appendText)
	{
		append = appendText;
		if (gameObject.activeInHierarchy)
		{
			Text = append + start.ToString();
			_start = start;
			_dest = dest;
			_duration = duration;
			Scoreboard.instance.StartCoroutine(_Animate());
		}
		else
			Text = append + dest.ToString(format);
	}
	
	void ShowCountEff()
	{
		Scoreboard.instance.StartCoroutine(_Animate());
	}
	
	IEnumerator _Animate()
	{
		if (_latch)
			yield break;
		_latch = true;
		
		float begin = Time.time;
		
		while (Time.time - begin < _duration) {
			float elapsed = Time.time - begin;
			// The value is interpolated linearly from the elapsed fraction. For example, start 0,
			// destination 1000, duration 2 s and elapsed 0.5 s give 250, shown as "250" with
			// format N0.
			float current = Mathf.Lerp(_start, _dest, elapsed / _duration);
			Text = append + current.ToString(format);
			yield return null;
		}
		
		// After the loop ends, the exact destination is written, because the last frame inside the
		// loop can stop short of it.
		Text = append + _dest.ToString(format);
		_latch = false;
	}

	protected override void OnDisable()
	{
		base.OnDisable();
		StopCoroutine("_Animate");
	}
}
