/*
 * Holds one stretch of deleted run text and writes it back as a w:delText element. PreserveSpace
 * starts true, so xml:space="preserve" is emitted unless the caller turns it off. Clone copies
 * both fields into a new instance.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Word
{
    public class DeletedText : IRunContent, IContentElement
    {
        string value;
        bool preserveSpace = true;

        public DeletedText()
        {
        }

        public DeletedText(string text)
        {
            value = text;
        }

        public DeletedText(string text, bool preserveSpace)
        {
            value = text;
            this.preserveSpace = preserveSpace;
        }

        public string Value
        {
            get{return value;}
            set{this.value=value;}
        }

        public bool PreserveSpace
        {
            get{return preserveSpace;}
            set{this.preserveSpace=value;}
        }

        /// <summary>
        /// Deleted text has no child elements, so a new empty list is returned on each call and
        /// adding to it changes nothing here.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        public DeletedText Clone()
        {
            DeletedText newDeletedText = new DeletedText();
            newDeletedText.preserveSpace = preserveSpace;
            newDeletedText.value = value;
            
            return newDeletedText;
        }

        IRunContent IRunContent.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            // A null value writes nothing at all, whereas an empty string still produces an empty
            // w:delText element.
            if(value!=null)
            {
                string space="";

                if(preserveSpace)
                {
                    space=" xml:space=\"preserve\"";
                }
                return "<w:delText"+space+">"+Util.EncodeEscapeCharacters(value)+"</w:delText>";
            }
            else
            {
                return "";
            }
        }
    }
}
