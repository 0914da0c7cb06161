/*
 * Extends UIManager with a language setting and the font asset and material chosen for it. The
 * inspector value _language wins unless it is Unknown, in which case the device language is used.
 * The first access to instance caches the cast UIManager.instance and loads the fonts for that
 * language.
 */
using UnityEngine;

public class LPUIManager : UIManager
{
    #region FonrData to Language
    #region Font
    public static TextAsset _fontAsset = null;
    public static Material _fontMaterial = null;
    #endregion

    #region language
    [SerializeField]
    SystemLanguage _language = SystemLanguage.Unknown;

    public static SystemLanguage language
    {
        get
        {
            if ( instance && instance._language != SystemLanguage.Unknown ) {
                return instance._language;
            } else {
                return Application.systemLanguage;
            }
        }
    }

    static LPUIManager _instance = null;
    public new static LPUIManager instance
    {
        get
        {
            if ( _instance == null ) {
                // Cached before InitFont runs because language reads instance again. When the cast
                // succeeds, that nested read returns this value at once.
                _instance = UIManager.instance as LPUIManager;

                #region set font
                InitFont( language );
                #endregion
            }
            return _instance;
        }
    }

    /// <summary>
    /// Japanese selects its own resource path, and every other language uses the rubrik resources.
    /// A missing resource is only logged, which leaves its field null.
    /// </summary>
    public static void InitFont(SystemLanguage lang)
    {
        if (lang == SystemLanguage.Japanese)
        {
            _fontAsset = Resources.Load("Font/FOT-SeuratProN-B",typeof(TextAsset))as TextAsset;
            _fontMaterial = Resources.Load("Font/FOT-SeuratProN-B",typeof( Material ))as Material;

        }
        else
        {
            _fontAsset = Resources.Load("Font/rubrik-hd", typeof(TextAsset)) as TextAsset;
            _fontMaterial = Resources.Load("Font/rubrik", typeof(Material)) as Material;
        }

        if (_fontAsset == null)
        {
            Debug.LogError("fnt is null");
        }
        if (_fontMaterial == null)
        {
            Debug.LogError("mat is null");
        }

    }
    #endregion
    #endregion
}
