/*
 * Reads one UrlEntity element of a user configuration, keeping its Position and Url child values
 * and exposing them read-only. The XML constructor walks the reader until the UrlEntity end tag or
 * an empty UrlEntity element. The public constructor leaves Position as Other and Url null.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
	///<summary>
	/// Represents a user configuration url.
	///</summary>
	public class UrlEntity
	{
		/// <summary>
		/// Other is kept whenever Position is missing or its text is empty.
		/// </summary>
		private Position position = Position.Other;
		private string url;


		///<summary>
		/// Constructor for a new UrlEntity object.
		///</summary>
		public UrlEntity()
		{

		}

		/// <summary>
		/// Expects the reader at or inside the UrlEntity element; parsing ends on its closing tag.
		/// </summary>
		internal UrlEntity(XmlTextReader reader)
		{
			Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "Position" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        string attributeValue = reader.ReadString();

                        if(attributeValue != null)
                        {
                            if (attributeValue.Length > 0)
                            {
                                // The element text is mapped to the Position enum by EnumStrings.
                                position = global::EnumStrings.GetPosition(attributeValue);
                            }
                        }
                    }
                    else if (reader.LocalName == "Url" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        url = reader.ReadString();
                    }
                }

                // Tested after the child checks, so an empty UrlEntity stops the loop at once with
                // both values at their defaults.
                if (reader.LocalName == "UrlEntity" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }

		/// <summary>
		/// Falls back to object's type-name string when no Url was read.
		/// </summary>
		public override string ToString()
		{
			if (url != null)
			{
				return url;
			}
			else
			{
				return base.ToString();
			}
		}

		///<summary>
		/// Gets the position of url of the URL.
		///</summary>
		public Position Position
		{
			get
			{
				return position;
			}
		}

		///<summary>
		/// Gets the url of the url.
		///</summary>
		public string Url
		{
			get
			{
				return url;
			}
		}
	}
}
