/*
 * Holds the check box settings of a form field, reading them from the children of w:checkBox and
 * writing them back as one w:checkBox element. Each ExtendedBoolean setting has three states:
 * False means unset and is not written, True writes the bare element, and Off writes it with
 * w:val="false". Parse and ToString share these fields, so this three-state mapping must stay the
 * same in both.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Word.Fields
{
	public class CheckBoxFormFieldProperties
	{
		/// <summary>
		/// True when the markup is what an instance with no settings writes, so callers can leave it out.
		/// </summary>
		internal static bool IsEmpty(string xml)
		{
			// With no settings ToString yields <w:checkBox></w:checkBox>, and the markup is
			// compared against that.
			return xml == null || xml.Length == 0 || xml == new CheckBoxFormFieldProperties().ToString();
		}

		private ExtendedBoolean isChecked = ExtendedBoolean.False;
		private ExtendedBoolean defaultValue = ExtendedBoolean.False;
		/// <summary>
		/// -1 means no fixed size, and any value of 0 or more is written as w:size.
		/// </summary>
		private int size = -1;
		private ExtendedBoolean autoSize = ExtendedBoolean.False;

		public CheckBoxFormFieldProperties()
		{
		}

		internal CheckBoxFormFieldProperties(InternalXmlReader xmlReader)
		{
			Parse(xmlReader);
		}

		private void Parse(InternalXmlReader xmlReader)
		{
			// Reads from the current position until the end of the enclosing w:ffData element (its
			// end tag or an empty ffData), so the reader is left on ffData, past the checkBox.
			while (true)
			{
				if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "checked" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
				{
					string val = xmlReader.XmlReader.GetAttribute("val", Namespace.W);

					if (val != null)
					{
						if (Util.ParseBoolean(val))
						{
							isChecked = ExtendedBoolean.True;
						}
						else
						{
							isChecked = ExtendedBoolean.Off;
						}
					}
					else
					{
						// An element without w:val counts as on, as in <w:checked/>.
						isChecked = ExtendedBoolean.True;
					}
				}

				if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "default" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
				{
					string val = xmlReader.XmlReader.GetAttribute("val", Namespace.W);

					if (val != null)
					{
						if (Util.ParseBoolean(val))
						{
							defaultValue = ExtendedBoolean.True;
						}
						else
						{
							defaultValue = ExtendedBoolean.Off;
						}
					}
					else
					{
						defaultValue = ExtendedBoolean.True;
					}
				}

				if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "sizeAuto" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
				{
					string val = xmlReader.XmlReader.GetAttribute("val", Namespace.W);

					if (val != null)
					{
						if (Util.ParseBoolean(val))
						{
							autoSize = ExtendedBoolean.True;
						}
						else
						{
							autoSize = ExtendedBoolean.Off;
						}
					}
					else
					{
						autoSize = ExtendedBoolean.True;
					}
				}

				if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "size" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
				{
					string val = xmlReader.XmlReader.GetAttribute("val", Namespace.W);

					if (val != null && val.Length > 0)
					{
						// Convert.ToInt32 throws a FormatException on a non-numeric value.
						size = Convert.ToInt32(val);
					}
				}

				if (xmlReader.XmlReader.LocalName == "ffData" && xmlReader.XmlReader.NamespaceURI == Namespace.W && (xmlReader.XmlReader.NodeType == XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement))
				{
					break;
				}

				xmlReader.XmlReader.Read();
			}
		}

		public CheckBoxFormFieldProperties Clone()
		{
			return new CheckBoxFormFieldProperties() { autoSize = autoSize, isChecked = isChecked, defaultValue = defaultValue, size = size };
		}

		public override string ToString()
		{
			string text = "<w:checkBox>";

			// A fixed size takes precedence, so when both are set only w:size is written and
			// sizeAuto is dropped.
			if (size > -1)
			{
				text = text + "<w:size w:val=\"" + size.ToString() + "\"/>";
			}
			else if (autoSize != ExtendedBoolean.False)
			{
				if (autoSize == ExtendedBoolean.True)
				{
					text += "<w:sizeAuto/>";
				}
				else
				{
					text += "<w:sizeAuto w:val=\"false\"/>";
				}
			}

			if (defaultValue != ExtendedBoolean.False)
			{
				if (defaultValue == ExtendedBoolean.True)
				{
					text += "<w:default/>";
				}
				else
				{
					text += "<w:default w:val=\"false\"/>";
				}
			}

			if (isChecked != ExtendedBoolean.False)
			{
				if (isChecked == ExtendedBoolean.True)
				{
					text += "<w:checked/>";
				}
				else
				{
					text += "<w:checked w:val=\"false\"/>";
				}
			}

			text += "</w:checkBox>";

			return text;
		}

		/// <summary>
		/// Returns true only for the exact string "false"; "0", "off" or "False" all give false.
		/// </summary>
		internal static bool TryParseBoolOnOff(string val)
		{
			if (val == "false")
			{
				return true;
			}

			return false;
		}

		public ExtendedBoolean Checked
		{
			get { return isChecked; }
			set { isChecked = value; }
		}

		public ExtendedBoolean Default
		{
			get { return defaultValue; }
			set { defaultValue = value; }
		}

		public int Size
		{
			get { return size; }
			set { size = value; }
		}

		public ExtendedBoolean AutoSize
		{
			get { return autoSize; }
			set { autoSize = value; }
		}
	}
}
