namespace Independentsoft.Email.Mime
{
    /// <summary>
    /// The disposition of a body part; Attachment is what an unknown or missing name parses to.
    /// </summary>
    public enum ContentDispositionType
    {
        Attachment,
        Inline
    }
}
