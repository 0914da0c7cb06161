/// <summary>
/// Names uint result codes as constants. Success is zero and every other code starts with 0x1 in
/// its top hex digit, so a caller can compare a returned value against these names. Codes are
/// grouped by their middle digits.
/// </summary>
class XDoraError
{
    public const uint Success			                = 0x00000000;

    /// <summary>
    /// General codes run consecutively from 0x10000001 to 0x1000000F.
    /// </summary>
    public const uint PlatformError		                = 0x10000001;
    public const uint CheckPayload		                = 0x10000002;
    public const uint GenerarError		                = 0x10000003;
    public const uint InvalidRequest	                = 0x10000004;

    public const uint UnknownPacket		                = 0x10000005;
    public const uint PacketProcess		                = 0x10000006;
    public const uint SILOSAuth			                = 0x10000007;
    public const uint LCSAuth			                = 0x10000008;

    public const uint GSSDKRequest		                = 0x10000009;

    public const uint DBError			                = 0x1000000A;
    public const uint RequiredRestore	                = 0x1000000B;
    public const uint KickbySelf		                = 0x1000000C;
    public const uint InvalidAge		                = 0x1000000D;
    public const uint ServicePause		                = 0x1000000E;
    public const uint DifferentDeviceId	                = 0x1000000F;
	
    // Invite
    public const uint INVITE			                = 0x10003000;
    /// <summary>
    /// IV_ codes share the 0x100020 prefix and are numbered 1 to 5 in their low digits.
    /// </summary>
    public const uint IV_InvalidState	                = 0x10002001;
    public const uint IV_NetworkClose	                = 0x10002002;
    public const uint IV_OtherInvite	                = 0x10002003;
    public const uint IV_CancelInvite	                = 0x10002004;
    public const uint IV_TimeoutInvite	                = 0x10002005;

    public const uint R_SHOP			                = 0x10002000;
    /// <summary>
    /// IT_ codes share the 0x100030 prefix and are numbered 1 to 8 in their low digits.
    /// </summary>
    public const uint IT_InvalideItem	                = 0x10003001;
    public const uint IT_InvalidItemCount               = 0x10003002;
    public const uint IT_OverMoney		                = 0x10003003;
    public const uint IT_MaxBuyCount	                = 0x10003004;
    public const uint IT_NotExistItem	                = 0x10003005;
    public const uint IT_ItemOverTime	                = 0x10003006;
    public const uint IT_ItemOverCount	                = 0x10003007;
    public const uint IT_ItemNotEmpty	                = 0x10003008;
}
