/*
 * Reads one w:fldChar element from an InternalXmlReader and writes it back out as XML text. Parse
 * first takes the lock, dirty and fldCharType attributes from the current node, then walks forward
 * through the child elements ffData, numberingChange and fldData until it reaches the end of the
 * fldChar element or finds it self-closing. ToString leaves out attributes that are still at their
 * defaults, and any child whose output matches a freshly built instance. Clone copies the form
 * field and numbering properties through their own Clone methods but passes along the same
 * CustomFieldData reference.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Word.Fields
{
    /// <summary>
    /// Represents a complex field.
    /// </summary>
    public class ComplexField : IRunContent, IContentElement
    {
        /// <summary>
        /// Null means no fldData child was read or set, and ToString then writes no fldData.
        /// </summary>
        private CustomFieldData customFieldData;
        /// <summary>
        /// Starts as a default instance, so ToString can compare its output against new
        /// FormFieldProperties() to decide whether to write it.
        /// </summary>
        private FormFieldProperties formFieldProperties = new FormFieldProperties();
        private Independentsoft.Office.Word.Numbering.PreviousNumberingFieldProperties previousNumberingFieldProperties = new Numbering.PreviousNumberingFieldProperties();
        /// <summary>
        /// A three-state value: False leaves the w:lock attribute out, True writes "true", and Off
        /// writes "false". Parse maps a value that parses as false to Off, so it is written back.
        /// </summary>
        private ExtendedBoolean lockComplexField = ExtendedBoolean.False;
        private ExtendedBoolean dirty = ExtendedBoolean.False;
        /// <summary>
        /// None leaves the w:fldCharType attribute out of ToString's output.
        /// </summary>
        private ComplexFieldCharacterType characterType = ComplexFieldCharacterType.None;

        /// <summary>
        /// Initializes a new instance of the <see cref="ComplexField"/> class. 
        /// </summary>
        public ComplexField()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComplexField"/> class. 
        /// </summary>
        /// <param name="characterType">Character type.</param>
        public ComplexField(ComplexFieldCharacterType characterType)
        {
            this.characterType = characterType;
        }

        /// <summary>
        /// The reader must be positioned on the fldChar start element, because Parse reads the
        /// attributes from the current node before moving.
        /// </summary>
        internal ComplexField(InternalXmlReader xmlReader)
        {
            Parse(xmlReader);
        }

        private void Parse(InternalXmlReader xmlReader)
        {
            string elementName = "fldChar";
            string elementNameFormData = "ffData";
            string elementNameNumberingChange = "numberingChange";
            string elementNameCustomFieldData = "fldData";

            // The attributes are read before the loop calls Read, which moves the reader off this
            // element.
            string lockValue = xmlReader.XmlReader.GetAttribute("lock", Namespace.W);
            string dirtyValue = xmlReader.XmlReader.GetAttribute("dirty", Namespace.W);
            string fieldCharType = xmlReader.XmlReader.GetAttribute("fldCharType", Namespace.W);

            // A missing or empty attribute keeps the default False, so nothing is written for it
            // on output.
            if (lockValue != null && lockValue.Length > 0)
            {
                if (Util.ParseBoolean(lockValue))
                {
                    lockComplexField = ExtendedBoolean.True;
                }
                else
                {
                    lockComplexField = ExtendedBoolean.Off;
                }
            }

            if (dirtyValue != null && dirtyValue.Length > 0)
            {
                if (Util.ParseBoolean(dirtyValue))
                {
                    dirty = ExtendedBoolean.True;
                }
                else
                {
                    dirty = ExtendedBoolean.Off;
                }
            }

            if (fieldCharType != null && fieldCharType.Length > 0)
            {
                characterType = EnumHelper.GetComplexFieldCharacterType(fieldCharType);
            }

            // The first pass runs on fldChar itself. For a self-closing <w:fldChar
            // w:fldCharType="..."/>, the end check matches through IsEmptyElement and the loop
            // stops without reading past it.
            while (true)
            {
                if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == elementNameFormData && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                {
                    formFieldProperties = new FormFieldProperties(xmlReader);
                }
                else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == elementNameNumberingChange && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                {
                    previousNumberingFieldProperties = new Numbering.PreviousNumberingFieldProperties(xmlReader);
                }
                else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == elementNameCustomFieldData && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // preserveSpace is taken from the XmlSpace scope in effect at the reader's
                    // position after the text has been read.
                    string textValue = xmlReader.ReadString();

                    if (textValue != null)
                    {
                        bool preserveSpace = false;

                        if (xmlReader.XmlReader.XmlSpace == XmlSpace.Preserve)
                        {
                            preserveSpace = true;
                        }

                        customFieldData = new CustomFieldData(textValue, preserveSpace);
                    }
                }

                // The loop stops only on a fldChar node in the W namespace that is either an end
                // element or self-closing. Nested children with other names, and their end tags,
                // are skipped by Read.
                if (xmlReader.XmlReader.LocalName == elementName && xmlReader.XmlReader.NamespaceURI == Namespace.W && (xmlReader.XmlReader.NodeType == XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                xmlReader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns child content elements.
        /// </summary>
        /// <returns>List of content elements.</returns>
        public IList<IContentElement> GetContentElements()
        {
            // A new, always empty list: a fldChar has no child content elements to expose.
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a new ComplexField instance that is a copy of the current instance.
        /// </summary>
        /// <returns>A new ComplexField instance that is a copy of this instance.</returns>
        public ComplexField Clone()
        {
            // The ExtendedBoolean and enum values are copied by value. customFieldData is
            // assigned, not cloned, so the copy and the original share one object.
            return new ComplexField() { characterType = this.characterType, customFieldData = this.customFieldData, dirty = this.dirty, formFieldProperties = this.formFieldProperties.Clone(), previousNumberingFieldProperties = this.previousNumberingFieldProperties.Clone(), lockComplexField = lockComplexField };
        }

        IRunContent IRunContent.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a String that represents the current ComplexField.
        /// </summary>
        /// <returns>A String that represents the current ComplexField.</returns>
        public override string ToString()
        {
            // Attributes are added in a fixed order: fldCharType, then lock, then dirty.
            string attributes = string.Empty;

            if (characterType != ComplexFieldCharacterType.None)
            {
                attributes = " w:fldCharType=\"" + EnumHelper.GetString(characterType) + "\"";
            }

            if (lockComplexField != ExtendedBoolean.False)
            {
                if (lockComplexField == ExtendedBoolean.True)
                {
                    attributes += " w:lock=\"true\"";
                }
                else
                {
                    attributes += " w:lock=\"false\"";
                }
            }

            // Example: with Lock True and Dirty Off, the attributes come out as ` w:lock="true"
            // w:dirty="false"`.
            if (dirty != ExtendedBoolean.False)
            {
                if (dirty == ExtendedBoolean.True)
                {
                    attributes += " w:dirty=\"true\"";
                }
                else
                {
                    attributes += " w:dirty=\"false\"";
                }
            }

            // The children are written inside the fldChar element; the run around it is written by
            // the caller.
            string output = "<w:fldChar" + attributes + ">";

            string fieldPropertiesText = formFieldProperties.ToString();

            // The properties are written only when their text differs from a default instance's
            // text, so untouched form field properties produce no ffData.
            if (fieldPropertiesText != new FormFieldProperties().ToString())
            {
                output += fieldPropertiesText;
            }

            // CustomFieldData.ToString returns an empty string when its Value is null, so a
            // non-null object with no data adds nothing.
            if (customFieldData != null)
            {
                output += customFieldData.ToString();
            }

            string previousNumberFormatText = previousNumberingFieldProperties.ToString();

            if (!Numbering.PreviousNumberingFieldProperties.IsNullOrEmpty(previousNumberFormatText))
            {
                output += previousNumberFormatText;
            }

            // The element always gets a separate closing tag, even when no children were written.
            output += "</w:fldChar>";

            return output;
        }

        /// <summary>
        /// Gets or sets the form field properties.
        /// </summary>
        public FormFieldProperties FormFieldProperties
        {
            // There is no setter: callers change the returned object in place. Parse replaces it
            // with a new instance when it reads ffData.
            get { return formFieldProperties; }
        }

        /// <summary>
        /// Gets or sets the number format for a result of a field.
        /// </summary>
        public Independentsoft.Office.Word.Numbering.PreviousNumberingFieldProperties PreviousNumberingFieldProperties
        {
            // There is no setter here either. Parse replaces this object when it reads
            // numberingChange, and ToString writes it unless IsNullOrEmpty reports its text as
            // empty.
            get { return previousNumberingFieldProperties; }
        }

        /// <summary>
        /// Gets or sets the custom data.
        /// </summary>
        public CustomFieldData CustomFieldData
        {
            get { return customFieldData; }
            set { customFieldData = value; }
        }

        /// <summary>
        /// Gets or sets whether field is locked.
        /// </summary>
        public ExtendedBoolean Lock
        {
            // Setting False removes the w:lock attribute from the output. Setting Off writes it as
            // "false".
            get { return lockComplexField; }
            set { lockComplexField = value; }
        }

        /// <summary>
        /// Gets or sets whether field has been edited.
        /// </summary>
        public ExtendedBoolean Dirty
        {
            get { return dirty; }
            set { dirty = value; }
        }

        /// <summary>
        /// Gets or sets the type of the field code.
        /// </summary>
        public ComplexFieldCharacterType CharacterType
        {
            // Parse sets this through EnumHelper only when fldCharType is present and non-empty.
            get { return characterType; }
            set { characterType = value; }
        }
    }
}
