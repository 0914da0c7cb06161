/*
 * Popup that shows a new best score and lets the player share it. Assigning info writes the best
 * score with digit grouping. Closing runs and then clears the closed callback, moves the popup
 * back under _popups and hides it. Sharing asks for confirmation before relaying the share
 * request, or, without a Line login, asks the player to log in and then launches Line sign-in.
 */
using System;
using UnityEngine;

public class NewRecord : PackedSprite
{
	public SpriteText _score;
    public Transform _popups;

	private XXP_LINEDASH_SinglePlayNewRecordResultToC _info;

	public XXP_LINEDASH_SinglePlayNewRecordResultToC info
	{
		get { return _info; }
		set
		{
			_info = value;
			// With "N0", a score of 1234567 shows as "1,234,567" under a culture that groups with
			// commas.
			_score.Text = info.bestScore.ToString("N0");
		}
	}

	public Action closed { get; set; }

	// Use this for initialization
	public override void Start ()
	{
        base.Start();
    }

    public void OnCloseButtonClicked()
    {
        Speaker.instance.Play(SoundTags.PopupClose);
        _info = null;
        if (closed != null)
		{
			closed();
		}
		// Cleared after it runs, so a callback fires at most once for each assignment.
		closed = null;
        this.transform.parent = _popups;
        gameObject.SetActive(false);
    }

    protected override void OnEnable()
    {
        base.OnEnable();
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        _info = null;
    }

    void OnShareButtonClicked()
    {
        _info = null;
        Logger.LogWarning("OnShareButtonClicked");
        if (LobbyControl.instance.CheckLineLogin())
        {
            OnPostNewRecord();
        }
        else
        {
            OnPlzLineLogin();
        }
    }

    void OnPostNewRecord()
    {
        CaramelBehaviour.ShowOkayDialog(desc.ShareBestScore, OnRequestNewRecord, null);
    }

    void OnRequestNewRecord()
    {
        CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_LINEDASH_ShareTimeLineNewRecordToS),
            "userNo", (long)Caramel.instance.user._number,
            "fromDevice", LobbyControl.instance.GetOsInfo(),
            "region", CaramelController.CaramelString(null, new long[] { 6L })));
    }

    public void OnPlzLineLogin()
    {
        CaramelBehaviour.ShowOkayDialog(desc.PlzLineLogin, LineMapping, null);
    }

    void LineMapping()
    {
        if (!Caramel.instance.SignedinAs(Caramel.SNS.Line))
        {
            Flavor flavor = Caramel.instance.GetFlavor("Loading.Social");
            // Sign-in launches only when the user is not signed in to Line and no "Loading.Social"
            // flavor is found.
            if (flavor == null)
            {
                Logger.Log("LineMapping - LaunchSignin");
                Caramel.instance.controller.LaunchSignin(Caramel.SNS.Line);
            }
        }
    }
}
