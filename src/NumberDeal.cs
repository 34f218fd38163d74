/// <summary>
/// Formats counts for display: values of 10000 or more become tenths of 万, so 12345 gives "1.2万";
/// smaller values print unchanged.
/// </summary>
public class NumberDeal : SingletonBase<NumberDeal> {

    public string GetNumberFormat(int number)
    {
        if (number >= 10000)
        {
            return string.Format("{0:N1}", number / 10000.0f) + "万";
        }
        else
        {
            return number.ToString();
        }
    }
}
