/// <summary>
/// Gift panel that loads UpgradeGift's pay configuration before every show; Awake records it as
/// Instance.
/// </summary>
public class UpgradeGiftPanel : GiftBase
{
    public static UpgradeGiftPanel Instance = null;

    private void Awake()
    {
        Instance = this;
    }

    public override void ShowPanel()
    {
        PayUIConfigurator.Instance.PayUIConfig(PayType.UpgradeGift, this);
        base.ShowPanel();
    }
}
