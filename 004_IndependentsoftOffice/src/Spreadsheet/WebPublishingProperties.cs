/*
 * Holds workbook-level web publishing options that are read from and written to the webPublishing
 * element. Parse copies each attribute into a field, converting flags with
 * SpreadsheetEnumUtil.ParseBoolean and the screen size with ParseScreenSize. ToString writes only
 * options that differ from their defaults, and IsEmpty tests a ToString result against the output
 * of an all-default instance.
 */
namespace Independentsoft.Office.Spreadsheet
{
    public class WebPublishingProperties
    {
        private bool allowPng;
        private bool useCss;
        private bool enableLongFileNames;
        private bool thicket;
        private bool vml;
        /// <summary>
        /// codePage and dpi use -1 for unset, so 0 counts as a real value and is written.
        /// </summary>
        private int codePage = -1;
        private int dpi = -1;
        /// <summary>
        /// ScreenSize.None means no targetScreenSize attribute is written.
        /// </summary>
        private Independentsoft.Office.Spreadsheet.ScreenSize screenSize = Independentsoft.Office.Spreadsheet.ScreenSize.None;

        public WebPublishingProperties()
        {
        }

        internal WebPublishingProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "webPublishing";

            // Some attribute names differ from the property names: css feeds UseCss, longFileNames
            // feeds EnableLongFileNames, and targetScreenSize feeds ScreenSize.
            string tmpAllowPng = reader.XmlReader.GetAttribute("allowPng");
            string tmpCodePage = reader.XmlReader.GetAttribute("codePage");
            string tmpUseCss = reader.XmlReader.GetAttribute("css");
            string tmpDpi = reader.XmlReader.GetAttribute("dpi");
            string tmpEnableLongFileNames = reader.XmlReader.GetAttribute("longFileNames");
            string tmpScreenSize = reader.XmlReader.GetAttribute("targetScreenSize");
            string tmpThicket = reader.XmlReader.GetAttribute("thicket");
            string tmpVml = reader.XmlReader.GetAttribute("vml");

            // A missing or empty boolean attribute leaves its field false.
            if (tmpAllowPng != null && tmpAllowPng.Length > 0)
            {
                allowPng = Independentsoft.Office.Spreadsheet.SpreadsheetEnumUtil.ParseBoolean(tmpAllowPng);
            }

            if (tmpCodePage != null && tmpCodePage.Length > 0)
            {
                // int.Parse throws FormatException or OverflowException on text that is not a
                // 32-bit integer; the same holds for dpi below.
                codePage = int.Parse(tmpCodePage);
            }

            if (tmpUseCss != null && tmpUseCss.Length > 0)
            {
                useCss = Independentsoft.Office.Spreadsheet.SpreadsheetEnumUtil.ParseBoolean(tmpUseCss);
            }

            if (tmpDpi != null && tmpDpi.Length > 0)
            {
                dpi = int.Parse(tmpDpi);
            }

            if (tmpEnableLongFileNames != null && tmpEnableLongFileNames.Length > 0)
            {
                enableLongFileNames = Independentsoft.Office.Spreadsheet.SpreadsheetEnumUtil.ParseBoolean(tmpEnableLongFileNames);
            }

            if (tmpScreenSize != null && tmpScreenSize.Length > 0)
            {
                screenSize = Independentsoft.Office.Spreadsheet.SpreadsheetEnumUtil.ParseScreenSize(tmpScreenSize);
            }

            if (tmpThicket != null && tmpThicket.Length > 0)
            {
                thicket = Independentsoft.Office.Spreadsheet.SpreadsheetEnumUtil.ParseBoolean(tmpThicket);
            }

            if (tmpVml != null && tmpVml.Length > 0)
            {
                vml = Independentsoft.Office.Spreadsheet.SpreadsheetEnumUtil.ParseBoolean(tmpVml);
            }

            // Any children are skipped until the closing webPublishing tag, or the loop ends at
            // once for an empty element.
            while (true)
            {
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public bool AllowPng
        {
            get { return allowPng; }
            set { this.allowPng = value; }
        }

        public int CodePage
        {
            get { return codePage; }
            set { this.codePage = value; }
        }

        public bool UseCss
        {
            get { return useCss; }
            set { this.useCss = value; }
        }

        public int Dpi
        {
            get { return dpi; }
            set { this.dpi = value; }
        }

        public bool EnableLongFileNames
        {
            get { return enableLongFileNames; }
            set { this.enableLongFileNames = value; }
        }

        public Independentsoft.Office.Spreadsheet.ScreenSize ScreenSize
        {
            get { return screenSize; }
            set { this.screenSize = value; }
        }

        public bool Thicket
        {
            get { return thicket; }
            set { this.thicket = value; }
        }

        public bool Vml
        {
            get { return vml; }
            set { this.vml = value; }
        }

        public Independentsoft.Office.Spreadsheet.WebPublishingProperties Clone()
        {
            return new WebPublishingProperties()
            {
                allowPng = this.allowPng,
                codePage = this.codePage,
                useCss = this.useCss,
                dpi = this.dpi,
                enableLongFileNames = this.enableLongFileNames,
                screenSize = this.screenSize,
                thicket = this.thicket,
                vml = this.vml
            };
        }

        public override string ToString()
        {
            string tmpStr = "";

            // Example: Dpi 96 and Vml true give <webPublishing dpi="96" vml="1"/>, while a new
            // instance gives <webPublishing/>.
            if (allowPng)
            {
                tmpStr += " allowPng=\"1\"";
            }

            if (codePage > -1)
            {
                tmpStr += " codePage=\"" + codePage.ToString() + "\"";
            }

            if (useCss)
            {
                tmpStr += " css=\"1\"";
            }

            if (dpi > -1)
            {
                tmpStr += " dpi=\"" + dpi.ToString() + "\"";
            }

            if (enableLongFileNames)
            {
                tmpStr += " longFileNames=\"1\"";
            }

            if (screenSize != Independentsoft.Office.Spreadsheet.ScreenSize.None)
            {
                tmpStr += " targetScreenSize=\"" + Independentsoft.Office.Spreadsheet.SpreadsheetEnumUtil.ParseScreenSize(screenSize) + "\"";
            }

            if (thicket)
            {
                tmpStr += " thicket=\"1\"";
            }

            if (vml)
            {
                tmpStr += " vml=\"1\"";
            }

            return "<webPublishing" + tmpStr + "/>";
        }

        /// <summary>
        /// An exact string comparison with the output of an all-default instance. Any attribute,
        /// even codePage="0", makes the value non-empty, and null returns false.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<webPublishing/>")
            {
                return true;
            }

            return false;
        }
    }
}
