using Independentsoft.Office;
using System.Xml;

namespace Independentsoft.Office.Word.Numbering
{
    /// <summary>
    /// Holds w:lvlPicBulletId. An id of -1 means no val attribute, and any pict child is kept as a
    /// VmlObject.
    /// </summary>
    public class NumberingPictureSymbol
    {
        private VmlObject picture = null;
        private int id = -1;
        
        public NumberingPictureSymbol()
        {       
        }

        internal NumberingPictureSymbol(XmlReaderWrapper reader)
        {
            Parse(reader);
        }

        private void Parse(XmlReaderWrapper reader)
        {
            string endTag = "lvlPicBulletId";

            // The val attribute is read before the loop because Read moves the reader off the
            // start tag.
            string val = reader.Reader.GetAttribute("val", Namespace.Word);

            if (val != null && val.Length > 0)
            {
                this.id = OpenXmlConvert.ToInt32(val);
            }

            while (true)
            {
                // The IsStartElement check skips the closing pict tag, so that tag does not create
                // a second VmlObject.
                if (reader.Reader.LocalName == "pict" && reader.Reader.NamespaceURI == Namespace.Word)
                {
                    if (reader.Reader.IsStartElement())
                    {
                        picture = new VmlObject(reader);
                    }
                }

                // This loop stops at the lvlPicBulletId end tag, or right away if that tag is
                // self-closing.
                if (reader.Reader.LocalName == endTag && reader.Reader.NamespaceURI == Namespace.Word && reader.Reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                else if (reader.Reader.LocalName == endTag && reader.Reader.NamespaceURI == Namespace.Word && reader.Reader.IsEmptyElement == true)
                {
                    break;
                }


                reader.Reader.Read();
            }
        }

        public NumberingPictureSymbol Clone()
        {
            NumberingPictureSymbol numberingPictureSymbol = new NumberingPictureSymbol();

            numberingPictureSymbol.id = this.id;

            if (this.picture != null)
            {
                numberingPictureSymbol.picture = this.picture.Clone();
            }

            return numberingPictureSymbol;
        }

        public int ID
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

        public VmlObject PictureSymbol
        {
            get
            {
                return picture;
            }
            set
            {
                picture = value;
            }
        }

        public override string ToString()
        {
            string str = "";

            if (id > -1)
            {
                str = str + "<w:lvlPicBulletId w:val=\"" + id.ToString() + "\">";
            }
            else
            {
                // Without an id the element is written with no attributes, but it is still closed
                // with an explicit end tag.
                str = "<w:lvlPicBulletId>";
            }

            if (picture != null)
            {
                str = str + picture.ToString();
            }

            str = str + "</w:lvlPicBulletId>";

            return str;
        }
    }
}
