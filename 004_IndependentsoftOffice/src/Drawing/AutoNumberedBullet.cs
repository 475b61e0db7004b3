using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents the numbered list.
    /// </summary>
    public class AutoNumberedBullet : TextBullet
    {
        /// <summary>
        /// Zero means "not set"; only positive values are written as startAt.
        /// </summary>
        int start;
        /// <summary>
        /// None stands for "no type read"; on output it falls back to ArabicPeriod.
        /// </summary>
        TextAutoNumberScheme type = TextAutoNumberScheme.None;

        /// <summary>
        /// Initializes a new instance of the AutoNumberedBullet class.
        /// </summary>
        public AutoNumberedBullet()
        {

        }

        internal AutoNumberedBullet(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endName = "buAutoNum";

            string startString = reader.XmlReader.GetAttribute("startAt");
            string typeString = reader.XmlReader.GetAttribute("type");

            if (startString != null && startString.Length > 0)
            {
                // A non-numeric startAt throws FormatException; the 1 to 32767 range is not
                // checked.
                start = int.Parse(startString);
            }

            if (typeString != null && typeString.Length > 0)
            {
                // Parsing of the type string is done entirely by DrawingEnumUtil.
                type = DrawingEnumUtil.ParseTextAutoNumberScheme(typeString);
            }


            // Skips any content up to the closing or self-closing buAutoNum tag.
            while (true)
            {
                if (reader.XmlReader.LocalName == endName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a copy of this instance.
        /// </summary>
        public AutoNumberedBullet Clone()
        {
            return new AutoNumberedBullet() { start = start, type = type };
        }

        /// <summary>
        /// Lets the TextBullet base copy any bullet kind through one method.
        /// </summary>
        internal override TextBullet CloneTextBullet()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            // The type attribute is always written, so a bullet with no type becomes ArabicPeriod
            // on output.
            TextAutoNumberScheme scheme = type != TextAutoNumberScheme.None ? type : TextAutoNumberScheme.ArabicPeriod;

            attributes += " type=\"" + DrawingEnumUtil.ParseTextAutoNumberScheme(scheme) + "\"";

            // Zero and negative start values are left out rather than written.
            if (start > 0)
            {
                attributes += " startAt=\"" + start.ToString() + "\"";
            }

            return "<a:buAutoNum" + attributes + "/>";
        }

        /// <summary>
        /// Returns or sets start value in the auto-numbered list. Range from 1 to 32767.
        /// </summary>
        public int Start
        {
            get { return start; }
            set { start = value; }
        }

        /// <summary>
        /// Returns or sets the style of the numbered list.
        /// </summary>
        public TextAutoNumberScheme Type
        {
            get { return type; }
            set { type = value; }
        }
    }
}
