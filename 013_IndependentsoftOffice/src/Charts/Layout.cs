/*
 * Reads and writes a chart layout element whose only content kept here is an optional manual
 * layout. The reader constructor fills it from XML, Clone deep-copies it, and ToString writes it
 * back as c:layout markup.
 */
using Independentsoft.Office.Doc;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class Layout
    {
        private ManualLayout manualLayout;

        public Layout()
        {

        }

        /// <summary>
        /// Expects the reader on the c:layout start tag and leaves it on the matching end tag, or
        /// on that tag itself when it is self-closing; any other child is passed over by the Read
        /// at the bottom of the loop.
        /// </summary>
        internal Layout(XmlReader reader)
        {
            while (true)
            {
                if (reader.LocalName == "manualLayout" && reader.NamespaceURI == OpenXmlNamespaces.Chart && reader.IsStartElement())
                {
                    manualLayout = new ManualLayout(reader);
                }


                if (reader.LocalName == "layout" && reader.NamespaceURI == OpenXmlNamespaces.Chart && reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                if (reader.IsEmptyElement && reader.LocalName == "layout" && reader.NamespaceURI == OpenXmlNamespaces.Chart)
                {
                    break;
                }


                reader.Read();
            }
        }

        public Layout Clone()
        {
            Layout copy = new Layout();

            if (manualLayout != null)
            {
                copy.manualLayout = manualLayout.Clone();
            }

            return copy;
        }


        public override string ToString()
        {
            // With no manual layout the result is the empty pair <c:layout></c:layout>.
            string outXml = "<c:layout>";

            if (manualLayout != null)
            {
                outXml += manualLayout.ToString();
            }

            outXml += "</c:layout>";

            return outXml;
        }

        public ManualLayout ManualLayout
        {
            get { return manualLayout; }
            set { manualLayout = value; }
        }


    }
}
