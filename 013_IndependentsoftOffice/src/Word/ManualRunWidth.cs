using System;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Class ManualRunWidth.
    /// </summary>
    public class ManualRunWidth
    {
        /// <summary>
        /// int.MinValue marks an unset field, and ToString then omits that attribute.
        /// </summary>
        private int id = int.MinValue;
        private int value = int.MinValue;

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        public int ID
        {
            set { id = value; }
            get { return id; }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public int Value
        {
            set { this.value = value; }
            get { return value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ManualRunWidth"/> class.
        /// </summary>
        public ManualRunWidth()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ManualRunWidth"/> class.
        /// </summary>
        /// <param name="value">The value.</param>
        public ManualRunWidth(int value)
        {
            this.value = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ManualRunWidth"/> class.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="id">The id.</param>
        public ManualRunWidth(int value, int id)
        {
            this.id = id;
            this.value = value;
        }

        /// <summary>
        /// Reads w:id and w:val from a w:manualWidth element. Empty attributes stay unset.
        /// </summary>
        internal ManualRunWidth(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string idString = reader.XmlReader.GetAttribute("id", Namespace.W);
            string valueString = reader.XmlReader.GetAttribute("val", Namespace.W);
            
            if(idString != null && idString.Length > 0)
            {
                // Int32.Parse throws on non-numeric or out-of-range text.
                id = Int32.Parse(idString);
            }

            if(valueString != null && valueString.Length > 0)
            {
                value = Int32.Parse(valueString);
            }

            // Consumes through the end of w:manualWidth so the caller continues after it.
            while(reader.XmlReader.LocalName != "manualWidth" || reader.XmlReader.NamespaceURI != Namespace.W || (reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement && !reader.XmlReader.IsEmptyElement))
            {
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a deep copy of this object.
        /// </summary>
        /// <returns>deep copy of this object</returns>
        public ManualRunWidth Clone()
        {
            ManualRunWidth copy = new ManualRunWidth();
            
            copy.id = id;
            copy.value = value;

            return copy;
        }
        
        /// <summary>
        /// Returns XML string that represents this object.
        /// </summary>
        /// <returns>XML string that represents this object</returns>
        public override string ToString()
        {
            string xml = "";

            // Any value above int.MinValue is written, including negatives such as -5.
            if(id > int.MinValue)
            {
                xml += " w:id=\"" + id.ToString() + "\"";
            }

            if(value > int.MinValue)
            {
                xml += " w:val=\"" + value.ToString() + "\"";
            }

            // With both fields unset, the output is "<w:manualWidth />".
            return "<w:manualWidth" + xml + " />";
        }
    }
}
