/*
 * Shows a string as a sprite by drawing it into a system-font texture and mapping that texture
 * onto the sprite's renderer. Font and layout settings live on the serialized SysFontTexture and
 * are exposed through pass-through properties. UpdateContent makes sure the renderer has a
 * material, then RefreshTexture regenerates the texture, crops the UVs to the text area and
 * resizes the sprite to the text's pixel size. Start runs this once, the Text setter runs it when
 * the string changes, and OnDestroy calls the texture's Destroy after the base cleanup.
 */
using UnityEngine;

/// <summary>
/// Builds on Sprite, using its color, SetUVs and SetSize members, which are not declared here,
/// along with renderer.
/// </summary>
public class DynamicText : Sprite
{
	//--------------------------------------------------------------------------------------------------------------------------------------
	public SpriteText   _spriteText;

    //--------------------------------------------------------------------------------------------------------------------------------------
    [SerializeField] protected SysFontTexture   _fontTexture    = new SysFontTexture();

    //--------------------------------------------------------------------------------------------------------------------------------------
    public override void                                        Start()
	{
		// Base setup runs first, then the text is drawn once with whatever settings are held at
		// that point.
		base.Start();
		UpdateContent();
	}

	//--------------------------------------------------------------------------------------------------------------------------------------
    public void                                                 UpdateContent()
    {
        // A missing or destroyed material tests false in Unity, so a material is created only the
        // first time or after it is lost; later calls reuse it.
        if (!renderer.sharedMaterial)
        {
            AllocateMaterial();
        }

        RefreshTexture();
    }

	//--------------------------------------------------------------------------------------------------------------------------------------
    private void                                                AllocateMaterial()
    {
        // Shader.Find locates the shader by name only if it is included in the build.
        Shader      shader      = Shader.Find("SysFont/Unlit Transparent");
        Material    material    = new Material(shader);
		// The tint comes from the sprite's color; RefreshTexture copies it again on every refresh,
		// so later color changes show after the next UpdateContent.
		material.color = color;
        renderer.sharedMaterial = material;
    }

	//--------------------------------------------------------------------------------------------------------------------------------------
    private void                                                RefreshTexture()
    {
        // Regenerates the texture from the current text and font settings before its size values
        // are read below.
        _fontTexture.Update();

        renderer.sharedMaterial.color = color;
        Texture     texture             = _fontTexture.Texture;
        int         textHeightPixels    = _fontTexture.TextHeightPixels;
        int         textWidthPixels     = _fontTexture.TextWidthPixels;
        // The texture can be larger than the text, so the UVs keep only the text's share from the
        // origin: text 100 by 20 pixels in a 128 by 32 texture gives a rect of 0.78125 by 0.625.
        Rect        uvRect              = new Rect(0.0f, 0.0f, (float)textWidthPixels / _fontTexture.WidthPixels, (float)textHeightPixels / _fontTexture.HeightPixels);
        SetUVs(uvRect);
        // The sprite takes the text's pixel size, matching the cropped UV area rather than the
        // full texture.
        SetSize(textWidthPixels, textHeightPixels);
		renderer.sharedMaterial.mainTexture = texture;
    }

	//--------------------------------------------------------------------------------------------------------------------------------------
	public override void                                        OnDestroy()
	{
		base.OnDestroy();
		// The font texture's own Destroy runs after the base cleanup.
		_fontTexture.Destroy();
	}

	//--------------------------------------------------------------------------------------------------------------------------------------
	public string                                               Text
    {
        get { return _fontTexture.Text; }
        set 
        {
            // Assigning the same string returns early and skips the texture rebuild.
            if (_fontTexture.Text == value)
            {
                return;
            }

            _fontTexture.Text = value;
            // Only the Text setter refreshes; the font, style, alignment and size setters below
            // only store values, so call UpdateContent after changing them.
            UpdateContent();
        }
    }

    //--------------------------------------------------------------------------------------------------------------------------------------
    public string                                               AppleFontName
    {
        get { return _fontTexture.AppleFontName; }
        set { _fontTexture.AppleFontName = value; }
    }
    
    //--------------------------------------------------------------------------------------------------------------------------------------
    public string                                               AndroidFontName
    {
        get { return _fontTexture.AndroidFontName; }
        set { _fontTexture.AndroidFontName = value; }
    }
    
    //--------------------------------------------------------------------------------------------------------------------------------------
    public string                                               FontName
    {
        get { return _fontTexture.FontName; }
        set { _fontTexture.FontName = value; }
    }

    //--------------------------------------------------------------------------------------------------------------------------------------
    public int                                                  FontSize
    {
        get { return _fontTexture.FontSize; }
        set { _fontTexture.FontSize = value; }
    }

    //--------------------------------------------------------------------------------------------------------------------------------------
    public bool                                                 IsBold
    {
        get { return _fontTexture.IsBold; }
        set { _fontTexture.IsBold = value; }
    }

    //--------------------------------------------------------------------------------------------------------------------------------------
    public bool                                                 IsItalic
    {
        get { return _fontTexture.IsItalic; }
        set { _fontTexture.IsItalic = value; }
    }

    //--------------------------------------------------------------------------------------------------------------------------------------
    public SysFont.Alignment                                    Alignment
    {
        get { return _fontTexture.Alignment; }
        set { _fontTexture.Alignment = value; }
    }

    //--------------------------------------------------------------------------------------------------------------------------------------
    public bool                                                 IsMultiLine
    {
        get { return _fontTexture.IsMultiLine; }
        set { _fontTexture.IsMultiLine = value; }
    }

    //--------------------------------------------------------------------------------------------------------------------------------------
    public int                                                  MaxWidthPixels
    {
        get { return _fontTexture.MaxWidthPixels; }
        set { _fontTexture.MaxWidthPixels = value; }
    }

    //--------------------------------------------------------------------------------------------------------------------------------------
    public int                                                  MaxHeightPixels
    {
        get { return _fontTexture.MaxHeightPixels; }
        set { _fontTexture.MaxHeightPixels = value; }
    }

    //--------------------------------------------------------------------------------------------------------------------------------------
    public int                                                  WidthPixels
    {
        // Full texture width; RefreshTexture divides TextWidthPixels by this to get the UV width.
        get { return _fontTexture.WidthPixels; }
    }

    //--------------------------------------------------------------------------------------------------------------------------------------
    public int                                                  HeightPixels
    {
        get { return _fontTexture.HeightPixels; }
    }

    //--------------------------------------------------------------------------------------------------------------------------------------
    public int                                                  TextWidthPixels
    {
        // Width covered by the text, which RefreshTexture also uses as the sprite width.
        get { return _fontTexture.TextWidthPixels; }
    }

    //--------------------------------------------------------------------------------------------------------------------------------------
    public int                                                  TextHeightPixels
    {
        get { return _fontTexture.TextHeightPixels; }
    }

    //--------------------------------------------------------------------------------------------------------------------------------------
    public Texture                                              Texture
    {
        get { return _fontTexture.Texture; }
    }
}
