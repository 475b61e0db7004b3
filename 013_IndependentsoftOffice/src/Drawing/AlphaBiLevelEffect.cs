/*
 * Models the alphaBiLevel effect, which carries one integer thresh attribute. The reader
 * constructor parses that attribute and skips to the element's end, and ToString emits a
 * self-closing a:alphaBiLevel tag.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class AlphaBiLevelEffect
    {
        /// <summary>
        /// -1 means unset. ToString writes thresh only when it is above -1, so any negative value
        /// is dropped; for example, a parsed thresh="-5" comes out as &lt;a:alphaBiLevel/&gt;.
        /// </summary>
        private Int32 thresh = -1;

  		public AlphaBiLevelEffect()
		{
		}

        internal AlphaBiLevelEffect(XmlReader reader)
        {
            string tempAttribute = reader.GetAttribute("thresh");

            if (tempAttribute != null)
            {
                if (tempAttribute.Length > 0)
                {
                    thresh = Int32.Parse(tempAttribute);
                }
            }

            // Advances until the reader sits on the alphaBiLevel end tag, or stops at once if the
            // element is empty, leaving the reader on the element's last node for the caller.
            while (true)
            {
                if (reader.LocalName == "alphaBiLevel" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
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

        public AlphaBiLevelEffect Clone()
        {
            AlphaBiLevelEffect clone = new AlphaBiLevelEffect();

            clone.thresh = this.thresh;

            return clone;
        }

		public override string ToString()
		{
            string output = "";

            if (this.thresh > -1)
            {
                output += " thresh=\"" + this.thresh.ToString() + "\"";
            }

			return "<a:alphaBiLevel" + output + "/>";
		}

        public Int32 Threshold
        { 
            get
            {
                return this.thresh;
            }
            set
            { 
                this.thresh = value;
            }
        }
     }
}
