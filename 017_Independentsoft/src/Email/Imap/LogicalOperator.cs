namespace Independentsoft.Email.Imap
{
    /// <summary>
    /// The logical operators that join search keys.
    /// </summary>
    public enum LogicalOperator
    {
        AND,
        OR
    }
}
