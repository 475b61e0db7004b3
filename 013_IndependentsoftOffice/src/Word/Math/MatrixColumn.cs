/*
 * Represents one column-formatting entry of a matrix by wrapping a MatrixColumnProperties object
 * that holds its count and horizontal justification. Parsing reads an m:mc element and hands the
 * reader to the properties parser at m:mcPr. ToString wraps the properties markup in m:mc. Count
 * and HorizontalJustification read and write that same object.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Word.Math
{
	public class MatrixColumn
	{
		MatrixColumnProperties properties = new MatrixColumnProperties();

		public MatrixColumn()
		{		
		}

        internal MatrixColumn(InternalXmlReader reader)
		{
			Parse(reader);
		}

        private void Parse(InternalXmlReader reader)
        {
            while (!(reader.XmlReader.LocalName == "mc" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.NodeType == XmlNodeType.EndElement))
            {
                if (reader.XmlReader.LocalName == "mcPr" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    properties = new MatrixColumnProperties(reader);
                }

                // The empty-element test lets a self-closing <m:mc/> end the loop, keeping the
                // default properties.
                if (reader.XmlReader.LocalName == "mc" && reader.XmlReader.NamespaceURI == Namespace.M &&
                    (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

		public MatrixColumn Clone()
		{
			MatrixColumn matrixColumn = new MatrixColumn();
			matrixColumn.properties = this.properties.Clone();
            return matrixColumn;
		}

		public override string ToString()
		{
            string stringValue = "<m:mc>";

			string temp = properties.ToString();

			// The properties markup is left out only when it equals exactly "<m:mcPr />"; any
			// other string, including the default "<m:mcPr></m:mcPr>", is appended.
			if (!MatrixColumnProperties.IsMatrixColumnProperties(temp))
			{
				stringValue += temp;
			}

			stringValue += "</m:mc>";

			return stringValue;
		}

        public int Count
        {
        	get{return properties.Count;}
            set { properties.Count = value;}
        }

		public HorizontalJustification HorizontalJustification
		{
			get{return properties.HorizontalJustification;}
			set{properties.HorizontalJustification = value;}
		}        	
	}
}
