/*
 * Holds an ODF text:sequence field: its name, formula, style name, letter-sync flag, reference
 * name and displayed text. The internal constructor fills these from an OdfReader positioned on
 * the element and leaves that reader on the element's end. ToString writes the values back as a
 * text:sequence element, and Clone copies every field, which Clone_ exposes to the Field base.
 */
using System.Collections;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
    public class SequenceVariableField : Field
    {
        private string name;
        private string formula;
        private string numberFormat;
        private bool enableLetterSynchronization;
        private string reference;
        private string textValue;

        public SequenceVariableField() : base()
        {
        }

        internal SequenceVariableField( OdfReader reader) : base()
        {
            Parse(reader);
        }

        /// <summary>
        /// The attributes are read first, while the reader still sits on the start tag, and only
        /// then does ReadElementString take the content.
        /// </summary>
        private void Parse( OdfReader reader) 
        {
            string nodeName = "sequence";

            name = reader.XmlReader.GetAttribute("name", ns);
            formula = reader.XmlReader.GetAttribute("formula", ns);
            // Read from the text namespace, matching the text prefix it is written under; the style
            // namespace is still accepted when the text one is absent.
            numberFormat = reader.XmlReader.GetAttribute("style-name", ns) ?? reader.XmlReader.GetAttribute("style-name", styleNS);
            reference = reader.XmlReader.GetAttribute("ref-name", ns);

            string tempEnableLetterSync = reader.XmlReader.GetAttribute("enable-letter-sync", ns) ?? reader.XmlReader.GetAttribute("enable-letter-sync", styleNS);

            // A missing or empty attribute leaves the flag false. Otherwise bool.Parse accepts
            // only true or false in any letter case and throws FormatException on anything else,
            // such as 1.
            if (tempEnableLetterSync != null && tempEnableLetterSync.Length > 0)
            {
                enableLetterSynchronization = bool.Parse(tempEnableLetterSync);
            }

            textValue = reader.ReadElementString();

            // Advances node by node until the reader reaches this element's end tag, or an empty
            // sequence element, in the field's namespace, so the caller resumes after the field.
            while(true) 
            {
                if (reader.XmlReader.LocalName == nodeName && reader.XmlReader.NamespaceURI == ns)
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    if (reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a fresh empty list each time, because the field's text is held in Value.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Copies all six fields onto a new instance made by the public constructor.
        /// </summary>
        public SequenceVariableField Clone()
        {
            SequenceVariableField sequenceVariableField = new SequenceVariableField();
            sequenceVariableField.name = name;
            sequenceVariableField.formula = formula;
            sequenceVariableField.numberFormat = numberFormat;
            sequenceVariableField.enableLetterSynchronization = enableLetterSynchronization;
            sequenceVariableField.reference = reference;
            sequenceVariableField.textValue = textValue;

            return sequenceVariableField;

        }

        internal override Field Clone_()
        {
            return Clone();
        }

        public override string ToString()
        {
            string attributesValue = "";

            // The name is appended without a leading space because the opening tag text already
            // ends in one. For example, name Figure and formula Figure+1 give <text:sequence
            // text:name = "Figure" text:formula = "Figure+1">.
            if (name != null)
            {
                attributesValue += "text:name = \"" + System.Security.SecurityElement.Escape(name) + "\"";
            }

            if (formula != null)
            {
                attributesValue += " text:formula = \"" + System.Security.SecurityElement.Escape(formula) + "\"";
            }

            if (numberFormat != null)
            {
                attributesValue += " text:style-name = \"" + System.Security.SecurityElement.Escape(numberFormat) + "\"";
            }

            // Letter sync is written only when true; false is expressed by leaving the attribute
            // out.
            if (enableLetterSynchronization)
            {
                attributesValue += " text:enable-letter-sync = \"" + "true" + "\"";
            }

            if (reference != null)
            {
                attributesValue += " text:ref-name = \"" + System.Security.SecurityElement.Escape(reference) + "\"";
            }

            string returnValue = "<text:sequence " + attributesValue + ">";

            // A null value produces an empty element body, and escaping turns < and & into &lt;
            // and &amp;.
            if (textValue != null)
            {
                returnValue += System.Security.SecurityElement.Escape(textValue);
            }

            returnValue += "</text:sequence>";
            return returnValue;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Formula
        {
            get { return formula; }
            set { formula = value; }
        }

        public string NumberFormat
        {
            get { return numberFormat; }
            set { numberFormat = value; }
        }

        public bool EnableLetterSynchronization
        {
            get { return enableLetterSynchronization; }
            set { enableLetterSynchronization = value; }
        }

        public string ReferenceName
        {
            get { return reference; }
            set { reference = value; }
        }

        public string Value
        {
            get { return textValue; }
            set { textValue = value; }
        }
    }
}
