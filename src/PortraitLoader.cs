using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Downloads friends' photos onto their portrait sprites. A download is known by its url and user
/// number; CancelDownload drops it, and a photo that arrives after that is thrown away. The
/// downloaded texture has no name, which is how the list items tell it from their default one.
/// </summary>
public class PortraitLoader : MonoBehaviour
{
	public static PortraitLoader instance { get; private set; }

	// Downloads under way, by Key(url, userNo), with the sprite each one is for.
	Dictionary<string, Sprite> _downloads = new Dictionary<string, Sprite>();

	void Awake()
	{
		instance = this;
	}

	static string Key(string url, long userNo)
	{
		return userNo + " " + url;
	}

	/// <summary>
	/// Asking again for a download under way only changes the sprite it goes to.
	/// </summary>
	public void Download(Sprite sprite, string url, long userNo)
	{
		string key = Key(url, userNo);
		bool started = _downloads.ContainsKey(key);
		_downloads[key] = sprite;
		if (!started)
			StartCoroutine(_Download(key, url));
	}

	public void CancelDownload(string url, long userNo)
	{
		_downloads.Remove(Key(url, userNo));
	}

	IEnumerator _Download(string key, string url)
	{
		WWW www = new WWW(url);
		yield return www;

		Sprite sprite;
		if (_downloads.TryGetValue(key, out sprite))
		{
			_downloads.Remove(key);
			if (string.IsNullOrEmpty(www.error))
			{
				// The last-week ranking items never cancel, and their list may be gone by now.
				if (sprite)
				{
					sprite.renderer.material.mainTexture = www.textureNonReadable;
					sprite.SetUVs(new Rect(0, 0, 1, 1));
				}
			}
			else
			{
				Logger.LogWarning("unable to download the photo : " + url + " (" + www.error + ")");
			}
		}
		www.Dispose();
	}
}
