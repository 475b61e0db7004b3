/// <summary>
/// Lane0 to Lane9 take the values 0 to 9 in order.
/// </summary>
enum Band
{
    Lane0,
    Lane1,
    Lane2,
    Lane3,
    Lane4,
    Lane5,
    Lane6,
    Lane7,
    Lane8,
    Lane9
}
