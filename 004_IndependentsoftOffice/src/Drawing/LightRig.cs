using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Defines how a shape is lit, that is, how the scene in which the shape resides is illuminated. 
    /// The primary component of this concept is that of the lighting rig which details how the entire scene 
    /// is illuminated. 
    /// </summary>
    public class LightRig
    {
        private Rotation rotation;
        /// <summary>
        /// None means the attribute was absent; ToString omits it.
        /// </summary>
        private LightRigDirection direction = LightRigDirection.None;
        private LightRigType type = LightRigType.None;

        /// <summary>
        /// Creates a new LightRig instance
        /// </summary>
        public LightRig()
        { 
        }

        /// <summary>
        /// The reader must be on the lightRig start element so that dir and rig can be read before
        /// any advance.
        /// </summary>
        internal LightRig(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "lightRig";

            string attrDir = reader.XmlReader.GetAttribute("dir");
            string attrRig = reader.XmlReader.GetAttribute("rig");

            if ((attrDir != null) && (attrDir.Length > 0))
            {
                direction = DrawingEnumUtil.ParseLightRigDirection(attrDir);
            }

            if ((attrRig != null) && (attrRig.Length > 0))
            {
                type = DrawingEnumUtil.ParseLightRigType(attrRig);
            }

            // Only rot is taken up; any other child is skipped until the lightRig end tag.
            while (true)
            {
                if (reader.XmlReader.LocalName == "rot" && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace && reader.XmlReader.IsStartElement())
                {
                    rotation = new Rotation(reader);
                }

                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a copy of this LightRig
        /// </summary>
        /// <returns>A copy of this LightRig</returns>
        public LightRig Clone()
        {
            // The rotation is cloned, so the copy does not share it.
            LightRig clone = new LightRig();

            if (rotation != null)
            {
                clone.rotation = rotation.Clone();
            }

            clone.direction = direction;
            clone.type = type;

            return clone;
        }

        /// <summary>
        /// Writes rig before dir, always with an explicit closing tag, even when no rotation is
        /// set.
        /// </summary>
        public override string ToString()
        {
            string rig = "";
            string dir = "";

            if (type != LightRigType.None)
            {
                rig = " rig=\"" + DrawingEnumUtil.ParseLightRigType(type) + "\"";
            }

            if (direction != LightRigDirection.None)
            {
                dir = " dir=\"" + DrawingEnumUtil.ParseLightRigDirection(direction) + "\"";
            }

            string retval = "<a:lightRig" + rig + dir + ">";

            if (rotation != null)
            {
                retval += rotation.ToString();
            }

            retval += "</a:lightRig>";

            return retval;
        }

        /// <summary>
        /// Gets or sets rotation
        /// </summary>
        public Rotation Rotation
        {
            get
            {
                return rotation;
            }
            set
            {
                rotation = value;
            }
        }

        /// <summary>
        /// Gets or sets direction of the light
        /// </summary>
        public LightRigDirection Direction
        {
            get
            {
                return direction;
            }
            set
            {
                direction = value;
            }
        }

        /// <summary>
        /// Gets or sets type of the light rig
        /// </summary>
        public LightRigType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

    }
}
