/*
 * Holds a presentation media reference: the download and containsAudio flags plus an optional
 * placeholder and WAV audio child. The reader constructor first takes the flags from the p:media
 * start tag, then walks the children until the matching end. Clone copies the flags and
 * deep-copies the children, and ToString writes them back as p:media markup.
 */
using System.Xml;

using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Presentation.Drawing
{
    internal class MediaReference
    {
        private Placeholder placeholder;
        private bool download;
        private bool containsAudio;
        private WavAudioFile wavAudioFile;

        internal MediaReference()
        {
        }

        /// <summary>
        /// The reader must be on the p:media start tag, since ParseStartElement reads its
        /// attributes before the loop advances.
        /// </summary>
        internal MediaReference(InternalXmlReader reader)
        {
            ParseStartElement(reader);

            while (true)
            {
                // Placeholder is matched in the presentation namespace and the audio file in the
                // drawing namespace. A repeated child replaces the earlier one.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ph" && reader.XmlReader.NamespaceURI == Namespace.P)
                {
                    placeholder = new Placeholder(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "wavAudioFile" && reader.XmlReader.NamespaceURI == Namespace.A)
                {
                    wavAudioFile = new WavAudioFile(reader);
                }

                // An empty `<p:media/>` ends the loop on the first pass, and both children stay
                // null.
                if (reader.XmlReader.LocalName == "media" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        internal MediaReference Clone()
        {
            // The placeholder and audio file are copied through their own Clone. The two flags are
            // copied by value.
            MediaReference result = new MediaReference();

            if (placeholder != null)
            {
                result.placeholder = placeholder.Clone();
            }
            if (wavAudioFile != null)
            {
                result.wavAudioFile = wavAudioFile.Clone();
            }
            result.containsAudio = containsAudio;
            result.download = download;

            return result;
        }

        private void ParseStartElement(InternalXmlReader reader)
        {
            string attributeValue = reader.XmlReader.GetAttribute("download");

            // An absent or empty attribute leaves the flag at its default of false.
            if (attributeValue != null && attributeValue.Length > 0)
            {
                download = Independentsoft.Office.Util.ParseBoolean(attributeValue);
            }

            attributeValue = reader.XmlReader.GetAttribute("containsAudio");

            if (attributeValue != null && attributeValue.Length > 0)
            {
                containsAudio = Independentsoft.Office.Util.ParseBoolean(attributeValue);
            }
        }

        public override string ToString()
        {
            string attributes = "";

            // Only true flags are written, because false is the default that the parser assumes
            // when the attribute is missing.
            if (containsAudio)
            {
                attributes += " containsAudio =" + "\"" + Independentsoft.Office.Drawing.StringHelper.ConvertToString(containsAudio) + "\"";
            }
            if (download)
            {
                attributes += " download =" + "\"" + Independentsoft.Office.Drawing.StringHelper.ConvertToString(download) + "\"";
            }

            string value = "<p:media" + attributes + ">";

            if (placeholder != null)
            {
                value += placeholder.ToString();
            }
            if (wavAudioFile != null)
            {
                value += wavAudioFile.ToString();
            }

            value += "</p:media>";

            return value;
        }

        internal static bool IsValidElement(string localName)
        {
            return localName == "media";
        }

        internal Placeholder Placeholder
        {
            get { return placeholder; }
            set { placeholder = value; }
        }

        internal WavAudioFile WavAudioFile
        {
            get { return wavAudioFile; }
            set { wavAudioFile = value; }
        }

        internal bool ContainsAudio
        {
            get { return containsAudio; }
            set { containsAudio = value; }
        }

        internal bool Download
        {
            get { return download; }
            set { download = value; }
        }
    }
}
