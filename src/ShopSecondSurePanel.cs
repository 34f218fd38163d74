/// <summary>
/// Shop confirmation panel; InitData's number is the PayType of the shop entry.
/// </summary>
public class ShopSecondSurePanel : GiftBase
{
    public static ShopSecondSurePanel Instance = null;

    private void Awake()
    {
        Instance = this;
    }

    public void InitData(int number)
    {
        PayUIConfigurator.Instance.PayUIConfig((PayType)number, this);
    }
}
