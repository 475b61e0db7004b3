/*
 * Models one c:pivotFmt entry, the formatting a chart applies to a single pivot table view: index,
 * shape and text properties, marker, data label and extensions. It is read from an XML reader and
 * written back by ToString. The shape and text property objects always exist, so parsing only
 * replaces them and Clone copies them without a null check. ToString writes each child only when
 * it was read or set, or, for the two property objects, when their markup is not empty.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts
{
    public class PivotFormat
    {
        private DataLabel dataLabel;
        /// <summary>
        /// -1 means no idx was read or set. ToString writes idx only when the value is greater than
        /// -1, so 0 is written.
        /// </summary>
        private int index = -1;
        private Marker marker;
        /// <summary>
        /// Never null: starts empty and is replaced when an spPr child is parsed. There is no
        /// setter, so callers change this instance directly.
        /// </summary>
        private ChartShapeProperties shapeProperties = new ChartShapeProperties();
        /// <summary>
        /// Same arrangement as shapeProperties: an empty default that a parsed txPr replaces and
        /// callers edit in place.
        /// </summary>
        private TextProperties textProperties = new TextProperties();
        private ExtensionList extensionList;

        public PivotFormat()
        { 
        }

        internal PivotFormat(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Consumes nodes until the closing pivotFmt tag or a self-closing pivotFmt element.
        /// Complex children are parsed by their own types, and idx takes its val attribute.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string end = "pivotFmt";

            while (true)
            {
                if (reader.XmlReader.LocalName == "dLbl" && reader.XmlReader.NamespaceURI == Namespace.Chart && reader.XmlReader.IsStartElement())
                {
                    dataLabel = new DataLabel(reader);
                }
                else if (reader.XmlReader.LocalName == "idx" && reader.XmlReader.NamespaceURI == Namespace.Chart && reader.XmlReader.IsStartElement())
                {
                    string indexString = reader.XmlReader.GetAttribute("val");

                    if (indexString != null && indexString.Length > 0)
                    {
                        // int.Parse is called without a culture argument. A non-numeric val throws
                        // FormatException out of the constructor; a missing or empty val keeps -1.
                        index = int.Parse(indexString);
                    }
                }
                else if (reader.XmlReader.LocalName == "marker" && reader.XmlReader.NamespaceURI == Namespace.Chart && reader.XmlReader.IsStartElement())
                {
                    marker = new Marker(reader);
                }
                else if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == Namespace.Chart && reader.XmlReader.IsStartElement())
                {
                    shapeProperties = new ChartShapeProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "txPr" && reader.XmlReader.NamespaceURI == Namespace.Chart && reader.XmlReader.IsStartElement())
                {
                    textProperties = new TextProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.Chart && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }
               
                if (reader.XmlReader.LocalName == end && reader.XmlReader.NamespaceURI == Namespace.Chart &&
                   (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Deep copy: dataLabel, marker and the extension list are cloned when present, while both
        /// property objects are always cloned because they are never null.
        /// </summary>
        public PivotFormat Clone()
        {
            PivotFormat clone = new PivotFormat();

            if (dataLabel != null)
            {
                clone.dataLabel = dataLabel.Clone();
            }

            clone.index = index;

            if (marker != null)
            {
                clone.marker = marker.Clone();
            }

            clone.shapeProperties = shapeProperties.Clone();

            clone.textProperties = textProperties.Clone();

            if (extensionList != null)
            {
                clone.extensionList = extensionList.Clone();
            }

            return clone;
        }

        public override string ToString()
        {
            // Children are written in the order idx, spPr, txPr, marker, dLbl, extLst. Absent or
            // empty children are skipped.
            string str = "<c:pivotFmt>";

            if(index > -1)
            {
                str += "<c:idx val=\"" + index + "\" />";
            }

            // Both property objects exist even when nothing was parsed. Each is serialized first,
            // and its IsEmpty check decides whether that markup is written.
            string shapePropertiesStr = shapeProperties.ToString();

            if (!ChartShapeProperties.IsEmpty(shapePropertiesStr))
            {
                str += shapePropertiesStr;
            }

            string textPropertiesStr = textProperties.ToString();

            if (!TextProperties.IsEmpty(textPropertiesStr))
            {
                str += textPropertiesStr;
            }

            if (marker != null)
            {
                str += marker.ToString();
            }

            if(dataLabel != null)
            {
                str += dataLabel.ToString();
            }

            if (extensionList != null)
            {
                str += extensionList.ToXml("c:extLst");
            }

            str += "</c:pivotFmt>";

            return str;
        }

        /// <summary>
        /// Specifies future extensions to this DrawingML chart format.
        /// </summary>
        public ExtensionList ExtensionList
        {
            get
            {
                return extensionList;
            }
            set
            {
                 extensionList = value; 
            }
        }

        /// <summary>
        /// Specifies the individual external data label properties which will override the parent group's 
        /// common data label properties.
        /// </summary>
        public DataLabel DataLabel
        {
            get
            {
                return dataLabel;
            }
            set
            {
                 dataLabel = value; 
            }
        }

        /// <summary>
        /// Specifies the index of the chart series that references the parent pivot table view object.
        /// </summary>
        public int Index
        {
            get
            {
                // Returns -1 when no index was read or assigned.
                return index;
            }
            set
            {
                 index = value; 
            }
        }

        /// <summary>
        /// Specifies the marker properties for the specific pivot table view.
        /// </summary>
        public Marker Marker
        {
            get
            {
                 // Null when no marker element was read; ToString then writes no marker.
                 return marker;
            }
            set
            {
                marker = value; 
            }
        }

        /// <summary>
        /// Specifies the shape properties that are applied to a chart pivot table view object.
        /// </summary>
        public ChartShapeProperties ChartShapeProperties
        {
            get
            {
                return shapeProperties;
            }
        }

        /// <summary>
        /// Specifies additional text and text formatting.
        /// </summary>
        public TextProperties TextProperties
        {
            get
            {
                return textProperties;
            }
        }
    }
}
