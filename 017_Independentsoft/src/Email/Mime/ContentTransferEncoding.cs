namespace Independentsoft.Email.Mime
{
    /// <summary>
    /// The transfer encodings of a body part; SevenBit is what an unknown or missing name parses to.
    /// </summary>
    public enum ContentTransferEncoding
    {
        SevenBit,
        EightBit,
        Binary,
        QuotedPrintable,
        Base64
    }
}
