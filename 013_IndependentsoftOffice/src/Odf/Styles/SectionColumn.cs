/*
 * Models one style:column entry of a multi-column section: a relative width plus four spacing
 * values. Parse fills it from the reader's current element, ToString writes it back as a
 * self-closing style:column tag, and Clone copies each spacing Size so the copy is independent.
 * SectionProperties creates these while reading a style:columns block and writes them back inside
 * it.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
	public class SectionColumn
	{
		/// <summary>
		/// Relative width from style:rel-width with its star removed; 0 means not set, and the
		/// width is then not written.
		/// </summary>
		private int relativeWidth;
		/// <summary>
		/// Right, left, upper and lower space map to fo:end-indent, fo:start-indent,
		/// fo:space-before and fo:space-after; null means the attribute is absent.
		/// </summary>
		private Size rightSpace;
        private Size leftSpace;
        private Size upperSpace;
        private Size lowerSpace;
                
		public SectionColumn()
		{
		}      
		
		internal SectionColumn(XmlTextReader reader)
		{ 
			Parse(reader);
		}
        
        private void Parse(XmlTextReader reader)
        {
            string name1 = "column";
            string name2 = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";

            string relativeValue = reader.GetAttribute("rel-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string leftValue = reader.GetAttribute("start-indent", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string rightValue = reader.GetAttribute("end-indent", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string upperValue = reader.GetAttribute("space-before", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string lowerValue = reader.GetAttribute("space-after", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");

            if (relativeValue != null && relativeValue.Length > 0)
            {
                // Every star is removed before int.Parse, so "2500*" becomes 2500; text that is
                // still not a whole number makes int.Parse throw.
                relativeValue = relativeValue.Replace("*", String.Empty);
                this.relativeWidth = int.Parse(relativeValue);
            }

            if (leftValue != null && leftValue.Length > 0)
            {
                this.leftSpace = new Size(leftValue);
            }

            if (rightValue != null && rightValue.Length > 0)
            {
                this.rightSpace = new Size(rightValue);
            }

            if (upperValue != null && upperValue.Length > 0)
            {
                this.upperSpace = new Size(upperValue);
            }

            if (lowerValue != null && lowerValue.Length > 0)
            {
                this.lowerSpace = new Size(lowerValue);
            }

            // Advances until the reader sits on the end of this style:column element, or stays put
            // when the element is empty.
            while (!(reader.LocalName == name1 && reader.NamespaceURI == name2 && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement)))
            {
                reader.Read();
            }
        }

		public SectionColumn Clone()
		{
			SectionColumn o = new SectionColumn();
			o.relativeWidth = this.relativeWidth;
			
			// Each Size is cloned rather than shared, so changing a spacing on the copy leaves
			// this column alone; null stays null.
			o.leftSpace     = this.leftSpace  != null ? this.leftSpace.Clone()  : null;
			o.rightSpace    = this.rightSpace != null ? this.rightSpace.Clone() : null;
			o.upperSpace    = this.upperSpace != null ? this.upperSpace.Clone() : null;
			o.lowerSpace    = this.lowerSpace != null ? this.lowerSpace.Clone() : null;
            
			return o;
		}

		public override string ToString()
		{
			string returnValue = "";

			int counter = this.relativeWidth;
			
			// Only positive widths are written, with the star put back: 2500 gives
			// style:rel-width="2500*".
			if (counter > 0)
			{
				returnValue = returnValue + " style:rel-width=\"" + this.relativeWidth + "*\"";
			}

            // Each Size is written through its own ToString by string concatenation.
            if (this.leftSpace != null)
			{
				returnValue = returnValue + " fo:start-indent=\"" + leftSpace + "\"";
			}

            if (this.rightSpace != null)
			{
				returnValue = returnValue + " fo:end-indent=\"" + rightSpace + "\"";
			}
           
			if (this.upperSpace != null)
			{
				returnValue = returnValue + " fo:space-before=\"" + upperSpace + "\"";
			}

            if (this.lowerSpace != null)
			{
			    returnValue = returnValue + " fo:space-after=\"" + lowerSpace + "\"";
			}

			return "<style:column" + returnValue + "/>";
		}
		
		public int RelativeWidth
		{
			get
			{
				return this.relativeWidth;
			}
			
			set
			{
				relativeWidth = value;
			}
		}
		
		public Size LeftSpace
		{
			get
			{
				return this.leftSpace;
			}

			set
			{
				this.leftSpace = value;
			}
		}
		
		public Size RightSpace
		{
			get
			{
				return this.rightSpace;
			}
			
			set
			{
				this.rightSpace = value;
			}
		}
		
		public Size UpperSpace
		{
			get
			{
				return this.upperSpace;
			}
			
			set
			{
				this.upperSpace = value;
			}
		}
		
		public Size LowerSpace
		{
			get
			{
				return this.lowerSpace;
			}
			
			set
			{
				this.lowerSpace = value;
			}
		}
	}
}
