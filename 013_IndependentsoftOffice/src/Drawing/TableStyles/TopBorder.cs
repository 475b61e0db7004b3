/*
 * Reads and writes the topBdr border element used in DrawingML table styles, through the Outline
 * and LineReference it inherits from Border. Parse collects outline and lnRef children until the
 * topBdr end tag or an empty topBdr. ToString writes them back inside a:topBdr, with outline
 * first.
 */
using System.Xml;

using Independentsoft.Office.Drawing.Diagram;
using Independentsoft.Office.Drawing;
using Independentsoft.Office;

namespace Independentsoft.Office.Drawing.TableStyles
{
    public class TopBorder : Border
    {
        public TopBorder()
        {
        }

        /// <summary>
        /// The parser is expected to be on the topBdr start tag; an empty &lt;a:topBdr/&gt; ends
        /// parsing at once and leaves both parts null.
        /// </summary>
        internal TopBorder(XmlPullParser parser)
        {
            Parse(parser);
        }

        private void Parse(XmlPullParser parser)
        { 
            do
            {
                if(parser.IsStartElement())
                {
                    if(parser.LocalName == "outline" && parser.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                    {
                        Outline = new Outline(parser);
                    }
                    else if(parser.LocalName == "lnRef" && parser.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                    {
                        LineReference = new LineReference(parser);
                    }
                }

                // Checked after the child tests, so the loop stops on the closing topBdr tag, or
                // straight away on an empty topBdr that has no closing tag.
                if(parser.LocalName == "topBdr" && parser.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if(parser.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if(parser.IsEmptyElement)
                    {
                        break;
                    }
                }

                parser.Read();
            }
            while(true);
        }

        /// <summary>
        /// Declared with new, so it hides Border.Clone rather than overriding it: a call made
        /// through a Border-typed reference runs Border's version, not this one.
        /// </summary>
        public new TopBorder Clone()
        {
            TopBorder clone = new TopBorder();

            if(Outline != null)
            {
                clone.Outline = Outline.Clone();
            }

            if(LineReference != null)
            {
                clone.LineReference = LineReference.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Always writes the open and close tags, even when both parts are null, which yields
        /// &lt;a:topBdr&gt;&lt;/a:topBdr&gt;.
        /// </summary>
        public override string ToString()
        {
            string xml = "<a:topBdr>";

            if(Outline != null)
            {
                xml = xml + Outline.ToString();
            }

            if(LineReference != null)
            {
                xml = xml + LineReference.ToString();
            }

            xml = xml + "</a:topBdr>";

            return xml;
        }
    }
}
