/*
 * Models a text:sequence field: a named sequence with an optional formula, number format,
 * letter-sync flag and reference name, plus the displayed text. Parse reads the attributes from
 * the start element, then the element text through ReadString, then moves the reader to the
 * element's end. ToString writes only the attributes that are set, followed by the text. Clone
 * copies all six fields so that CloneField can return an independent Field.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
	public class SequenceVariableField : Field
	{
		private string name;
		private string formula;
		private string numberFormat;
		/// <summary>
		/// This is nullable so that an unset flag leaves style:num-letter-sync out of the output.
		/// The EnableLetterSynchronization getter returns false whether the flag is unset or false.
		/// </summary>
		private bool? enableLetterSynchronization;
		private string referenceName;
		private string val;

		public SequenceVariableField()
		{
		}

		internal SequenceVariableField(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			String element = "sequence";

			this.name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			this.formula = reader.XmlReader.GetAttribute("formula", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			// num-format and num-letter-sync are looked up in the style namespace, while the other
			// attributes use the text namespace. ToString writes each one back with its matching
			// prefix.
			this.numberFormat = reader.XmlReader.GetAttribute("num-format", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			this.referenceName = reader.XmlReader.GetAttribute("ref-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			String enableLetterSynchronizationString = reader.XmlReader.GetAttribute("num-letter-sync", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			// An absent or empty attribute leaves the flag null, so it stays absent on output.
			if (enableLetterSynchronizationString != null && enableLetterSynchronizationString.Length > 0)
			{
				enableLetterSynchronization = Util.ParseBoolean(enableLetterSynchronizationString);
			}

			// The text is read only after every attribute has been taken, because moving past the
			// start tag would hide the attributes.
			this.val = reader.ReadString();

			// Moves the reader to this element's end tag, or stops on the element itself when it
			// is empty.
			while (true)
			{
				if (reader.XmlReader.LocalName == element && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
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

		public SequenceVariableField Clone()
		{
			SequenceVariableField sequenceVariableField = new SequenceVariableField();
			sequenceVariableField.enableLetterSynchronization = enableLetterSynchronization;
			sequenceVariableField.formula = formula;
			sequenceVariableField.name = name;
			sequenceVariableField.numberFormat = numberFormat;
			sequenceVariableField.referenceName = referenceName;
			sequenceVariableField.val = val;

			return sequenceVariableField;
		}

		internal override Field CloneField()
		{
			return Clone();
		}

		public override String ToString()
		{
			String attributes = "";

			// text:name is always written. A null name falls back to the literal Sequence, so a
			// field built with the default constructor outputs text:name="Sequence".
			attributes += " text:name=\"" + (name != null ? Util.EncodeEscapeCharacters(name) : "Sequence") + "\"";

			if (formula != null)
			{
				attributes += " text:formula=\"" + Util.EncodeEscapeCharacters(formula) + "\"";
			}

			if (numberFormat != null)
			{
				attributes += " style:num-format=\"" + Util.EncodeEscapeCharacters(numberFormat) + "\"";
			}

			if (enableLetterSynchronization.HasValue == true)
			{
				attributes += " style:num-letter-sync=\"" + (enableLetterSynchronization.Value == true ? "true" : "false") + "\"";
			}

			if (referenceName != null)
			{
				attributes += " text:ref-name=\"" + Util.EncodeEscapeCharacters(referenceName) + "\"";
			}

			String element = "<text:sequence" + attributes + ">";
			
			// With a null value the element is still written, just with no text between its tags.
			if (this.val != null)
			{
				element += Util.EncodeEscapeCharacters(this.val);
			}

			element += "</text:sequence>";

			return element;
		}

		public String Name
		{
			get { return name; }
			set { this.name = value; }
		}

		public String Formula
		{
			get { return formula; }
			set { this.formula = value; }
		}

		public String NumberFormat
		{
			get { return numberFormat; }
			set { this.numberFormat = value; }
		}

		public bool EnableLetterSynchronization
		{
			get
			{
				if (enableLetterSynchronization.HasValue)
				{
					return enableLetterSynchronization.Value;
				}
				else
				{
					return default(bool);
				}
			}
			set { enableLetterSynchronization = value; }
		}

		public String ReferenceName
		{
			get { return referenceName; }
			set { this.referenceName = value; }
		}

		public String Value
		{
			get { return val; }
			set { this.val = value; }
		}

	}
}
