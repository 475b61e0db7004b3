/*
 * Holds a preset text-warp shape type and its list of shape guides, parsed from an OdfReader and
 * written back as an a:prstTxWarp element with an a:avLst child. Parse reads the prst attribute,
 * then collects every drawing-namespace gd element it meets before the closing tag. Clone
 * deep-copies the guides, and ShapeGuides exposes the live list.
 */
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Odf;

namespace Independentsoft.Office.Drawing
{
    public class PresetTextWarp
    {
        private TextShapeType shapeType = TextShapeType.None;
        /// <summary>
        /// Starts empty, never null; ToString writes its guides in list order.
        /// </summary>
        private IList<ShapeGuide> avList = new List<ShapeGuide>();

        public PresetTextWarp()
        {
        }

        internal PresetTextWarp(OdfReader reader)
        {
            Parse(reader);
        }

        private void Parse(OdfReader reader)
        {
            string startElementName = "prstTxWarp";

            string shapeAttribute = reader.Reader.GetAttribute("prst");

            if (shapeAttribute != null && shapeAttribute.Length > 0)
            {
                shapeType = StatusConverter.GetTextShapeTypeValue(shapeAttribute);
            }

            while (true)
            {
                // gd elements are collected wherever they occur inside the element, with no check
                // that they sit inside avLst.
                if (reader.Reader.LocalName == "gd" && reader.Reader.NamespaceURI == Namespace.Drawing && reader.Reader.IsStartElement())
                {
                    // The inner loop leaves as soon as the reader rests on a gd end tag or an
                    // empty gd. The outer loop then reads past it, so a later gd start re-enters
                    // here and is added in turn.
                    while (true)
                    {
                        if (reader.Reader.LocalName == "gd" && reader.Reader.NamespaceURI == Namespace.Drawing && reader.Reader.IsStartElement())
                        {
                            ShapeGuide shapeGuide = new ShapeGuide(reader);
                            avList.Add(shapeGuide);
                        }

                        if (reader.Reader.LocalName == "gd" && reader.Reader.NamespaceURI == Namespace.Drawing && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Reader.Read();
                    }
                }

                if (reader.Reader.LocalName == startElementName && reader.Reader.NamespaceURI == Namespace.Drawing && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }

                reader.Reader.Read();
            }
        }

        public PresetTextWarp Clone()
        {
            PresetTextWarp presetTextWarp = new PresetTextWarp();

            presetTextWarp.shapeType = this.shapeType;

            // Each guide is cloned, so the two lists can be changed independently.
            foreach (ShapeGuide shapeGuide in avList)
            {
                presetTextWarp.avList.Add(shapeGuide.Clone());
            }

            return presetTextWarp;
        }

        public override string ToString()
        {
            string value = "";

            if (this.shapeType != TextShapeType.None)
            {
                value += " prst=\"" + StatusConverter.GetTextShapeTypeString(this.shapeType) + "\"";
            }

            // avLst is written even when the list is empty, giving
            // <a:prstTxWarp><a:avLst></a:avLst></a:prstTxWarp> for a default instance.
            string returnValue = "<a:prstTxWarp" + value + ">";

            returnValue += "<a:avLst>";

            for (int i = 0; i < avList.Count; i++)
            {
                returnValue += avList[i].ToString();
            }

            returnValue += "</a:avLst>";

            returnValue += "</a:prstTxWarp>";

            return returnValue;
        }

        public TextShapeType ShapeType
        {
            get
            {
                return this.shapeType;
            }
            set
            {
                this.shapeType = value;
            }
        }

        /// <summary>
        /// There is no setter: callers add or remove guides through the returned list, which is the
        /// same object this instance serializes and clones.
        /// </summary>
        public IList<ShapeGuide> ShapeGuides
        {
            get { return this.avList; }
        }
    }
}
