/*
 * Popup shown when hearts run out. Show sets its text and places it in front of the first UI
 * camera, with the input blocker behind it. Its buttons refill, request hearts from friends, or
 * close. Each of them calls Close, which returns the popup and the blocker under _popups and hides
 * them.
 */
using UnityEngine;

public class HeartRefill : Sprite {
	public SpriteText _title;
	public SpriteText _message;
	public UIButton _inputblocker;
	public Transform _popups;

	// Use this for initialization
	public override void Start () {
		base.Start();
	}
	
	public void Show(string title, string message)
	{
		_title.Text = title;
		_message.Text = message;

		Camera camera = UIManager.instance.uiCameras[0].camera;
		Vector3 campos = camera.transform.position; 
		// This places the popup 30 units along z from the first UI camera's position.
		campos.z += 30;
		transform.position = campos;
		_inputblocker.transform.parent = transform;
		// Parenting the blocker to the popup puts it one unit behind it.
		_inputblocker.transform.localPosition = new Vector3(0,0,1);
		Speaker.instance.Play(SoundTags.PopupOpen);
	}



	void OnCloseButtonClicked()
	{
		Speaker.instance.Play(SoundTags.PopupClose);
		Close();
	}
	void Close()
	{
		transform.parent = _popups;
		gameObject.SetActive(false);
		_inputblocker.transform.parent = _popups;
		_inputblocker.gameObject.SetActive(false);
	}

	void OnRefillButtonClicked()
	{
		Logger.LogWarning("on refill button clicked");
		// The lobby does the refill, and the popup then closes.
		LobbyControl.instance.OnHeartPlusButtonClicked();
		Close();
	}

	void OnRequestButtonClicked()
	{
		Logger.LogWarning("on request button clicked");
		Speaker.instance.Play(SoundTags.Button);
		LobbyControl.instance.SetState(LobbyState.RequestHeart);
		Close();
	}
}
