using System;

namespace Independentsoft.Office.Drawing.TableStyles
{
    /// <summary>
    /// Border formatting for inside vertical borders.
    /// </summary>
    public class InsideVerticalBorder : Border
    {
        /// <summary>
        /// Outline and lineReference are inherited from Border and start out null.
        /// </summary>
        public InsideVerticalBorder()
        {
        }

        /// <summary>
        /// Expects the reader to be on the insideV start element.
        /// </summary>
        internal InsideVerticalBorder(XmlReaderWrapper reader)
        {
            ParsInsideVerticalBorder(reader);
        }

        private void ParsInsideVerticalBorder(XmlReaderWrapper reader)
        {            
            // Ends on a self-closing insideV or on its end tag, and leaves the reader there.
            while (!(reader.IsStartElement("insideV", Namespace.Drawing) && reader.IsEmptyElement) && !reader.IsEndElement("insideV", Namespace.Drawing))
            {
                // A repeated ln or lnRef overwrites the earlier one.
                if (reader.IsStartElement("ln", Namespace.Drawing))
                {
                    outline = new Outline(reader);
                }
                else if (reader.IsStartElement("lnRef", Namespace.Drawing))
                {
                    lineReference = new LineReference(reader);
                }

                // Advances one node per pass, passing over unknown content.
                reader.Read();
            }
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A copy of this object.</returns>
        public new InsideVerticalBorder Clone()
        {
            // Deep copy: each non-null part is cloned, and null parts stay null.
            InsideVerticalBorder clone = new InsideVerticalBorder();

            if (outline != null)
            {
                clone.outline = outline.Clone();
            }

            if (lineReference != null)
            {
                clone.lineReference = lineReference.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Converts this object to it's equivalent string representation.
        /// </summary>
        /// <returns>String representation for this object.</returns>
        public override string ToString()
        {
            // The outline is written before the line reference. The empty element is still written
            // when both are null.
            string outString = "<a:insideV>";

            if (outline != null)
            {
                outString += outline.ToString();
            }

            if (lineReference != null)
            {
                outString += lineReference.ToString();
            }

            outString += "</a:insideV>";

            return outString;
        }
    }
}
