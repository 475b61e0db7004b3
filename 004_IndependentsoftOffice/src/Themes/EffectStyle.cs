/*
 * Reads, copies and writes a DrawingML effectStyle element, which holds up to four optional
 * children: effectLst, effectDag, scene3d and sp3d. The internal constructor hands the reader,
 * sitting on the effectStyle start tag, to Parse. Parse dispatches each recognised child start tag
 * to its class's reader constructor until it reaches the effectStyle end tag. Clone deep-copies
 * each non-null child, and ToString wraps their XML in a:effectStyle tags.
 */
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Themes
{
    public class EffectStyle
    { 
        /// <summary>
        /// Each child stays null until it is parsed or assigned; null children are skipped in Clone
        /// and ToString.
        /// </summary>
        private EffectDag effectDag;
        private EffectList effectList;
        private Scene3D scene3D;
        private Shape3D shape3D;

        public EffectStyle()
        {
        }

        internal EffectStyle(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endTagName = "effectStyle";

            // Ends on the DrawingML effectStyle end tag, or at once if the effectStyle tag is
            // self-closing. Unrecognised nodes are passed over by the Read at the bottom, and a
            // repeated child replaces the earlier one.
            while (!(reader.XmlReader.LocalName == endTagName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                if (reader.XmlReader.LocalName == "effectDag" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    effectDag = new EffectDag(reader);
                }
                else if (reader.XmlReader.LocalName == "effectLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    effectList = new EffectList(reader);
                }
                else if (reader.XmlReader.LocalName == "scene3d" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    scene3D = new Scene3D(reader);
                }
                else if (reader.XmlReader.LocalName == "sp3d" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    shape3D = new Shape3D(reader);
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Each non-null child is cloned through its own Clone, so the copy shares no child objects
        /// with the original.
        /// </summary>
        public EffectStyle Clone()
        {
            EffectStyle effectStyle = new EffectStyle();            

            if (this.effectDag != null)
            {
                effectStyle.effectDag = this.effectDag.Clone();
            }

            if (this.effectList != null)
            {
                effectStyle.effectList = this.effectList.Clone();
            }

            if (this.scene3D != null)
            {
                effectStyle.scene3D = this.scene3D.Clone();
            }

            if (this.shape3D != null)
            {
                effectStyle.shape3D = this.shape3D.Clone();
            }

            return effectStyle;
        }

        /// <summary>
        /// Writes effectLst before effectDag, the reverse of the order tested in Parse, and writes
        /// both if both are set. Separate open and close tags are always produced, so an empty
        /// style becomes &lt;a:effectStyle&gt;&lt;/a:effectStyle&gt;.
        /// </summary>
        public override string ToString()
        {
            string xml = "<a:effectStyle>";

            if (effectList != null)
            {
                xml += effectList.ToString();
            }

            if (effectDag != null)
            {
                xml += effectDag.ToString();
            }

            if (scene3D != null)
            {
                xml += scene3D.ToString();
            }

            if (shape3D != null)
            {
                xml += shape3D.ToString();
            }

            xml += "</a:effectStyle>";

            return xml;
        }

        /// <summary>
        /// Like the other child properties, this one stores the assigned object by reference, and
        /// null drops the child from the output.
        /// </summary>
        public EffectDag EffectDag
        {
            get
            {
                return effectDag;
            }
            set
            {
                effectDag = value;
            }
        }

        public EffectList EffectList
        {
            get
            {
                return effectList;
            }
            set
            {
                effectList = value;
            }
        }

        public Scene3D Scene3D
        {
            get
            {
                return scene3D;
            }
            set
            {
                scene3D = value;
            }
        }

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
    }
}
