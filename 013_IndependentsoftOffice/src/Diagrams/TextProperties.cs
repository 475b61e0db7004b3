/*
 * Holds the 3-D shape settings and the no-text-in-3D value of a diagram's text properties element.
 * Parse walks the reader from the txPr start element to its closing tag. Along the way it takes an
 * a:sp3d child as a Shape3D and the val attribute of a:noTextIn3D as a Unit. ToString writes those
 * two children inside an a:bodyPr wrapper, and IsValid recognizes that wrapper name.
 */
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Diagrams
{
    /// <summary>
    /// CT_TextProperties
    /// </summary>
    public class TextProperties
    {
        /// <summary>
        /// This stays null until it is set or parsed, and ToString writes the noTextIn3D element
        /// only when it is non-null.
        /// </summary>
        private Unit noTextIn3DScene;
        /// <summary>
        /// Null when absent, in which case both Clone and ToString skip it.
        /// </summary>
        private Shape3D shape3D;
        
        /// <summary>
		/// Initializes an empty instance of the <see cref="TextProperties"/> class. 
		/// </summary>
        public TextProperties()
        {

        }

        internal TextProperties(PackagePart b)
        {
            Parse(b);
        }

        /// <summary>
        /// Parsing starts on the txPr element. Unlike the color lists, no attributes of the start
        /// element are read.
        /// </summary>
        private void Parse(PackagePart b)
        {
            string tagName = "txPr";

            while (!(b.xmlReader.LocalName == tagName && b.xmlReader.NamespaceURI == Namespace.Dgm && b.xmlReader.NodeType == System.Xml.XmlNodeType.EndElement))
            {
                // IsStartElement is part of this condition, so an sp3d end tag falls through to
                // the noTextIn3D test, which it does not match.
                if (b.xmlReader.LocalName == "sp3d" && b.xmlReader.NamespaceURI == Namespace.A && b.xmlReader.IsStartElement())
                {
                    shape3D = new Shape3D(b);
                }
                else if (b.xmlReader.LocalName == "noTextIn3D" && b.xmlReader.NamespaceURI == Namespace.A)
                {
                    if (b.xmlReader.IsStartElement())
                    {
                        string booleanString = b.xmlReader.GetAttribute("val");

                        // A missing or empty val leaves any earlier value in place, and a later
                        // noTextIn3D element overwrites an earlier one.
                        if (booleanString != null && booleanString.Length > 0)
                        {
                            noTextIn3DScene = new Unit(booleanString);                            
                        }
                    }
                }

                if (b.xmlReader.LocalName == tagName && b.xmlReader.NamespaceURI == Namespace.Dgm && b.xmlReader.NodeType == System.Xml.XmlNodeType.EndElement)
                {
                    break;
                }

                // A self-closing <dgm:txPr/> has no end tag, so this break is what stops the loop
                // on it.
                if (b.xmlReader.IsEmptyElement && b.xmlReader.NamespaceURI == Namespace.Dgm && b.xmlReader.LocalName == tagName)
                {
                    break;
                }

                b.xmlReader.Read();
            }
        }

        /// <summary>
        /// Deep copies all members of <see cref="TextProperties"/> to a new instance.
        /// </summary>
        public TextProperties Clone()
        {
            TextProperties tp = new TextProperties();

            // The Unit is assigned as is, while shape3D is copied through its own Clone when it is
            // present.
            tp.noTextIn3DScene = noTextIn3DScene;

            if (shape3D != null)
            {
                tp.shape3D = shape3D.Clone();
            }

            return tp;
        }

        /// <summary>
        /// Returns a string that represents the current element.
        /// </summary>
        public override string ToString()
        {
            string xml = "";

            if (shape3D != null)
            {
                xml += shape3D.ToString();
            }

            // This is written after the Shape3D markup, using the string form of the value's EMU
            // conversion.
            if (noTextIn3DScene != null)
            {
                xml += "<a:noTextIn3D val=\"" + noTextIn3DScene.ToEnglishMetricUnit().ToString() + "\" />";
            }

            // Even an empty instance produces <a:bodyPr></a:bodyPr>.
            xml = "<a:bodyPr>" + xml + "</a:bodyPr>";

            return xml;
        }

        internal static bool IsValid(string name)
        {
            // The match is exact and case-sensitive, so any other prefix or spelling returns
            // false.
            if (name == "a:bodyPr")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets or sets information about 3-D shape properties on a specific shape.
        /// </summary>
        public Shape3D Shape3D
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

        /// <summary>
        /// Gets or sets a value indicating the rendering mode of any text in this shape.
        /// </summary>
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
