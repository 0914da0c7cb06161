/*
 * Info popup that moves itself to z -10 when enabled in the lobby, hides the Japanese description
 * for other languages, and returns to the lobby popups root on close.
 */
using UnityEngine;

public class GachaInfoPopup : MonoBehaviour
{
	public UIButton _inputBlock;
	public GlobalSprite _jpDesc;
	
	void OnEnable()
	{
		if (!LobbyControl.instance) return;
		gameObject.transform.localPosition = new Vector3(0, 0, -10);
		
		if (GlobalText.lang != SystemLanguage.Japanese)
			_jpDesc.Hide (true);
	}
	
	void OnCloseButtonClicked()
	{
		gameObject.transform.parent = LobbyControl.instance._popups;
		gameObject.SetActive(false);
	}
}
