using System.Collections.Generic;
using System.IO;
using Independentsoft.Office.Word.FootnoteEndnote;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// The footnotes part of a document: its w:footnote entries in document order.
    /// </summary>
    public class DocumentFootnotes
    {
        private string ignorable;
        private IList<Footnote> footnotes = new List<Footnote>();

        public DocumentFootnotes()
        {
        }

        internal DocumentFootnotes(byte[] buffer)
        {
            Parse(buffer);
        }

        private void Parse(byte[] buffer)
        {
            using (MemoryStream stream = new MemoryStream(buffer))
            {
                InternalXmlReader reader = new InternalXmlReader(stream);

                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "footnotes" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    ignorable = reader.XmlReader.GetAttribute("Ignorable", Namespace.MC);
                }

                while (reader.XmlReader.Read())
                {
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "footnote" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        footnotes.Add(new Footnote(reader));
                    }
                }
            }
        }

        public DocumentFootnotes Clone()
        {
            DocumentFootnotes copy = new DocumentFootnotes();
            copy.ignorable = ignorable;

            foreach (Footnote item in footnotes)
            {
                copy.footnotes.Add(item.Clone());
            }

            return copy;
        }

        public override string ToString()
        {
            string xml = "<w:footnotes xmlns:wpc=\"" + Namespace.Wpc + "\" xmlns:mc=\"" + Namespace.MC + "\" xmlns:o=\"" + Namespace.O + "\" xmlns:r=\"" + Namespace.R + "\" xmlns:m=\"" + Namespace.M + "\" xmlns:v=\"" + Namespace.V + "\" xmlns:wp14=\"" + Namespace.WP14 + "\" xmlns:wp=\"" + Namespace.WP + "\" xmlns:w10=\"" + Namespace.W10 + "\" xmlns:w=\"" + Namespace.W + "\" xmlns:w14=\"" + Namespace.W14 + "\" xmlns:w15=\"" + Namespace.W15 + "\" xmlns:wpg=\"" + Namespace.Wpg + "\" xmlns:wpi=\"" + Namespace.Wpi + "\" xmlns:wne=\"" + Namespace.Wne + "\" xmlns:wps=\"" + Namespace.Wps + "\"" + (ignorable != null ? " mc:Ignorable=\"" + Util.EncodeEscapeCharacters(Util.RemoveXmlns(ignorable, true)) + "\"" : "") + ">";

            for (int i = 0; i < footnotes.Count; i++)
            {
                xml += footnotes[i].ToString();
            }

            xml += "</w:footnotes>";

            return xml;
        }

        public IList<Footnote> Footnotes
        {
            get { return footnotes; }
        }
    }
}
