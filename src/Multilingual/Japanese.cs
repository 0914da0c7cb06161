/*
 * Holds the game's Japanese display text as public static string fields in one internal class that
 * has no methods. The messages cover connection and maintenance notices, heart, ruby and coin
 * offers, invitations, the lucky box, missions and rewards, and support addresses. Several strings
 * contain composite format placeholders such as {0} and {1}, so the code that formats them must
 * pass its arguments in placeholder order. No field is readonly or const, so any code in the
 * assembly can reassign one at runtime.
 */
namespace Multilingual
{
	/// <summary>
	/// Only this assembly can reach the class. Its fields are static, so callers read them without
	/// an instance; an instance can still be created, but it holds no data.
	/// </summary>
	internal class Japanese
	{
		//	Key															// String
		public static string FailedToAccess = "接続に失敗しました。\n再度お試しください。";
		public static string MaintenanceTitle = "重要なお知らせ";
		public static string NowInMaintenance = "ゲームのメンテナンス中です。";
		/// <summary>
		/// {0} is days and {1} is hours; for example, the arguments 2 and 5 produce "あと2日5時間". The
		/// next string takes hours and then minutes in the same way.
		/// </summary>
		public static string WeeklyResetTime_DayHour = "あと{0}日{1}時間";
		public static string WeeklyResetTime_HourMinute = "あと{0}時間{1}分";
		/// <summary>
		/// The limits of 100 here and on the next two lines are fixed text rather than
		/// placeholders, so changing a limit elsewhere leaves these messages unchanged.
		/// </summary>
		public static string WarningSendHeart = "1時間に最大100人にハートを送れます。";
		public static string WarningRequestHeart = "1日に最大100人にハートをおねだりできます。";
		public static string WarningInviteFriend = "1日に最大100人の友達の招待ができます。";
		public static string WarningExceedHearts = "ハートは999個まで持つことができるよ。";
		public static string ShareRankingUp = "友だちに自分の順位を知らせます。";
		public static string ShareLevelUp = "タイムラインに投稿しますか？";
		public static string ShareBestScore = "タイムラインに投稿しますか？";
		public static string OnRequestHeartClicked = "友だちにハートをおねだりしよう。";
		public static string FromWho = "さんから";
		public static string RequestHeart = "ハート１個の\nおねだりをされたよ。";
		public static string GiveHeart = "ハートが1個届いているよ！";
		/// <summary>
		/// {0} is the coin bonus for accepting within the hour, inserted on the last of three
		/// display lines.
		/// </summary>
		public static string GiveHeartPlusCoin = "ハートが届きました。\n1時間以内に受けとると\n{0}コインを追加支給!";
		/// <summary>
		/// Takes hearts as {0} and coins as {1}, so the argument order must match.
		/// </summary>
		public static string SuccessInviteReward = "招待メッセージ送信しました\nハート{0}個とコイン{1}個を\nゲットしました。";
		public static string OnHeartButtonClicked = "友だちにハートを送ります";
		public static string OnWakeUpButtonClicked = "友に声をかけて\nルビーをプレゼントしますか？\nあなたにもルビー1個を\nプレゼントします!";
		public static string OnInviteButtonClicked = "友だちに招待メッセージを送ります\n 招待するとハートとコインが\nもらえます。";
		public static string RareItem2Colors = "ゲーム中に登場するミッション\nブロックを消すとはるかにたくさんの\nコンボをゲットできるよ。";
		public static string RareItem2Seconds = "ゲーム中に登場するミッション\nブロックを消す度に時間が2秒ずつ追加されるよ。";
		/// <summary>
		/// {0} is the ruby count, and {1} is placed on its own line after the question.
		/// </summary>
		public static string RubyPurchasingQuestion = "ルビーを\n{0}個購入しますか？\n{1}";
		public static string HeartPurchasingQuestion = "ルビー{0}と交換しますか？";
		public static string RubyPurchasingNotice = "ルビーがチャージされました。";
		public static string HeartPurchasingNotice = "ハートがチャージされました。";
		public static string NeedMoreRubies = "ルビーが足りないよ！\n確認ボタンをタップすると\nルビーショップに移動するよ。";
		public static string NeedMoreCoinForRoulette = "コインが足りない！";
		/// <summary>
		/// The cap of 900 appears as plain text both here and in ExceedInventory, so the two
		/// strings must be edited together.
		/// </summary>
		public static string overHeartSlotMachine = "インベントリが足りません。\nラッキーボックスはハートやアイテムがそれぞれ\n900個以下である時のみ利用が可能です。";
		public static string NotInPossesion = "「ラッキーボックス」をまわして、\u000Bアイテムをゲットしよう！\n\u000B「ラッキーボックス」は１回５ルビーが必要です。";
		public static string TrySlotMachine = "ラッキーボックスに\nチャレンジしますか？\n１回{0}コインが必要です.";
		public static string ClientVersionMismatch = "最新バージョンが存在します。\nゲームをプレイするにはアップデートが必要です。";
		public static string ClientVersionWarning = "最新バージョンが存在します。今すぐアップデートしますか？";
		public static string QuitGame = "ゲームを終了しますか？";
		public static string ForcedDisconnection = "ゲームサーバーとの通信に\n失敗しました。\nもう一度、接続しますか？";
		public static string RequestFail = "通信エラー しばらくしてから、\nやり直してください。";
		public static string FAQ = "FAQ";
		public static string HELP = "ヘルプ";
		public static string ContactUs = "お問い合わせ";
		public static string Notice = "お知らせ";
		public static string ReceiveRuby = "ルビーを1個もらいました！";
		public static string UseRubyMessage = "ルビー{0}個を使います。";
		public static string BeanBonusMessage = "ビーンボーナス+{0}獲得\0";
        public static string RubyPurchasingEvent = "ルビーの購入が完了しました。\n新年を迎え、福袋が\nメッセージ箱に届きました。\n今すぐ開けてみましょう!";
        public static string Slots = "ガチャ運営ポリシー";
        public static string Commerce = "特定商取引法の表記";
		public static string SyncLineFriend = "LINEにログインしました。\nゲームに再度接続すると、\n友だちリストが読み込まれます。";
		public static string Invite_EmptyList = "招待できる友だちがいません.";
		public static string Share_EmptyList = "共有する友だちがいません.";
		public static string Request_EmptyList = "要請する友だちがいません.";
		public static string PurchaseFailed = "通信エラー\nしばらくしてから、\nやり直してください。";
		public static string PurchaseUndelivered = "応答がありませんでした。\n再度お試しください。";
		public static string AllAccepted = "すべて受諾しました。";
		public static string ItemUnlock = "アイテムが使えるようになったよ！\nアイテムを使ってより高いスコアに\nチャレンジ！";
		public static string PlatformNotAvailable = "ネットワークが不安定です。\n再度お試しください。";
		/// <summary>
		/// The maximum of 99999 is literal text with no placeholder.
		/// </summary>
		public static string WarningExceedRuby = "ルビーの最大所持数は99999個です。";
		public static string ExceedInventory = "これ以上アイテムを持つことができません。ラッキーボックスは、ハート・アイテムそれぞれ900個以下の場合ご利用いただけます。";
		public static string PlzLineLogin = "知らせるはLINEログイン後にご利用できます。";
		public static string NeedMoreRuby = "ルビーが不足しています。\n確認ボタンをタップすると\nルビーショップに移動します。";
		public static string MissionEventFinish = "ミッションスタンプのイベントが終了しました。";
        public static string NeedMoreCoin = "コインが不足しています。\nコインはゲームプレイの他に、\n友だちを招待してももらえます！";
		public static string FullOfInventoryInLuckyBox = "アイテムボックスがいっぱいです！\nアイテムを使ってからLUCKY BOXを利用してください。";
		public static string AchievementHeart = "頑張ったあなたに、\nハートを{0}個プレゼント!";
        public static string WelcomeRuby = "LINE JELLYで遊んでくれた\nあなたに、ムーンから感謝の\n気持ちを込めて\nルビーを{0}個プレゼント!";
        public static string WelcomeHeart = "少し慣れてきたかい？\nきみにスペシャルプレゼント!\nなんとハートを{0}個送るぜ!!";
        /// <summary>
        /// {0} is the ranking position and {1} is the coin prize.
        /// </summary>
        public static string LastRankingReward = "おめでとう!\nランキング{0}位を獲得しました!\n賞品として{1}コインをプレゼント!\n今週も1位目指してGo! Go!";
        public static string ExceedCoin = "コイン保有数が上限に達しているため\nコインを受け取れませんでした。\nLUCKYBOXをまわしてコインを\n消費してください。";
        /// <summary>
        /// Of the six entries, only the first has a {0} placeholder. If the others are passed to a
        /// format call with an argument, string.Format ignores the extra argument and returns them
        /// unchanged. The entries sit in an array, so any code that reads them by index relies on
        /// this order.
        /// </summary>
        public static string[] TodayReward =
		{
			"{0}コイン",
            "カラーフラッシュ",
		    "ダブルプラス",
		    "オールショット",
		    "スペシャルフィーバー",
		    "スーパーチェンジ",
		};
		/// <summary>
		/// Takes four arguments: start month, start day, end month and end day. For example, 3, 1,
		/// 3 and 15 produce "3月1日～3月15日".
		/// </summary>
		public static string MissionEventPeriod = "{0}月{1}日～{2}月{3}日";
		public static string MissionInComplete = "スタンプはすべてのミッションをクリアした後にゲットできます！";
		public static string MissionEventReward = "4つミッションをクリア!\n{0}ルビーをプレゼントします。";
		public static string AlreadyRewarded = "すでにルビーを受け取っています。";
        public static string RouletteMissionCombo = "{0}コンボ達成";
        public static string RouletteMissionScore = "合計スコア{0}点を\n達成してください! ";
        public static string AlertInstallLine = "スタンプをダウンロードするには、\nLINEをインストールする必要があります。";
        public static string WelcomebackReward = "あなたを待っていました！\n\n久しぶりに帰ってきたあなたのために\nルビー{0}個をプレゼントとして\n用意しました！";

