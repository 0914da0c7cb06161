/*
 * Popup that places itself 30 units along world z from the first UI camera and puts an input
 * blocker just behind it. On close, it moves both back under _popups, deactivates them and sets
 * the lobby to Main.
 */
using UnityEngine;

public class UnlockNotice : PackedSprite {
	public UIButton _inputblocker;
	public Transform _popups;

	public override void Start() {
		base.Start();
	}

	public void Show(string title, string message) {
		Camera cam = UIManager.instance.uiCameras[0].camera;
		Vector3 v = cam.transform.position;
		v.z += 30;
		this.transform.position = v;

		_inputblocker.transform.parent = this.transform;
		_inputblocker.transform.localPosition = new Vector3(0, 0, 1);

		Speaker.instance.Play(SoundTags.PopupOpen);
	}

	void OnCloseButtonClicked() {
		Speaker.instance.Play(SoundTags.PopupClose);
		this.transform.parent = _popups;
		this.gameObject.SetActive(false);
		LobbyControl.instance.SetState(LobbyState.Main);

		_inputblocker.transform.parent = _popups;
		_inputblocker.gameObject.SetActive(false);
	}
}
