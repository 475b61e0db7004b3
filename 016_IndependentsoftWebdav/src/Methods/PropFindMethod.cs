/*
 * Builds the XML bodies of WebDAV PROPFIND requests as strings: one asks for all properties, one
 * for property names only, and one for a chosen list of properties. Each public method forwards to
 * a private builder. The builder for chosen properties declares namespace prefixes as it meets new
 * namespaces. No state is kept between calls.
 */
using System.Collections;

namespace Independentsoft.Webdav.Methods
{
	public class PropFindMethod : WebdavMethod
	{	
		public PropFindMethod()
		{

		}

		public string GenerateRequestBodyAll()
		{
			return GenerateRequestBodyAllInternal();
		}

		private string GenerateRequestBodyAllInternal()
		{
			return "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + "<D:propfind xmlns:D=\"DAV:\">" + "<D:allprop />" + "</D:propfind>";
		}

		public string GenerateRequestBodyAllNames()
		{
			return GenerateRequestBodyAllNamesInternal();
		}

		private string GenerateRequestBodyAllNamesInternal()
		{
			return "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + "<D:propfind xmlns:D=\"DAV:\">" + "<D:propname/>" + "</D:propfind>";
		}

		public string GenerateRequestBody(PropertyName[] propertyName)
		{
			return GenerateRequestBodyInternal(propertyName);
		}

		private string GenerateRequestBodyInternal(PropertyName[] propertyName)
		{
			string value = "";

			System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
			// Properties in the DAV namespace use the declared prefix "D". Other namespaces get a0, a1 and
			// so on, in the order they first appear.
			hashtable.Add(Independentsoft.Webdav.Properties.WebdavProperty.Namespace, "D");        

			int prefixIndex = 0;

			// This first pass gathers the namespace declarations so they sit in the opening
			// propfind tag before any element uses them; a namespace repeated across properties is
			// declared only once.
			for (int i = 0; i < propertyName.Length; i++)
			{
				if (!hashtable.ContainsKey(propertyName[i].Namespace)) 
				{
					hashtable.Add(propertyName[i].Namespace, "a" + prefixIndex);        
					value += "xmlns:a" + prefixIndex + "=\"" + propertyName[i].Namespace + "\" ";
					prefixIndex++;
				}
			}

			value =  "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + "<D:propfind xmlns:D=\"DAV:\" " + value  + "><D:prop>";

			for (int i = 0; i < propertyName.Length; i++) 
			{            
				string name = propertyName[i].Name;
				// For example, two properties "a" and "b" in the same new namespace yield one
				// xmlns:a0 declaration and the elements <a0:a/><a0:b/>.
				value += "<" + (string)hashtable[propertyName[i].Namespace] + ":"+ name + "/>";
			}

			value += "</D:prop></D:propfind>";

			return value;
		}

		public static readonly string MethodName = "PROPFIND";
		public static readonly string DepthStr = "Depth";
	}
}
