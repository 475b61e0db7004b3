/// <summary>
/// Mutable value type grouping a label, a double ratio and an int rank.
/// </summary>
struct Measurement
{
    public string Label;
    public double Ratio;
    public int Rank;
}
