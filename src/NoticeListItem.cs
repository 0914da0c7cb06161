/*
 * List row that holds a message text, an image and a background button.
 */
using UnityEngine;

public class NoticeListItem : UIListItemContainer
{
	public SpriteText _message;
	public Sprite _image;

	public UIButton _background;

	// Use this for initialization
	public override void Start ()
	{
		base.Start();
	}
}
