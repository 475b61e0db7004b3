/*
 * Holds the parts of one DAV response element: an href, a status, a description and an array of
 * propstat entries, stored as given without checks.
 */
using System.Xml.XPath;

namespace Independentsoft.Webdav
{
	public class Response
	{
		private string					href;		
		private	PropStat[]				propstat;		
		private string					status;		
		private string					description;

		internal static readonly string LocalName = "response";
		internal static readonly string NamespaceURI = WebdavNameSpace.DAV;
		
		public Response()
		{
	
		}

		public string HRef
		{
			set
			{
				href = value;
			}
			get
			{
				return href;
			}
		}

		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}

		public string Status
		{
			set
			{
				status = value;
			}
			get
			{
				return status;
			}
		}

		/// <summary>
		/// The setter keeps the caller's array reference, so later changes to that array show
		/// through this property, and a null is returned as null.
		/// </summary>
		public PropStat[] PropStat
		{
			set
			{
				propstat = value;
			}
			get
			{
				return propstat;
			}
		}
	}
}
