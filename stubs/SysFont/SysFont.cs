// Stand-in for the SysFont plugin (native text rendering not available here): SysFontTexture keeps its text and
// settings and reports sizes as if drawn, each character FontSize/2 pixels wide and each line FontSize pixels
// high, in a texture of the next powers of two. No texture is made (Texture is null).
using UnityEngine;

public class SysFont : MonoBehaviour
{
	public enum Alignment
	{
		Left,
		Center,
		Right
	}
}

[System.Serializable]
public class SysFontTexture
{
	public string Text = "";
	public string AppleFontName = "";
	public string AndroidFontName = "";
	public string FontName = "";
	public int FontSize = 20;
	public bool IsBold;
	public bool IsItalic;
	public SysFont.Alignment Alignment;
	public bool IsMultiLine = true;
	public int MaxWidthPixels = 2048;
	public int MaxHeightPixels = 2048;

	public int TextWidthPixels
	{
		get
		{
			int longest = 0;
			foreach (string line in Lines())
				longest = Mathf.Max(longest, line.Length);
			return Mathf.Min(longest * FontSize / 2, MaxWidthPixels);
		}
	}

	public int TextHeightPixels
	{
		get { return Mathf.Min(Lines().Length * FontSize, MaxHeightPixels); }
	}

	public int WidthPixels
	{
		get { return PowerOfTwo(TextWidthPixels); }
	}

	public int HeightPixels
	{
		get { return PowerOfTwo(TextHeightPixels); }
	}

	public Texture Texture
	{
		get { return null; }
	}

	// Nothing to redraw: the sizes above follow the text.
	public void Update()
	{
	}

	public void Destroy()
	{
	}

	string[] Lines()
	{
		string text = Text ?? "";
		return IsMultiLine ? text.Split('\n') : new string[] { text };
	}

	static int PowerOfTwo(int n)
	{
		int p = 1;
		while (p < n)
			p *= 2;
		return p;
	}
}
