/*
 * Holds a number:number-embedded-text element, which pairs an optional integer position with
 * escaped text content. It can be parsed from a reader, copied, or serialized.
 */
using System;
using System.Xml ;

namespace Independentsoft.Office.Odf.Styles
{
	public class NumberEmbeddedText
	{
		/// <summary>
		/// Minus one marks the position as unset; ToString writes the attribute only for values of
		/// zero or above.
		/// </summary>
		private int position = -1;
		private string text;
		
		public NumberEmbeddedText()
		{
		}
		
		internal NumberEmbeddedText(XmlReader xmlReader) 
		{			
			Parse(xmlReader);
		}
		
		private void Parse(XmlReader xmlReader)
		{
			// The position attribute is read before the loop, because ReadString moves the reader
			// off the start element that carries the attributes.
			string displayLevelsValue = xmlReader.GetAttribute("position", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");
						
			if(displayLevelsValue != null && displayLevelsValue.Length > 0)
			{
				// Int32.Parse throws FormatException when the value is non-empty but not an
				// integer; a missing or empty attribute leaves the position at -1.
				position = Int32.Parse(displayLevelsValue);
			}
			
			while(true)
			{
				if (xmlReader.IsStartElement() && xmlReader.LocalName == "number-embedded-text" && xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:number:1.0")
				{					
					// Collects the element's text content into text.
					text = xmlReader.ReadString();
				}
				
				if (xmlReader.LocalName == "number-embedded-text" && xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:number:1.0" && (xmlReader.NodeType == XmlNodeType.EndElement || xmlReader.IsEmptyElement))
				{
					break;
				}
				else
				{
					xmlReader.Read();		
				}
			}
		}

		/// <summary>Creates a new object that is a copy of the current instance.</summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public NumberEmbeddedText Clone()
		{
			return new NumberEmbeddedText(){position=position, text=text};
		}

		/// <summary>
		/// For example, position 3 and text "a&lt;b" give &lt;number:number-embedded-text
		/// number:position="3"&gt;a&amp;lt;b&lt;/number:number-embedded-text&gt;. A null text still
		/// writes the open and close tags with nothing between them.
		/// </summary>
		public override string ToString()
		{
			string xml = "";

			if(position > -1)
			{
				xml += " number:position=\"" + position.ToString() + "\"";
			}
						
			xml = "<number:number-embedded-text" + xml + ">";
			
			if(text != null)
			{
				xml += System.Security.SecurityElement.Escape(text);
			}
			
			return (xml + "</number:number-embedded-text>");
		}
		
		public int Position
		{
			get
			{
				return position;
			}
			set
			{
				position = value;
			}
		}

		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				text = value;
			}
		}
	}
}
