/*
 * Represents the number:scientific-number element of a number style. Parse reads its four
 * attributes from the reader, ToString writes them back as a self-closing element, and Clone gives
 * the independent copy that CopyNumber returns. The integer fields use -1 to mean unset, and unset
 * values and a false grouping are left out of the output.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
	public class ScientificNumber : Number
	{
		private bool grouping;
		/// <summary>
		/// -1 marks an attribute that was not given. Parse overwrites it only when the attribute is
		/// present and non-empty, and ToString writes it only when it is 0 or more.
		/// </summary>
		private int decimalPlaces = -1;
		private int minExponentDigits = -1;
		private int minIntegerDigits = -1;
		
		public ScientificNumber()
		{
		}
    
		internal ScientificNumber(XmlTextReader reader)
		{ 
			Parse(reader);
		}
    
        private void Parse(XmlTextReader reader)
        {
            string name1 = "scientific-number";
            string name2 = "urn:oasis:names:tc:opendocument:xmlns:number:1.0";

            string minExponentValue = reader.GetAttribute("min-exponent-digits", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");
            string decimalPlacesValue = reader.GetAttribute("decimal-places", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");
            string minIntegerValue = reader.GetAttribute("min-integer-digits", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");
            string groupingValue = reader.GetAttribute("grouping", "urn:oasis:names:tc:opendocument:xmlns:number:1.0");

            // int.Parse throws FormatException on non-numeric text and OverflowException outside
            // the int range.
            if (minExponentValue != null && minExponentValue.Length > 0)
            {
                this.minExponentDigits = int.Parse(minExponentValue);
            }

            if (decimalPlacesValue != null && decimalPlacesValue.Length > 0)
            {
                this.decimalPlaces = int.Parse(decimalPlacesValue);
            }

            if (minIntegerValue != null && minIntegerValue.Length > 0)
            {
                this.minIntegerDigits = int.Parse(minIntegerValue);
            }

            if (groupingValue != null && groupingValue.Length > 0)
            {
                this.grouping = Boolean.Parse(groupingValue);
            }

            // Skips any content up to the closing scientific-number tag, or stops at once when the
            // element is empty, leaving the reader on that element.
            while (!(reader.LocalName == name1 && reader.NamespaceURI == name2 && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement)))
            {
                reader.Read();
            }
        }

		public ScientificNumber Clone()
        {
            ScientificNumber o = new ScientificNumber();
            o.decimalPlaces = this.decimalPlaces;

            o.grouping = this.grouping;
            o.minExponentDigits = this.minExponentDigits;
            o.minIntegerDigits = this.minIntegerDigits;

			return o;
		}

		internal override Number CopyNumber()
		{			
			return this.Clone();
		}

        public override String ToString()
        {

            string returnValue = "";
            
			// With MinExponentDigits 2, DecimalPlaces 3 and the rest unset, the result is
			// <number:scientific-number number:min-exponent-digits="2"
			// number:decimal-places="3"/>. A value of 0 is still written, since only values below
			// 0 are skipped.
			int counter = minExponentDigits;
						
			if(counter > -1)
			{
				 returnValue = returnValue + " number:min-exponent-digits=\"" + minExponentDigits + "\"";
			}
			
			if (decimalPlaces > -1)
			{
				returnValue = returnValue + " number:decimal-places=\"" + decimalPlaces + "\"";
			}
			
			if (minIntegerDigits > -1)
			{
				returnValue = returnValue + " number:min-integer-digits=\"" + minIntegerDigits + "\"";
			}
			
			// Grouping is written only when true, so an explicit grouping="false" read by Parse
			// gives the same output as a missing attribute.
			if(grouping)
			{
				returnValue = returnValue + " number:grouping=\"true\"";
			}			
			
			return "<number:scientific-number" + returnValue + "/>";
        }

		public int MinExponentDigits
		{
			get
			{	
				return minExponentDigits;
			}
			set
			{	
				minExponentDigits = value;
			}
		}

		public int DecimalPlaces
		{
			get
			{	
				return decimalPlaces;
			}
			set
			{	
				decimalPlaces = value;
			}
		}		

		public int MinIntegerDigits
		{
			get
			{	
				return minIntegerDigits;
			}
			set
			{	
				minIntegerDigits = value;
			}
		}

		public bool Grouping
		{
			get
			{	
				return grouping;
			}
			set
			{	
				grouping = value;
			}
		}
	}
}
