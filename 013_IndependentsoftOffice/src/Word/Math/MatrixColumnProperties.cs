/*
 * Holds a matrix column's count and horizontal justification, reads them from an m:mcPr element
 * and writes them back as markup. Parse moves the reader from the opening m:mcPr to its end and
 * picks up m:count and m:mcJc. ToString writes only the values that were set, and Clone copies
 * both.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Word.Math
{
	public class MatrixColumnProperties
	{
        /// <summary>
        /// -1 marks the count as unset. ToString writes the count for any value from zero up, so
        /// Count = 0 yields a count element with value 0, while -1 leaves it out.
        /// </summary>
        int count = -1;
		HorizontalJustification horizontalJustification = Math.HorizontalJustification.None;

		public MatrixColumnProperties()
		{		
		}

        internal MatrixColumnProperties(InternalXmlReader reader)
		{
			Parse(reader);
		}

        private void Parse(InternalXmlReader reader)
        {
            while (!(reader.XmlReader.LocalName == "mcPr" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.NodeType == XmlNodeType.EndElement))
            {
                if (reader.XmlReader.LocalName == "count" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    string stringValue = reader.XmlReader.GetAttribute("val", Namespace.M);

                    if (stringValue != null && stringValue.Length > 0)
                    {
                        // Convert.ToInt32 throws on text that is not numeric or is out of range,
                        // which aborts parsing.
                        count = Convert.ToInt32(stringValue);
                    }
                }
                else if (reader.XmlReader.LocalName == "mcJc" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    string stringValue = reader.XmlReader.GetAttribute("val", Namespace.M);

                    if (stringValue != null && stringValue.Length > 0)
                    {
                        horizontalJustification = global::WordEnumConverter.ParseHorizontalJustification(stringValue);
                    }
                }

                // A self-closing m:mcPr has no end tag, so the empty-element test stops the loop
                // on it instead of reading into the markup that follows.
                if (reader.XmlReader.LocalName == "mcPr" && reader.XmlReader.NamespaceURI == Namespace.M &&
                    (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }
        
		public MatrixColumnProperties Clone()
		{
			MatrixColumnProperties matrixColumnProperties = new MatrixColumnProperties();
			matrixColumnProperties.count = count;
			matrixColumnProperties.horizontalJustification = horizontalJustification;
            return matrixColumnProperties;
		}

		public override string ToString()
		{
			// Example: Count 3 with no justification gives "<m:mcPr> <m:count m:val="3"
			// /></m:mcPr>".
			string stringValue = "<m:mcPr>";

            if (count > -1)
            {
                stringValue += " <m:count m:val=\"" + count.ToString() + "\" />";
            }

			if (horizontalJustification != Math.HorizontalJustification.None)
			{
				stringValue += " <m:mcJc m:val=\"" + global::WordEnumConverter.HorizontalJustificationToString(horizontalJustification) + "\" />";
			}
			
			stringValue += "</m:mcPr>";

			return stringValue;
		}

		internal static bool IsMatrixColumnProperties(string xml)
		{
			// Only the exact self-closing form matches; an m:mcPr written with separate open and
			// close tags returns false.
			if(xml == "<m:mcPr />")
			{
				return true;
			}
			else
			{
				return false;
			}
		}

        public int Count
        {
        	get{return count;}
            set { count = value;}
        }

		public HorizontalJustification HorizontalJustification
		{
			get{return horizontalJustification;}
			set{horizontalJustification = value;}
		}        	
	}
}