        /// <summary>
        /// The trailing space separates this label from whatever text is appended after it.
        /// </summary>
        public static string ClinetVersion = "使用中のバージョン ";
        public static string CommerceUrl = "http://portal.gamepublisher.example/help/notice/index?m=read&bbsid=1736&docid=3252927";
        public static string BossWifeGuideUrl = "http://support.gamepublisher.example/help/notice/index?m=read&bbsid=1785&docid=4931215&fdate=0&fcate=0&ftitle=1";
        public static string MiniBeanGuideUrl = "http://support.gamepublisher.example/lg/jp/help/qanda/index?m=read&bbsid=1785&docid=5185354&fdate=0&fcate=0&ftitle=1";
        /// <summary>
        /// The query string ends in a {0} placeholder, so this address must be formatted before it
        /// is opened.
        /// </summary>
        public static string ContactUsUrl = "http://portal.gamepublisher.example/lg/jp/help/qanda/index?m=read&bbsid=2075&docid=4427597&gver={0}";
        public static string SlotUrl = "http://portal.gamepublisher.example/help/notice/index?m=read&bbsid=1785&docid=3553053&fdate=0&fcate=0&ftitle=1";
        public static string CsCenterUrl = "http://portal.gamepublisher.example/help/notice/index?m=read&bbsid=1785&docid=3379033&fdate=0&fcate=0&ftitle=1";
        /// <summary>
        /// The Alpha fields form three pairs with CsCenterUrl, HelpUrl and NoticeUrl, each pointing
        /// to a different host; nothing in this class selects between them.
        /// </summary>
        public static string CsCenterUrlAlpha = "http://alpha-portal.gamepublisher.example/help/notice/index?m=read&bbsid=2467&docid=52468&fdate=0&fcate=0&ftitle=1";
        public static string HelpUrl = "http://portal.gamepublisher.example/help/notice/index?m=read&bbsid=1786&docid=3868502&fdate=0&fcate=0&ftitle=1";
        public static string HelpUrlAlpha = "http://alpha-portal.gamepublisher.example/help/notice/index?m=read&bbsid=2468&docid=56055";
        public static string NoticeUrl = "http://portal.gamepublisher.example/help/notice/index?m=read&bbsid=1785&docid=3868525&fdate=0&fcate=0&ftitle=1";
        public static string NoticeUrlAlpha = "http://alpha-portal.gamepublisher.example/help/notice/index?m=read&bbsid=2467&docid=56057";
        public static string HelpTipURL = "http://support.gamepublisher.example/lg/jp/help/qanda/index?m=read&bbsid=1785&docid=4445594";
        public static string DailyBonusURL = "http://support.gamepublisher.example/help/notice/index?m=read&bbsid=1785&docid=4500865&fdate=0&fcate=0&ftitle=1";
        /// <summary>
        /// Unlike most of the address fields, this name has no Url suffix, but it holds a web
        /// address like them.
        /// </summary>
        public static string InfoMissionSticker = "http://support.gamepublisher.example/help/notice/index?m=read&bbsid=1785&docid=4556107&fdate=0&fcate=0&ftitle=1";
	}
}
