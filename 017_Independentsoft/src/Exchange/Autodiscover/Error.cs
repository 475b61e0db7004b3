/*
 * Holds one protocol error read from an element in the Constants.Errors namespace: its Id and Time
 * attributes plus the ErrorCode, Message and DebugData child text. Parse reads the attributes
 * first, while the reader is still on the Error start tag. It then calls Read before inspecting
 * each node, and its loop also ends when Read reports the end of input.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange.Autodiscover
{
    /// <summary>
    /// Specifies Autodiscover protocol error.
    /// </summary>
    public class Error
    {
        /// <summary>
        /// Set from the Time attribute by Convert.ToDateTime, which parses using the current
        /// culture's formats.
        /// </summary>
        private DateTime time;
        private string id;
        /// <summary>
        /// Raw text of the ErrorCode child, kept as a string without enum conversion.
        /// </summary>
        private string code;
        private string message;
        private string debugData;

        /// <summary>
        /// Initializes a new instance of the Error class.
        /// </summary>
        public Error()
        {

        }

        /// <summary>
        /// The reader must be on the Error start tag, because the attributes are taken from the
        /// current node before the first Read.
        /// </summary>
        internal Error(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            string time = null;

            // The single-argument GetAttribute matches an attribute with no namespace and returns
            // null when it is absent.
            id = reader.GetAttribute(Resource.Id);
            time = reader.GetAttribute(Resource.Time);

            // A missing Time attribute passes null, and Convert.ToDateTime(null) gives
            // DateTime.MinValue. Text it cannot parse throws a FormatException out of the
            // constructor.
            this.time = Convert.ToDateTime(time);

            // Read runs before the first inspection, so the Error start tag is never looked at as
            // a child. The loop also stops when the input ends.
            while (reader.Read())
            {
                if (reader.IsStartElement())
                {
                    if (reader.LocalName == Resource.ErrorCode && reader.NamespaceURI == Constants.Errors)
                    {
                        code = reader.ReadString();
                    }
                    else if (reader.LocalName == Resource.Message && reader.NamespaceURI == Constants.Errors)
                    {
                        message = reader.ReadString();
                    }
                    else if (reader.LocalName == Resource.DebugData && reader.NamespaceURI == Constants.Errors)
                    {
                        debugData = reader.ReadString();
                    }
                }

                // Stops on the Error end tag and leaves the reader there for the caller.
                if (reader.LocalName == Resource.Error && reader.NamespaceURI == Constants.Errors)
                {
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// Gets the error time.
        /// </summary>
        public DateTime Time
        {
            get { return time; }
        }

        /// <summary>
        /// Gets the error identifier.
        /// </summary>
        public string Id
        {
            get { return id; }
        }

        /// <summary>
        /// Gets the error code.
        /// </summary>
        public string Code
        {
            get { return code; }
        }

        /// <summary>
        /// Gets the error message.
        /// </summary>
        public string Message
        {
            get { return message; }
        }

        /// <summary>
        /// Gets the error debug information.
        /// </summary>
        public string DebugData
        {
            get { return debugData; }
        }
    }
}
