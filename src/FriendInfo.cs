/*
 * Shows a friend's profile popup and keeps the lobby's shared input blocker just behind it while
 * it is open. On enable it takes the blocker from LobbyControl and moves it into place. The close
 * handler hides both the popup and the blocker.
 */
using UnityEngine;
using XDR;


public class FriendInfo : MonoBehaviour
{
    public Sprite _profile;
    public SpriteText _nickname;
    public SpriteText _level;
    public SpriteText _bestScore;

    public UIButton _inputblocker;
	void Start ()
    {
        
	}

    void OnEnable()
    {
        // With no LobbyControl instance, the blocker is left untouched.
        if(!LobbyControl.instance){
            return;
        }

        _inputblocker = LobbyControl.instance._inputblocker;
        _inputblocker.gameObject.SetActive(true);
        // The blocker is parented to the popup so it can be placed one unit behind it. It is then
        // returned to _popups, and Unity's parent setter keeps that world position.
        _inputblocker.transform.parent = transform;
        _inputblocker.transform.localPosition = new Vector3 (0.0f,0.0f,1.0f);
        _inputblocker.transform.parent = LobbyControl.instance._popups;
    }

    void OnDisbale()
    {
        if(_inputblocker){
            _inputblocker.transform.parent = LobbyControl.instance._popups;
            _inputblocker.gameObject.SetActive(false);
        }
    }
    void OnCloseButtonClicked()
    {
        // Detaching first takes the popup out of whatever hierarchy opened it before it is
        // deactivated.
        transform.parent = null;
        gameObject.SetActive(false);
        _inputblocker = LobbyControl.instance._inputblocker;
        _inputblocker.transform.parent = LobbyControl.instance._popups;
        _inputblocker.gameObject.SetActive(false);
    }
}
