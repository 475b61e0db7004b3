/*
 * Holds an ODF text:expression field: a formula, a value type, a display mode, a style name and
 * one value string. Parse gathers these from attributes in the text and office namespaces. It
 * takes the value from the first office value attribute present and falls back to the element's
 * text when none is found. ToString writes the value to the office attribute chosen by the value
 * type and also as element content. Clone and CloneField give a field-by-field copy.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
    public class Expression : Field
    {
        /// <summary>
        /// Defaults to String, so an element without office:value-type is treated as a string, and
        /// ToString then writes its value as office:string-value.
        /// </summary>
        private VariableValueType type = VariableValueType.String;
        private string formula;
        /// <summary>
        /// Has no initializer, so until Parse or the setter changes it, this holds the enum's
        /// default value, which ToString writes every time.
        /// </summary>
        private DisplayType displayType;
        private string style;
        /// <summary>
        /// One string serves every value type; the type field decides which office attribute it is
        /// written to.
        /// </summary>
        private string value;

        public Expression()
        { 
        
        }

        /// <summary>
        /// The reader must be positioned on the text:expression start element.
        /// </summary>
        internal Expression(XmlReader reader)
        {
           Parse(reader);
        }

        private void Parse(XmlReader reader)
        {
            string elementName = "expression";

            this.formula = reader.GetAttribute("formula", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            this.style = reader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            string valueAttribute = reader.GetAttribute("value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            string dateValueAttribute = reader.GetAttribute("date-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            string timeValueAttribute = reader.GetAttribute("time-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            string booleanValueAttribute = reader.GetAttribute("boolean-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            string stringValueAttribute = reader.GetAttribute("string-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            string currencyAttribute = reader.GetAttribute("currency", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");

            // Value attributes are tried in a fixed order, and only the first non-null one is
            // kept; for example, an element carrying both office:value and office:currency keeps
            // office:value. An empty attribute still counts as present here.
            if (valueAttribute != null)
            {
                this.value = valueAttribute;
            }
            else if (dateValueAttribute != null)
            {
                this.value = dateValueAttribute;
            }
            else if (timeValueAttribute != null)
            {
                this.value = timeValueAttribute;
            }
            else if (booleanValueAttribute != null)
            {
                this.value = booleanValueAttribute;
            }
            else if (stringValueAttribute != null)
            {
                this.value = stringValueAttribute;
            }
            else if (currencyAttribute != null)
            {
                this.value = currencyAttribute;
            }

            // The value type is read separately from the value attributes, so the type and the
            // attribute that supplied the value need not agree.
            string typeAttribute = reader.GetAttribute("value-type", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");

            if (typeAttribute != null && typeAttribute.Length > 0)
            {
                type = OdfConverter.ToVariableValueType(typeAttribute);
            }

            string displayAttribute = reader.GetAttribute("display", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            
            if (displayAttribute != null && displayAttribute.Length > 0)
            {
                displayType = OdfConverter.ToDisplayType(displayAttribute);
            }

            // Falls back to the element's text only when no value attribute was found; when one
            // was, ReadString is not called and the loop below moves the reader past the content
            // instead.
            if (value == null)
            {
                this.value = reader.ReadString();
            }

            // Stops on this element's end tag, or on an empty text:expression element, leaving the
            // reader at the end of the field.
            while (true)
            {
                if (reader.LocalName == elementName && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }
  
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        public Expression Clone()
        {
            Expression expression = new Expression();

            expression.displayType = displayType;
            expression.formula = formula;
            expression.style = style;
            expression.type = type;
            expression.value = value;

            return expression;
        }

        internal override Field CloneField()
        {
            return Clone();
        }

        /// <summary>
        /// The value-type and display attributes are always written; the value attribute, the
        /// formula and the style only when non-null.
        /// </summary>
        public override string ToString()
        {
            string text = "";
        

            string tag = "<text:expression";

            tag = tag + " office:value-type=\"" + OdfConverter.ToString(type) + "\"";

            if (value != null)
            {
                // Float, Percentage and Currency all use office:value, and Date, Time and Boolean
                // have their own attributes. Every other type, String included, falls through to
                // office:string-value; for example, type Boolean with value "true" yields
                // office:boolean-value holding that text.
                if (type == VariableValueType.Float)
                {
                    tag = tag + " office:value=\"" + Converter.ToXmlStringValue(value) + "\"";
                }
                else if (type == VariableValueType.Percentage)
                {
                    tag = tag + " office:value=\"" + Converter.ToXmlStringValue(value) + "\"";
                }
                else if (type == VariableValueType.Currency)
                {
                    // A Currency amount is written to office:value, which Parse reads back into
                    // Value.
                    tag = tag + " office:value=\"" + Converter.ToXmlStringValue(value) + "\"";
                }
                else if (type == VariableValueType.Date)
                {
                    tag = tag + " office:date-value=\"" + Converter.ToXmlStringValue(value) + "\"";
                }
                else if (type == VariableValueType.Time)
                {
                    tag = tag + " office:time-value=\"" + Converter.ToXmlStringValue(value) + "\"";
                }
                else if (type == VariableValueType.Boolean)
                {
                    tag = tag + " office:boolean-value=\"" + Converter.ToXmlStringValue(value) + "\"";
                }
                else
                {
                    tag = tag + " office:string-value=\"" + Converter.ToXmlStringValue(value) + "\"";
                }
            }
            
            if (formula != null)
            {
                tag = tag + " text:formula=\"" + Converter.ToXmlStringValue(formula) + "\"";
            }

            // Written even when displayType was never set, in which case it carries the enum's
            // default value.
            tag = tag + " text:display=\"" + OdfConverter.ToString(displayType) + "\"";

            if (style != null)
            {
                tag = tag + " text:style-name=\"" + Converter.ToXmlStringValue(style) + "\"";
            }

            text = tag + ">";

            // The same value also goes into the element content, so it appears twice; on reading
            // back, Parse takes the attribute copy and skips the text.
            if (value != null)
            {
                text += Converter.ToXmlStringValue(value);
            }


            text += "</text:expression>";
            return text;
        }

        public VariableValueType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        } 

        public DisplayType DisplayType
        {
            get
            {
                return displayType;
            }
            set
            {
                displayType = value;
            }
        }

        public string Formula
        {
            get
            {
                return formula;
            }
            set
            {
                formula = value;
            }
        }


        public string Style
        {
            get
            {
                return style;
            }
            set
            {
                style = value;
            }
        }
   
        public string Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }
    }
}
