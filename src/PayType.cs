/// <summary>
/// Numbered from 2, so the shop entry numbers given to ShopSecondSurePanel.InitData are these values.
/// </summary>
public enum PayType
{
    EighteenKey = 2,
    OneHundredTwentyFiveKey,
    ThreeHundredTwentyFiveKey,
    SevenHundredKey,
    EightyCrystal,
    OneHundredSixtyCrystal,
    TwoHundredFortyCrystal,
    LimitedTimeGift,
    UpgradeGift,
}
