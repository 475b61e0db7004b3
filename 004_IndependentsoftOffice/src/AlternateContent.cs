using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office
{
    /// <summary>
    /// An mc:AlternateContent block: its choices and its fallback, kept as markup and written back
    /// as read.
    /// </summary>
    public class AlternateContent : Independentsoft.Office.Drawing.ITextParagraphContent
    {
        private const string Namespace = "http://schemas.openxmlformats.org/markup-compatibility/2006";
        private IList<AlternateContentChoice> choices = new List<AlternateContentChoice>();
        private AlternateContentFallback fallback;

        public AlternateContent()
        {
        }

        /// <summary>
        /// Expects the reader on the start element; leaves it on the end element (or on the
        /// element itself when it is empty).
        /// </summary>
        internal AlternateContent(InternalXmlReader reader)
        {
            if (reader.XmlReader.IsEmptyElement)
            {
                return;
            }

            reader.XmlReader.Read();

            while (!reader.XmlReader.EOF)
            {
                if (reader.XmlReader.IsStartElement("Choice", Namespace))
                {
                    choices.Add(new AlternateContentChoice(reader));
                }
                else if (reader.XmlReader.IsStartElement("Fallback", Namespace))
                {
                    fallback = new AlternateContentFallback(reader);
                }
                else if (reader.XmlReader.NodeType == XmlNodeType.EndElement && reader.XmlReader.LocalName == "AlternateContent" && reader.XmlReader.NamespaceURI == Namespace)
                {
                    break;
                }
                else
                {
                    reader.XmlReader.Read();
                }
            }
        }

        public AlternateContent Clone()
        {
            AlternateContent clone = new AlternateContent();

            foreach (AlternateContentChoice choice in choices)
            {
                clone.choices.Add(choice.Clone());
            }

            if (fallback != null)
            {
                clone.fallback = fallback.Clone();
            }

            return clone;
        }

        Independentsoft.Office.Drawing.ITextParagraphContent Independentsoft.Office.Drawing.ITextParagraphContent.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            string xml = "<mc:AlternateContent xmlns:mc=\"" + Namespace + "\">";

            foreach (AlternateContentChoice choice in choices)
            {
                xml += choice.ToString();
            }

            if (fallback != null)
            {
                xml += fallback.ToString();
            }

            return xml + "</mc:AlternateContent>";
        }

        public IList<AlternateContentChoice> Choices
        {
            get { return choices; }
        }

        public AlternateContentFallback Fallback
        {
            get { return fallback; }
            set { fallback = value; }
        }
    }
}
