/// <summary>
/// Nine members, Tier0 to Tier8, holding the values 0 to 8.
/// </summary>
enum Category2
{
    Tier0,
    Tier1,
    Tier2,
    Tier3,
    Tier4,
    Tier5,
    Tier6,
    Tier7,
    Tier8
}
