// Stand-in for the UI kit's animations (kit not available here): EZAnimation and AnimatePosition, AnimateScale,
// FadeSprite, FadeText, Shake. Each waits its delay, calls its start delegate, runs over its duration in stand-in
// time (a coroutine on one hidden runner object), sets its end value and then calls its end delegate. Every easing
// type interpolates linearly here.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Each Do builds an animation and hands its settings to Run, which starts Play on the shared
/// EZRunner object. Play calls Begin only once the delay has passed, so the subclasses that read
/// the target (position, scale, colour, shake origin) take their start value at that moment, not
/// when Do was called. Step gets the elapsed time before each frame's yield, so the first step
/// shows the start value. Finish then writes the end value, even when the duration is zero or less
/// and no step runs.
/// </summary>
public abstract class EZAnimation
{
	public enum ANIM_MODE
	{
		By,
		To,
		FromTo
	}

	public enum EASING_TYPE
	{
		Linear,
		BackIn,
		ElasticIn,
		ElasticOut,
		ElasticInOut,
		QuadraticIn,
		Spring,
		EaseInCubic,
		EaseInQuad,
		ElasticOutToBig,
		Punch
	}

	public delegate void CompletionDelegate(EZAnimation anim);

	public delegate float Interpolator(float time, float start, float delta, float duration);

	protected Interpolator interpolator;
	protected float duration;
	protected float delay;
	CompletionDelegate m_startDelegate;
	CompletionDelegate m_endDelegate;

	public static Interpolator GetInterpolator(EASING_TYPE type)
	{
		return Linear;
	}

	static float Linear(float time, float start, float delta, float duration)
	{
		return duration <= 0f ? start + delta : start + delta * time / duration;
	}

	protected void Run(Interpolator interp, float dur, float del, CompletionDelegate startDel, CompletionDelegate endDel)
	{
		interpolator = interp;
		duration = dur;
		delay = del;
		m_startDelegate = startDel;
		m_endDelegate = endDel;
		EZRunner.Run(Play());
	}

	IEnumerator Play()
	{
		float waited = 0f;
		while (waited < delay)
		{
			yield return null;
			waited += Time.deltaTime;
		}
		Begin();
		if (m_startDelegate != null)
			m_startDelegate(this);
		float elapsed = 0f;
		while (elapsed < duration)
		{
			Step(elapsed);
			yield return null;
			elapsed += Time.deltaTime;
		}
		Finish();
		if (m_endDelegate != null)
			m_endDelegate(this);
	}

	protected abstract void Begin();

	protected abstract void Step(float time);

	protected abstract void Finish();

	protected Vector3 Lerp(Vector3 a, Vector3 b, float time)
	{
		return new Vector3(interpolator(time, a.x, b.x - a.x, duration), interpolator(time, a.y, b.y - a.y, duration), interpolator(time, a.z, b.z - a.z, duration));
	}

	protected Color Lerp(Color a, Color b, float time)
	{
		return new Color(interpolator(time, a.r, b.r - a.r, duration), interpolator(time, a.g, b.g - a.g, duration), interpolator(time, a.b, b.b - a.b, duration), interpolator(time, a.a, b.a - a.a, duration));
	}
}

public class AnimatePosition : EZAnimation
{
	GameObject m_target;
	ANIM_MODE m_mode;
	Vector3 m_begin;
	Vector3 m_dest;
	Vector3 m_from;
	Vector3 m_to;

	// To: from where it stands to dest. FromTo: begin to dest. By: from where it stands by (dest - begin).
	public static AnimatePosition Do(GameObject sub, ANIM_MODE mode, Vector3 begin, Vector3 dest, Interpolator interp, float dur, float delay, CompletionDelegate startDel, CompletionDelegate del)
	{
		AnimatePosition anim = new AnimatePosition();
		anim.m_target = sub;
		anim.m_mode = mode;
		anim.m_begin = begin;
		anim.m_dest = dest;
		anim.Run(interp, dur, delay, startDel, del);
		return anim;
	}

	protected override void Begin()
	{
		if (m_target == null)
			return;
		Vector3 cur = m_target.transform.localPosition;
		m_from = m_mode == ANIM_MODE.FromTo ? m_begin : cur;
		m_to = m_mode == ANIM_MODE.By ? cur + (m_dest - m_begin) : m_dest;
	}

	protected override void Step(float time)
	{
		if (m_target != null)
			m_target.transform.localPosition = Lerp(m_from, m_to, time);
	}

	protected override void Finish()
	{
		if (m_target != null)
			m_target.transform.localPosition = m_to;
	}
}

