namespace Independentsoft.Email.Mime
{
    /// <summary>
    /// How non-ASCII header text is written as encoded words: quoted-printable or base64 (Binary).
    /// </summary>
    public enum HeaderEncoding
    {
        QuotedPrintable,
        Binary
    }
}
