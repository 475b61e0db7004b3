/*
 * Holds a DrawingML lightRig element, made of a rig type, a direction and an optional rotation
 * child. The internal constructor reads it from XML, and ToString writes it back. Parse takes the
 * dir and rig attributes from the current element. It then reads forward, handing each rotation
 * start element to the Rotation constructor, until it reaches the end of lightRig. Clone and the
 * properties work on the same three fields.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// 3D lighting process for scene.
    /// </summary>
    public class LightRig
    {
        private Rotation rotation = null;
        /// <summary>
        /// None marks an attribute that was absent or never set, and ToString leaves out any
        /// attribute still at None.
        /// </summary>
        private LightRigDirection direction = LightRigDirection.None;
        private LightRigType type = LightRigType.None;

        public LightRig()
        {
        }

        internal LightRig(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string dir = reader.Reader.GetAttribute("dir");

            // An absent or empty dir attribute keeps the None default and is never passed to the
            // conversion.
            if (dir != null && dir.Length > 0)
            {
                direction = Conversions.ToLightRigDirection(dir);
            }

            string rig = reader.Reader.GetAttribute("rig");

            if (rig != null && rig.Length > 0)
            {
                type = Conversions.ToLightRigType(rig);
            }

            while (!reader.Reader.EOF)
            {
                // If more than one rotation element appears, each replaces the previous one, so
                // only the last is kept.
                if (reader.Reader.IsStartElement("rotation", "http://schemas.openxmlformats.org/drawingml/2006/main"))
                {
                    rotation = new Rotation(reader);
                }

                // Stops on the closing lightRig tag, or on lightRig itself when it is an empty
                // element, so the loop never reads past this element.
                if (reader.Reader.LocalName == "lightRig" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }

                reader.Reader.Read();
            }
        }

        /// <summary>
        /// Copies current object (Deep Copy).
        /// </summary>
        /// <returns>New LightRig object.</returns>
        public LightRig Clone()
        {
            LightRig lightRig = new LightRig();

            if (rotation != null)
            {
                // The rotation is copied through its own Clone, while the two enum fields are
                // plain values.
                lightRig.rotation = rotation.Clone();
            }

            lightRig.direction = direction;
            lightRig.type = type;

            return lightRig;
        }

        public override string ToString()
        {
            string attributes = "";

            // Attributes are written in the order rig then dir, and only those not at None.
            if (type != LightRigType.None)
            {
                attributes = attributes + " rig=\"" + Conversions.ToString(type) + "\"";
            }

            if (direction != LightRigDirection.None)
            {
                attributes = attributes + " dir=\"" + Conversions.ToString(direction) + "\"";
            }

            // The element always gets an explicit closing tag, even with no rotation, giving for
            // example <a:lightRig rig="..."></a:lightRig>.
            string s = "<a:lightRig" + attributes + ">";

            if (rotation != null)
            {
                s += rotation.ToString();
            }

            s += "</a:lightRig>";

            return s;
        }

        public Rotation Rotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        public LightRigDirection Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        public LightRigType Type
        {
            get { return type; }
            set { type = value; }
        }
    }
}
