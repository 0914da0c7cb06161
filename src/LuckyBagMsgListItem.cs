/*
 * Shows one lucky-bag mail row. SetInfo stores the mail ID and type and picks the level animation
 * from the type. OnOpenButtonClicked opens the shared event popup with a callback that relays an
 * open-lucky-bag request carrying the user number, this row's Index, the mail ID and the type.
 */
using UnityEngine;

public class LuckyBagMsgListItem : UIListItemContainer
{
    public PackedSprite _level;


    private long _mailID;
    private sbyte _mailType;


    public override void Start()
    {
        base.Start();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        _level = null;
    }

    public override void OnEnable ()
    {
        base.OnEnable ();

        // Replays the animation index chosen in SetInfo whenever the row is re-enabled.
        _level.PlayAnim(_level.CurAnimIndex);
    }


    public void SetInfo(XXP_RENVIMEX_MailInfo info)
    {
        _mailID = info.mailID;
        _mailType = info.mailType;

        Debug.Log("XXP_RENVIMEX_MailInfo type = " + _mailType);

        // Mail types start at 10, so type 10 maps to index 0 and type 13 to index 3.
        _level.CurAnimIndex = Mathf.Clamp(_mailType - 10, 0, _level.textureAnimations.Length);
        _level.PlayAnim(_level.CurAnimIndex);
    }





    void OnOpenButtonClicked()
    {
        Debug.Log ("OnOpenButtonClicked");

        // The relay is deferred to the popup's open button, so the request is sent only when the
        // player opens the bag there.
        LobbyControl.instance._luckybagEvent.ShowEventPopup((byte)_mailType, delegate()
        {   
            CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_LINEDASH_OpenLuckyBagInMailBoxToS), "userNo", (long)Caramel.instance.user._number, "mailIndex", (uint)Index, "mailID", (int)_mailID, "luckyBagType", (byte)_mailType));
        });
    }
}