public class AnimateScale : EZAnimation
{
	GameObject m_target;
	Vector3 m_from;
	Vector3 m_to;

	// Every mode scales to dest (the callers use To).
	public static AnimateScale Do(GameObject sub, ANIM_MODE mode, Vector3 dest, Interpolator interp, float dur, float delay, CompletionDelegate startDel, CompletionDelegate del)
	{
		AnimateScale anim = new AnimateScale();
		anim.m_target = sub;
		anim.m_to = dest;
		anim.Run(interp, dur, delay, startDel, del);
		return anim;
	}

	public static AnimateScale Do(GameObject sub, ANIM_MODE mode, Vector3 dest, Interpolator interp, float dur, float delay)
	{
		return Do(sub, mode, dest, interp, dur, delay, null, null);
	}

	protected override void Begin()
	{
		if (m_target != null)
			m_from = m_target.transform.localScale;
	}

	protected override void Step(float time)
	{
		if (m_target != null)
			m_target.transform.localScale = Lerp(m_from, m_to, time);
	}

	protected override void Finish()
	{
		if (m_target != null)
			m_target.transform.localScale = m_to;
	}
}

public class FadeSprite : EZAnimation
{
	SpriteRoot m_target;
	Color m_from;
	Color m_to;

	// Every mode fades to the colour given (the callers use To).
	public static FadeSprite Do(SpriteRoot sprite, ANIM_MODE mode, Color dest, Interpolator interp, float dur, float delay, CompletionDelegate startDel, CompletionDelegate del)
	{
		FadeSprite anim = new FadeSprite();
		anim.m_target = sprite;
		anim.m_to = dest;
		anim.Run(interp, dur, delay, startDel, del);
		return anim;
	}

	protected override void Begin()
	{
		if (m_target != null)
			m_from = m_target.color;
	}

	protected override void Step(float time)
	{
		if (m_target != null)
			m_target.SetColor(Lerp(m_from, m_to, time));
	}

	protected override void Finish()
	{
		if (m_target != null)
			m_target.SetColor(m_to);
	}
}

public class FadeText : EZAnimation
{
	SpriteText m_target;
	Color m_from;
	Color m_to;

	// Every mode fades from begin to dest (the callers use FromTo).
	public static FadeText Do(SpriteText text, ANIM_MODE mode, Color begin, Color dest, Interpolator interp, float dur, float delay, CompletionDelegate startDel, CompletionDelegate del)
	{
		FadeText anim = new FadeText();
		anim.m_target = text;
		anim.m_from = begin;
		anim.m_to = dest;
		anim.Run(interp, dur, delay, startDel, del);
		return anim;
	}

	protected override void Begin()
	{
	}

	protected override void Step(float time)
	{
		if (m_target != null)
			m_target.SetColor(Lerp(m_from, m_to, time));
	}

	protected override void Finish()
	{
		if (m_target != null)
			m_target.SetColor(m_to);
	}
}

public class Shake : EZAnimation
{
	GameObject m_target;
	Vector3 m_magnitude;
	float m_oscillations;
	Vector3 m_origin;

	public static Shake Do(GameObject sub, Vector3 magnitude, float oscillations, float dur, float delay, CompletionDelegate startDel, CompletionDelegate del)
	{
		Shake anim = new Shake();
		anim.m_target = sub;
		anim.m_magnitude = magnitude;
		anim.m_oscillations = oscillations;
		anim.Run(GetInterpolator(EASING_TYPE.Linear), dur, delay, startDel, del);
		return anim;
	}

	public static Shake Do(GameObject sub, Vector3 magnitude, float oscillations, float dur)
	{
		return Do(sub, magnitude, oscillations, dur, 0f, null, null);
	}

	protected override void Begin()
	{
		if (m_target != null)
			m_origin = m_target.transform.localPosition;
	}

	protected override void Step(float time)
	{
		if (m_target == null || duration <= 0f)
			return;
		float s = (float)Math.Sin(2.0 * Math.PI * m_oscillations * time / duration);
		m_target.transform.localPosition = m_origin + m_magnitude * s;
	}

	protected override void Finish()
	{
		if (m_target != null)
			m_target.transform.localPosition = m_origin;
	}
}

// The one hidden object whose coroutines drive the kit's animations and sprite animations.
class EZRunner : MonoBehaviour
{
	static EZRunner s_runner;

	public static void Run(IEnumerator routine)
	{
		if (s_runner == null)
			s_runner = new GameObject("EZAnimator").AddComponent<EZRunner>();
		s_runner.StartCoroutine(routine);
	}
}
