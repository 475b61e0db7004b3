using System.Text;

/// <summary>
/// The result of reading the HTML held in a compressed-RTF body: the HTML text and the encoding
/// it was decoded with.
/// </summary>
internal class RTFConverter
{
    private string htmlBody;
    private Encoding encoding;

    internal RTFConverter(string htmlBody, Encoding encoding)
    {
        this.htmlBody = htmlBody;
        this.encoding = encoding;
    }

    internal string HtmlBody
    {
        get { return htmlBody; }
    }

    internal Encoding Encoding
    {
        get { return encoding; }
    }
}
