/// <summary>
/// Numbers the two cash shops as 1 and 2; zero names neither.
/// </summary>
enum CashShopID
{
	CSI_APPSTORE		= 1,
	CSI_PLAYSTORE		= 2,
};
