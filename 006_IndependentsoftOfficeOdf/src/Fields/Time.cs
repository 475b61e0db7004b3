using System.Xml;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using Independentsoft.Office.Odf.Tracking;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
	/// <summary>Represents a specified time.</summary>
	public class Time : Field
	{
		string timeValue;
		bool? isFixed;
		string val;
		string style;
		string adjustment;

		/// <summary>Initializes a new instance of the Time class.</summary>
		public Time()
		{

		}

		internal Time(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string endName = "time";

			// All attributes are read before ReadString moves the reader past the start tag.
			style = reader.XmlReader.GetAttribute("data-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			timeValue = reader.XmlReader.GetAttribute("time-value", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			adjustment = reader.XmlReader.GetAttribute("time-adjust", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			string fixedValue = reader.XmlReader.GetAttribute("fixed", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			// A missing or empty fixed attribute leaves isFixed null, so ToString does not invent
			// a text:fixed attribute that was absent.
			if (fixedValue != null && fixedValue.Length > 0)
			{
				isFixed = Util.ParseBoolean(fixedValue);
			}

			val = reader.ReadString();

			// Skips forward to the closing text:time tag so the caller resumes after this element.
			while (true)
			{
				if (reader.XmlReader.LocalName == endName &&
				reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" &&
				(reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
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

		/// <summary>Returns a copy of this Time object.</summary>
		public Time Clone()
		{
			Time time = new Time();

			time.adjustment = adjustment;
			time.isFixed = isFixed;
			time.style = style;
			time.timeValue = timeValue;
			time.val = val;

			return time;
		}

		internal override Field CloneField()
		{
			return Clone();
		}

		/// <summary>Returns this Time object in string format.</summary>
		public override string ToString()
		{
			string str = "";

			if (style != null)
			{
				str += " style:data-style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
			}

			if (timeValue != null)
			{
				str += " text:time-value=\"" + Util.EncodeEscapeCharacters(timeValue) + "\"";
			}

			// Written only when fixed was parsed or set, keeping the round trip faithful to the
			// source.
			if (isFixed.HasValue)
			{
				str += " text:fixed=\"" + (isFixed.Value ? "true" : "false") + "\"";
			}

			if (adjustment != null)
			{
				str += " text:time-adjust=\"" + Util.EncodeEscapeCharacters(adjustment) + "\"";
			}

			string output = "<text:time" + str + ">";

			if (val != null)
			{
				output += Util.EncodeEscapeCharacters(val);
			}

			output += "</text:time>";

			return output;
		}

		/// <summary>Gets or sets the time data associated with the time field.</summary>
		public string TimeValue
		{
			get { return timeValue; }
			set { timeValue = value; }
		}

		/// <summary>Gets or sets the value of the time field.</summary>
		public string Value
		{
			get { return val; }
			set { val = value; }
		}

		/// <summary>Gets or sets a bool value indicating whether the value of the time field is fixed.</summary>
		public bool IsFixed
		{
			// Unset reads as false, but only an explicit value is ever written back.
			get { if (isFixed.HasValue) { return isFixed.Value; } else { return false; } }
			set { isFixed = value; }
		}

		/// <summary>Gets or sets the style name for the string that the time field displays.</summary>
		public string Style
		{
			get { return style; }
			set { style = value; }
		}

		/// <summary>Gets or sets a string value indicating an offset for the time field value.</summary>
		public string Adjustment
		{
			get { return adjustment; }
			set { adjustment = value; }
		}
	}
}
