/*
 * Models the right-side line of a panel in the Word VML namespace, with shadow, type and width
 * kept in properties inherited from Border. The internal constructor reads those three attributes
 * from the reader's current element and then moves forward until the rborder end tag or empty
 * element, where it leaves the reader for the caller. It reports no content elements. Clone copies
 * the three values, and ToString writes a self-closing w10:rborder tag that holds each attribute
 * only when it is set.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the line on the right side of the panel element.
    /// </summary>
	public class RightBorder : Border, IShapeElement, IGroupElement, IContentElement
    {
        /// <summary>
        /// Initializes a new instance of the RightBorder class.
        /// </summary>
        public RightBorder()
        {
        }

        internal RightBorder(XmlReader reader)
        {
            const string LOCAL_NAME = "rborder";
            string elementValue;

            // Any shadow value that is present, even an empty one, goes to Util.ToBoolean, while
            // type and width are skipped when empty.
            elementValue = reader.GetAttribute("shadow");

            if (elementValue != null)
            {
                HasShadow = Util.ToBoolean(elementValue);
            }

            elementValue = reader.GetAttribute("type");
    
            if (elementValue != null && elementValue.Length > 0)
            {
                Type = Util.ToBorderTypeEnum(elementValue);
            }

            elementValue = reader.GetAttribute("width");
    
            if (elementValue != null && elementValue.Length > 0)
            {
                // int.Parse throws a FormatException on a non-numeric width such as "2pt".
                Width = int.Parse(elementValue);
            }

            do
            {
                // The end check uses the Word namespace, so only an rborder element in that
                // namespace stops the loop.
                if (reader.LocalName == LOCAL_NAME && reader.NamespaceURI == "urn:schemas-microsoft-com:office:word" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
            while (!reader.EOF);
        }

        /// <summary>
        /// Gets a list of content elements.
        /// </summary>
        /// <returns>An IList<IContentElement></returns>
        public IList<IContentElement> GetContentElements()
        {
            // A new empty list is made on each call, so changes to it never affect the border.
            return new List<IContentElement>();
        }

        /// <summary>
        /// Returns a copy of an element.
        /// </summary>
        public RightBorder Clone()
        {
            RightBorder copy = new RightBorder();
            copy.HasShadow = HasShadow;
            copy.Type = Type;
            copy.Width = Width;
            return copy;
        }

        /// <summary>
        /// Both explicit interface versions return the public Clone result, so cloning through
        /// IGroupElement or IShapeElement gives the same copy.
        /// </summary>
        IGroupElement IGroupElement.Clone()
        {
            return Clone();
        }

        IShapeElement IShapeElement.Clone()
        {
            return Clone();
        }

        public override string ToString() 
        {
            string attributes = "";

            if (Type != BorderType.None)
            {
                attributes = attributes + " type=\"" + Util.ToString(Type) + "\"";
            }

            // A width of 0 is written; only negative values are left out, so -1 gives no width
            // attribute.
            if (Width > -1)
            {
                attributes = attributes + " width=\"" + Width.ToString() + "\"";
            }

            if (HasShadow)
            {
                // Shadow is written only as "t" when true, and false is left out rather than
                // written.
                attributes = attributes + " shadow=\"t\"";
            }

            return "<w10:rborder" + attributes + " />";
        }
    }
}
