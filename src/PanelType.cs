/// <summary>
/// Each name is the class name of the panel that UIManager.ShowPanel shows.
/// </summary>
public enum PanelType
{
    ShopSecondSurePanel,
    LimitTimeGiftPanel,
    UpgradeGiftPanel,
}
