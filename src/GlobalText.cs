using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A text drawn in the font of the player's language: the Japanese font for Japanese, the Latin
/// one otherwise (LPUIManager.InitFont). Every GlobalText is listed in instances from Awake to
/// OnDestroy, so Bootstrap can switch them all when the language changes during a pause.
/// </summary>
public class GlobalText : SpriteText
{
	public static SystemLanguage lang
	{
		get { return LPUIManager.language; }
	}

	static List<GlobalText> _instances = new List<GlobalText>();
	public static List<GlobalText> instances
	{
		get { return _instances; }
	}

	void Awake()
	{
		_instances.Add(this);
	}

	void Start()
	{
		SetLanguage(lang);
	}

	void OnDestroy()
	{
		_instances.Remove(this);
	}

	public void SetLanguage(SystemLanguage language)
	{
		LPUIManager.InitFont(language);
		SetFont(LPUIManager._fontAsset, LPUIManager._fontMaterial);
	}
}
