namespace Independentsoft.Webdav
{
	/// <summary>
	/// The namespace of the WebDAV elements and properties: the one the standard property classes share.
	/// </summary>
	internal class WebdavNameSpace
	{
		public static readonly string DAV = Properties.WebdavProperty.Namespace;
	}

	/// <summary>
	/// Local names of the WebDAV elements read from server replies.
	/// </summary>
	internal class WebdavTag
	{
		public static readonly string Namespace = WebdavNameSpace.DAV;
		public static readonly string PropStat = "propstat";
		public static readonly string ActiveLock = "activelock";
		public static readonly string Href = "href";
		public static readonly string LockType = "locktype";
		public static readonly string LockScope = "lockscope";
		public static readonly string LockEntry = "lockentry";
		public static readonly string LockToken = "locktoken";
		public static readonly string SupportedLock = "supportedlock";
		public static readonly string Depth = "depth";
		public static readonly string Timeout = "timeout";
		public static readonly string Owner = "owner";
	}

	/// <summary>
	/// Header names used by the list requests.
	/// </summary>
	internal class Constants
	{
		public static readonly string Depth = "Depth";
		public static readonly string Status = "Status";
	}

	/// <summary>
	/// The header in which a server names the error of a failed request.
	/// </summary>
	internal class ExceptionMessage
	{
		public static readonly string HeaderName = "Webdav-Error";
	}

	/// <summary>
	/// Messages of the argument checks.
	/// </summary>
	internal class Messages
	{
		public static readonly string UriCan_tBeEmpty = "Uri can't be empty.";
		public static readonly string PropertyCan_tBeEmpty = "Property can't be empty.";
		public static readonly string DepthValueIsNotValid = "Depth value is not valid.";
	}

	/// <summary>
	/// Shared helpers for request bodies.
	/// </summary>
	internal class Common
	{
		/// <summary>
		/// Wraps text in a CDATA section so that it is sent as element text unchanged.
		/// </summary>
		internal static string ConvertToCDATA(string value)
		{
			return "<![CDATA[" + value + "]]>";
		}
	}

	/// <summary>
	/// Names of the multistatus elements that carry text.
	/// </summary>
	internal class Href
	{
		public static readonly string LocalName = "href";
		public static readonly string NamespaceURI = WebdavNameSpace.DAV;
	}

	internal class Status
	{
		public static readonly string LocalName = "status";
		public static readonly string NamespaceURI = WebdavNameSpace.DAV;
	}

	internal class Description
	{
		public static readonly string LocalName = "description";
		public static readonly string NamespaceURI = WebdavNameSpace.DAV;
	}

	internal class ResponseDescription
	{
		public static readonly string LocalName = "responsedescription";
		public static readonly string NamespaceURI = WebdavNameSpace.DAV;
	}
}
