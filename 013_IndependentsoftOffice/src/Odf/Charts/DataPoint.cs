using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Charts
{
    /// <summary>
    /// Defines a data point.
    /// </summary>
    public class DataPoint : IContentElement
    {    
        private string style;        
        private IContentElement parent;
        /// <summary>
        /// -1 means the chart:repeated attribute is absent. ToString writes the attribute only for
        /// values of 0 or more.
        /// </summary>
        private int repeated = -1;

        /// <summary>
        /// Initializes a new instance of the DataPoint class.
        /// </summary>
        public DataPoint()
        {
        }

        internal DataPoint(OdfReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// The attributes are read while the reader is still on the data-point start tag. The loop
        /// then skips any content until the element closes or is found to be empty, leaving the
        /// reader on that node.
        /// </summary>
        private void Parse(OdfReader reader)
        {                    
            style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");

            string repeatedAttribute = reader.XmlReader.GetAttribute("repeated", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");

            if (repeatedAttribute != null && repeatedAttribute.Length > 0)
            {
                // A present chart:repeated replaces the -1 default. For example, "3" gives 3 and
                // is written back as chart:repeated="3".
                repeated = Internal.OdfUtils.ParseInt(repeatedAttribute);
            }

            while (true)
            {
                if (reader.XmlReader.LocalName == "data-point" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:chart:1.0")
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }
                
                reader.XmlReader.Read();
            }

        }

        /// <summary>
        /// Gets the content elements (children).
        /// </summary>
        /// <returns>A list of the child content elements.</returns>
        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Gets the parent content element.
        /// </summary>
        /// <returns>The parent content element or <c>null</c> if it doesn't exist.</returns>
        public IContentElement GetParent()
        {
            return parent;
        }

        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Clone an element.
        /// </summary>
        /// <returns>The cloned element.</returns>
        public DataPoint Clone()
        {
            // The parent link is not copied, so the clone starts detached.
            DataPoint clone = new DataPoint();
            clone.repeated = repeated;
            clone.style = style;            

            return clone;
        }

        public override string ToString()
        {
            string attributes = "";
            
            if (style != null)
            {
                attributes = attributes + " chart:style-name=\"" + Independentsoft.Office.Odf.Internal.OdfUtils.EncodeString(style) + "\"";
            }

            if (repeated > -1)
                attributes = attributes + " chart:repeated=\"" + repeated.ToString() + "\"";            

            return "<chart:data-point" + attributes + "/>";
        }

        /// <summary>
        /// Gets or sets the repeated number of datapoints.
        /// </summary>
        public int Repeated
        {
            get { return repeated; }
            set { repeated = value; }
        }

        /// <summary>
        /// Gets or sets the style of the datapoint.
        /// </summary>
        public string Style
        {
            get { return style; }
            set { style = value; }
        }        
    }
}
