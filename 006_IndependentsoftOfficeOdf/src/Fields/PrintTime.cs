/*
 * Models a text:print-time element carrying a data style name, a time value, a fixed flag and text
 * content. Parsing stores the two string attributes unchanged, converts fixed only when present,
 * reads the text, and then moves the shared reader to the element's end. ToString rebuilds the
 * element with only the attributes that were set. Clone copies all four fields and keeps fixed
 * unset if it was unset.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
	public class PrintTime : Field
	{
		private string style;
		private string timeValue;
		/// <summary>
		/// Null means the fixed attribute was neither read nor assigned. ToString omits text:fixed
		/// in that case.
		/// </summary>
		private bool? isFixed;
		private string val;
		
		public PrintTime()
		{
		}

		internal PrintTime(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string startElementName = "print-time";
			style = reader.XmlReader.GetAttribute("data-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			timeValue = reader.XmlReader.GetAttribute("time-value", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			string isFixedString = reader.XmlReader.GetAttribute("fixed", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			
			// A missing or empty attribute leaves isFixed null rather than false.
			if (isFixedString != null && isFixedString.Length > 0)
			{
				isFixed = Util.ParseBoolean(isFixedString);
			}

			val = reader.ReadString();

			// Checks the current node before each Read and stops at this element's end tag, or at
			// the element itself if it is empty.
			while (true)
			{
				if (reader.XmlReader.LocalName == startElementName && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				
				reader.XmlReader.Read();
			}
		}
		
		public override IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		public PrintTime Clone()
		{
			PrintTime clone = new PrintTime();
			clone.timeValue = timeValue;
			clone.isFixed = isFixed;
			clone.style = style;
			clone.val = val;

			return clone;
		}

		internal override Field CloneField()
		{
			return Clone();
		}

		public override string ToString()
		{
			string values = "";
			if (style != null)
			{
				values += " style:data-style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
			}
			if (timeValue != null)
			{
				values += " text:time-value=\"" + Util.EncodeEscapeCharacters(timeValue) + "\"";
			}
			if (isFixed.HasValue)
			{
				// The lowered Boolean strings give the values "true" and "false".
				values += " text:fixed=\"" + (isFixed.Value ? Boolean.TrueString.ToLower() : Boolean.FalseString.ToLower()) + "\"";
			}

			string xml = "<text:print-time" + values + ">";
			if (val != null)
			{
				xml += Util.EncodeEscapeCharacters(val);
			}
			xml += "</text:print-time>";

			return xml;
		}

		public string Style
		{
			get { return style; }
			set { style = value; }
		}

		public string TimeValue
		{
			get { return timeValue; }
			set { timeValue = value; }
		}

		public string Value
		{
			get { return val; }
			set { val = value; }
		}

		public bool IsFixed
		{
			// Returns false when unset. Any assignment, false included, makes the attribute appear
			// in ToString output.
			get { return isFixed.GetValueOrDefault(); }
			set { isFixed = value; }
		}
	}
}
