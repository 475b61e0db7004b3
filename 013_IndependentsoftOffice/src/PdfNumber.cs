/// <summary>
/// Holds a numeric value as a double; IntValue rounds half to even, so 2.5 gives 2.
/// </summary>
internal sealed class PdfNumber : PdfObject
{
    public double Value;

    public int IntValue
    {
        get
        {
            return (int)System.Math.Round(Value);
        }
    }

    public PdfNumber(double value)
    {
        Value = value;
    }
}
