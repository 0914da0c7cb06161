/*
 * Drives the settings screen: it restores and saves sound volumes through PlayerPrefs, shows the
 * client version, and opens the help, notice, commerce, contact, slot and tutorial pages through
 * controller.LaunchWeb. Each page button first checks for a joined lobby and starts a reconnect
 * instead when there is none. Volume changes are written as they happen and flushed when the
 * screen is disabled.
 */
using System;
using UnityEngine;

public class Settings : CaramelBehaviour
{
    public UISlider _musicVolume;
    public UISlider _effectVolume;

    public SpriteText _resetGuide;

    public SpriteText _clientVersion;

    public SpriteText _sno;

	// Use this for initialization
	void Start () {
        _musicVolume.SetValueChangedDelegate(OnMusicVolumeChanged);
        _effectVolume.SetValueChangedDelegate(OnEffectVolumeChanged);

        // Saved volumes default to 0.5 when no value is stored. Each loaded value becomes both the
        // slider position and its default.
        float value = PlayerPrefs.GetFloat("effectVolume", 0.5f);
        _effectVolume.Value = value;
        _effectVolume.defaultValue = value;
        value = PlayerPrefs.GetFloat("musicVolume", 0.5f);
        _musicVolume.Value = value;
        _musicVolume.defaultValue = value;
    }

    void OnEnable()
    {
        Logger.Log("User No = " + CaramelBehaviour.caramel.user._number);
        _sno.Hide(true);
        if (CaramelBehaviour.controller._serverZone == CaramelController.ServerZone.ALPHA)
        {
            // In the ALPHA server zone, the version is marked with (QA) and the current local time
            // in yyyyMMddHH form.
            _clientVersion.Text = desc.ClinetVersion + Caramel.instance.controller._clientVersion + "(QA)" + DateTime.Now.ToString("yyyyMMddHH");
        }
        else
        {
            _clientVersion.Text = desc.ClinetVersion + Caramel.instance.controller._clientVersion;
        }
    }

    void OnDisable()
    {
        // Flushes the volume values written by the change handlers.
        PlayerPrefs.Save();
    }

    void OnMusicVolumeChanged(IUIObject obj)
    {
        // Without a Speaker instance, the change is neither applied nor saved.
        if (Speaker.instance)
        {
            Speaker.instance.MusicVolume = _musicVolume.Value;
            PlayerPrefs.SetFloat("musicVolume", _musicVolume.Value);
        }
    }

    void OnEffectVolumeChanged(IUIObject obj)
    {
        if (Speaker.instance)
        {
            Speaker.instance.EffectVolume = _effectVolume.Value;
            PlayerPrefs.SetFloat("effectVolume", _effectVolume.Value);
        }
    }

    void OnCommerceButtonClicked()
    {
        Logger.Log("OnCommerceButtonClicked");
        // With no joined lobby, a reconnect is attempted instead of opening the page; the other
        // page buttons follow the same rule.
        if (CaramelBehaviour.caramel.joinedLobby == null)
        {
            CaramelBehaviour.RetryConnect();
            return;
        }

        CaramelBehaviour.controller.LaunchWeb(desc.Commerce, desc.CommerceUrl);
    }

    void OnNoticeButtonClicked()
    {
        Logger.Log("OnCsButtonClicked");
        if (CaramelBehaviour.caramel.joinedLobby == null)
        {
            CaramelBehaviour.RetryConnect();
            return;
        }

        // The notice and help pages pick their alpha URL in the ALPHA server zone.
        CaramelBehaviour.controller.LaunchWeb(desc.Notice, CaramelBehaviour.controller._serverZone == CaramelController.ServerZone.ALPHA ? desc.NoticeUrlAlpha : desc.NoticeUrl);
    }

    void OnHelpButtonClicked()
    {
        Logger.Log("OnHelpButtonClicked");
        if (CaramelBehaviour.caramel.joinedLobby == null)
        {
            CaramelBehaviour.RetryConnect();
            return;
        }

        CaramelBehaviour.controller.LaunchWeb(desc.HELP, CaramelBehaviour.controller._serverZone == CaramelController.ServerZone.ALPHA ? desc.HelpUrlAlpha : desc.HelpUrl);
    }

    void OnContactUsButtonClicked()
    {
        Logger.Log("OnTermsButtonClicked");
        if (CaramelBehaviour.caramel.joinedLobby == null)
        {
            CaramelBehaviour.RetryConnect();
            return;
        }

        // The client version is appended to the URL as a gver query parameter.
        string url = desc.ContactUsUrl + "&gver=" + Caramel.instance.controller._clientVersion;
        CaramelBehaviour.controller.LaunchWeb(desc.ContactUs, url);
    }

    void OnSlotButtonClicked()
    {
        Logger.Log("OnPolicysButtonClicked");
        if (CaramelBehaviour.caramel.joinedLobby == null)
        {
            CaramelBehaviour.RetryConnect();
            return;
        }

        CaramelBehaviour.controller.LaunchWeb(desc.Slots, desc.SlotUrl);
    }

    void OnHowToPlayButtonClicked()
    {
        if (CaramelBehaviour.caramel.joinedLobby == null)
        {
            CaramelBehaviour.RetryConnect();
            return;
        }

        CaramelBehaviour.controller.LaunchWeb("TUTORIAL", desc.HelpTipURL);
    }

    void OnUserNoButtonClicked()
    {
        // Reveals the user number only for a touch whose tap count exceeds two, meaning three or
        // more quick taps; OnEnable hides it again.
        if (Input.touchCount > 0)
        {
            var touch = Input.touches[0];
            if (_sno && touch.tapCount > 2)
            {
                _sno.Hide(false);
                _sno.Text = "user : " + CaramelBehaviour.caramel.user._number;
            }
        }
    }
}
