using System;

namespace Independentsoft.Exchange
{	
	/// <summary>
	/// Represents an extended client action (ECA) token request.
	/// </summary>
	public class ClientAccessTokenRequest
	{
		private string id;
		private ClientAccessTokenType type;

		/// <summary>
		/// Initializes a new instance of the ClientAccessTokenRequest class.
		/// </summary>
		public ClientAccessTokenRequest()
		{
		}

		/// <summary>
		/// Initializes a new instance of the ClientAccessTokenRequest class.
		/// </summary>
		/// <param name="id">The identifier of the ECA.</param>
		/// <param name="type">The token type that is used to invoke an ECA.</param>
		public ClientAccessTokenRequest(string id, ClientAccessTokenType type)
		{
			this.id=id;
			this.type=type;
		}

		/// <summary>
		/// The t prefix is not declared here, so this fragment is valid only inside a request that
		/// binds t to the types namespace. Both elements are always written, even when the id is
		/// null.
		/// </summary>
		internal string ToXml()
		{
			string xml="<t:ClientAccessTokenRequest>";
			xml+="<t:Id>"+Util.EscapeXml(id)+"</t:Id>";
			xml+="<t:TokenType>"+EnumUtil.ToString(type)+"</t:TokenType>";
			xml+="</t:ClientAccessTokenRequest>";
      
			return xml;
		}

		/// <summary>
		/// Gets or sets the identifier of the ECA.
		/// </summary>
		public string Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		/// <summary>
		/// Gets or sets the token type that is used to invoke an ECA. 
		/// </summary>
		public ClientAccessTokenType Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}
	}
}
