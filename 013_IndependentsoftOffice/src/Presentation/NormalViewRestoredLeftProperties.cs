using System;
using System.Globalization;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Contains state settings for the restored left view properties of a slide view or notes view.
    /// </summary>
    public class NormalViewRestoredLeftProperties
    {
        /// <summary>
        /// The default of false is left out of the output, so missing and false round-trip the same
        /// way.
        /// </summary>
        private bool autoAdjust;
        /// <summary>
        /// -1 means "no size". ToString leaves sz out for any negative value. The public setter
        /// cannot set it back to -1, but the constructor can.
        /// </summary>
        private double size = -1;

        /// <summary>
        /// Creates new NormalViewRestoredLeftProperties.
        /// </summary>
		public NormalViewRestoredLeftProperties()
        {
        }

        /// <summary>
        /// Creates new NormalViewRestoredLeftProperties.
        /// <param name="size">Specifies the minimum size at which the slide window is restored to when the window is changed from minimum to maximum size.</param>
        /// </summary>
		public NormalViewRestoredLeftProperties(double size)
        {
            // Unlike the Size setter, this does not check the range, so values outside 0 to 100,
            // including negatives, are stored as given.
            this.size = size;
        }

        internal NormalViewRestoredLeftProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// The reader must be on the restoredLeft start element. On return it sits on the matching
        /// end element, or on the element itself if it is self-closing.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string[] attributes = new string[] { "sz", "autoAdjust" };

            foreach (string attribute in attributes)
            {
                string attributeValue = reader.XmlReader.GetAttribute(attribute);

                switch (attribute)
                {
                    case "autoAdjust":
                    {
                        if (attributeValue != null && attributeValue.Length > 0)
                        {
                            autoAdjust = Independentsoft.Office.Util.ParseBoolean(attributeValue);
                        }
                        break;
                    }
                    case "sz":
                    {
                        if (attributeValue != null && attributeValue.Length > 0)
                        {
                            // The file stores thousandths. For example, sz="25000" parses to 25.0.
                            // A non-numeric value throws, because Double.Parse is used without a
                            // fallback.
                            size = Double.Parse(attributeValue, CultureInfo.InvariantCulture) / 1000;
                        }
                        break;
                    }
                }
            }

            // Skips any content up to the end of restoredLeft, so the parent's loop resumes after
            // this element.
            while (!(reader.XmlReader.LocalName == "restoredLeft" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement) &&
                    (!(reader.XmlReader.IsEmptyElement == true && reader.XmlReader.LocalName == "restoredLeft" && reader.XmlReader.NamespaceURI == Namespace.P)))
            {
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates new NormalViewRestoredLeftProperties as a copy of the specified NormalViewRestoredLeftProperties.
        /// </summary>
        /// <returns>Returns a copy of the NormalViewRestoredLeftProperties.</returns>
		public NormalViewRestoredLeftProperties Clone()
        {
            // Copies the raw fields and bypasses the Size setter's range check, so a -1 or
            // out-of-range size is kept.
            return new NormalViewRestoredLeftProperties(){ autoAdjust = autoAdjust, size = size};
        }

        /// <summary>
        /// Returns a string that represents the current normal view restored left properties object.
        /// </summary>
        /// <returns>A string that represents the current normal view restored left properties object.</returns>
		public override string ToString()
        {
            string xml = "";

            if (size >= 0)
            {
                // Converts back to thousandths and truncates toward zero. For example, 25.0 gives
                // 25000, but 12.3456 gives 12345, so sub-thousandth precision is lost.
                int sizeInt = (int)(size * 1000);
                xml += " sz=\"" + sizeInt.ToString() + "\"";
            }

            if (autoAdjust == true)
            {
                xml += " autoAdjust=\"" + "1" + "\"";
            }
          
            // Always a self-closing element, even when both attributes are omitted.
            return "<p:restoredLeft" + xml + "/>";           
        }

        internal static bool IsNormalViewRestoredLeftPropertiesTag(string tag)
        {
            if (tag == "<p:restoredLeft")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //Public properties.

        /// <summary>
        /// Gets or sets a bool that specifies whether the size of the slides is automatically adjusted in this window while the use continues to resize the window before any user resizing occurs in normal view
        /// </summary>
        public bool AutoAdjust
        {
            get
            {
                return autoAdjust;
            }

            set
            {
                autoAdjust = value;
            }
        }

        /// <summary>
        /// Gets or sets a double that specifies the minimum size at which the slide window is restored to when the window is changed from minimum to maximum size.
        /// </summary>
        public double Size
        {
            get
            {
                return size;
            }

            set
            {
                // Values outside 0 to 100 are ignored without an error, and the previous size
                // stays.
                if (value >=0 && value <= 100)
                {
                    size = value;
                }
            }
        }
    }
}
