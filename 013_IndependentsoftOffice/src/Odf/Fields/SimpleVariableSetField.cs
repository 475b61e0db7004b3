/*
 * Holds a text:variable-set field. Read takes its attributes, or its element text, from an
 * OdfReader positioned on the element and leaves the reader on that element's end. ToString writes
 * the same fields back as markup, and Clone copies them. All three paths share the six fields. The
 * type field starts as String and displayType at its enum default until the document supplies
 * values.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
	 public class SimpleVariableSetField : Field
	{
		private string name;
		private string formula;
		private DisplayType displayType;
		private string style;
		private string value;
		/// <summary>
		/// Stays String unless a non-empty office:value-type is read or Type is set; ToString uses
		/// it to choose which value attribute to write.
		/// </summary>
		private VariableValueType type = VariableValueType.String;

		public SimpleVariableSetField()
		{
		}

		/// <summary>
		/// Used while parsing; the public constructor instead builds an empty field that callers
		/// fill through the properties.
		/// </summary>
		internal SimpleVariableSetField(OdfReader reader)
		{
			Read(reader);
		}

		private void Read(OdfReader reader)
		{
			name = reader.XmlReader.GetAttribute("name", OdfNamespace.text);
			formula = reader.XmlReader.GetAttribute("description", OdfNamespace.text);
			style = reader.XmlReader.GetAttribute("style-name", OdfNamespace.text);
			string formulaText = reader.XmlReader.GetAttribute("formula", OdfNamespace.office);
			string formulaDoText = reader.XmlReader.GetAttribute("formula-ooo", OdfNamespace.office);
			string formulaOoText = reader.XmlReader.GetAttribute("formula-oo", OdfNamespace.office);
			string formulaLocaleText = reader.XmlReader.GetAttribute("formula-locale", OdfNamespace.office);
			string formulaLocalAttributesText = reader.XmlReader.GetAttribute("formula-local-attributes", OdfNamespace.office);
			string formulaMsoText = reader.XmlReader.GetAttribute("formula-mso", OdfNamespace.office);

			// The first non-null formula attribute in this order wins, so office:formula beats
			// office:formula-mso when both exist. An empty attribute still counts and ends the
			// search.
			if (formulaText != null)
			{
				value = formulaText;
			}
			else if (formulaDoText != null)
			{
				value = formulaDoText;
			}
			else if (formulaOoText != null)
			{
				value = formulaOoText;
			}
			else if (formulaLocaleText != null)
			{
				value = formulaLocaleText;
			}
			else if (formulaLocalAttributesText != null)
			{
				value = formulaLocalAttributesText;
			}
			else if (formulaMsoText != null)
			{
				value = formulaMsoText;
			}
								
			string typeText = reader.XmlReader.GetAttribute("value-type", OdfNamespace.office);

			// Absent or empty type and display attributes keep their defaults instead of being
			// passed to OdfConvert.
			if (typeText != null && typeText.Length > 0)
			{
				type = OdfConvert.ToVariableValueType(typeText);
			}

			string displayText = reader.XmlReader.GetAttribute("display", OdfNamespace.text);

			if (displayText != null && displayText.Length > 0)
			{
				displayType = OdfConvert.ToDisplayType(displayText);
			}
			
			// Element text is used only when none of the six formula attributes was present.
			if (value == null)
			{
				value = reader.ReadElementString();
			}

			// Advances until the reader is on the closing text:variable-set tag. A self-closing
			// element has no end tag, so IsEmptyElement catches that case; otherwise the loop
			// would read past it.
			while (!(reader.XmlReader.LocalName == "variable-set" && reader.XmlReader.NamespaceURI == OdfNamespace.text && reader.XmlReader.NodeType == XmlNodeType.EndElement))
			{
				if (reader.XmlReader.LocalName == "variable-set" && reader.XmlReader.NamespaceURI == OdfNamespace.text && reader.XmlReader.IsEmptyElement)
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Returns a new empty list on each call, because this field holds no child content
		/// elements.
		/// </summary>
		public override IList<IContentElement> GetContentElements()
		{
			IList<IContentElement> contentElements = new List<IContentElement>();

			return contentElements;
		}

		/// <summary>
		/// Copies all six fields; shared string references are fine because strings are immutable.
		/// </summary>
		public SimpleVariableSetField Clone()
		{
			SimpleVariableSetField clone = new SimpleVariableSetField();
			clone.displayType = displayType;
			clone.formula = formula;
			clone.name = name;
			clone.style = style;
			clone.type = type;
			clone.value = value;

			return clone;
		}
				
		/// <summary>
		/// Lets code holding a base Field get a copy of the concrete type.
		/// </summary>
		internal override Field CloneField ()
		{
			return this.Clone ();
		}

		public override string ToString()
		{
			string output = "";
			output += "<text:variable-set";

			if (name != null)
			{
				output += " text:name=\"" + SecurityElement.Escape(name) + "\"";
			}

			// value-type is written even when value is null, so the String default appears in the
			// output.
			output += " office:value-type=\"" + OdfConvert.ToString(type) + "\"";

			// String goes to office:string-value, and Date, Time and Boolean to their own
			// attributes. Percentage, Currency and any other type share office:value.
			if (value != null)
			{
				if (type == VariableValueType.String)
				{
					output += " office:string-value=\"" + SecurityElement.Escape(value) + "\"";
				}
				else if (type == VariableValueType.Percentage)
				{
					output += " office:value=\"" + SecurityElement.Escape(value) + "\"";
				}
				else if (type == VariableValueType.Currency)
				{
					output += " office:value=\"" + SecurityElement.Escape(value) + "\"";
				}
				else if (type == VariableValueType.Date)
				{
					output += " office:date-value=\"" + SecurityElement.Escape(value) + "\"";
				}
				else if (type == VariableValueType.Time)
				{
					output += " office:time-value=\"" + SecurityElement.Escape(value) + "\"";
				}
				else if (type == VariableValueType.Boolean)
				{
					output += " office:boolean-value=\"" + SecurityElement.Escape(value) + "\"";
				}
				else
				{
					output += " office:value=\"" + SecurityElement.Escape(value) + "\"";
				}
			}
			

			// formula is read from and written to text:description, not to a formula attribute.
			if (formula != null)
			{
				output += " text:description=\"" + SecurityElement.Escape(formula) + "\"";
			}

			output += " text:display=\"" + OdfConvert.ToString(displayType) + "\"";

			if (style != null)
			{
				output += " text:style-name=\"" + SecurityElement.Escape(style) + "\"";
			}

			output += ">";

			// The value is repeated as element text unless display is None. For example, a String
			// field with value 7 gives office:string-value="7" and 7 between the tags.
			if (value != null && displayType != DisplayType.None)
			{
				output += SecurityElement.Escape(value);
			}

			output += "</text:variable-set>";

			return output;

		}

		 public string Name
		{
			get { return name; }
			set { name = value; }
		}

		 public VariableValueType Type
		{
			get { return type; }
			set { type = value; }
		}

		 public DisplayType DisplayType
		{
			get { return displayType; }
			set { displayType = value; }
		}


		 /// <summary>
		 /// Backs text:description in both Read and ToString.
		 /// </summary>
		 public string Formula
		{
			get { return formula; }
			set { formula = value; }
		}


		 public string Style
		{
			get { return style; }
			set { style = value; }
		}

		 /// <summary>
		 /// Holds the formula-attribute text or element text found by Read; ToString writes it both
		 /// as an attribute and as content.
		 /// </summary>
		 public string Value
		{
			get { return value; }
			set { this.value = value; }
		}

	}
}
