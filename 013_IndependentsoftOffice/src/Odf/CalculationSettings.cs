/*
 * Reads and writes the table calculation-settings element of an OpenDocument spreadsheet. The
 * internal constructor takes the element's own attributes from the reader's current start element.
 * It then walks the null-date and iteration children up to the closing tag and stores their values
 * in fields. ToString builds XML text from those same fields, and Clone copies them. A value of -1
 * in the integer and double fields means the attribute was absent, so ToString leaves that
 * attribute out.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Odf
{
	public class CalculationSettings
	{
		internal bool useRegularExpressions;
		internal bool useWildcards;
		internal bool caseSensitive;
		internal bool ignoreCase;
		internal bool convertEmtpyToZero;
		internal string nullDate;
		/// <summary>
		/// Set from the iteration element's status attribute; when true, ToString writes an
		/// iteration child with status "enable".
		/// </summary>
		internal bool hasNullDate;
		/// <summary>
		/// Holds the null-year attribute; the -1 default survives when the attribute is missing,
		/// and ToString writes null-year only for values above -1.
		/// </summary>
		internal int precisionAsShown = -1;
		internal CellValueType nullDateType = CellValueType.Date;
		/// <summary>
		/// Holds the iteration steps attribute, with the same -1 sentinel.
		/// </summary>
		internal int searchCriteriaMaxDisplay = -1;
		/// <summary>
		/// Holds the iteration maximum-difference attribute, with the same -1 sentinel.
		/// </summary>
		internal double stringReferencendDelimiter = -1;

		public CalculationSettings()
		{
		}

		/// <summary>
		/// The reader must be on the calculation-settings start element. On return it sits on that
		/// element's end tag, or on the element itself if it was written empty.
		/// </summary>
		internal CalculationSettings(ElementReader reader)
		{
			ReadXml(reader);
		}

		private void ReadXml(ElementReader reader)
		{
			string elementName = "calculation-settings";

			string attribute = reader.Reader.GetAttribute("use-regular-expressions", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
			string attribute1 = reader.Reader.GetAttribute("use-wildcards", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
			string attribute2 = reader.Reader.GetAttribute("case-sensitive", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
			string attribute3 = reader.Reader.GetAttribute("null-year", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
			string attribute4 = reader.Reader.GetAttribute("automatic-find-labels", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
			string attribute5 = reader.Reader.GetAttribute("search-criteria-must-apply-to-whole-cell", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");

			// A missing or empty attribute leaves the field at its default, so precisionAsShown
			// stays -1 and the booleans stay false.
			if (attribute != null && attribute.Length > 0)
			{
				useRegularExpressions = OdfUtil.ToBoolean(attribute);
			}
			if (attribute1 != null && attribute1.Length > 0)
			{
				useWildcards = OdfUtil.ToBoolean(attribute1);
			}
			if (attribute2 != null && attribute2.Length > 0)
			{
				caseSensitive = OdfUtil.ToBoolean(attribute2);
			}
			if (attribute3 != null && attribute3.Length > 0)
			{
				precisionAsShown = OdfUtil.ToInt32(attribute3);
			}
			if (attribute4 != null && attribute4.Length > 0)
			{
				convertEmtpyToZero = OdfUtil.ToBoolean(attribute4);
			}
			if (attribute5 != null && attribute5.Length > 0)
			{
				ignoreCase = OdfUtil.ToBoolean(attribute5);
			}

			// Advances node by node until the end of an element whose local name is "calculation-settings"
			// in the table namespace, or such an element written empty. Attributes are read first because
			// they belong to the current start element and are gone once Read moves on.
			bool flag = true;
			while (flag)
			{
				// The date-value attribute is stored as found and may be null. A non-empty
				// value-type replaces the Date default.
				if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "null-date" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
				{
					nullDate = reader.Reader.GetAttribute("date-value", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
					string attribute6 = reader.Reader.GetAttribute("value-type", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
					if (attribute6 != null && attribute6.Length > 0)
					{
						nullDateType = Converter.ToCellValueType(attribute6);
					}
				}
				else
				{
					if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "iteration" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
					{
						string attribute7 = reader.Reader.GetAttribute("status", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
						string attribute8 = reader.Reader.GetAttribute("steps", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
						string attribute9 = reader.Reader.GetAttribute("maximum-difference", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
						if (attribute7 != null && attribute7.Length > 0)
						{
							hasNullDate = Converter.ToBoolean(attribute7);
						}
						if (attribute8 != null && attribute8.Length > 0)
						{
							searchCriteriaMaxDisplay = OdfUtil.ToInt32(attribute8);
						}
						if (attribute9 != null && attribute9.Length > 0)
						{
							// The invariant culture makes "0.001" parse as one thousandth even
							// where the current culture uses a comma for decimals. Text that is
							// not a number throws FormatException.
							stringReferencendDelimiter = double.Parse(attribute9, CultureInfo.InvariantCulture);
						}
					}
				}

				// On an empty calculation-settings element this matches on the first pass, so Read
				// is never called and there are no children to visit.
				if (reader.Reader.LocalName == elementName && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0" && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}

				reader.Reader.Read();
			}
		}

		/// <summary>
		/// Clones the calculation settings.
		/// </summary>
		/// <returns>The cloned calculation settings.</returns>
		public CalculationSettings Clone()
		{
			// Every field is copied. Sharing the nullDate string is harmless because strings are
			// immutable.
			return new CalculationSettings
			{
			useRegularExpressions = useRegularExpressions,
			useWildcards = useWildcards,
			stringReferencendDelimiter = stringReferencendDelimiter,
			hasNullDate = hasNullDate,
			searchCriteriaMaxDisplay = searchCriteriaMaxDisplay,
			nullDate = nullDate,
			nullDateType = nullDateType,
			precisionAsShown = precisionAsShown,
			caseSensitive = caseSensitive,
			convertEmtpyToZero = convertEmtpyToZero,
			ignoreCase = ignoreCase
			};
		}

		/// <summary>
		/// Converts the value of this instance to its string representation.
		/// </summary>
		/// <returns>The string representation of the value of this instance.</returns>
		public override string ToString()
		{
			string attributes = "";

			// Three attributes are always written as true or false: use-regular-expressions,
			// search-criteria-must-apply-to-whole-cell and automatic-find-labels. use-wildcards
			// and case-sensitive appear only when true.
			if (useRegularExpressions)
			{
				attributes += " table:use-regular-expressions=\"true\"";
			}
			else
			{
				attributes += " table:use-regular-expressions=\"false\"";
			}

			if (useWildcards)
			{
				attributes += " table:use-wildcards=\"true\"";
			}

			if (caseSensitive)
			{
				attributes += " table:case-sensitive=\"true\"";
			}

			if (ignoreCase)
			{
				attributes += " table:search-criteria-must-apply-to-whole-cell=\"true\"";
			}
			else
			{
				attributes += " table:search-criteria-must-apply-to-whole-cell=\"false\"";
			}

			if (convertEmtpyToZero)
			{
				attributes += " table:automatic-find-labels=\"true\"";
			}
			else
			{
				attributes += " table:automatic-find-labels=\"false\"";
			}

			if (precisionAsShown > -1)
			{
				attributes += " table:null-year=\"" + precisionAsShown.ToString() + "\"";
			}

			// With no children to write, the element closes itself. A default instance gives
			// <table:calculation-settings table:use-regular-expressions="false"
			// table:search-criteria-must-apply-to-whole-cell="false"
			// table:automatic-find-labels="false"/>.
			if (nullDate == null && !hasNullDate)
			{
				return "<table:calculation-settings" + attributes + "/>";
			}

			string text = "<table:calculation-settings" + attributes + ">";

			if (nullDate != null)
			{
				// Only date-value passes through OdfUtil.Encode; the other values are booleans,
				// numbers or converted enum names written directly.
				string nullDateAttributes = " table:date-value=\"" + OdfUtil.Encode(nullDate) + "\"";
				nullDateAttributes += " office:value-type=\"" + Converter.ToString(nullDateType) + "\"";

				text += "<table:null-date" + nullDateAttributes + "/>";
			}

			if (hasNullDate)
			{
				string iterationAttributes = " table:status=\"enable\"";

				if (searchCriteriaMaxDisplay > -1)
				{
					iterationAttributes += " table:steps=\"" + searchCriteriaMaxDisplay.ToString() + "\"";
				}

				if (stringReferencendDelimiter > -1)
				{
					// This uses the invariant culture, so the written number matches the culture
					// that ReadXml parses it with.
					iterationAttributes += " table:maximum-difference=\"" + stringReferencendDelimiter.ToString(CultureInfo.InvariantCulture) + "\"";
				}

				text += "<table:iteration" + iterationAttributes + "/>";
			}

			text += "</table:calculation-settings>";

			return text;
		}

		/// <summary>
		/// This is an exact ordinal match, so "True", "1" and null all give false.
		/// </summary>
		internal static bool IsTrue(string value)
		{
			return value == "true";
		}
	}
}
