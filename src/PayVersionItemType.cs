/// <summary>
/// Store versions; GuangGao is the ad-pay version.
/// </summary>
public enum PayVersionItemType
{
    ShenHe,
    LiBaoBai,
    LiBaoHei,
    GuangGao,
}
