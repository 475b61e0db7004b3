/*
 * Reads a conditional-format data bar from a dataBar XML element, writes it back as XML and copies
 * it. Parse takes the three attributes from the start tag, then walks the reader forward to the
 * element's end, filling up to two cfvo value objects and one color in the order they appear.
 * Clone copies each nested object through its own Clone. ToString writes the attributes, then the
 * first and second value objects, then the color, inside an open and a close tag.
 */
using System;
using System.Xml;



namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// Represents data bar
	/// </summary>
	public class DataBar
	{
		/// <summary>
		/// Filled by the first cfvo child that Parse meets.
		/// </summary>
		private ConditionalFormatValueObject condFormatValueObject1;
		/// <summary>
		/// Filled by every later cfvo child, so with three children the third replaces the second.
		/// </summary>
		private ConditionalFormatValueObject condFormatValueObject2;
		private DataBarColor color;
		/// <summary>
		/// Here -1 means unset, and ToString then leaves out maxLength; parsed values replace it.
		/// </summary>
		private int maxLength = -1;
		private int minLength = -1;
		private bool showValue;


		public DataBar()
		{

		}

		internal DataBar(XmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// The reader must be on the dataBar start tag, because the attributes are read before it
		/// moves.
		/// </summary>
		private void Parse(XmlReader reader)
		{
			string localName = "dataBar";
			string namespaceURI = Namespace.Main;

			string maxLengthAttribute = reader.GetAttribute("maxLength");
			string minLengthAttribute = reader.GetAttribute("minLength");
			string showValueAttribute = reader.GetAttribute("showValue");

			if (maxLengthAttribute != null && maxLengthAttribute.Length > 0)
			{
				maxLength = int.Parse(maxLengthAttribute);
			}

			if (minLengthAttribute != null && minLengthAttribute.Length > 0)
			{
				minLength = int.Parse(minLengthAttribute);
			}

			if (showValueAttribute != null && showValueAttribute.Length > 0)
			{
				showValue = Utility.ParseBoolean(showValueAttribute);
			}

			// The loop ends at the matching end tag, or never runs when the start tag is
			// self-closing, so a self-closing element keeps just its attributes.
			while (!(reader.LocalName == localName && reader.NamespaceURI == namespaceURI && reader.NodeType == XmlNodeType.EndElement) &&
					!(reader.LocalName == localName && reader.NamespaceURI == namespaceURI && reader.IsEmptyElement))
			{
				if (reader.IsStartElement() && reader.LocalName == "cfvo" && reader.NamespaceURI == Namespace.Main)
				{
					// The three attributes are read before either branch, because both slots fill
					// the same way.
					string gteAttribute = reader.GetAttribute("gte");
					string valAttribute = reader.GetAttribute("val");
					string typeAttribute = reader.GetAttribute("type");
					if (condFormatValueObject1 == null)
					{
						condFormatValueObject1 = new ConditionalFormatValueObject();
						if (gteAttribute != null && gteAttribute.Length > 0)
						{
							condFormatValueObject1.IsGreaterThanOrEqual = Utility.ParseBoolean(gteAttribute);
						}
						if (typeAttribute != null && typeAttribute.Length > 0)
						{
							condFormatValueObject1.Type = Utility.ParseConditionalFormatValueObjectType(typeAttribute);
						}
						// An empty val is still copied, while empty gte and type are skipped and
						// keep their defaults.
						if (valAttribute != null)
						{
							condFormatValueObject1.Value = valAttribute;
						}
					}
					else
					{
						condFormatValueObject2 = new ConditionalFormatValueObject();
						if (gteAttribute != null && gteAttribute.Length > 0)
						{
							condFormatValueObject2.IsGreaterThanOrEqual = Utility.ParseBoolean(gteAttribute);
						}
						if (typeAttribute != null && typeAttribute.Length > 0)
						{
							condFormatValueObject2.Type = Utility.ParseConditionalFormatValueObjectType(typeAttribute);
						}
						if (valAttribute != null)
						{
							condFormatValueObject2.Value = valAttribute;
						}
					}
				}

				if (reader.IsStartElement() && reader.LocalName == "color" && reader.NamespaceURI == Namespace.Main)
				{
					// DataBarColor's parser moves the reader to the end of the color element, and
					// the Read below then steps past it.
					color = new DataBarColor(reader);
				}

				reader.Read();
			}
		}

		/// <summary>
		/// Each nested object is cloned, not shared, so changing the copy leaves the source alone;
		/// null slots stay null.
		/// </summary>
		public DataBar Clone()
		{
			DataBar copy = new DataBar();

			if (condFormatValueObject1 != null)
			{
				copy.condFormatValueObject1 = condFormatValueObject1.Clone();
			}

			if (condFormatValueObject2 != null)
			{
				copy.condFormatValueObject2 = condFormatValueObject2.Clone();
			}

			if (color != null)
			{
				copy.color = color.Clone();
			}

			copy.maxLength = maxLength;
			copy.minLength = minLength;
			copy.showValue = showValue;

			return copy;
		}

		public override string ToString()
		{
			string text = "";

			if (maxLength > -1)
			{
				text += " maxLength=\"" + maxLength.ToString() + "\"";
			}

			if (minLength > -1)
			{
				text += " minLength=\"" + minLength.ToString() + "\"";
			}

			// A false showValue is left out, the same as a missing attribute.
			if (showValue)
			{
				text += " showValue=\"true\"";
			}
			// The open and close tags are always written, even when no children are set.
			string xml = "<dataBar" + text + ">";
			if (condFormatValueObject1 != null)
			{
				xml += condFormatValueObject1.ToString();
			}
			if (condFormatValueObject2 != null)
			{
				xml += condFormatValueObject2.ToString();
			}
			if (color != null)
			{
				xml += color.ToString();
			}
			xml += "</dataBar>";
			return xml;
		}

		/// <summary>
		/// Gets or sets the first conditional format value object
		/// </summary>
		public ConditionalFormatValueObject FirstConditionalFormatValueObject
		{
			get { return condFormatValueObject1; }
			set { condFormatValueObject1 = value; }
		}

		/// <summary>
		/// Gets or sets the second conditional format value object
		/// </summary>
		public ConditionalFormatValueObject SecondConditionalFormatValueObject
		{
			get { return condFormatValueObject2; }
			set { condFormatValueObject2 = value; }
		}

		/// <summary>
		/// Gets or sets the data bar color
		/// </summary>
		public DataBarColor Color
		{
			get { return color; }
			set { color = value; }
		}

		/// <summary>
		/// Gets or sets the maximum length of a bar in a data bar
		/// </summary>
		public int MaxLength
		{
			get { return maxLength; }
			set { maxLength = value; }
		}

		/// <summary>
		/// Gets or sets the minimum length of a bar in a data bar
		/// </summary>
		public int MinLength
		{
			get { return minLength; }
			set { minLength = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the user has requested that the actual values should be displayed
		/// </summary>
		public bool ShowValue
		{
			get { return showValue; }
			set { showValue = value; }
		}
	}
}
