using System;
using System.Globalization;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Contains state settings for the restored top view properties of a slide view or notes view.
    /// </summary>
    public class NormalViewRestoredTopProperties
    {
        /// <summary>
        /// The default of false is left out of the output, so missing and false round-trip the same
        /// way.
        /// </summary>
        private bool autoAdjust;
        /// <summary>
        /// -1 means "no size". ToString leaves sz out for any negative value.
        /// </summary>
        private double size = -1;

        /// <summary>
        /// Creates new NormalViewRestoredTopProperties.
        /// </summary>
		public NormalViewRestoredTopProperties()
        {
        }

        /// <summary>
        /// Creates new NormalViewRestoredTopProperties.
        /// <param name="size">Specifies the amount of additional area accessed from the slides</param>
        /// </summary>
		public NormalViewRestoredTopProperties(double size)
        {
            // No range check here, unlike the Size setter, so any value including negatives is
            // stored.
            this.size = size;
        }

        internal NormalViewRestoredTopProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// The reader must be on the restoredTop start element. On return it sits on its end
        /// element, or on the element itself if it is self-closing.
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
                            // The file stores thousandths. For example, sz="75000" parses to 75.0.
                            // Text that is not a number makes Double.Parse throw.
                            size = Double.Parse(attributeValue, CultureInfo.InvariantCulture) / 1000;
                        }
                        break;
                    }
                }
            }

            // Consumes the rest of the element so the parent's loop continues after restoredTop.
            while (!(reader.XmlReader.LocalName == "restoredTop" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement) &&
                    (!(reader.XmlReader.IsEmptyElement == true && reader.XmlReader.LocalName == "restoredTop" && reader.XmlReader.NamespaceURI == Namespace.P)))
            {
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates new NormalViewRestoredTopProperties as a copy of the specified NormalViewRestoredTopProperties.
        /// </summary>
        /// <returns>Returns a copy of the NormalViewRestoredTopProperties.</returns>
		public NormalViewRestoredTopProperties Clone()
        {
            // Field-level copy that skips the setter's 0 to 100 check, so the size is kept exactly
            // as it was.
            return new NormalViewRestoredTopProperties(){ autoAdjust = autoAdjust, size = size};
        }

        /// <summary>
        /// Returns a string that represents the current normal view restored top properties object.
        /// </summary>
        /// <returns>A string that represents the current normal view restored top properties object.</returns>
		public override string ToString()
        {
            string xml = "";

            if (size >= 0)
            {
                // The value is scaled back to thousandths and truncated, not rounded. For example,
                // 75.0 gives 75000 and 0.0009 gives 0.
                int sizeInt = (int)(size * 1000);
                xml += " sz=\"" + sizeInt.ToString() + "\"";
            }

            if (autoAdjust == true)
            {
                xml += " autoAdjust=\"" + "1" + "\"";
            }
          
            return "<p:restoredTop" + xml + "/>";
        }

        internal static bool IsNormalViewRestoredTopPropertiesTag(string tag)
        {
            if (tag == "<p:restoredTop")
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
        /// Gets or sets a bool that specifies whether the user can change the size of the slides in this window while continuing to resize the window such that less of the outline window is shown.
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
        /// Gets or sets a double that specifies the amount of additional area accessed from the slides.
        /// </summary>
        public double Size
        {
            get
            {
                return size;
            }

            set
            {
                // Values outside 0 to 100 are dropped without an error, and the previous size
                // stays.
                if (value >=0 && value <= 100)
                {
                    size = value;
                }
            }
        }
    }
}
