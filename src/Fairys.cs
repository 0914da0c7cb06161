/*
 * Spawns one fairy prefab at a time as a child of this object and drives the animations on its
 * named parts. CreateFairy destroys the previous copy and fever sprite, then picks the placeholder
 * for -1, the limited array for indexes at or above LIMITEDFAIRY_ID, or the regular array
 * otherwise. The other methods walk the current fairy's whole hierarchy, inactive children
 * included, and match parts by name to enable, play, stop or hide them. The fever methods act only
 * when the last created fairy was a limited one with a "fever_ani" child.
 */
using UnityEngine;

public class Fairys : MonoBehaviour {
	
	public GameObject[] 	 _fairys;
	public GameObject[]		 _limitedfairys;
	public GameObject		 _fairyEmpty;
	private GameObject		 _curFairy;
	[HideInInspector]
	public PackedSprite	_feverAni;
	
	/// <summary>
	/// Indexes at or above this choose from _limitedfairys after subtracting it, so 102 picks
	/// _limitedfairys[2].
	/// </summary>
	public static int	LIMITEDFAIRY_ID = 100;
	
	void OnDestroy()
	{
		_curFairy  = null;
		_feverAni = null;
	}
	
	public GameObject CreateFairy( int fairyindex, bool bPlayDefaultAni = false )
	{
		if( _curFairy )
		{
			Destroy(_curFairy);
		}
		
		if( _feverAni )
		{
			Destroy(_feverAni);
		}
		
		// The placeholder sits 18 units below this object, and its animations are neither stopped
		// nor played.
		if( fairyindex == -1 )
		{
			_curFairy						= Instantiate( _fairyEmpty) as GameObject;
			_curFairy.transform.parent 		= this.gameObject.transform;
			_curFairy.transform.localPosition	= new Vector3(0f, -18f, 0f);
			_curFairy.transform.localScale	= new Vector3(1f, 1f, 1f);
			_curFairy.name					= "Fairy";
		}
		else
		{
			if( fairyindex >= LIMITEDFAIRY_ID )
			{
				_curFairy = Instantiate( _limitedfairys[ fairyindex - LIMITEDFAIRY_ID ] ) as GameObject;
				// Only limited fairies are searched for a fever sprite, which starts hidden until
				// ShowFeverAni turns it on.
				Transform feverAni = _curFairy.transform.FindChild("fever_ani");
				if( feverAni )
				{
					_feverAni	= feverAni.GetComponent<PackedSprite>();
					_feverAni.gameObject.SetActive(false);
				}
			}
			else
			{
				_curFairy = Instantiate( _fairys[fairyindex] ) as GameObject;
			}
			
			_curFairy.transform.parent		= this.gameObject.transform;
			_curFairy.transform.localPosition	= new Vector3(0f, 0f, 0f);
			_curFairy.transform.localScale	= new Vector3(1f, 1f, 1f);
			_curFairy.name					= "Fairy";
			
			// Every animation on the new copy is stopped and disabled, so only PlayBody, when
			// requested, restarts the body parts.
			AnimationStop();
			
			if( bPlayDefaultAni )
			{
				PlayBody();
			}
		}
		
		return _curFairy;
	}
	
	//패밀리어 페버
	public void ShowFeverAni( int index )
	{
		if( !_feverAni )
			return;
		
		// Inactive children are included so that HideFeverAni can find the "default" parts hidden
		// here and show them again.
		Transform[] arr = _curFairy.GetComponentsInChildren<Transform>(true);
		foreach( Transform t in arr )
		{
			if( t.name == "default" )
			{
				t.gameObject.SetActive( false );
			}
		}
		
		_feverAni.gameObject.SetActive(true);
		_feverAni.PlayAnim(index);
	}
	
	public void HideFeverAni()
	{
		if( !_feverAni )
			return;
		
		Transform[] arr = _curFairy.GetComponentsInChildren<Transform>(true);
		foreach( Transform t in arr )
		{
			if( t.name == "default" )
			{
				t.gameObject.SetActive( true );
			}
		}
		
		_feverAni.StopAnim();
		_feverAni.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Unlike the other methods this does not check _curFairy, so a fairy with a "Select" clip must
	/// have been created first.
	/// </summary>
	public Animation SelectFairy()
	{
		_curFairy.animation.Play("Select");
		
		return _curFairy.animation;
	}
	
	public void AnimationStop()
	{
		if( !_curFairy )
			return;
		
		Transform[] arr = _curFairy.GetComponentsInChildren<Transform>(true);
		foreach( Transform t  in arr )
		{
			if( t.animation )
			{
				t.animation.Stop();
				t.animation.enabled = false;
			}
		}
	}
	
	public void AnimationPlay()
	{
		if( !_curFairy )
			return;
		
		Transform[] arr = _curFairy.GetComponentsInChildren<Transform>(true);
		foreach( Transform t  in arr )
		{
			if( t.animation )
			{
				t.animation.enabled = true;
				t.animation.Play();
			}
		}
	}
	
	public void PlayArms()
	{
		if( !_curFairy )
			return;
		
		Transform[] arr = _curFairy.GetComponentsInChildren<Transform>(true);
		foreach( Transform t in arr )
			{
				if( t.name == "armLeft" || t.name == "armRight" )
				{
					if( t.animation )
					{
						t.animation.enabled = true;
						t.animation.Play();
					}
				}
			}
	}
	
	public void StopArms()
	{
		if( !_curFairy )
			return;
		
		Transform[] arr = _curFairy.GetComponentsInChildren<Transform>(true);
		foreach( Transform t in arr )
			{
				if( t.name == "armLeft" || t.name == "armRight" )
				{
					if( t.animation )
					{
						t.animation.Stop();
						t.animation.enabled = false;
						
						// Resetting the rotation leaves the arms at rest instead of frozen partway
						// through their animation.
						t.localRotation = Quaternion.identity;
					}
				}
			}
	}
	
	public void PlayBody()
	{
		if( !_curFairy )
			return;
		
		Transform[] arr = _curFairy.GetComponentsInChildren<Transform>(true);
		foreach( Transform t  in arr )
		{
			if( t.name == "Body" || t.name == "Body_2" )
			{
				if( t.animation )
				{
					t.animation.enabled = true;
					t.animation.Play();
				}
			}
		}
	}
}
