/*
 * Reads, copies and writes the formatting of a single chart data point, the c:dPt element. Parse
 * walks an XmlTextReader until the dPt element closes and hands nested marker, pictureOptions and
 * spPr elements to those types' own reader constructors. ToString rebuilds the element as a
 * string. Fields left at -1, null or false are treated as unset and are left out of the output.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class DataPoint
    {
        private bool bubble3D;

        /// <summary>
        /// A value of -1 means unset. ToString writes explosion and idx only when the value is
        /// greater than -1, so any negative value is dropped on output.
        /// </summary>
        private int explosion = -1;
        private int index = -1;

        /// <summary>
        /// Nullable so that an absent element can be told apart from an explicit false. Only a
        /// non-null value is written back.
        /// </summary>
        private bool? invertIfNegative;
        private Marker marker;
        private PictureOptions pictureOptions;
        /// <summary>
        /// Created up front so that Clone and ToString can use it without a null check. Parsing an
        /// spPr element replaces it.
        /// </summary>
        private ChartShapeProperties chartShapeProperties = new ChartShapeProperties();

        public DataPoint()
        {
        }

        /// <summary>
        /// Expects the reader to be positioned on a dPt start tag, since Parse stops at the first
        /// dPt end tag or empty dPt element it meets.
        /// </summary>
        internal DataPoint(AspectReader reader)
        {
            Parse(reader);
        }

        private void Parse(AspectReader reader)
        {
            // An empty <c:dPt/> meets the exit test on the first pass and leaves every field at
            // its default. Otherwise the Read at the bottom advances one node per pass.
            while (!(reader.XmlTextReader.LocalName == "dPt" &&
                reader.XmlTextReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" &&
                ((reader.XmlTextReader.NodeType == XmlNodeType.EndElement) || (reader.XmlTextReader.IsEmptyElement == true))))
            {
                if (reader.XmlTextReader.LocalName == "bubble3D" && reader.XmlTextReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlTextReader.IsStartElement() == true)
                {
                    string value = reader.XmlTextReader.GetAttribute("val");
                    // A missing or empty val attribute leaves bubble3D false.
                    if (value != null && value.Length > 0)
                        bubble3D = EnumConverter.ParseBoolean(value);
                }
                else if (reader.XmlTextReader.LocalName == "explosion" && reader.XmlTextReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlTextReader.IsStartElement() == true)
                {
                    string val = reader.XmlTextReader.GetAttribute("val");

                    // A missing val attribute leaves the -1 sentinel in place. A non-integer value
                    // makes int.Parse throw.
                    if (val != null && val.Length > 0)
                        explosion = int.Parse(val);
                }
                else if (reader.XmlTextReader.LocalName == "idx" && reader.XmlTextReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlTextReader.IsStartElement() == true)
                {
                    string val = reader.XmlTextReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                        index = int.Parse(val);
                }
                else if (reader.XmlTextReader.LocalName == "invertIfNegative" && reader.XmlTextReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlTextReader.IsStartElement() == true)
                {
                    string val = reader.XmlTextReader.GetAttribute("val");

                    // An invertIfNegative element without a usable val still counts as present and
                    // true.
                    if (val != null && val.Length > 0)
                        invertIfNegative = EnumConverter.ParseBoolean(val);
                    else
                        invertIfNegative = true;
                }
                else if (reader.XmlTextReader.LocalName == "marker" && reader.XmlTextReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlTextReader.IsStartElement() == true)
                    marker = new Marker(reader);
                else if (reader.XmlTextReader.LocalName == "pictureOptions" && reader.XmlTextReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlTextReader.IsStartElement() == true)
                    pictureOptions = new PictureOptions(reader);
                else if (reader.XmlTextReader.LocalName == "spPr" && reader.XmlTextReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlTextReader.IsStartElement() == true)
                    chartShapeProperties = new ChartShapeProperties(reader);

                reader.XmlTextReader.Read();
            }
        }

        /// <summary>
        /// Produces a deep copy. Marker and picture options are cloned only when they are set, and
        /// shape properties are always cloned.
        /// </summary>
        public DataPoint Clone()
        {
            DataPoint dataPoint = new DataPoint();

            dataPoint.bubble3D = this.bubble3D;
            dataPoint.explosion = this.explosion;
            dataPoint.index = this.index;
            dataPoint.invertIfNegative = this.invertIfNegative;

            if (marker != null)
                dataPoint.marker = this.marker.Clone();

            if (pictureOptions != null)
                dataPoint.pictureOptions = this.pictureOptions.Clone();

            dataPoint.chartShapeProperties = this.chartShapeProperties.Clone();

            return dataPoint;
        }

        /// <summary>
        /// Emits children in the schema order idx, invertIfNegative, marker, bubble3D, explosion,
        /// spPr, pictureOptions. bubble3D is written only when it is true.
        /// </summary>
        public override string ToString()
        {
            // Declares the c, a and r namespaces on the root so the fragment can be parsed as
            // standalone XML.
            string result = "<c:dPt xmlns:c=\"http://schemas.openxmlformats.org/drawingml/2006/chart\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\">";

            // An index of 0 is written as <c:idx val="0"/>. Only the -1 sentinel is omitted.
            if (index > -1)
                result += "<c:idx val=\"" + index.ToString() + "\"/>";

            if (invertIfNegative.HasValue)
                result += "<c:invertIfNegative val=\"" + (invertIfNegative.Value == true ? "1" : "0") + "\"/>";

            if (marker != null)
                result += marker.ToString();

            if (bubble3D)
                result += "<c:bubble3D val=\"1\"/>";

            if (explosion > -1)
                result += "<c:explosion val=\"" + explosion.ToString() + "\"/>";

            // The shape properties are left out when they produce a null or empty string.
            string shapePropertiesString = chartShapeProperties.ToString();
            if (String.IsNullOrEmpty(shapePropertiesString) == false)
                result += shapePropertiesString;

            if (pictureOptions != null)
                result += pictureOptions.ToString();

            result += "</c:dPt>";

            return result;
        }

        public bool Bubble3D
        {
            get { return bubble3D; }
            set { bubble3D = value; }
        }

        public int Explosion
        {
            get { return explosion; }
            set { explosion = value; }
        }

        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        /// <summary>
        /// The getter maps an unset value to false, so callers cannot tell absent from false. Any
        /// assignment makes the element present in ToString output.
        /// </summary>
        public bool InvertIfNegative
        {
            get { return invertIfNegative.GetValueOrDefault(); }
            set { invertIfNegative = value; }
        }

        public Marker Marker
        {
            get { return marker; }
            set { marker = value; }
        }

        public PictureOptions PictureOptions
        {
            get { return pictureOptions; }
            set { pictureOptions = value; }
        }

        /// <summary>
        /// There is no setter, so callers edit the shared instance in place.
        /// </summary>
        public ChartShapeProperties ChartShapeProperties
        {
            get { return chartShapeProperties; }
        }
    }
}
