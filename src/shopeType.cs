/// <summary>
/// 商店类型
/// </summary>
public enum shopeType
{
    network,
}
