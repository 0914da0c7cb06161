/*
 * Boss-wife announcement popup for the lobby. ShowPopup moves it under the main lobby state and
 * dims the screen behind it. The play button fades the dimmer out and drops the panel off screen,
 * and only when that animation finishes does it hide the popup and start play through the lobby.
 */
using UnityEngine;

public class AppearBossWifePopup : MonoBehaviour
{
	public UIButton _inputblocker;
	public GameObject _popup;
	
	public void ShowPopup()
	{
		Logger.Log("AppearBossWifePopup ShowPopup");
		
		// The popup must be parented under the Main lobby state before it is shown. HidePopup
		// moves it back under the lobby's popup root.
		gameObject.transform.parent = LobbyControl.instance._states[(int)LobbyState.Main].transform;
		gameObject.transform.localPosition = new Vector3(320, -430, -80);
		gameObject.SetActive(true);
		
		_popup.transform.localPosition = new Vector3(2, -166, 0);
		
		// This sets the input blocker to black at alpha 180/255, about 70%, so the lobby behind
		// the popup is dimmed.
		_inputblocker.SetColor(new Color(0, 0, 0, 180.0f/255.0f));
	}
	
	public void HidePopup()
	{
		gameObject.SetActive(false);
		gameObject.transform.parent = LobbyControl.instance._popups;
	}
	
	void OnBonusStagePlayButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Button);
		FadeSprite.Do(_inputblocker, EZAnimation.ANIM_MODE.To, new Color(0, 0, 0, 0), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 0.4f, 0, null, null);
		// In By mode the vector (2, -1400, 0) is an offset, so the panel falls well below the
		// screen with a BackIn ease over 0.6 s.
		AnimatePosition.Do(_popup,
						EZAnimation.ANIM_MODE.By,
						new Vector3(2, -174f, 0),
						new Vector3(2, -1400, 0),
						EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.BackIn),
						0.6f,
						0,
						null,
						delegate (EZAnimation anim) {
							HidePopup();
							LobbyControl.instance.OnPlayButtonClicked();
						});
	}
	
	void OnHelpButtonClicked()
	{
		Speaker.instance.Play(SoundTags.PopupOpen);
		Caramel.instance.controller.LaunchWeb("HELP", desc.BossWifeGuideUrl);
	}
}
