using System.Xml;

namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Defines information about a proxy element from the VML schema.
	/// </summary>
	public class Proxy
	{
        private bool isEndPointConnected;
        private string reference;
        private bool isStartPointConnected;
        /// <summary>
        /// int.MinValue marks "no connection location"; ToString writes connectloc only when the
        /// value is above it, so setting it back to int.MinValue drops the attribute.
        /// </summary>
        private int connectionLocation = int.MinValue;

        /// <summary>
        /// Initializes a new instance of the Proxy class.
        /// </summary>
        public Proxy() 
		{
		}

        internal Proxy(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endTagName = "proxy";

            reference = reader.XmlReader.GetAttribute("idref");
            string connLocationString = reader.XmlReader.GetAttribute("connectloc");
            string endString = reader.XmlReader.GetAttribute("end");
            string startString = reader.XmlReader.GetAttribute("start");

            if (connLocationString != null && connLocationString.Length > 0)
            {
                // A non-numeric or out-of-range connectloc throws here, and the rest of the
                // element is not consumed.
                connectionLocation = int.Parse(connLocationString);
            }

            // An absent or empty end or start attribute leaves the flag false, which ToString also
            // omits, so false and missing write the same markup.
            if (endString != null && endString.Length > 0)
            {
                isEndPointConnected = VmlEnumUtil.ParseTrueFalse(endString);
            }

            if (startString != null && startString.Length > 0)
            {
                isStartPointConnected = VmlEnumUtil.ParseTrueFalse(startString);
            }

            // Advances until the reader sits on the closing o:proxy tag, or on a self-closing one,
            // so the caller resumes after this element; a stream that ends first keeps this loop
            // reading.
            while (true)
            {
                // Both the local name and the office namespace must match, so a same-named element
                // in another namespace does not end the scan.
                if (reader.XmlReader.LocalName == endTagName && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }


		/// <summary>
		/// Deep clones this object and all its properties.
		/// </summary>
		/// <returns>A Proxy object that represents a deep clone</returns>
		public Proxy Clone()
		{
            // All fields are a string and value types, so copying them gives an independent copy.
            Proxy newProxy = new Proxy();
            
            newProxy.connectionLocation = connectionLocation;
            newProxy.isEndPointConnected = isEndPointConnected;
            newProxy.reference = reference;
            newProxy.isStartPointConnected = isStartPointConnected;

			return newProxy;
		}

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object</returns>
        public override string ToString()
        {
            string proxyXml = "";

            // Only true flags are written, in the order start, end, idref, connectloc; the order
            // has no meaning to XML readers.
            if (isStartPointConnected)
            {
                proxyXml += " start=\"true\"";
            }

            if (isEndPointConnected)
            {
                proxyXml += " end=\"true\"";
            }

            // A null reference omits idref, while an empty string still writes idref="".
            if (reference != null)
            {
                // The value is escaped so quotes or ampersands cannot break the attribute.
                proxyXml += " idref=\"" + Util.EncodeEscapeCharacters(reference) + "\"";
            }

            if (connectionLocation > int.MinValue)
            {
                proxyXml += " connectloc=\"" + connectionLocation.ToString() + "\"";
            }

            return "<o:proxy" + proxyXml + "/>";
        }

        /// <summary>
        /// Gets or sets the connection location.
        /// </summary>
        public int ConnectionLocation
        {
            get
            {
                return connectionLocation;
            }
            set
            {
                connectionLocation = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the end of the shape is connected.
        /// </summary>
        public bool IsEndPointConnected
        {
            get
            {
                return isEndPointConnected;
            }
            set
            {
                isEndPointConnected = value;
            }
        }

        /// <summary>
        /// Gets or sets the reference.
        /// </summary>
        public string Reference
        {
            get
            {
                return reference;
            }
            set
            {
                reference = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the start of the shape is connected.
        /// </summary>
        public bool IsStartPointConnected
        {
            get
            {
                return isStartPointConnected;
            }
            set
            {
                isStartPointConnected = value;
            }
        }
	}
}
