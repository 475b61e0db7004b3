using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{    
    /// <summary>
    /// Represents the web properties of a workbook.
    /// </summary>
    public class WebPublishingProperties
    {
        /// <summary>
        /// Shared by the read loop and by ToString; IsWebPublishingProperties compares against its
        /// own literal, so renaming means changing both.
        /// </summary>
        private const string XmlName = "webPr";

        private bool allowPng = false;
        /// <summary>
        /// codePage and dpi use -1 as unset; ToString omits them unless they are above -1, so 0 is
        /// still written.
        /// </summary>
        private int codePage = -1;
        private bool useCss = false;
        private int dpi = -1;
        private bool enableLongFileNames = false;
        private ScreenSize screenSize = ScreenSize.None;
        private bool thicket = false;
        private bool vml = false;

        /// <summary>
        /// Initializes a new instance of the WebPublishingProperties class.
        /// </summary>
        public WebPublishingProperties()
        {
        }

        /// <summary>
        /// Must be called with the reader on the webPr start tag, since every attribute is read
        /// from the current node first.
        /// </summary>
        internal WebPublishingProperties(XmlReader reader)
        {
            string allowPngText = reader.GetAttribute("allowPng");
            string codePageText = reader.GetAttribute("codePage");
            // The XML attribute is named css, while the property is UseCss.
            string useCSSTest = reader.GetAttribute("css");
            string dpiText = reader.GetAttribute("dpi");
            // The XML attribute is longFileNames, while the property is EnableLongFileNames.
            string enableLongFileNamesText = reader.GetAttribute("longFileNames");
            string screenSizeText = reader.GetAttribute("screenSize");
            string thicketText = reader.GetAttribute("thicket");
            string vmlText = reader.GetAttribute("vml");

            if (allowPngText != null)
            {
                if (allowPngText.Length > 0)
                {
                    allowPng = ParseUtil.StringToBool(allowPngText);
                }
            }

            if (codePageText != null)
            {
                if (codePageText.Length > 0)
                {
                    // int.Parse throws on non-numeric or out-of-range text, and nothing catches it
                    // here.
                    codePage = int.Parse(codePageText);
                }
            }

            if (useCSSTest != null)
            {
                if (useCSSTest.Length > 0)
                {
                    useCss = ParseUtil.StringToBool(useCSSTest);
                }
            }

            if (dpiText != null)
            {
                if (dpiText.Length > 0)
                {
                    dpi = int.Parse(dpiText);
                }
            }

            if (enableLongFileNamesText != null)
            {
                if (enableLongFileNamesText.Length > 0)
                {
                    enableLongFileNames = ParseUtil.StringToBool(enableLongFileNamesText);
                }
            }

            if (screenSizeText != null)
            {
                if (screenSizeText.Length > 0)
                {
                    // An empty screenSize keeps ScreenSize.None, which is never written back.
                    screenSize = ParseUtil.StringToScreenSize(screenSizeText);
                }
            }

            if (thicketText != null)
            {
                if (thicketText.Length > 0)
                {
                    thicket = ParseUtil.StringToBool(thicketText);
                }
            }

            if (vmlText != null)
            {
                if (vmlText.Length > 0)
                {
                    vml = ParseUtil.StringToBool(vmlText);
                }
            }

            // Advances to the end of webPr, either its end tag or the self-closing start node, so
            // the caller continues after this element; children are skipped.
            while (true)
            {
                if ((reader.LocalName == XmlName)
                    && (reader.NamespaceURI == Namespace.Spreadsheet))
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    if (reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                // At end of input Read returns false and the position does not change, so input
                // without a matching node keeps this loop running.
                reader.Read();
                
            }
             

        }

        /// <summary>
        /// Returns a copy of this object.
        /// </summary>
        /// <returns>A copy of this object.</returns>
        public WebPublishingProperties Clone()
        {
            WebPublishingProperties webPublishingProperties = new WebPublishingProperties();
            webPublishingProperties.allowPng = allowPng;
            webPublishingProperties.codePage = codePage;
            webPublishingProperties.useCss = useCss;
            webPublishingProperties.dpi = dpi;
            webPublishingProperties.enableLongFileNames = enableLongFileNames;
            webPublishingProperties.screenSize = screenSize;
            webPublishingProperties.thicket = thicket;
            webPublishingProperties.vml = vml;

            return webPublishingProperties;
        }

        /// <summary>
        /// Gets or sets whether to allow PNG as an image format.
        /// </summary>
        public bool AllowPng
        {
            get
            {
                return allowPng;
            }
            set
            {
                allowPng = value;
            }
        }

        /// <summary>
        /// Gets or sets the code page of this WebPublishingProperties object.
        /// </summary>
        public int CodePage
        {
            get
            {
                return codePage;
            }
            set
            {
                codePage = value;
            }
        }

        /// <summary>
        /// Gets or sets whether to use CSS when rendering HTML.
        /// </summary>
        public bool UseCss
        {
            get
            {
                return useCss;
            }
            set
            {
                useCss = value;
            }
        }

        /// <summary>
        /// Gets or sets the intended dpi for the pixels of an image.
        /// </summary>
        public int Dpi
        {
            get
            {
                return dpi;
            }
            set
            {
                dpi = value;
            }
        }

        /// <summary>
        /// Gets or sets whether to allow long file names or if filenames are required to be in the 8.3 DOS short file format, which only allows for an eight-character name plus an extension.
        /// </summary>
        public bool EnableLongFileNames
        {
            get
            {
                return enableLongFileNames;
            }
            set
            {
                enableLongFileNames = value;
            }
        }

        /// <summary>
        /// Gets or sets the numeric values for the screen resolution.
        /// </summary>
        public ScreenSize ScreenSize
        {
            get
            {
                return screenSize;
            }
            set
            {
                screenSize = value;
            }
        }

        /// <summary>
        /// Gets or sets whether to aggregate the additional files (metafiles, images, css, etc) into an MHTML document after publishing.
        /// </summary>
        public bool Thicket
        {
            get
            {
                return thicket;
            }
            set
            {
                thicket = value;
            }
        }

        /// <summary>
        /// Gets or sets whether to use VML instead of PNG, GIF, or JPEG.
        /// </summary>
        public bool Vml
        {
            get
            {
                return vml;
            }
            set
            {
                vml = value;
            }
        }

        /// <summary>
        /// Returns a string that represents the current WebPublishingProperties.
        /// </summary>
        /// <returns>A string that represents the current WebPublishingProperties.</returns>
        public override string ToString()
        {
            string xmlString = "";

            if (allowPng)
            {
                xmlString += " allowPng=\"" + ParseUtil.BoolToString(allowPng) + "\"";
            }

            if (codePage > -1)
            {
                xmlString += " codePage=\"" + codePage.ToString() + "\"";
            }

            if (useCss)
            {
                xmlString += " css=\"" + ParseUtil.BoolToString(useCss) + "\"";
            }

            if (dpi > -1)
            {
                xmlString += " dpi=\"" + dpi.ToString() + "\"";
            }

            if (enableLongFileNames)
            {
                xmlString += " longFileNames=\"" + ParseUtil.BoolToString(enableLongFileNames) + "\"";
            }

            // None means no screen size is set and no attribute is written.
            if (screenSize != ScreenSize.None)
            {
                xmlString += " screenSize=\"" + ParseUtil.ScreenSizeToString(screenSize) + "\"";
            }

            if (thicket)
            {
                xmlString += " thicket=\"" + ParseUtil.BoolToString(thicket) + "\"";
            }

            if (vml)
            {
                xmlString += " vml=\"" + ParseUtil.BoolToString(vml) + "\"";
            }

            return "<" + XmlName + xmlString + " xmlns=\"" + Namespace.Spreadsheet + "\" />";
        }

        /// <summary>
        /// Tests the local name only; the caller must check the namespace itself.
        /// </summary>
        internal static bool IsWebPublishingProperties(string name)
        {
            if (name == "webPr")
            {
                return true;
            }
            return false;
        }
    }
}
