using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A picture with words in it, one animation per language: 0 for Japanese, 1 for any other
/// language. Every GlobalSprite is listed in instances from Awake to OnDestroy, so Bootstrap can
/// switch them all when the language changes during a pause.
/// </summary>
public class GlobalSprite : PackedSprite
{
	static List<GlobalSprite> _instances = new List<GlobalSprite>();
	public static List<GlobalSprite> instances
	{
		get { return _instances; }
	}

	void Awake()
	{
		_instances.Add(this);
	}

	public override void Start()
	{
		base.Start();
		SetLanguage(GlobalText.lang);
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		_instances.Remove(this);
	}

	public void SetLanguage(SystemLanguage language)
	{
		PlayAnim(language == SystemLanguage.Japanese ? 0 : 1);
	}
}
