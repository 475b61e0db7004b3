/*
 * Models a creation-time text field: a data style name, a time value kept as a string, a fixed
 * flag and the displayed text. Parse takes these from the element the reader is on, and Clone
 * duplicates all four fields. ToString rebuilds a text:creation-time element, writing each string
 * attribute only when it is not null and the fixed attribute only when the flag is true.
 */
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
    public class CreationTime: Field
    {
        /// <summary>
        /// Stored exactly as read from the time-value attribute; this class does no time parsing or
        /// validation.
        /// </summary>
        private string time;
        private bool isFixed;
        private string style;
        private string value;

        public CreationTime()
        {

        }

        internal CreationTime(XmlTextReaderImpl reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReaderImpl reader)
        {
            string endElementName = "text:creation-time";

            // Attributes are gathered before ReadString, because GetAttribute reads from the
            // reader's current node.
            style = reader.Reader.GetAttribute("data-style-name", OdfNamespace.STYLE);
            time = reader.Reader.GetAttribute("time-value", OdfNamespace.TEXT);

            string fixedAttribute = reader.Reader.GetAttribute("fixed", OdfNamespace.TEXT);

            // Only a non-empty fixed attribute is passed to XmlHelper.ToBoolean; otherwise isFixed
            // stays false.
            if (fixedAttribute != null && fixedAttribute.Length > 0)
            {
                isFixed = XmlHelper.ToBoolean(fixedAttribute);
            }

            value = reader.ReadString();

            // Loops until the reader sits on an end or empty element with local name
            // endElementName in the text namespace.
            while (true)
            {
                if (reader.Reader.LocalName == endElementName && reader.Reader.NamespaceURI == OdfNamespace.TEXT)
                {
                    if (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Reader.Read();
            }
        }

        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a new deep copy on CreationTime.
        /// </summary>
        /// <returns>A deep copy of CreationTime.</returns>
        public CreationTime Clone()
        {
            CreationTime creationTime = new CreationTime();
            creationTime.time = time;
            creationTime.isFixed = isFixed;
            creationTime.style = style;
            creationTime.value = value;

            return creationTime;
        }

        internal override Field CloneOLD()
        {
            return Clone();
        }

        /// <summary>
        /// Output order is style:data-style-name, text:time-value, text:fixed. Example: Style null,
        /// TimeValue "T1" and IsFixed false give &lt;text:creation-time text:time-value="T1"&gt;,
        /// then the value, then &lt;/text:creation-time&gt;.
        /// </summary>
        public override string ToString()
        {
            string xml = "<text:creation-time";

            if (style != null)
            {
                xml = xml + " style:data-style-name=\"" + XmlHelper.ToXmlString(style) + "\"";
            }

            if (time != null)
            {
                xml = xml + " text:time-value=\"" + XmlHelper.ToXmlString(time) + "\"";
            }

            if (isFixed)
            {
                xml = xml + " text:fixed=\"true\"";
            }

            xml = xml + ">";

            if (value != null)
            {
                xml = xml + XmlHelper.ToXmlString(value);
            }

            xml = xml + "</text:creation-time>";

            return xml;

        }

        public string Style
        {
            get { return style; }
            set { style = value; }
        }

        public string TimeValue
        {
            get { return time; }
            set { time = value; }
        }

        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public bool IsFixed
        {
            get { return isFixed; }
            set { isFixed = value; }
        }

    }
}
