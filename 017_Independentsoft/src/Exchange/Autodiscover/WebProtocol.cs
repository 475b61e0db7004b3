using System;

namespace Independentsoft.Exchange.Autodiscover
{
	/// <summary>
	///  Presents the web protocol.
	/// </summary>
	public class WebProtocol
	{
		private InternalAccess internalAccess;
		private ExternalAccess externalAccess;
		/// <summary>
		/// Type has no setter, so every instance reports Web.
		/// </summary>
		private ProtocolType type = ProtocolType.Web;

		/// <summary>
		/// Creates a new web protocol object.
		/// </summary>
		public WebProtocol() 
		{ 
		}

		/// <summary>
		/// Gets the type of the web protocol.
		/// </summary>
		public ProtocolType Type
		{
			get{return type;}
		}

		/// <summary>
		///  Gets or sets the URIs the client uses to connect to the server when it is inside the organization network.
		/// </summary>
		public InternalAccess InternalAccess
		{
			// InternalAccess and ExternalAccess stay null until they are set.
			get{return internalAccess;}
			set{internalAccess = value;}
		}

		/// <summary>
		///  Gets or sets the URIs the client uses to connect to the server when it is outside the organization network.
		/// </summary>
		public ExternalAccess ExternalAccess
		{
			get{return externalAccess;}
			set{externalAccess = value;}
		}
	}
}
