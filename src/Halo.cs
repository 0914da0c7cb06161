/*
 * A sprite manager holding a dimmed layer and light sprites, with no logic of its own.
 */
using UnityEngine;
using System.Collections.Generic;

public class Halo : SpriteManager
{
	public Sprite _dimmedLayer;
	public List<PackedSprite> _lights = new List<PackedSprite>(); 

	void Start()
	{
		
	}
}
