/*
 * Reads an Exchange XML response stream once, during construction, and fills the status fields
 * inherited from Response along with a changed flag and the photo bytes. Parse walks every node
 * forward and matches elements by both local name and namespace. The server version info comes
 * from the messages namespace and every other value from the types namespace. Unmatched elements
 * are passed over, and the values are read-only afterwards.
 */
using System;
using System.IO;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents the user photo retrieval response returned from the Exchange server.
	/// </summary>
    public class GetUserPhotoResponse : Response
    {
		private bool hasChanged;
		private byte[] pictureData;

        /// <summary>
        /// The private parameterless constructor means instances can only be built from a stream.
        /// </summary>
        private GetUserPhotoResponse()
        {
        }

        internal GetUserPhotoResponse(Stream stream) 
        {
            Parse(stream);
        }

		/// <summary>
		/// Determines whether the photo has been changed.
		/// </summary>
		public bool HasChanged
		{
			get{return hasChanged;}
		}

		/// <summary>
		/// The binary data of the photo.
		/// </summary>
		public byte[] PictureData
		{
			get{return pictureData;}
		}

        private void Parse(Stream stream) 
        {
            XmlTextReader reader = new XmlTextReader(stream);
            // With no resolver, external DTDs or entities referenced by the document are not
            // fetched.
            reader.XmlResolver = null;

            while (reader.Read()) 
            {
                if (reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == Namespace.MESSAGES) 
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Tag.GET_USER_PHOTO_RESPONSE && reader.NamespaceURI == Namespace.TYPES)
                {
					// A missing or empty ResponseClass attribute leaves responseClass at whatever
					// the base class holds.
					string responseClassAttribute = reader.GetAttribute("ResponseClass");

					if (responseClassAttribute != null && responseClassAttribute.Length > 0)
					{
						responseClass = Enums.GetResponseClass(responseClassAttribute);
					}
                }
                else if (reader.IsStartElement() && reader.LocalName == Tag.MESSAGE_TEXT && reader.NamespaceURI == Namespace.TYPES) 
                {
                    message = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Tag.RESPONSE_CODE && reader.NamespaceURI == Namespace.TYPES) 
                {
					string readString =  reader.ReadString();    

					if (readString != null)
					{            
						responseCode = EnumUtil.ParseResponseCode(readString);
					}       
				}
				else if (reader.IsStartElement() && reader.LocalName == Tag.DESCRIPTIVE_LINK_KEY && reader.NamespaceURI == Namespace.TYPES) 
				{
					descriptiveLinkKey = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Tag.MESSAGE_XML && reader.NamespaceURI == Namespace.TYPES) 
				{
					// ReadInnerXml keeps the element's child markup as a raw string rather than
					// parsing it.
					xmlMessage = reader.ReadInnerXml();
				}
				else if (reader.IsStartElement() && reader.LocalName == Tag.HAS_CHANGED && reader.NamespaceURI == Namespace.TYPES) 
				{
					string readString =  reader.ReadString();    

					// Empty text leaves hasChanged false. bool.Parse accepts "true" or "false" in
					// any letter case and throws FormatException for anything else.
					if (readString != null && readString.Length > 0) 
					{            
						hasChanged= bool.Parse(readString);
					}                    
				}
				else if (reader.IsStartElement() && reader.LocalName == Tag.PICTURE_DATA && reader.NamespaceURI == Namespace.TYPES) 
				{
					string readString = reader.ReadString();    

					if (readString != null && readString.Length > 0) 
					{            
						// Every 4 base64 characters decode to 3 bytes, so "QUJD" gives a 3-byte
						// array. Invalid base64 throws FormatException, and empty text leaves
						// pictureData null.
						pictureData = Convert.FromBase64String(readString);
					}                    
				}            
			}
        }
	}
}
