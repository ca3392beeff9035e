/// <summary>
/// Clip names the code plays through nameof.
/// </summary>
public enum AudioClipName
{
    BoardShop_BuyGems,
    BoardDailyGift_Claim
}
