/*
 * Runs a two-phase lucky-bag reveal. ShowEventPopup moves the popup under the lobby's Messages
 * state, resets the bag, halo, particles and result popup, and stores an open callback that
 * OnOpenButtonClicked runs once. ShowReward then saves the reward type and amount and plays the
 * halo and a sound. After 0.2 s ReadyForResult plays the particles and the bag animation, and 1.7
 * s later ShowResult shows the result popup with HidePopup as its close delegate.
 */
using UnityEngine;

public class LuckyBagEventPopup : MonoBehaviour
{
	public PackedSprite _luckybag;
	public PackedSprite _luckbagLevel;
	public ParticleSystem _particle;
	public GameObject _halo;

	public DailyBonusResult _resultPopup;
	bool _eventOn;

	byte _type;

	int _amount;

	bool _bPlaying;

	System.Action _open;

	public bool eventOn
	{
		get{return _eventOn;}
		set
		{
			_eventOn = value;
		}
	}

	public void ShowEventPopup(byte level, System.Action open)
	{
		// Clearing this here re-arms the open button for each new popup; OnOpenButtonClicked never
		// clears it.
		_bPlaying = false;

		gameObject.transform.parent = LobbyControl.instance._states[(int)LobbyState.Messages].transform;

		gameObject.transform.localPosition = new Vector3(320.0f, -460.0f, -50.0f);
		gameObject.SetActive(true);

		_luckybag.StopAnim();
		_luckybag.SetCurFrame(0);

		_luckybag.PauseAnim();


		// Picks the level animation from the level, offset by 10 and kept within the animation
		// array. For example, level 12 plays index 2, and levels below 10 play index 0.
		_luckbagLevel.PlayAnim(Mathf.Clamp(level - 10, 0, _luckbagLevel.textureAnimations.Length - 1));
        _halo.transform.localScale = new Vector3(0, 0);
		_halo.animation.Stop ();
		_halo.SetActive(false);
		_particle.Clear();
		_particle.gameObject.SetActive(false);
		_resultPopup.gameObject.SetActive(false);

		_open = open;
	}

	public void ShowReward(byte rewardtype, int amount)
	{
		_type = rewardtype;
		_amount = amount;

		_halo.SetActive(true);
		_halo.animation.Play ();

		Speaker.instance.Play(SoundTags.EventReward);

		Invoke("ReadyForResult", 0.2f);
	}

	public void HidePopup()
	{
		gameObject.transform.parent = LobbyControl.instance._popups;
		gameObject.SetActive(false);

		_open = null;
	}

	void OnOpenButtonClicked()
	{
		// Ignores repeated clicks so the open callback, and the request it sends, runs at most
		// once per popup.
		if(_bPlaying)
		{
			return;
		}

		_bPlaying = true;

		if (_open != null)
		{
			_open();
			// Dropped after use so a stale callback cannot fire again after HidePopup or a later
			// ShowEventPopup.
			_open = null;
		}		
	}

	void ReadyForResult()
	{
		_particle.gameObject.SetActive(true);
        _particle.playbackSpeed = 2.2f;
        _particle.Play (); 
        _luckybag.PlayAnim(0);

        Invoke("ShowResult", 1.7f);
	}

	void ShowResult()
	{
		_particle.gameObject.SetActive(false);

		if (_resultPopup)
		{
			_resultPopup.gameObject.SetActive(true);

			_resultPopup.transform.parent = LobbyControl.instance._states[(int)LobbyState.Messages].transform;
			_resultPopup.transform.localPosition = new Vector3(0.0f, 20.0f, -80.0f);

			_resultPopup.SetEventRewardType(_type, _amount);

			_resultPopup.SetDelegate(HidePopup);
		}
	}
}
