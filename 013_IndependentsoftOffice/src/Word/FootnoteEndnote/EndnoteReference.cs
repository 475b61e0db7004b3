using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Word.FootnoteEndnote
{
    /// <summary>
    /// Holds the w:endnoteReference run content; -1 in id means no id, and the w:id attribute is
    /// then left out of the output.
    /// </summary>
    public class EndnoteReference : IRunContent, IContentElement
    {
        private ExtendedBoolean suppressReferenceMark = ExtendedBoolean.False;
        private long id = -1;

        public EndnoteReference()
        {
        }

        public EndnoteReference(long id)
        {
            this.id = id;
        }

        internal EndnoteReference(InternalXmlReader reader)
        {
            ReadXml(reader);
        }

        /// <summary>
        /// Reads the attributes before the loop, while the reader is still on the start element,
        /// because the loop moves the reader away from it.
        /// </summary>
        private void ReadXml(InternalXmlReader reader)
        {
            string id = reader.XmlReader.GetAttribute("id", Namespace.W);
            string suppressReferenceMark = reader.XmlReader.GetAttribute("customMarkFollows", Namespace.W);

            if (id != null && id.Length > 0)
            {
                this.id = long.Parse(id);
            }

            if (suppressReferenceMark != null)
            {
                if (Util.ParseBoolean(suppressReferenceMark))
                {
                    this.suppressReferenceMark = ExtendedBoolean.True;
                }
                else
                {
                    this.suppressReferenceMark = ExtendedBoolean.Off;
                }
            }
            else
            {
                // When customMarkFollows is absent the field becomes False, and an explicit false
                // value gives Off.
                this.suppressReferenceMark = ExtendedBoolean.False;
            }

            // Skips any content up to the closing w:endnoteReference so the caller resumes after
            // this element.
            while (!(reader.XmlReader.LocalName == "endnoteReference" && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                reader.XmlReader.Read();
            }
        }

        /// <summary>Returns a collection of IContentElement objects.</summary>
        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>Creates a new EndnoteReference that is a copy of the current instance.</summary>
        /// <returns>A new EndnoteReference that is a copy of this instance.</returns>
        public EndnoteReference Clone()
        {
            EndnoteReference endnoteReference = new EndnoteReference();
            endnoteReference.id = id;
            endnoteReference.suppressReferenceMark = suppressReferenceMark;

            return endnoteReference;
        }

        IRunContent IRunContent.Clone()
        {
            return Clone();
        }

        /// <summary>Returns a string that represents the current object.</summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // customMarkFollows is written when SuppressReferenceMark is True; with id 3 and no
            // suppression the output is <w:endnoteReference w:id="3"/>.
            string innerXml = ""; if (id > -1)
            {
                innerXml = innerXml + "w:id=\"" + id.ToString() + "\"";
            }
            if (suppressReferenceMark == ExtendedBoolean.True)
            {
                innerXml = innerXml + " w:customMarkFollows=\"1\"";
            }
            return "<w:endnoteReference " + innerXml + "/>";
        }

        public long ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        public ExtendedBoolean SuppressReferenceMark
        {
            get
            {
                return suppressReferenceMark;
            }
            set
            {
                suppressReferenceMark = value;
            }
        }
    }
}
