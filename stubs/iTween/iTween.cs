// Stand-in for the iTween tweening library (not available here): MoveTo and RotateBy add a tween component to the
// object that, after "delay", runs over "time" in stand-in time (linearly, whatever "easetype" says), sets the end
// value and then calls "oncomplete" by name (with "oncompleteparams" if given) on the components of
// "oncompletetarget" (default: the tweened object). Stop cancels the object's tweens.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable m_args;
	bool m_rotate;
	float m_time;
	float m_delay;
	float m_elapsed;
	bool m_started;
	bool m_stopped;
	Vector3 m_from;
	Vector3 m_to;
	Quaternion m_startRotation;

	// "position": world position to move to.
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, false);
	}

	// "x", "y", "z": turns about the object's own axes.
	public static void RotateBy(GameObject target, Hashtable args)
	{
		Launch(target, args, true);
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponentsInChildren<iTween>(true))
		{
			if (tween.gameObject == target)
			{
				tween.m_stopped = true;
				Destroy(tween);
			}
		}
	}

	static void Launch(GameObject target, Hashtable args, bool rotate)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.m_args = args;
		tween.m_rotate = rotate;
		tween.m_time = Number(args, "time", 1f);
		tween.m_delay = Number(args, "delay", 0f);
	}

	static float Number(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	void Update()
	{
		if (m_stopped)
			return;
		m_elapsed += Time.deltaTime;
		if (m_elapsed < m_delay)
			return;
		if (!m_started)
		{
			m_started = true;
			m_from = transform.position;
			m_startRotation = transform.localRotation;
			if (m_rotate)
				m_to = new Vector3(Number(m_args, "x", 0f), Number(m_args, "y", 0f), Number(m_args, "z", 0f)) * 360f;
			else
				m_to = (Vector3)m_args["position"];
		}
		float t = m_time > 0f ? Mathf.Clamp((m_elapsed - m_delay) / m_time, 0f, 1f) : 1f;
		if (m_rotate)
			transform.localRotation = m_startRotation * Quaternion.Euler(m_to * t);
		else
			transform.position = Vector3.Lerp(m_from, m_to, t);
		if (t < 1f)
			return;
		m_stopped = true;
		Destroy(this);
		Complete();
	}

	void Complete()
	{
		string method = m_args["oncomplete"] as string;
		if (string.IsNullOrEmpty(method))
			return;
		GameObject target = m_args["oncompletetarget"] as GameObject;
		if (target == null)
			target = gameObject;
		object[] args = m_args.ContainsKey("oncompleteparams") ? new object[] { m_args["oncompleteparams"] } : new object[0];
		// Called on each script that has it, as the engine calls its messages.
		foreach (MonoBehaviour script in target.GetComponentsInChildren<MonoBehaviour>(true))
		{
			if (script.gameObject == target)
				Host.Call(script, method, args);
		}
	}
}
