using System.Xml;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// An automatic caption setting of the w14:autoCaptions list: the object type it applies to
    /// and the caption that is inserted for it.
    /// </summary>
    public class AutoCaption
    {
        private string name;
        private string caption;

        public AutoCaption()
        {
        }

        internal AutoCaption(InternalXmlReader reader)
        {
            name = reader.XmlReader.GetAttribute("name", Namespace.W14);
            caption = reader.XmlReader.GetAttribute("caption", Namespace.W14);
        }

        public AutoCaption Clone()
        {
            AutoCaption copy = new AutoCaption();
            copy.name = name;
            copy.caption = caption;

            return copy;
        }

        public override string ToString()
        {
            string xml = "<w14:cap";

            if (name != null)
            {
                xml += " w14:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (caption != null)
            {
                xml += " w14:caption=\"" + Util.EncodeEscapeCharacters(caption) + "\"";
            }

            return xml + "/>";
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Caption
        {
            get { return caption; }
            set { caption = value; }
        }
    }
}
