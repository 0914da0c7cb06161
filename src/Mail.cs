using UnityEngine;

/// <summary>
/// Holds the unread badge sprite and its count text.
/// </summary>
public class Mail : MonoBehaviour
{
	public PackedSprite _unreads;
	public SpriteText _count;

	// Use this for initialization
	public void Start ()
	{
	}
}
