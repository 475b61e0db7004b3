/// <summary>
/// Alpha is 0, so a default ItemKind is Alpha.
/// </summary>
enum ItemKind
{
    Alpha,
    Beta,
    Gamma,
    Delta,
    Epsilon,
    Zeta
}
