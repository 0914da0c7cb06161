/*
 * Holds the game's localized strings and links as public static fields and fills them by
 * reflection. SetLanguage picks the Japanese or English class from Multilingual and copies each of
 * its public static fields into the desc field of the same name. It logs any name found on only
 * one side. Until SetLanguage runs, every field here is null; after a call, the fields hold the
 * values of the language chosen.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Multilingual;

class desc
{
    // UI for profile
    public static string CommerceUrl;
    public static string ContactUsUrl;
    public static string SlotUrl;
    public static string Slots;

    // UI for boss wife
    public static string CsCenterUrl;
    public static string CsCenterUrlAlpha;
    public static string NoticeUrl;
    public static string NoticeUrlAlpha;
    public static string HelpUrl;
    public static string HelpUrlAlpha;
    public static string BossWifeGuideUrl;
    public static string MiniBeanGuideUrl;

    // in maintenance
    public static string FailedToAccess;
    public static string MaintenanceTitle;
    public static string NowInMaintenance;
    public static string WeeklyResetTime_DayHour;
    public static string WeeklyResetTime_HourMinute;
    public static string WarningSendHeart;
    public static string WarningRequestHeart;
    public static string WarningInviteFriend;
    public static string WarningExceedHearts;
    public static string ShareRankingUp;
    public static string ShareLevelUp;
    public static string ShareBestScore;
    public static string OnRequestHeartClicked;
    public static string FromWho;
    public static string RequestHeart;
    public static string GiveHeart;
    public static string GiveHeartPlusCoin;
    public static string SuccessInviteReward;
    public static string OnHeartButtonClicked;
    public static string OnWakeUpButtonClicked;
    public static string OnInviteButtonClicked;
    public static string RareItem2Colors;
    public static string RareItem2Seconds;
    public static string RubyPurchasingQuestion;
    public static string HeartPurchasingQuestion;
    public static string RubyPurchasingNotice;
    public static string HeartPurchasingNotice;
    public static string NeedMoreRubies;
    public static string NeedMoreCoinForRoulette;
    public static string NotInPossesion;
    public static string TrySlotMachine;
    public static string overHeartSlotMachine;
    public static string ClientVersionMismatch;
    public static string ClientVersionWarning;
    public static string QuitGame;
    public static string ForcedDisconnection;
    public static string RequestFail;

    //UI for BossUI
    public static string FAQ;
    public static string HELP;
    public static string ContactUs;
    public static string Notice;
    public static string RubyPurchasingEvent;

    //UI for ShopPopup
    public static string Commerce;

    //UI for FriendPopup
    public static string SyncLineFriend;
    public static string Invite_EmptyList;
    public static string Share_EmptyList;
    public static string Request_EmptyList;

    //UI for HeartShopPopup
    public static string PurchaseFailed;
    public static string PurchaseUndelivered;
    public static string AllAccepted;
    public static string ItemUnlock;
    public static string PlatformNotAvailable;
    public static string WarningExceedRuby;
    public static string ExceedInventory;
    public static string PlzLineLogin;
    public static string NeedMoreRuby;
    public static string NeedMoreCoin;
    public static string MissionEventPeriod;
    public static string MissionEventFinish;
    public static string MissionInComplete;
    public static string MissionEventReward;
    public static string AlreadyRewarded;
    public static string RouletteMissionCombo;
    public static string RouletteMissionScore;
    public static string ReceiveRuby;
    public static string UseRubyMessage;
    public static string BeanBonusMessage;
    public static string FullOfInventoryInLuckyBox;

    //UI for AchievementPopup
    public static string AchievementHeart;

    //UI for BasicPopup
    public static string WelcomeRuby;
    public static string WelcomeHeart;

    // UI for RankPopup
    public static string LastRankingReward;

    // for RoulettePopup
    public static string ExceedCoin;
    /// <summary>
    /// This is the only array field. The source class needs a field of this name whose value is
    /// assignable to string[], or SetValue throws.
    /// </summary>
    public static string[] TodayReward;

    /// <summary>
    /// Fields are matched by exact name, so the source classes must spell it ClinetVersion too.
    /// </summary>
    public static string ClinetVersion;

    public static string HelpTipURL;

    // dailybonus
    public static string DailyBonusURL;

    // friends sticker mission
    public static string InfoMissionSticker;

    // Install Line
    public static string AlertInstallLine;

    // welcomeback
    public static string WelcomebackReward;

    public static void SetLanguage( SystemLanguage lang )
	{
        // Only Japanese maps to Japanese; every other language, Unknown included, falls back to
        // English.
        var type = (lang == SystemLanguage.Japanese) ? typeof(Japanese) : typeof(English);

        var dst = typeof( desc );
        var fs0 = dst.GetFields( BindingFlags.Static | BindingFlags.Public );
        var fs1 = type.GetFields( BindingFlags.Static | BindingFlags.Public );

        // Keyed by field name so each source field can be found and ticked off. Names within one
        // type are unique, so Add cannot meet a duplicate.
        var sfs0 = new SortedList<string, FieldInfo>();
        #region TOASTOF
        foreach( var f in fs0 ) {
            // Const fields are skipped because they cannot be assigned. The source list is not
            // filtered, so a const there still has its value copied.
            if( f.IsLiteral == false ) {
                sfs0.Add( f.Name, f );
            }
        }
        #endregion

        // This is only a size check; it prints fs0.Length, the unfiltered count, and the per-name
        // errors come later. For example, 71 desc fields against 70 source fields warns here and
        // then reports the one leftover name below.
        if( sfs0.Count != fs1.Length ) {
            Logger.LogWarning( "dst = " + fs0.Length + ", src = " + fs1.Length );
        }

        foreach( var f in fs1 ) {
            #region TOASTOF
            FieldInfo fi;
            if( sfs0.TryGetValue( f.Name, out fi ) ) {
                // Static fields take a null target, and the value is whatever the source field
                // holds at this moment.
                fi.SetValue( null, f.GetValue( null ) );
                // Removing each match leaves only the desc fields the source lacks, which the
                // final loop reports.
                sfs0.Remove( f.Name );
            } else {
                Logger.LogError( "unable to find the static field that named - " + f.Name );
            }
            #endregion
        }

        // Unmatched desc fields keep their earlier values instead of being reset, so a language
        // switch can leave them in the previous language.
        if( sfs0.Count > 0 ) {
            foreach( var each in sfs0 ) {
                Logger.LogError( "unable to find the static field that named - " + each.Value.Name );
            }
        }
    }
}
