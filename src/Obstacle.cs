/*
 * Bit flags for obstacles; AllShot combined with Blind gives 3, and None is 0.
 */
using UnityEngine;

[System.FlagsAttribute]
public enum Obstacle {
	None	= 0,
	AllShot = 1,
	Blind	= (1 << 1), // 2
	MAX		= (1 << 4), // 16
}
