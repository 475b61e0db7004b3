/*
 * Holds the file facet of a drive item: the MIME type string and, when the JSON has a nested
 * "hashes" object, a Hashes wrapper; otherwise Hashes stays null.
 */
namespace Independentsoft.Graph.Files
{
	public class FileProperties
	{
		private readonly string mimeType;
		private readonly Hashes hashes;

		public string MimeType
		{
			get { return mimeType; }
		}

		public Hashes Hashes
		{
			get { return hashes; }
		}

		public FileProperties()
		{
		}

		internal FileProperties(Independentsoft.Json.Parser.JsonObject json)
		{
			mimeType = json.GetStringValue("mimeType");

			Independentsoft.Json.Parser.JsonObject hashesValue = json.GetObjectValue("hashes");
			if (hashesValue != null)
			{
				hashes = new Hashes(hashesValue);
			}
		}
	}
}
