using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Presentation.Drawing
{
    /// <summary>
    /// Represents a linked OLE object.
    /// </summary>
    public class OleObjectLinked
    {
        private bool updateAutomatic;

        /// <summary>
        /// Initializes a new instance of the <see cref="OleObjectLinked"/> class.
        /// </summary>
        public OleObjectLinked()
        {   
        }

        internal OleObjectLinked(InternalXmlReader reader)
        {   
            Read(reader);
        }

        private void Read(InternalXmlReader reader)
        {
            string name = @"link";

            string auto = reader.XmlReader.GetAttribute("updateAutomatic"); 
            // When the attribute is missing or empty, the value stays false.
            if(auto != null && auto.Length > 0)
            {
                updateAutomatic = Independentsoft.Office.Util.ParseBoolean(auto);
            }

            while (true)
            {   
                // Stops on the closing link tag, or at once on an empty link element. Children are
                // skipped.
                if (reader.XmlReader.LocalName == name && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                reader.XmlReader.Read(); 
            }
        }

        /// <summary>
        /// Creates a deep copy of the OleObjectLinked instance.
        /// </summary>
        /// <returns>Returns newly created OleObjectLinked object.</returns>
        public OleObjectLinked Clone()
        {
            return new OleObjectLinked()
            {
                updateAutomatic = updateAutomatic
            };
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            string renderAttributes = "";
            
            // False is never written, so false and absent both read back as false.
            if (updateAutomatic)
            {
                renderAttributes += " updateAutomatic=\"1\"";
            }

            // Always written as an empty element.
            return "<p:link" + renderAttributes + "/>";
        }

        /// <summary>
        /// Gets or sets a value determines whether or not update object.
        /// </summary>
        public bool UpdateAutomatic
        {
            get
            {
                return updateAutomatic;
            }
            set
            {
                updateAutomatic = value;
            }
        }
    }
}
