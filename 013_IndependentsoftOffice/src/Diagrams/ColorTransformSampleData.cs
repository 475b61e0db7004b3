/*
 * Holds a diagram color-transform sample, an optional DataModel and a useDef flag, and reads and
 * writes it as the dgm:sampleData element. The internal constructor expects the reader on the
 * sampleData start tag, because it reads the useDef attribute before any Read call. It then walks
 * forward and builds a DataModel from any dataModel child in OfficeNamespaces.DiagramMain2010.
 * Clone gives a copy with its own DataModel, and ToString rebuilds the markup.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
    public class ColorTransformSampleData
    {
        private DataModel dataModel;
        private bool useDefault;

        public DataModel DataModel
        {
            get
            {
                return dataModel;
            }
            set
            {
                dataModel = value;
            }
        }

        public bool UseDefault
        {
            get
            {
                return useDefault;
            }
            set
            {
                useDefault = value;
            }
        }

        public ColorTransformSampleData()
        {

        }

        internal ColorTransformSampleData(XmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlReader reader)
        {
            // Local name that ends the read loop, matched only in the 2010 diagram namespace.
            string element = "sampleData";

            string tempUseDefault = reader.GetAttribute("useDef");

            // An absent or empty useDef attribute leaves useDefault at its default of false.
            if (tempUseDefault != null && tempUseDefault.Length > 0)
            {
                useDefault = EnumParser16.ParseBoolean(tempUseDefault);
            }

            // The reader is shared with DataModel's constructor, which reads the child from the
            // same stream. The loop keeps calling Read until it meets this element's end or runs
            // out of input (NodeType None).
            while (reader.NodeType != XmlNodeType.None)
            {
                if (reader.IsStartElement() && reader.LocalName == "dataModel" && reader.NamespaceURI == OfficeNamespaces.DiagramMain2010)
                {
                    dataModel = new DataModel(reader);
                }

                if (reader.LocalName == element && reader.NamespaceURI == OfficeNamespaces.DiagramMain2010)
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    // A self-closing sampleData has no children and no end tag, so the loop stops
                    // on its first pass.
                    if (reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }

        public ColorTransformSampleData Clone()
        {
            ColorTransformSampleData colorTransformSampleData = new ColorTransformSampleData();
            
            if (dataModel != null)
            {
                colorTransformSampleData.dataModel = dataModel.Clone();
            }

            colorTransformSampleData.useDefault = useDefault;

            return colorTransformSampleData;
        }

        public override string ToString()
        {
            string value = "";

            // Only a true flag is written, so the output holds useDef="true" or no useDef
            // attribute at all.
            if (useDefault)
            {
                value += " useDef=\"" + useDefault.ToString().ToLower() + "\"";
            }

            string xml = "<dgm:sampleData" + value + ">";


            if (dataModel != null)
            {
                xml += dataModel.ToString();
            }

            xml += "</dgm:sampleData>";

            return xml;
        }
    }
}
