/*
 * Turns an Exchange GetUserPhoto XML reply stream into a response object. The internal constructor
 * hands the stream to Load, which makes one forward pass with an XmlTextReader. That pass fills
 * the inherited status fields, the server version, the change flag and the photo bytes. Elements
 * are matched by local name and namespace, and any element that matches none of them is passed
 * over.
 */
namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents the response of the GetUserPhotoMethod.
	/// </summary>
	public class GetUserPhotoResponse:Response
	{
		private bool hasChanged;
		private byte[] pictureData;

		/// <summary>
		/// Being private, this leaves the stream constructor as the only way to build an instance.
		/// </summary>
		private GetUserPhotoResponse()
		{

		}

		internal GetUserPhotoResponse(System.IO.Stream stream)
		{
			Load(stream);
		}

		private void Load(System.IO.Stream stream)
		{
			System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(stream);

			while(reader.Read())
			{
				if(reader.IsStartElement(Constants.ServerVersionInfoName, Constants.TypesNamespace))
				{
					serverVersionInfo = new ServerVersionInfo(reader);
				}
				else if(reader.IsStartElement(Constants.GetUserPhotoResponseName, Constants.MessagesNamespace))
				{
					string responseClassValue = reader.GetAttribute(Constants.ResponseClassName);

					// A missing or empty ResponseClass attribute leaves responseClass at the value
					// it already had.
					if(responseClassValue != null && responseClassValue.Length > 0)
					{
						responseClass = Enum.ParseResponseClass(responseClassValue);
					}
				}
				else if(reader.IsStartElement(Constants.MessageText, Constants.MessagesNamespace))
				{
					messageText = reader.ReadString();
				}
				else if(reader.IsStartElement(Constants.ResponseCode, Constants.MessagesNamespace))
				{
					responseCode = Enum.ParseResponseCodeType(reader.ReadString());
				}
				else if(reader.IsStartElement(Constants.DescriptiveLinkKey, Constants.MessagesNamespace))
				{
					descriptiveLinkKey = reader.ReadString();
				}
				else if(reader.IsStartElement(Constants.MessageXml, Constants.MessagesNamespace))
				{
					messageXml = reader.ReadInnerXml();
				}
				else if(reader.IsStartElement(Constants.HasChanged, Constants.MessagesNamespace))
				{
					string hasChanged = reader.ReadString();

					// Empty text leaves hasChanged false. Text other than "true" or "false" in any
					// letter case makes Boolean.Parse throw FormatException.
					if(hasChanged != null && hasChanged.Length > 0)
					{
						this.hasChanged = System.Boolean.Parse(hasChanged);
					}
				}
				else if(reader.IsStartElement(Constants.PictureData, Constants.MessagesNamespace))
				{
					string str = reader.ReadString();

					// PictureData stays null when the element is absent or empty. Text that is not
					// valid base64 makes FromBase64String throw FormatException.
					if(str != null && str.Length > 0)
					{
						this.pictureData = System.Convert.FromBase64String(str);
					}
				}
			}
		}

		/// <summary>
		/// Specifies whether user photo has changed.
		/// </summary>
		public bool HasChanged
		{
			get
			{ 
				return hasChanged;
			}
		}
		
		/// <summary>
		/// The picture data of the user photo.
		/// </summary>
		public byte[] PictureData
		{
			get
			{ 
				return pictureData;
			}
		}
	}
}
