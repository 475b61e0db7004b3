/*
 * Models the text-input settings of a form field: default text, format, maximum length and type,
 * plus a present flag. The internal constructor reads these from an XML reader positioned inside
 * the form field data. ToString writes them back as a w:textInput element, or as nothing when the
 * settings are absent and unset. IsEmpty and IsFieldClosing let callers recognise markup that
 * carries no settings, and Clone copies all five fields.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Word.Fields
{
	public class TextBoxFormFieldProperties
	{
		/// <summary>
		/// True when the markup is what an instance with no settings writes, so callers can leave it out.
		/// </summary>
		internal static bool IsEmpty(string xml)
		{
			// A new instance has present false and no values set, so its ToString is the empty
			// string. IsEmpty is therefore true only for null or empty input.
			return xml == null || xml.Length == 0 || xml == new TextBoxFormFieldProperties().ToString();
		}

		private string defaultValue;
		private string format;
		private bool present=false;
		/// <summary>
		/// -1 marks an unset maximum length. ToString writes w:maxLength for any value of 0 or
		/// above.
		/// </summary>
		private int maxLength=-1;
		
		private TextBoxFormFieldType type=TextBoxFormFieldType.None;

		public TextBoxFormFieldProperties()
		{
		}
		
		internal TextBoxFormFieldProperties(InternalXmlReader helper)
		{
			Parse(helper);
		}
		/// <summary>
		/// Reads the default, format, maxLength and type children of textInput until the closing or empty ffData
		/// element, so the reader ends there.
		/// </summary>
		private void Parse(InternalXmlReader helper)
		{
			// Reaching Parse marks the settings as present even if no child is found, so ToString
			// then writes at least an empty w:textInput.
			present = true;

			while (true)
			{
				if (helper.XmlReader.IsStartElement() && helper.XmlReader.LocalName == "default" && helper.XmlReader.NamespaceURI == Namespace.W)
				{
					defaultValue = helper.XmlReader.GetAttribute("val", Namespace.W);
				}
				else if (helper.XmlReader.IsStartElement() && helper.XmlReader.LocalName == "format" && helper.XmlReader.NamespaceURI == Namespace.W)
				{
					format = helper.XmlReader.GetAttribute("val", Namespace.W);
				}
				else if (helper.XmlReader.IsStartElement() && helper.XmlReader.LocalName == "maxLength" && helper.XmlReader.NamespaceURI == Namespace.W)
				{
					string text = helper.XmlReader.GetAttribute("val", Namespace.W);
					if (text != null && text.Length > 0)
					{
						// Convert.ToInt32 throws on text that is not a whole number in Int32
						// range, which ends the parse with an exception.
						maxLength = Convert.ToInt32(text);
					}
				}
				else if (helper.XmlReader.IsStartElement() && helper.XmlReader.LocalName == "type" && helper.XmlReader.NamespaceURI == Namespace.W)
				{
					string text2 = helper.XmlReader.GetAttribute("val", Namespace.W);
					if (text2 != null && text2.Length > 0)
					{
						type = global::WordEnumConverter.ParseTextBoxFormFieldType(text2);
					}
				}

				// The stop test runs on every node, including one just read for its attribute. The
				// reader is left on the ffData end tag or empty element, so the caller resumes
				// after the whole form field data and not just after textInput.
				if (helper.XmlReader.LocalName == "ffData" && helper.XmlReader.NamespaceURI == Namespace.W && (helper.XmlReader.NodeType == XmlNodeType.EndElement || helper.XmlReader.IsEmptyElement))
				{
					break;
				}

				helper.XmlReader.Read();
			}
		}
		
		public TextBoxFormFieldProperties Clone()
		{
			TextBoxFormFieldProperties textBoxFormFieldPropertiesToReturn = new TextBoxFormFieldProperties();
			textBoxFormFieldPropertiesToReturn.defaultValue = defaultValue;
			textBoxFormFieldPropertiesToReturn.format = format;
			textBoxFormFieldPropertiesToReturn.maxLength = maxLength;
			textBoxFormFieldPropertiesToReturn.present = present;
			textBoxFormFieldPropertiesToReturn.type = type;

			return textBoxFormFieldPropertiesToReturn;
		}
		
		/// <summary>
		/// Children are written in the order type, default, maxLength, format, each only when set.
		/// Default and format text pass through Util.EncodeEscapeCharacters.
		/// </summary>
		public override string ToString()
		{
			string returnValue = "";

			if (type != TextBoxFormFieldType.None)
			{
				returnValue = returnValue + "<w:type w:val=\"" + global::WordEnumConverter.FormatTextBoxFormFieldType(type) + "\"/>";
			}

			if (defaultValue != null)
			{
				returnValue = returnValue + "<w:default w:val=\"" + Util.EncodeEscapeCharacters(defaultValue) + "\"/>";
			}

			if (maxLength > -1)
			{
				returnValue = returnValue + "<w:maxLength w:val=\"" + maxLength.ToString() + "\"/>";
			}

			if (format != null)
			{
				returnValue = returnValue + "<w:format w:val=\"" + Util.EncodeEscapeCharacters(format) + "\"/>";
			}

			// With no children, present gives an empty <w:textInput/> and not present gives nothing.
			if (returnValue.Length == 0)
			{
				if (present == true)
				{
					return "<w:textInput/>";
				}
				else
				{
					return "";
				}
			}

			return "<w:textInput>" + returnValue + "</w:textInput>";
		}

		internal static bool IsFieldClosing(string line)
		{
			// Only an exact match counts, so a closing tag with whitespace or attributes returns
			// false.
			if (line == "<w:ffData/>")
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public bool Present
		{
			get
			{
				return present;
			}
			set
			{
				this.present = value;
			}
		}

		public string Default
		{
			get
			{
				return defaultValue;
			}
			set
			{
				this.defaultValue = value;
			}
		}
		
		public string Format
		{
			get
			{
				return format;
			}
			set
			{
				this.format = value;
			}
		}

		public int MaxLength
		{
			get
			{
				return maxLength;
			}
			set
			{
				this.maxLength = value;
			}
		}
		
		public TextBoxFormFieldType Type
		{
			get
			{
				return type;
			}
			set
			{
				this.type = value;
			}
		}
		        
	}
}
