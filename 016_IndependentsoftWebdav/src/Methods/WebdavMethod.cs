/*
 * Base of every request type here, sharing the XML content type and a character-escaping helper.
 */
namespace Independentsoft.Webdav.Methods
{
	public abstract class WebdavMethod
	{
		protected WebdavMethod()
		{
			
		}

		internal string GetDecodedString(string s)
		{
			if(s != null)
			{
				// & is replaced first so that the entities added by the later replacements are not
				// escaped again. For example, "a<b" becomes "a&lt;b", and null stays null.
				string encoded = s.Replace("&", "&amp;");
				encoded = encoded.Replace("<", "&lt;");
				encoded = encoded.Replace(">", "&gt;");
				encoded = encoded.Replace("'", "&apos;");
				encoded = encoded.Replace("\"", "&quot;");
				return encoded;
			}
			else
			{
				return null;
			}
		}

		public static readonly string ContentType = "application/xml";
		public static readonly string PutMethodName = PutMethod.MethodName;
	}
}
