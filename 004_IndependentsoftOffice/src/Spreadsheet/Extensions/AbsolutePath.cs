namespace Independentsoft.Office.Spreadsheet.Extensions
{
	/// <summary>  Represents an absolute path element.
	/// </summary>
	public class AbsolutePath : IExtensionContent
	{
		/// <summary>  Represents an URL of this absolute path.
		/// </summary>
		public string Url
		{
			get{return url;}
			set{url = value;}
		}


		internal const string Namespace = "http://schemas.microsoft.com/office/spreadsheetml/2010/11/ac";
		private string url;

		/// <summary>  Default constructor.
		/// </summary>
		public AbsolutePath() : base()
		{
		}

		/// <summary>  Creates a new absolute path and assigns properties with the passed values.
		/// </summary>
		/// <param name="url">Represents an URL of this absolute path.
		/// </param>
		public AbsolutePath(string url)
		{
			this.url = url;
		}

		/// <summary>
		/// Reads only the url attribute and does not move the reader; the caller is responsible for
		/// advancing past the element.
		/// </summary>
		internal AbsolutePath(InternalXmlReader reader)
		{
            url = reader.XmlReader.GetAttribute("url");
		}

		/// <summary>  Creates a new absolute path which is copy of the current absolute path.
		/// </summary>
		/// <returns>  Returns a new AbsolutePath.
		/// </returns>
		public AbsolutePath Clone()
		{
			return new AbsolutePath() { url = this.url };
		}

		IExtensionContent IExtensionContent.CloneContent()
		{
			return Clone();
		}

		public override string ToString()
		{			
			// A null url is written as url="" so the attribute is always present.
			return "<x15ac:absPath url=\"" + (url != null ? Util.EncodeEscapeCharacters(url) : "") + "\" xmlns:x15ac=\"" + Namespace + "\"/>";
		}
	}
}
