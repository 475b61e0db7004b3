/*
 * Reads a w:lvlPicBulletId element: its integer val goes into id and any w:pict child becomes a
 * VmlObject. Clone deep-copies the picture, and ToString writes the element back with the picture
 * nested inside. An id of -1 means no val attribute was present and none is written.
 */
using Independentsoft.Office;
using System.Xml;

namespace Independentsoft.Office.Word.Numbering
{
    public class NumberingPictureSymbol
    {
        private VmlObject picture = null;
        private int id = -1;
        
        public NumberingPictureSymbol()
        {       
        }

        internal NumberingPictureSymbol(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endTag = "lvlPicBulletId";

            // Read while the reader still sits on the start tag, before the loop moves it on.
            string val = reader.XmlReader.GetAttribute("val", Namespace.W);

            if (val != null && val.Length > 0)
            {
                this.id = Util.ParseInt(val);
            }

            while (true)
            {
                // The start-element check keeps the end tag of w:pict from starting a second
                // VmlObject.
                if (reader.XmlReader.LocalName == "pict" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        picture = new VmlObject(reader);
                    }
                }

                if (reader.XmlReader.LocalName == endTag && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                else if (reader.XmlReader.LocalName == endTag && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsEmptyElement == true)
                {
                    break;
                }


                reader.XmlReader.Read();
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

            // With id 3 and no picture this gives <w:lvlPicBulletId w:val="3"></w:lvlPicBulletId>.
            // The explicit closing tag leaves room for the picture markup between the tags.
            if (id > -1)
            {
                str = str + "<w:lvlPicBulletId w:val=\"" + id.ToString() + "\">";
            }
            else
            {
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
