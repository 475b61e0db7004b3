using System;

namespace Independentsoft.Office.Drawing.TableStyles
{
    /// <summary>
    /// Border formatting for inside horizontal borders.
    /// </summary>
    public class InsideHorizontalBorder : Border
    {
        /// <summary>
        /// Outline and lineReference are inherited from Border and start out null.
        /// </summary>
        public InsideHorizontalBorder()
        {
        }

        /// <summary>
        /// Expects the reader to be on the insideH start element.
        /// </summary>
        internal InsideHorizontalBorder(XmlReaderWrapper reader)
        {
            ParsInsideHorizontalBorder(reader);
        }

        private void ParsInsideHorizontalBorder(XmlReaderWrapper reader)
        {            
            // Ends on a self-closing insideH or on its end tag. The reader stays on that node.
            while (!(reader.IsStartElement("insideH", Namespace.Drawing) && reader.IsEmptyElement) && !reader.IsEndElement("insideH", Namespace.Drawing))
            {
                // A repeated ln or lnRef replaces the earlier one.
                if (reader.IsStartElement("ln", Namespace.Drawing))
                {
                    outline = new Outline(reader);
                }
                else if (reader.IsStartElement("lnRef", Namespace.Drawing))
                {
                    lineReference = new LineReference(reader);
                }

                // Advances one node per pass, so unknown children are stepped over.
                reader.Read();
            }
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A copy of this object.</returns>
        public new InsideHorizontalBorder Clone()
        {
            // Each non-null part is cloned, so the copy shares no objects with this instance.
            InsideHorizontalBorder clone = new InsideHorizontalBorder();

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
            // The outline is written before the line reference. The element is emitted even when
            // both are null.
            string outString = "<a:insideH>";

            if (outline != null)
            {
                outString += outline.ToString();
            }

            if (lineReference != null)
            {
                outString += lineReference.ToString();
            }

            outString += "</a:insideH>";

            return outString;
        }
    }
}
