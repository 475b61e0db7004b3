using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Presentation.Drawing
{
    /// <summary>
    /// Content of p:nvPr: the photo and user-drawn flags, the placeholder and the audio file of a
    /// shape.
    /// </summary>
    internal class ApplicationNonVisualDrawingProperties
    {
        private bool isPhoto;
        private bool isUserDrawn;
        private Placeholder placeholder;
        private WavAudioFile wavAudioFile;

        internal ApplicationNonVisualDrawingProperties()
        {
        }

        internal ApplicationNonVisualDrawingProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string photoString = reader.XmlReader.GetAttribute("isPhoto");
            string userDrawnString = reader.XmlReader.GetAttribute("userDrawn");

            if (photoString != null && photoString.Length > 0)
            {
                isPhoto = Util.ParseBoolean(photoString);
            }

            if (userDrawnString != null && userDrawnString.Length > 0)
            {
                isUserDrawn = Util.ParseBoolean(userDrawnString);
            }

            while (true)
            {
                if (reader.XmlReader.LocalName == "ph" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                {
                    placeholder = new Placeholder(reader);
                }
                else if (reader.XmlReader.LocalName == "wavAudioFile" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    wavAudioFile = new WavAudioFile(reader);
                }

                if (reader.XmlReader.LocalName == "nvPr" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        internal ApplicationNonVisualDrawingProperties Clone()
        {
            ApplicationNonVisualDrawingProperties properties = new ApplicationNonVisualDrawingProperties();
            properties.isPhoto = isPhoto;
            properties.isUserDrawn = isUserDrawn;

            if (placeholder != null)
            {
                properties.placeholder = placeholder.Clone();
            }

            if (wavAudioFile != null)
            {
                properties.wavAudioFile = wavAudioFile.Clone();
            }

            return properties;
        }

        public override string ToString()
        {
            string xml = "<p:nvPr";

            if (isPhoto)
            {
                xml += " isPhoto=\"1\"";
            }

            if (isUserDrawn)
            {
                xml += " userDrawn=\"1\"";
            }

            xml += ">";

            if (placeholder != null)
            {
                xml += placeholder.ToString();
            }

            if (wavAudioFile != null)
            {
                xml += wavAudioFile.ToString();
            }

            xml += "</p:nvPr>";

            return xml;
        }

        internal bool IsPhoto
        {
            get { return isPhoto; }
            set { isPhoto = value; }
        }

        internal bool IsUserDrawn
        {
            get { return isUserDrawn; }
            set { isUserDrawn = value; }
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
    }
}
