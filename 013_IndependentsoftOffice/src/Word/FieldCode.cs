/*
 * Represents the instruction text of a Word field as run content and writes it as a w:instrText
 * element with the text escaped, adding xml:space="preserve" when PreserveSpace is set. The text
 * comes from a string or from a Field's ToString, and a null text writes nothing at all.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Word
{
    public class FieldCode : IRunContent, IContentElement
    {
        private string value;
        /// <summary>
        /// Defaults to true, so every constructor except the two-argument one produces the preserve
        /// attribute.
        /// </summary>
        private bool preserveSpace = true;


        public FieldCode()
        {
           
        }


        public FieldCode(string text)
        {
            this.value = text;            
        }

        public FieldCode(Independentsoft.Office.Word.Fields.Field field)
        {
            if (field != null)
            {
                value = field.ToString();
            }
        }


        public FieldCode(string text, bool preserveSpace)
        {
            this.value = text;
            this.preserveSpace = preserveSpace;
        }


        public IList<IContentElement> GetContentElements()
        {
            // A field code holds only text, so it reports no child elements, and a new empty list
            // is returned on each call.
            return new List<IContentElement>();
        }


        public FieldCode Clone()
        {
            return new FieldCode() { preserveSpace = preserveSpace, value = value };
        }


        IRunContent IRunContent.Clone()
        {
            return this.Clone();
        }

        public override string ToString()
        {
            // A null value, as left by the default constructor or a null field, gives an empty
            // string rather than an empty element.
            if (value != null)
            {
                string xml = "<w:instrText";

                if (preserveSpace)
                {
                    xml += " xml:space=\"preserve\"";
                }

                xml = xml + ">" + Util.EncodeEscapeCharacters(value) + "</w:instrText>";

                return xml;
            }

            return string.Empty;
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

        public bool PreserveSpace
        {
            get
            {
                return preserveSpace;
            }
            set
            {
                preserveSpace = value;
            }
        }
    }
}
