using System;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents an access token request.
	/// </summary>
	public class ClientAccessTokenRequest
	{
		private string id;
		private ClientAccessTokenType type;

		/// <summary>
		/// Specifies identifier for the access token request.
		/// </summary>
		public string Id
		{
			get { return id;}
			set{id=value;}
		}

		/// <summary>
		/// Indicates that the access token request is for an authentication token that can use the Single Sign On mechanism.
		/// </summary>
		public ClientAccessTokenType Type
		{
			get { return type;}
			set{type=value;}
		}

		/// <summary>
		/// Creates a new ClientAccessTokenRequest instance.
		/// </summary>
		public ClientAccessTokenRequest()
		{
		}

		/// <summary>
		/// Creates a new ClientAccessTokenRequest instance.
		/// </summary>
		/// <param name="id">Specifies identifier for the access token request.</param>
		/// <param name="type">Indicates that the access token request is for an authentication token that can use the Single Sign On mechanism.</param>
		public ClientAccessTokenRequest(string id,ClientAccessTokenType type)
		{
			this.id=id;
			this.type=type;
		}

		/// <summary>
		/// Builds a WS-Trust RequestSecurityToken fragment with no enclosing envelope and no
		/// declaration of the wst prefix, so the caller must place it where wst is already bound.
		/// </summary>
		internal string ToXml()
		{
			string xml="<wst:RequestSecurityToken>";
			xml+="<wst:TokenType>";
			xml+="urn:oasis:names:tc:SAML:1.0:assertion";
			xml+="</wst:TokenType>";
			xml+="<wsp:AppliesTo xmlns:wsp=\"http://schemas.xmlsoap.org/ws/2004/09/policy\">";
			xml+="<wsa:EndpointReference xmlns:wsa=\"http://www.w3.org/2005/08/addressing\">";
			// The request identifier becomes the endpoint address the token applies to; it is
			// escaped so markup characters in it cannot break the fragment.
			xml+="<wsa:Address>"+Utility.EncodeXml(id)+"</wsa:Address>";
			xml+="</wsa:EndpointReference>";
			xml+="</wsp:AppliesTo>";

			xml+="<wst:RequestType>";
			// The enum's code form, not its name, is written as the request type.
			xml+=type.ToCode();
			xml+="</wst:RequestType>";
			xml+="</wst:RequestSecurityToken>";

			return xml;
		}
	}
}
