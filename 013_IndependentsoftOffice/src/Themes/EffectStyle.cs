/*
 * Holds the up to four optional parts of a DrawingML effect style and converts it between XML and
 * objects. The internal constructor parses an a:effectStyle element from an OpenXmlReader,
 * ToString writes the parts back inside a:effectStyle, and Clone copies each non-null part. A null
 * part counts as absent and is skipped by both.
 */
using System.Xml;

namespace Independentsoft.Office.Themes
{
	public class EffectStyle
	{
		private Independentsoft.Office.Drawing.EffectDag effectDag;
		private Independentsoft.Office.Drawing.EffectList effectList;
        private Independentsoft.Office.Drawing.Scene3D scene3D;
        private Independentsoft.Office.Drawing.Shape3D shape3D;

		public EffectStyle()
		{
		}

		internal EffectStyle(OpenXmlReader reader)
		{
			Parse(reader);
		}

        /// <summary>
        /// Each recognised start element in namespace A is handed to its constructor, and a repeat
        /// overwrites the earlier value. Other nodes are passed over one at a time. The loop ends
        /// on the effectStyle end tag or on an empty &lt;a:effectStyle/&gt;, leaving the reader
        /// there for the caller.
        /// </summary>
        private void Parse(OpenXmlReader reader)
		{
			while (true)
			{
                if (reader.Name == "effectDag" && reader.NamespaceUri == Namespace.A && reader.IsStartElement())
				{
					effectDag = new Independentsoft.Office.Drawing.EffectDag(reader);
				}
                else if (reader.Name == "effectLst" && reader.NamespaceUri == Namespace.A && reader.IsStartElement())
				{
                    effectList = new Independentsoft.Office.Drawing.EffectList(reader);
				}
                else if (reader.Name == "scene3d" && reader.NamespaceUri == Namespace.A && reader.IsStartElement())
                {
                    scene3D = new Independentsoft.Office.Drawing.Scene3D(reader);
                }
                else if (reader.Name == "sp3d" && reader.NamespaceUri == Namespace.A && reader.IsStartElement())
                {
                    shape3D = new Independentsoft.Office.Drawing.Shape3D(reader);
                }

                if (reader.Name == "effectStyle" && reader.NamespaceUri == Namespace.A && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
			}
        }

        /// <summary>
        /// Each non-null part is copied through its own Clone; the shape3D copy is stored through
        /// the Shape3D property, which writes the same field.
        /// </summary>
        public EffectStyle Clone()
        {
            EffectStyle newEffectStyle = new EffectStyle();

            if (effectDag != null)
            {
                newEffectStyle.effectDag = effectDag.Clone();
            }
            if (effectList != null)
            {
                newEffectStyle.effectList = effectList.Clone();
            }
            if (scene3D != null)
            {
                newEffectStyle.scene3D = scene3D.Clone();
            }
            if (shape3D != null)
            {
                newEffectStyle.Shape3D = shape3D.Clone();
            }

            return newEffectStyle;
        }

        /// <summary>
        /// Writes effectList before effectDag, then scene3D and shape3D, whatever order they were
        /// parsed in. With no parts set, the result is an empty
        /// &lt;a:effectStyle&gt;&lt;/a:effectStyle&gt; pair.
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

            xml += "</a:effectStyle>";;
            return xml;
        }

        /// <summary>
        /// Setters store the given object without copying or checking it; null removes the part
        /// from the output.
        /// </summary>
        public Independentsoft.Office.Drawing.EffectDag EffectDag
        {
            get { return effectDag; }
            set { effectDag = value; }
        }

        public Independentsoft.Office.Drawing.EffectList EffectList
        {
            get { return effectList; }
            set { effectList = value; }
        }

        public Independentsoft.Office.Drawing.Scene3D Scene3D
        {
            get { return scene3D; }
            set { scene3D = value; }
        }

        public Independentsoft.Office.Drawing.Shape3D Shape3D
        {
            get { return shape3D; }
            set { shape3D = value; }
        }
	}   
}
