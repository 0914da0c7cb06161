/*
 * Shows the player's hearts as a row of sprites, with animation frame 0 for full and 1 for empty.
 * The count is stored in a SecInt. SetHearts updates the display and either starts the refill
 * countdown or asks the server to add a heart. Fall plays the falling-heart effect on the last
 * full heart while input is locked, then runs the callback. The radiation effect clips are
 * registered in Start under names matching heart indices.
 */
using UnityEngine;
using System.Collections;
using rush;
using System;
using System.Collections.Generic;
using XDR;

public class Hearts : CaramelBehaviour {
	public PackedSprite[] _sprites;
	public AnimationClip[] _fallingClips;
	public SpriteText _heartPlusInfo;
	public Transform _radiation;
	public SecInt _count;
	/// <summary>
	/// Set while a fall is running, so a second Fall call ends at once without running its
	/// callback.
	/// </summary>
	bool _latch = false;

	protected void Awake(){
		_count = new SecInt(0);
	}

	/// <summary>
	/// Counts 0 to 4 either start the countdown, when seconds &gt; 0, or request a heart from the
	/// server once no wait remains. Any other count stops the timer. Seven shows "+2", and a
	/// negative count leaves the label unchanged.
	/// </summary>
	public void SetHearts( int count, int seconds = -1)
	{
		Logger.LogWarning("heart = " + count + ", seconds = " + seconds);
		this.count = count;
		
		if( count < 5 && count >= 0)
		{
			if(seconds > 0) 
				Scoreboard.instance.WaitForHeart(_heartPlusInfo,seconds);
			else if( Scoreboard.instance.remainingForHeart <= 0)
			{
				Logger.Log("SetHearts - XXP_LINEDASH_AddHPToS");
				LobbyRelay(MakeMessage(typeof(XXP_LINEDASH_AddHPToS), new object[]{"userNo", (long)Caramel.instance.user._number}));
			}
		}
		else 
		{
			Scoreboard.instance.WaitForHeart(0);
			int extra = count - 5;
			if(extra >= 0)
				_heartPlusInfo.Text = "+" + extra;
		}
	}
	
	public int count{
		get{
			return (int)_count;
		}
		set{
			for( int i = 0; i < _sprites.Length; ++i )
			{
				PackedSprite sprite = _sprites[i];
				// An inactive sprite is only switched on during this pass, and its frame is not
				// updated.
				if(!sprite.gameObject.activeInHierarchy){
					sprite.gameObject.SetActive(true);
					continue;
				}
				// Sprites at index value and above show empty. For a value of 3, sprites 0 to 2
				// are full and 3 to 4 are empty. A sprite that changes from empty to full plays
				// its animation and the new-heart sound.
				bool isIdle = i >= value;
				if(!isIdle && sprite.CurAnimIndex == 1)
				{
					sprite.animation.Play();
					Speaker.instance.Play(SoundTags.NewHeart);
				}
				sprite.PlayAnim(isIdle ? 1 : 0);
			}
			Logger.Log ("heart = " + value);
			_count = value;
		}
	}

	public void OnDisable()
	{
		_latch = false;
		foreach(PackedSprite sprite in _sprites){
			if(!sprite)
				continue;
			Animation anim = sprite.animation;
			if(anim && anim.isPlaying){
				anim.Stop();
			}
			sprite.transform.localScale = Vector3.one;
		}
	}

	public void Fall(Action completed)
	{
		StartCoroutine(_Fall(completed));
	}

	IEnumerator _Fall(Action completed)
	{
		if(_latch)
			yield break;
		_latch = true;
		UIManager.instance.LockInput();
		// This unlock after three seconds runs even if the coroutine stalls.
		UIManager.instance.Invoke("UnlockInput", 3);

		yield return null;

		PackedSprite target = null;
		// Scans from the end for the highest-index full heart.
		int index = _sprites.Length - 1;
		while(index >= 0){
			if(_sprites[index].CurAnimIndex == 0){
				target = _sprites[index];
				break;
			}
			--index;
		}

		// With no full heart, it unlocks at once and still calls completed.
		if(!target){
			_latch = false;
			UIManager.instance.UnlockInput();
			completed();
			yield break;
		}

		// When there are more than five hearts, the sprite stays full.
		if(count <= 5)
			target.PlayAnim(1);

		target.transform.localScale = Vector3.one;
		
		Transform tp = _radiation.parent;

		// detach and enable
		foreach(Transform tm in _radiation)
			tm.gameObject.SetActive(false);
		
		_radiation.parent = transform;
		_radiation.gameObject.SetActive(true);

		// The clip is looked up by heart index, as named in Start.
		AnimationState anistate = _radiation.animation[index.ToString()];
		if(anistate){
			_radiation.animation.Play(anistate.name);
			yield return new WaitForSeconds(anistate.clip.length);
		}

		float started = Time.time;
		// Waits at most one extra second for the animation to end.
		while(_radiation.animation.isPlaying && Time.time - started < 1){
			yield return null;
		}

		// enable children

		foreach(Transform tm in _radiation){
			tm.gameObject.SetActive(true);
			tm.animation.Play();
		}

		Speaker.instance.Play(SoundTags.FallingHeart);

		Animation ani = _radiation.GetChild(0).animation;
		yield return new WaitForSeconds(ani.clip.length);

		started = Time.time;
		while(ani.isPlaying && Time.time - started < 1){
			yield return null;
		}

		_radiation.gameObject.SetActive(false);
		// Puts _radiation back under its original parent.
		_radiation.parent = tp;
		_latch = false;
		UIManager.instance.UnlockInput();
		completed();
	}

	void Start()
	{
		int idx = 0;
		foreach(AnimationClip cp in _fallingClips)
		{
			// Clips are named "0", "1", and so on, so clip i plays for the heart at index i.
			_radiation.animation.AddClip(cp, String.Format("{0}", idx++));
		}
	}
}
