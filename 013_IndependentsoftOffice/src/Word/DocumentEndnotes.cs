using System.Collections.Generic;
using System.IO;
using Independentsoft.Office.Word.FootnoteEndnote;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// The endnotes part of a document: its w:endnote entries in document order.
    /// </summary>
    public class DocumentEndnotes
    {
        private string ignorable;
        private IList<Endnote> endnotes = new List<Endnote>();

        public DocumentEndnotes()
        {
        }

        internal DocumentEndnotes(byte[] buffer)
        {
            Parse(buffer);
        }

        private void Parse(byte[] buffer)
        {
            using (MemoryStream stream = new MemoryStream(buffer))
            {
                InternalXmlReader reader = new InternalXmlReader(stream);

                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "endnotes" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    ignorable = reader.XmlReader.GetAttribute("Ignorable", Namespace.MC);
                }

                while (reader.XmlReader.Read())
                {
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "endnote" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        endnotes.Add(new Endnote(reader));
                    }
                }
            }
        }

        public DocumentEndnotes Clone()
        {
            DocumentEndnotes copy = new DocumentEndnotes();
            copy.ignorable = ignorable;

            foreach (Endnote item in endnotes)
            {
                copy.endnotes.Add(item.Clone());
            }

            return copy;
        }

        public override string ToString()
        {
            string xml = "<w:endnotes xmlns:wpc=\"" + Namespace.Wpc + "\" xmlns:mc=\"" + Namespace.MC + "\" xmlns:o=\"" + Namespace.O + "\" xmlns:r=\"" + Namespace.R + "\" xmlns:m=\"" + Namespace.M + "\" xmlns:v=\"" + Namespace.V + "\" xmlns:wp14=\"" + Namespace.WP14 + "\" xmlns:wp=\"" + Namespace.WP + "\" xmlns:w10=\"" + Namespace.W10 + "\" xmlns:w=\"" + Namespace.W + "\" xmlns:w14=\"" + Namespace.W14 + "\" xmlns:w15=\"" + Namespace.W15 + "\" xmlns:wpg=\"" + Namespace.Wpg + "\" xmlns:wpi=\"" + Namespace.Wpi + "\" xmlns:wne=\"" + Namespace.Wne + "\" xmlns:wps=\"" + Namespace.Wps + "\"" + (ignorable != null ? " mc:Ignorable=\"" + Util.EncodeEscapeCharacters(Util.RemoveXmlns(ignorable, true)) + "\"" : "") + ">";

            for (int i = 0; i < endnotes.Count; i++)
            {
                xml += endnotes[i].ToString();
            }

            xml += "</w:endnotes>";

            return xml;
        }

        public IList<Endnote> Endnotes
        {
            get { return endnotes; }
        }
    }
}
