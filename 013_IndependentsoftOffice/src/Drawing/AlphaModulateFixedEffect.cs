/*
 * Holds the alphaModFix effect and its single integer amt attribute, which is parsed from the
 * element on construction and written back as a self-closing a:alphaModFix tag.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class AlphaModulateFixedEffect
    {
        /// <summary>
        /// Int32.MinValue stands for unset: a missing or empty amt keeps it, and ToString then
        /// omits the attribute. So amt="25000" round-trips as &lt;a:alphaModFix amt="25000"/&gt;,
        /// while no attribute gives &lt;a:alphaModFix/&gt;.
        /// </summary>
        private Int32 amt = int.MinValue;

        public AlphaModulateFixedEffect()
        {
        }

        internal AlphaModulateFixedEffect(XmlReader reader)
        {
            string tempAttribute = reader.GetAttribute("amt");

            if (tempAttribute != null)
            {
                if (tempAttribute.Length > 0)
                {
                    // Text that is not an integer, or that lies outside the Int32 range, makes
                    // Int32.Parse throw and ends construction.
                    amt = Int32.Parse(tempAttribute);
                }
            }

            while (true)
            {
                if (reader.LocalName == "alphaModFix" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    if (reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }

        public AlphaModulateFixedEffect Clone()
        {
            AlphaModulateFixedEffect clone = new AlphaModulateFixedEffect();

            clone.amt = this.amt;

            return clone;
        }

        public override string ToString()
        {
            string output = "";

            if (this.amt > Int32.MinValue)
            {
                output += " amt=\"" + this.amt.ToString() + "\"";
            }

            return "<a:alphaModFix" + output + "/>";
        }

        public Int32 Amount
        {
            get
            {
                return this.amt;
            }
            // Any value is stored as given; setting Int32.MinValue clears the attribute from the
            // output.
            set
            {
                this.amt = value;
            }
        }
    }
}
