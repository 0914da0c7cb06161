/*
 * Packed sprite that only holds a progress bar and two text fields.
 */
using UnityEngine;

public class Stars : PackedSprite {
	public UIProgressBar _progress;
	public SpriteText _percent;
	public SpriteText _level;

	public override void Start() {
		base.Start();
	}
}
