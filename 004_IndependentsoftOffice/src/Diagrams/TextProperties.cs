/*
 * Holds the text settings found in a diagram txPr element: a DrawingML 3D shape and a flat-text
 * depth read from the z attribute of flatTx. Parse fills both fields, Clone copies them, and
 * ToString writes sp3d and then flatTx, with the depth converted to English Metric Units. IsEmpty
 * recognizes the output that ToString produces when neither field is set.
 */
using Independentsoft.Office.Drawing;
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
    public class TextProperties
	{
        private Unit noTextIn3DScene;
        /// <summary>
        /// Fully qualified because an unqualified Shape3D inside this namespace names the Diagrams
        /// type that StyleLabel uses, not this DrawingML one.
        /// </summary>
        private Independentsoft.Office.Drawing.Shape3D shape3D;
        
        public TextProperties()
        {

        }

        internal TextProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endTag = "txPr";

            while (true)
            {
                if (reader.XmlReader.LocalName == "sp3d" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    shape3D = new Independentsoft.Office.Drawing.Shape3D(reader);
                }
                else if (reader.XmlReader.LocalName == "flatTx" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // Only the z attribute is kept. A flatTx with no z or an empty z leaves the
                    // depth null, so ToString then writes no flatTx at all.
                    string z = reader.XmlReader.GetAttribute("z");     

                    if (z != null && z.Length > 0)
                    {
                        noTextIn3DScene = new Unit(z); 
                    }                       
                }

                if (reader.XmlReader.LocalName == endTag && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public TextProperties Clone()
        {
            TextProperties textProperties = new TextProperties();

            // Assigned directly, without a Clone call.
            textProperties.noTextIn3DScene = noTextIn3DScene;

            if (shape3D != null)
            {
                textProperties.shape3D = shape3D.Clone();
            }

            return textProperties;
        }

        public override string ToString()
        {
            string xml = "<dgm:txPr>";

            if (shape3D != null)
            {
                xml += shape3D.ToString();
            }

            if (noTextIn3DScene != null)
            {
                // The depth is always written in EMUs through ToEnglishMetricUnit, whatever form
                // the source value took.
                xml = xml + "<a:flatTx z=\"" + noTextIn3DScene.ToEnglishMetricUnit().ToString() + "\"/>";
            }

            xml += "</dgm:txPr>";

            return xml;
        }

        /// <summary>
        /// True only for the exact text ToString returns when both fields are null; any content or
        /// whitespace makes it false.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<dgm:txPr></dgm:txPr>")
            {
                return true;
            }

            return false;
        }

        public Independentsoft.Office.Drawing.Shape3D Shape3D 
        {
            get 
            {
                return shape3D;
            }
            set 
            {
                shape3D = value;
            }
        }

        public Unit NoTextIn3DScene 
        {
            get 
            {
                return noTextIn3DScene;
            }
            set 
            {
                noTextIn3DScene = value;
            }
        }
	}
}
