//--------------------------------------------------------------------------------------------------------------------------------------

enum AchivementNotiType
{
    AT_NOTI         = 1,
    AT_REWARD       = 2,
};

/// <summary>
/// Values start at 1, as in AchivementNotiType; zero matches no member, so a default-initialized
/// variable of either enum is unnamed.
/// </summary>
enum AchivementRewardType
{
    ART_CASH            = 1,
    ART_HP              = 2,
	ART_COIN			= 3,
};
//--------------------------------------------------------------------------------------------------------------------------------------
