/// <summary>
/// Pairs a content type string with its raw bytes; both stay null when the parameterless
/// constructor is used.
/// </summary>
internal class ContentPart
{
	private string contentType;

	private byte[] contentData;

	internal string ContentType => contentType;

	internal byte[] ContentData => contentData;

	public ContentPart()
	{
	}

	internal ContentPart(string type, byte[] data)
	{
		contentType = type;
		contentData = data;
	}
}
