using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// The <c>Color Change Effect</c> element to specify which color within the picture should be changed to which other color.
    /// </summary>
    public class ColorChangeEffect
    {
        private ChangeColorFrom from;
        private ChangeColorTo to;
        private bool considerAlphaValues;

        /// <summary>
        /// Represents the <c>Color Change Effect</c> element to specify which color within the picture 
        /// should be changed to which other color.
        /// </summary>
        public ColorChangeEffect()
        {
        }

        internal ColorChangeEffect(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// useA is read before the loop repositions the reader. A missing useA leaves alpha
        /// consideration false.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string value = reader.XmlReader.GetAttribute("useA");

            if (value != null && value.Length > 0)
            {
                considerAlphaValues = Util.ParseBoolean(value);
            }

            // Hands clrFrom and clrTo to their own parsers on their start tags. A later occurrence
            // of either replaces an earlier one.
            while (true)
            {
                if (reader.XmlReader.LocalName == "clrFrom" &&
                    reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        from = new ChangeColorFrom(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == "clrTo" &&
                  reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        to = new ChangeColorTo(reader);
                    }
                }

                // Parsing ends at the cont end tag. A self-closing cont stops at once, leaving
                // from and to null.
                if (reader.XmlReader.LocalName == "cont" &&
                reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main"
                    && reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement)
                {
                    break;
                }
            
                if (reader.XmlReader.IsEmptyElement)
                {
                    break;
                }
			
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates new copy of object.
        /// </summary>
        /// <returns>ColorChangeEffect</returns>
        public ColorChangeEffect Clone()
        {
            // From and to are deep-cloned. The boolean is copied by value.
            ColorChangeEffect colorChangeEffect = new ColorChangeEffect();

            if (from != null)
            {
                colorChangeEffect.from = from.Clone();
            }

            if (to != null)
            {
                colorChangeEffect.to = to.Clone();
            }

            colorChangeEffect.considerAlphaValues = considerAlphaValues;
            return colorChangeEffect;
        }

        /// <summary>
        /// Returns string that represents the current object.
        /// </summary>
        /// <returns>String that represents the current object.</returns>
        public override string ToString()
        {
            // useA is written only when true. The cont element always has an open and close tag,
            // even with no children.
            string str = "";

            if (considerAlphaValues)
            {
                str += " useA=\"1\"";
            }

            string text = "<a:cont" + str + ">";

            if (from != null)
            {
                text += from.ToString();
            }

            if (to != null)
            {
                text += to.ToString();
            }

            text += "</a:cont>";

            return text;
        }

        /// <summary>
        /// Specifies the color that will be replaced.
        /// </summary>
        public ChangeColorFrom From
        {
            get
            {
                return from;
            }
            set
            {
                from = value;
            }
        }

        /// <summary>
        /// Specifies the color that replaces the changed color.
        /// </summary>
        public ChangeColorTo To
        {
            get
            {
                return to;
            }
            set
            {
                to = value;
            }
        }

        /// <summary>
        /// <para>Specifies whether Alpha (transparency) values of the input color will be taken into consideration when the color change is applied.</para>
        /// </summary>
        public bool ConsiderAlphaValues
        {
            get
            {
                return considerAlphaValues;
            }
            set
            {
                considerAlphaValues = value;
            }
        }
    }
}
