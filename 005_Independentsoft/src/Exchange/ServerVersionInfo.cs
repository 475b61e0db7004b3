/*
 * Captures the server's version numbers from the attributes of the current XML element and then
 * advances the reader past the matching ServerInfo element. Attributes are read first because the
 * reader must still be on the start element for GetAttribute to see them; the loop that follows
 * only moves the reader. Missing or empty numeric attributes leave the corresponding value at 0.
 * Instances are read-only once built.
 */
using System;
using System.Xml;


namespace Independentsoft.Exchange
{
    public class ServerVersionInfo
    {
        private int    majorVersion       = 0;
        private int    minorVersion       = 0;
        private int    majorBuildNumber   = 0;
        private int    minorBuildNumber   = 0;
        private string version;

        internal ServerVersionInfo()
        {

        }

        internal ServerVersionInfo(int majorVersion, int minorVersion, int majorBuildNumber, int minorBuildNumber, string version)
        {
            this.majorVersion     = majorVersion;
            this.minorVersion     = minorVersion;
            this.majorBuildNumber = majorBuildNumber;
            this.minorBuildNumber = minorBuildNumber;
            this.version          = version;
        }

        /// <summary>
        /// The reader must be positioned on the ServerInfo start element when this is called.
        /// </summary>
        internal ServerVersionInfo(XmlTextReader reader)
        {
            ParseXml(reader);
        }

        private void ParseXml(XmlTextReader reader)
        {
            // Version is kept as the raw string, so it is null when the attribute is absent.
            version          = reader.GetAttribute("Version");
            string attrMajor = reader.GetAttribute("MajorVersion");
            string attrMinor = reader.GetAttribute("MinorVersion");
            string attrBuild = reader.GetAttribute("MajorBuildNumber");
            string attrMinor2 = reader.GetAttribute("MinorBuildNumber");

            if (attrMajor != null && attrMajor.Length > 0)
            {
                // int.Parse throws on non-numeric attribute text, leaving the object partly
                // filled.
                majorVersion = int.Parse(attrMajor);
            }

            if (attrMinor != null && attrMinor.Length > 0)
            {
                minorVersion = int.Parse(attrMinor);
            }

            if (attrBuild != null && attrBuild.Length > 0)
            {
                majorBuildNumber = int.Parse(attrBuild);
            }

            if (attrMinor2 != null && attrMinor2.Length > 0)
            {
                minorBuildNumber = int.Parse(attrMinor2);
            }

            while (true)
            {
                // A self-closing ServerInfo exits on the first pass; otherwise the reader advances
                // until the ServerInfo end tag, discarding any child content.
                if (reader.LocalName == "ServerInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    if (reader.IsEmptyElement)
                    {
                        break;
                    }
                    else if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                }
             
                // Advancing here moves the reader forward so the caller resumes after the
                // ServerInfo element.
                reader.Read();
            } 
        }

        public int MajorVersion
        {
            get{ return majorVersion; }
        }

        public int MinorVersion
        {
            get{ return minorVersion; }
        }

        public int MajorBuildNumber
        {
            get{ return majorBuildNumber; }
        }

        public int MinorBuildNumber
        {
            get{ return minorBuildNumber; }
        }

        public string Version
        {
            get{ return version; }
        }
    }
}
