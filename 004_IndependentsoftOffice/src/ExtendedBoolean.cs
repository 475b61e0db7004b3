namespace Independentsoft.Office
{
    /// <summary>
    /// Represent a extended boolean.
    /// </summary>
    public enum ExtendedBoolean { True, False, Off}
}
