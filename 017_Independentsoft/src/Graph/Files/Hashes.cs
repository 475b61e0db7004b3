/*
 * Keeps the content hashes of a file as the strings found under four JSON keys. Nothing here
 * decodes, compares or computes them, and any field the JSON constructor does not set stays null.
 */
namespace Independentsoft.Graph.Files
{
	public class Hashes
	{
		private readonly string sha1Hash;
		private readonly string sha256Hash;
		private readonly string crc32Hash;
		private readonly string quickXorHash;

		public string Sha1Hash
		{
			get { return sha1Hash; }
		}

		public string Sha256Hash
		{
			get { return sha256Hash; }
		}

		public string Crc32Hash
		{
			get { return crc32Hash; }
		}

		public string QuickXorHash
		{
			get { return quickXorHash; }
		}

		public Hashes()
		{
		}

		internal Hashes(Independentsoft.Json.Parser.JsonObject json)
		{
			sha1Hash = json.GetStringValue("sha1Hash");
			sha256Hash = json.GetStringValue("sha256Hash");
			crc32Hash = json.GetStringValue("crc32Hash");
			quickXorHash = json.GetStringValue("quickXorHash");
		}
	}
}
