/// <summary>
/// Gift panel that loads LimitedTimeGift's pay configuration before every show; Awake records it as
/// Instance.
/// </summary>
public class LimitTimeGiftPanel : GiftBase
{
    public static LimitTimeGiftPanel Instance = null;

    private void Awake()
    {
        Instance = this;
    }

    public override void ShowPanel()
    {
        PayUIConfigurator.Instance.PayUIConfig(PayType.LimitedTimeGift, this);
        base.ShowPanel();
    }
}
