/// <summary>
/// Mutable value type holding two ints; a default Pair is (0, 0).
/// </summary>
struct Pair
{
    public int First;
    public int Second;
}
