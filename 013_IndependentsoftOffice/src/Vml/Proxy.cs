using System.Xml;

namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Represents a connection with other shapes (connector part).
	/// </summary>
	public class Proxy
	{
		private bool isEndPointConnected;
        private string reference;
        private bool isStartPointConnected;
        /// <summary>
        /// int.MinValue marks "no location"; ToString omits connectloc while the value stays at
        /// this sentinel, so a parsed document without the attribute round-trips without it.
        /// </summary>
        private int connectionLocation = int.MinValue;

		/// <summary>
		/// Initializes a new instance of the Proxy class.
		/// </summary>
		public Proxy()
		{

		}

        internal Proxy(XmlReaderWrapper reader)
        {
            Parse(reader);
        }

        private void Parse(XmlReaderWrapper reader)
        {
            reference = reader.Reader.GetAttribute("idref");
            string connectionLocationValue = reader.Reader.GetAttribute("connectloc");
            string endValue = reader.Reader.GetAttribute("end");
            string startValue = reader.Reader.GetAttribute("start");

            if (connectionLocationValue != null && connectionLocationValue.Length > 0)
            {
                // A non-numeric or out-of-range value makes int.Parse throw, which aborts parsing
                // of the whole element.
                connectionLocation = int.Parse(connectionLocationValue);
            }

            if (endValue != null && endValue.Length > 0)
            {
                isEndPointConnected = Util.ParseBoolean(endValue);
            }

            if (startValue != null && startValue.Length > 0)
            {
                isStartPointConnected = Util.ParseBoolean(startValue);
            }

            // Advances the reader past this element so the caller resumes after it; an empty
            // element ends at its start tag, so the loop must stop there rather than wait for an
            // end tag that never comes.
            while (true)
            {
                if (reader.Reader.LocalName == "proxy" && (reader.Reader.NamespaceURI == "urn:schemas-microsoft-com:office:office" || reader.Reader.NamespaceURI == "urn:schemas-microsoft-com:vml"))
                {
                    if (reader.Reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    if (reader.Reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                if (!reader.Reader.Read())
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Copies proxy object.
        /// </summary>
        /// <returns>Proxy object</returns>
        public Proxy Clone()
        {
            // All fields are value types or immutable strings, so this member-wise copy shares no
            // mutable state.
            return new Proxy() { connectionLocation = this.connectionLocation, isEndPointConnected = this.isEndPointConnected, reference = this.reference, isStartPointConnected = this.isStartPointConnected };
        }

        /// <summary>
        /// Indicates which adjustment value the connector will route (for example 0 for left, 90 for top, 180 for right and 270 for bottom)
        /// </summary>
        public int ConnectionLocation
        {
            get { return connectionLocation; }
            set { connectionLocation = value; }
        }

        /// <summary>
        /// Indicates that this connection endpoint will be treated as a connected endpoint (after connection, endpoint movement will be constrained to the connected shape)
        /// </summary>
        public bool IsEndPointConnected
        {
            get { return isEndPointConnected; }
            set { isEndPointConnected = value; }
        }

        /// <summary>
        /// The shape ID of the shape with which this endpoint is connected
        /// </summary>
        public string Reference
        {
            get { return reference; }
            set { reference = value; }
        }

        /// <summary>
        /// Indicates that this connection endpoint will be treated as a connected endpoint (after connection, endpoint movement will be constrained to the connected shape)
        /// </summary>
        public bool IsStartPointConnected
        {
            get { return isStartPointConnected; }
            set { isStartPointConnected = value; }
        }

        /// <summary>
        /// Returns "proxy " element as string.
        /// </summary>
        public override string ToString()
        {
            // Each attribute carries its own trailing space, giving e.g. "<proxy start=\"true\"
            // idref=\"s1\" connectloc=\"2\" />".
            string element = "";

            // False flags are never written out, so "start=\"false\"" in the source is dropped and
            // the default is relied on.
            if (isStartPointConnected)
            {
                element = element + "start=\"true\" ";
            }

            if (isEndPointConnected)
            {
                element = element + "end=\"true\" ";
            }

            if (reference != null)
            {
                // Encoded because the id is user data placed inside a quoted attribute; the
                // numeric location needs no encoding.
                element = element + "idref=\"" + XmlHelper.Encode(reference) + "\" ";
            }

            // The sentinel int.MinValue is never written, so setting ConnectionLocation to
            // int.MinValue removes the attribute from the output.
            if (connectionLocation > int.MinValue)
            {
                element = element + "connectloc=\"" + connectionLocation.ToString() + "\" ";
            }

            return "<proxy " + element + "/>";
        }
	}
}
