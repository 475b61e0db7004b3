/*
 * Holds the numbers of a c:minus element, given either as a NumberReference or as a NumberLiteral;
 * both are null until set or parsed. Parse fills whichever child appears, Clone copies the ones
 * that are not null, and ToString writes at most one of them.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Charts
{
	public class Minus
    {
		NumberLiteral numberLiteral;
		NumberReference numberReference;

		public Minus ()
		{
		}

		internal Minus (XmlReaderWrapper reader)
		{
			Parse (reader);
		}

		void Parse (XmlReaderWrapper reader)
		{
			// Reads up to the closing c:minus; if both numRef and numLit occur, both fields are
			// set.
			while (!(reader.XmlReader.LocalName == "minus" && reader.XmlReader.NamespaceURI == Namespaces.Chart2006
				&& (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				if (reader.XmlReader.LocalName == "numLit" && reader.XmlReader.NamespaceURI == Namespaces.Chart2006
				 && reader.XmlReader.IsStartElement ()) 
				{
					numberLiteral = new NumberLiteral (reader);
				}
				else if (reader.XmlReader.LocalName == "numRef" && reader.XmlReader.NamespaceURI == Namespaces.Chart2006
				 && reader.XmlReader.IsStartElement ()) 
				{
					numberReference = new NumberReference (reader);
				}

				reader.XmlReader.Read ();
			}
		}

		public Minus Clone()
		{
			Minus copy = new Minus();

			// A part that is null stays null in the copy.
			if (this.numberLiteral != null)
			{
				copy.numberLiteral = this.numberLiteral.Clone();
			}

			if (this.numberReference != null)
			{
				copy.numberReference = this.numberReference.Clone();
			}

			return copy;
		}
			
		public override String ToString()
		{
			string s = "<c:minus xmlns:c=\"http://schemas.openxmlformats.org/drawingml/2006/chart\">";

			// The reference takes precedence: if both are set, only numRef is written, and with
			// neither set the element is written empty.
			if (numberReference != null)
			{
				s = s + numberReference.ToString();
			}
			else if (numberLiteral != null)
			{
				s = s + numberLiteral.ToString();
			}
		
			s = s + "</c:minus>";
			return s;
		}

		public NumberReference NumberReference
		{
			get { return numberReference; }
			set { numberReference = value; }
		}

		public NumberLiteral NumberLiteral
		{
			get { return numberLiteral; }
			set { numberLiteral = value; }
		}
	}
}
