/*
 * Holds a DrawingML table style list: an optional default-style string and an ordered list of
 * TableStyle objects. The internal constructor parses the given bytes and collects a TableStyle
 * for every tblStyle start tag in the main DrawingML namespace. Clone and ToString both carry the
 * styles in their stored order.
 */
using System.IO;
using System.Collections;
using System.Collections.Generic;

using Independentsoft.Office.Drawing.Diagram;
using Independentsoft.Office.Drawing;
using Independentsoft.Office;

namespace Independentsoft.Office.Drawing.TableStyles
{
	public class TableStyleList
    {
        private string defaultStyle;
        /// <summary>
        /// Kept in document order; Styles exposes this same list, so callers edit it in place.
        /// </summary>
        IList<TableStyle> styles = new List<TableStyle>();

        public TableStyleList()
        {
        }

        internal TableStyleList(byte[] b, PackageReader packageReader)
        {
            Parse(b, packageReader);
        }

        private void Parse(byte[] b, PackageReader packageReader)
        { 
            using(MemoryStream stream = new MemoryStream(b))
            { 
                XmlPullParser parser = new XmlPullParser(stream, packageReader);
                // Read from the node the parser is on right after construction, before any Read
                // call.
                defaultStyle = parser.GetAttribute("def");

                do
                {
                    if(parser.LocalName == "tblStyle" && parser.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.IsStartElement())
                    {
                        TableStyle style = new TableStyle(parser);                            
                        styles.Add(style);
                    }

                    // Walks the whole stream until Read reports no more nodes; after a TableStyle
                    // has stopped on its own end tag, this Read moves past it.
                    if(parser.Read() == false)
                    {
                        break;
                    }
                }
                while(true);
            }
        }

        /// <summary>
        /// Each style is cloned individually, so the copy's styles can be changed without touching
        /// the originals, and their order is kept.
        /// </summary>
        public TableStyleList Clone()
        {
            TableStyleList clone = new TableStyleList();

            foreach(TableStyle item in styles)
            {
                clone.styles.Add(item.Clone());
            }

            clone.defaultStyle = defaultStyle; 
            return clone;
        }

        /// <summary>
        /// Emits the def attribute only when set and writes the styles in list order; an empty list
        /// with no default gives &lt;a:tblStyleLst&gt;&lt;/a:tblStyleLst&gt;.
        /// </summary>
        public override string ToString()
        {
            string xml = "";

            string tableStyleListAttributes = "";

            if(defaultStyle != null)
            {
                tableStyleListAttributes = tableStyleListAttributes + " def=\"" + XmlHelper.Encode(defaultStyle) + "\"";
            }

            xml = "<a:tblStyleLst" + tableStyleListAttributes +  ">";

            for(int i = 0; i < styles.Count; i++)
            {
                xml += styles[i].ToString();
            }

            xml += "</a:tblStyleLst>";

            return xml;
        }

        /// <summary>
        /// No setter: the returned list is the live one, so additions or removals through it show
        /// up in Clone and ToString.
        /// </summary>
        public IList<TableStyle> Styles
        { 
	        get
            { 
		        return styles;
            }
        }

        public string Default
        { 
	        get
            { 
		        return defaultStyle;
            }
	        set
            { 
		        defaultStyle = value;
            }
        }
    }
}
