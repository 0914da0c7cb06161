/*
 * Result report sprite that ties an effect to its own visibility and restores the camera layer
 * mask when it goes out of view. Start builds a bit mask for the "Result" layer; on becoming
 * invisible, and only when no next report is chained, that mask goes to SetMask. The star-falling
 * steps are empty, so starting the firework has no effect here.
 */
using UnityEngine;

public class Report : PackedSprite
{
	/// <summary>
	/// Palette for RefreshColor; the int overload of Random.Range excludes its maximum, so indexes
	/// 0 through 5 are all reachable.
	/// </summary>
	static	Color[]	_colors = {
		new Color(1,0,0, 1), new Color(0.86f,0.74f,0, 1), new Color(0.12f,0.59f,0, 1), new Color(0,0.24f,1, 1), new Color(0.35f,0,0.59f, 1), new Color(1,0.2f,0, 1)
	};

	int _mask;
	
	public	Transform	_main;
	public	Transform	_popups;
	
	[HideInInspector]
	public	Report		_nextReport;
	
	public override void Start ()
	{
		base.Start ();
		
		_mask = 1 << LayerMask.NameToLayer( "Result" );
	}
	
	protected	void	StopToFallStars()
	{
	}
	
	void StartToFallStars()
	{
	}
	
	void OnBecameVisible()
	{
		if( Application.isPlaying ) StartFirework();
	}
	
	void OnBecameInvisible()
	{
		if( Application.isPlaying ) StopFirework();
	}
	
	protected	void	StopFirework()
	{
		StopToFallStars();
		
		if( !_nextReport )
		{
			CaramelBehaviour.SetMask( ~_mask, _mask );
		}
	}

	protected	void	StartFirework()
	{		
		StartToFallStars();
	}
	
	void	RefreshColor( SpriteRoot sprite )
	{
		sprite.SetColor( _colors[ Random.Range( 0, _colors.Length ) ] );
	}
	
	System.Collections.IEnumerator _NextFire(PackedSprite sprite)
	{
		yield return new WaitForSeconds( Random.Range(0, 1.0f) );
		
		if( !sprite.gameObject.activeSelf ) yield break;
		
		sprite.Hide( false );
		
		RefreshColor( sprite );

		// Keeps the sprite fully inside 0..640 horizontally, e.g. width 100 gives x between 50 and
		// 590; y likewise spans from half a height below 0 down to half a height above -650.
		float x = Random.Range( 0 + sprite.width * 0.5f, 640- sprite.width * 0.5f );
		float y = Random.Range( 0 - sprite.height * 0.5f, -650 + sprite.height *0.5f );
		
		sprite.transform.position = new Vector3( x, y, 135f );
		sprite.PlayAnim(0);
	}
}
