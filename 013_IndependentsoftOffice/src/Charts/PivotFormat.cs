/*
 * Reads a pivotFmt element of the DrawingML chart namespace from an XmlReader, deep-copies it, and
 * writes it back as c:-prefixed XML text. Parse hands the idx, spPr, txPr, marker and dLbl child
 * elements to their own types' constructors. It stops when the pivotFmt element closes. ToString
 * leaves out a negative index, null children and empty shape or text properties.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Charts
{
	public class PivotFormat
	{
		private DataLabel dataLabel;
		/// <summary>
		/// -1 marks a missing idx, so ToString writes the idx element only for values of 0 or more.
		/// </summary>
		private int index = -1;
		private Marker marker;
		private ChartShapeProperties chartShapeProperties = new ChartShapeProperties();
		/// <summary>
		/// Like the shape properties above, this starts as an empty instance so it is never null.
		/// It has no setter and is only replaced when Parse finds a txPr element.
		/// </summary>
		private TextProperties textProperties = new TextProperties();

		public PivotFormat()
		{
		}

		internal PivotFormat(XmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlReader reader)
		{
			// The loop tests each node before advancing, stopping at the closing or self-closing
			// pivotFmt. Unrecognised nodes are stepped over.
			while (true)
			{
				if (reader.LocalName == "dLbl" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.IsStartElement())
				{
					dataLabel = new DataLabel(reader);
				}
				else if (reader.LocalName == "idx" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.IsStartElement())
				{
					var attributeValue = reader.GetAttribute("val");

					// A missing or empty val attribute keeps -1. Int32.Parse throws on text that
					// is not a valid integer.
					if (attributeValue != null && attributeValue.Length > 0)
					{
						index = Int32.Parse(attributeValue);
					}
				}
				else if (reader.LocalName == "marker" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.IsStartElement())
				{
					marker = new Marker(reader);
				}
				else if (reader.LocalName == "spPr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.IsStartElement())
				{
					chartShapeProperties = new ChartShapeProperties(reader);
				}
				else if (reader.LocalName == "txPr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.IsStartElement())
				{
					textProperties = new TextProperties(reader);
				}

				if (reader.LocalName == "pivotFmt" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				reader.Read();
			}
		}

        /// <summary>
        /// Makes a deep copy, cloning each child that is present. Both property objects are cloned
        /// without a null check, since they are never null.
        /// </summary>
        public PivotFormat Clone()
        {
            PivotFormat pivotFormat = new PivotFormat();

            if (dataLabel != null)
            {
                pivotFormat.dataLabel= dataLabel.Clone();
            }

            pivotFormat.index= index;

            if (marker != null)
            {
                pivotFormat.marker= marker.Clone();
            }

            pivotFormat.chartShapeProperties = chartShapeProperties.Clone();

            pivotFormat.textProperties = textProperties.Clone();

            return pivotFormat;
        }

        public override string ToString()
        {
            // The output order is fixed: idx, spPr, txPr, marker, dLbl.
            var s = "<c:pivotFmt>";

			if (index > -1)
			{
				s = s + "<c:idx val=\"" + index.ToString() + "\"/>";
			}

			string temp = chartShapeProperties.ToString();
			// Empty shape or text properties give an empty string, so their element is left out
			// rather than written with nothing inside.
			if (ChartShapeProperties.IsNullOrEmpty(temp) == false)
			{
				s += temp;
			}

			temp = textProperties.ToString();
			if (TextProperties.IsNullOrEmpty(temp) == false)
			{
				s += temp;
			}

			if (marker != null)
			{
				s += marker.ToString();
			}

			if (dataLabel != null)
			{
				s += dataLabel.ToString();
			}

			s += "</c:pivotFmt>";

            return s;
        }

		public DataLabel DataLabel
		{
			get { return dataLabel; }
			set { dataLabel = value; }
		}

		public int Index
		{
			get { return index; }
			set { index = value; }
		}

		public Marker Marker
		{
			get { return marker; }
			set { marker = value; }
		}

		public ChartShapeProperties ChartShapeProperties
		{
			get { return chartShapeProperties; }
		}

		public TextProperties TextProperties
		{
			get { return textProperties; }
		}

	}
}
