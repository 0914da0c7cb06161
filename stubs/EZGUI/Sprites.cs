// Stand-in for the UI kit's sprites and text (kit not available here): SpriteRoot, SpriteBase, AutoSpriteBase,
// Sprite, PackedSprite, SpriteManager, SpriteText. Nothing is drawn; sprites keep their size, colour and hidden
// flag, and their animations play for a short fixed length in stand-in time, then call the completion delegate
// (an animation whose loopCycles is -1 never ends).
using System.Collections;
using UnityEngine;

public class UVAnimation
{
	public int loopCycles;
}

public class TextureAnim
{
	public string name;
}

public abstract class SpriteRoot : MonoBehaviour
{
	public enum ANCHOR_METHOD
	{
		TEXTURE_OFFSET
	}

	public float width;
	public float height;
	public bool autoResize;
	public Color color = new Color(1f, 1f, 1f, 1f);
	protected bool m_hidden;

	public virtual void Start()
	{
	}

	protected virtual void OnEnable()
	{
	}

	protected virtual void OnDisable()
	{
	}

	public virtual void OnDestroy()
	{
	}

	public void Hide(bool tf)
	{
		m_hidden = tf;
	}

	public bool IsHidden()
	{
		return m_hidden;
	}

	public void SetColor(Color c)
	{
		color = c;
	}

	public void SetSize(float w, float h)
	{
		width = w;
		height = h;
	}

	public void SetUVs(Rect uv)
	{
	}

	public void SetAnchor(ANCHOR_METHOD a)
	{
	}
}

public abstract class SpriteBase : SpriteRoot
{
	public delegate void AnimCompleteDelegate(SpriteBase sprite);

	// Length of every non-looping animation in stand-in seconds.
	const float ANIM_LENGTH = 0.5f;

	protected int m_curAnimIndex;
	protected AnimCompleteDelegate m_animCompleteDelegate;
	int m_playToken;

	public int CurAnimIndex
	{
		get { return m_curAnimIndex; }
		set { m_curAnimIndex = value; }
	}

	public void SetAnimCompleteDelegate(AnimCompleteDelegate del)
	{
		m_animCompleteDelegate = del;
	}

	public void PlayAnim(int index)
	{
		m_curAnimIndex = index;
		EZRunner.Run(RunAnim(++m_playToken));
	}

	public void PlayAnim(string name)
	{
		int index = GetAnimIndex(name);
		if (index >= 0)
			PlayAnim(index);
	}

	public void PauseAnim()
	{
		m_playToken++;
	}

	public void StopAnim()
	{
		m_playToken++;
	}

	protected virtual int GetAnimIndex(string name)
	{
		return -1;
	}

	protected virtual bool IsLooping()
	{
		return false;
	}

	IEnumerator RunAnim(int token)
	{
		float elapsed = 0f;
		while (elapsed < ANIM_LENGTH || IsLooping())
		{
			yield return null;
			if (this == null || token != m_playToken)
				yield break;
			elapsed += Time.deltaTime;
		}
		m_playToken++;
		if (m_animCompleteDelegate != null)
			m_animCompleteDelegate(this);
	}
}

public abstract class AutoSpriteBase : SpriteBase
{
	public UVAnimation[] animations = new UVAnimation[0];

	public void SetCurFrame(int index)
	{
	}

	public UVAnimation GetCurAnim()
	{
		if (animations == null || m_curAnimIndex < 0 || m_curAnimIndex >= animations.Length)
			return null;
		return animations[m_curAnimIndex];
	}

	protected override bool IsLooping()
	{
		UVAnimation anim = GetCurAnim();
		return anim != null && anim.loopCycles == -1;
	}
}

public class Sprite : SpriteBase
{
	public void SetLowerLeftPixel(int x, int y)
	{
	}

	public void SetPixelDimensions(int x, int y)
	{
	}
}

public class PackedSprite : AutoSpriteBase
{
	public TextureAnim[] textureAnimations = new TextureAnim[0];

	protected override int GetAnimIndex(string name)
	{
		for (int i = 0; i < textureAnimations.Length; i++)
		{
			if (textureAnimations[i] != null && textureAnimations[i].name == name)
				return i;
		}
		return -1;
	}
}

public class SpriteManager : MonoBehaviour
{
}

public class SpriteText : MonoBehaviour
{
	// Stand-in size of one character in world units (width is half of it).
	const float CHAR_SIZE = 20f;

	public string text = "";
	public Color color = new Color(1f, 1f, 1f, 1f);
	protected bool m_hidden;

	public string Text
	{
		get { return text; }
		set { text = value; }
	}

	public float TotalWidth
	{
		get
		{
			int longest = 0;
			foreach (string line in Lines())
				longest = Mathf.Max(longest, line.Length);
			return longest * CHAR_SIZE * 0.5f;
		}
	}

	public Vector3 UnclippedTopLeft
	{
		get { return transform.position; }
	}

	public Vector3 UnclippedBottomRight
	{
		get { return transform.position + new Vector3(TotalWidth, -Lines().Length * CHAR_SIZE, 0f); }
	}

	string[] Lines()
	{
		return (text ?? "").Split('\n');
	}

	protected virtual void OnDisable()
	{
	}

	public void Hide(bool tf)
	{
		m_hidden = tf;
	}

	public bool IsHidden()
	{
		return m_hidden;
	}

	public void SetColor(Color c)
	{
		color = c;
	}

	// Nothing is drawn, so the font is not kept.
	public void SetFont(TextAsset font, Material fontMaterial)
	{
	}
}
