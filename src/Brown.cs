/*
 * Animates a character's face, head, arms, fever overlay and sweat drops according to a
 * three-value state. Assigning state stores it and immediately runs that state's handler, so
 * assigning the same value again replays its animations. Idle starts a blink loop that reschedules
 * itself with Invoke. Fever and Hurry switch to the angry face and cancel that loop.
 */
using UnityEngine;
using System.Collections;

public class Brown : CaramelBehaviour {
	public enum State { Idle, Fever, Hurry}

	public Brown.State _state;
	public Brown.State state
	{
		get
		{
			return _state;
		}
		set
		{
			// The field is set before the handler runs because Blink reads state and must see the
			// new value to replay the idle poses.
			_state = value;

			switch ( value )
			{
			case State.Idle 	:	OnIdle();		break;
			case State.Fever 	: 	OnFever();		break;
			case State.Hurry 	:		OnHurryup();	break;
			}
		}
	}

	public PackedSprite _face;
	public PackedSprite _fever;
	public PackedSprite _head;
	public PackedSprite[] _sweats;
	public PackedSprite _leftArm;
	public PackedSprite _rightArm;

	void Start () {
		StartCoroutine( _Start() );
	}

	IEnumerator _Start()
	{
		yield return null;
	}

	void OnIdle()
	{
		Debug.LogWarning("brown-idle");
		Blink();
		if(_fever.gameObject.active) _fever.gameObject.SetActiveRecursively(false);
		
		sweated = false;

		_face.PlayAnim("Blink");
		
		_head.animation.Play("head-idle", PlayMode.StopAll);
		_rightArm.animation.Play("rightarm-idle", PlayMode.StopAll);
		// The left arm has no idle clip here, so it is stopped and snapped back to a fixed local
		// pose.
		_leftArm.animation.Stop();
		_leftArm.transform.localRotation = Quaternion.identity;
		_leftArm.transform.localPosition = new Vector3(257, -445, -50);
	}

	void OnFever()
	{
		Debug.LogWarning("brown-fever");
		Angry();
		sweated = false;
		_fever.gameObject.SetActiveRecursively(true);

		_head.animation.Play("head-fever", PlayMode.StopAll);
		_leftArm.animation.Play("leftarm-fever", PlayMode.StopAll);
		_rightArm.animation.Play("rightarm-fever", PlayMode.StopAll);
	}

	void OnHurryup()
	{
		Debug.LogWarning("brown-hurry");
		Angry();
		_fever.gameObject.SetActiveRecursively(false);
		sweated = true;
		
		_head.animation.Play("head-hurryup", PlayMode.StopAll);
		_leftArm.animation.Play("leftarm-hurryup", PlayMode.StopAll);
		_rightArm.animation.Play("rightarm-hurryup", PlayMode.StopAll);
	}

	/// <summary>
	/// This is write-only and toggles every sweat sprite together; only Hurry turns them on.
	/// </summary>
	bool sweated
	{
		set
		{
			foreach (PackedSprite s in _sweats)
			{
				s.gameObject.active = value;
			}
		}
	}

	void Angry()
	{
		// autoResize is turned off so the fixed 76x61 size holds for the angry frame; Blink turns
		// it back on.
		_face.autoResize = false;
		_face.SetSize(76, 61);
		_face.PlayAnim("Angry");
		_face.transform.localPosition = new Vector3(-18, 46, -10);
		// Cancelling the pending Blink stops the loop, which would otherwise switch the face back
		// during Fever or Hurry.
		if(IsInvoking("Blink"))
		{
			CancelInvoke("Blink");
		}
	}

	void Blink()
	{
		_face.autoResize = true;
		_face.SetSize(22, 38);
		_face.PlayAnim("Blink");
		_face.transform.localPosition = new Vector3(-20, 34, -10);
		if(state == Brown.State.Idle)
		{
			_head.animation.Play("head-idle", PlayMode.StopAll);
			_rightArm.animation.Play("rightarm-idle", PlayMode.StopAll);
		}
		// This guard keeps a second timer from stacking when OnIdle calls Blink while one is
		// already pending; the next blink comes 3 to 9 seconds later.
		if( !IsInvoking("Blink") )
		{
			Invoke("Blink", Random.Range(3.0f, 9.0f));
		}
	}
}
