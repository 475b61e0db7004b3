/*
 * A WrapType holding a WrapText value, optional left and right text distances and an optional
 * WrapPolygon child. The internal constructor takes the distances and WrapText from attributes of
 * the current element. It then reads forward until that element ends, building a WrapPolygon when
 * its start tag is met. Clone and ToString both work from these four fields.
 */
using System.Xml;

namespace Independentsoft.Office.Word.Drawing
{
	public class WrapThrough : WrapType
	{
		/// <summary>
		/// Null unless set or read from a child element; Clone and ToString skip it when null.
		/// </summary>
		private WrapPolygon wrapPolygon;
		private Unit distanceBetweenTextAndLeftEdge;
		private Unit distanceBetweenTextAndRightEdge;
		private WrapText wrapText;


        /// <summary>
        /// Gets or sets wrap Text.
        /// </summary>
        public WrapText WrapText
        {
            get
            {
                return wrapText;
            }
            set
            {
                wrapText = value;
            }
        }
        /// <summary>
        /// Gets or sets the minimum distance to be placed between the left edge of any text in this paragraph and the calculated left edge of the object.
        /// </summary>
        public Unit DistanceBetweenTextAndLeftEdge
        {
            get
            {
                return distanceBetweenTextAndLeftEdge;
            }
            set
            {
                distanceBetweenTextAndLeftEdge = value;
            }
        }
        /// <summary>
        /// Gets or sets the minimum distance to be put between the right edge of any text and the right edge of the object being wrapped around.
        /// </summary>
        public Unit DistanceBetweenTextAndRightEdge
        {
            get
            {
                return distanceBetweenTextAndRightEdge;
            }
            set
            {
                distanceBetweenTextAndRightEdge = value;
            }
        }
        /// <summary>
        /// Gets or sets the exact boundary of the wrap polygon.
        /// </summary>
        public WrapPolygon WrapPolygon
        {
            get
            {
                return wrapPolygon;
            }
            set
            {
                wrapPolygon = value;
            }
        }

		public WrapThrough()
		{
		}

		public WrapThrough(WrapText wrapText)
		{
			this.wrapText = wrapText;
		}

		/// <summary>
		/// Needs the reader on the wrap element's start tag, because the attributes are taken
		/// before any Read. Absent and empty attributes both leave their field unset.
		/// </summary>
		internal WrapThrough(InternalXmlReader reader)
		{
            string wrapThroughValue = StringTable.Get(84105);
            string distanceBetweenTextAndLeftEdgeValue = StringTable.Get(84849);
            string distanceBetweenTextAndRightEdgeValue = StringTable.Get(84811);
            string wrapTextValue = StringTable.Get(82394);

			string distanceBetweenTextAndLeftEdgeAttribute = reader.XmlReader.GetAttribute(distanceBetweenTextAndLeftEdgeValue);
			string distanceBetweenTextAndRightEdgeAttribute = reader.XmlReader.GetAttribute(distanceBetweenTextAndRightEdgeValue);
			string wrapTextAttribute = reader.XmlReader.GetAttribute(wrapTextValue);

			if(distanceBetweenTextAndLeftEdgeAttribute != null && distanceBetweenTextAndLeftEdgeAttribute.Length > 0)
			{
				distanceBetweenTextAndLeftEdge = new Unit(distanceBetweenTextAndLeftEdgeAttribute);
			}
			if(distanceBetweenTextAndRightEdgeAttribute != null && distanceBetweenTextAndRightEdgeAttribute.Length > 0)
			{
				distanceBetweenTextAndRightEdge = new Unit(distanceBetweenTextAndRightEdgeAttribute);
			}
			if(wrapTextAttribute != null && wrapTextAttribute.Length > 0)
			{
				wrapText = JavaConversions.toWrapText(wrapTextAttribute);
			}

			// The loop exits on this element's end tag, or at once on its start tag if it is
			// empty. Reaching EOF first also ends it, leaving any field not yet met unset.
			while(!reader.XmlReader.EOF)
			{
                if (reader.XmlReader.LocalName == StringTable.Get(81955) && reader.XmlReader.NamespaceURI == StringTable.Get(19286))
				{
					if(reader.XmlReader.IsStartElement())
					{
						// WrapPolygon gets the shared reader and may advance it, so the end-tag
						// test below runs on whatever node it stops at.
						wrapPolygon = new WrapPolygon(reader);
					}
				}

                if (reader.XmlReader.LocalName == wrapThroughValue && reader.XmlReader.NamespaceURI == StringTable.Get(19286))
				{
					if(reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
					{
						break;
					}
				}
				
				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Distances and the polygon are copied through their own Clone methods only when non-null.
		/// wrapText is assigned directly.
		/// </summary>
		public WrapThrough Clone()
		{
			WrapThrough wrapThrough = new WrapThrough();
			
			if(distanceBetweenTextAndLeftEdge != null)
			{
				wrapThrough.distanceBetweenTextAndLeftEdge = distanceBetweenTextAndLeftEdge.Clone();
			}
			if(distanceBetweenTextAndRightEdge != null)
			{
				wrapThrough.distanceBetweenTextAndRightEdge = distanceBetweenTextAndRightEdge.Clone();
			}
			if(wrapPolygon != null)
			{
				wrapThrough.wrapPolygon = wrapPolygon.Clone();
			}
			
			wrapThrough.wrapText = wrapText;
			
			return wrapThrough;
		}

		public override string ToString()
		{
            string value = "";

            // The wrapText piece is written whether or not wrapText was set. Each distance is
            // added only when non-null, converted with ToEnglishMetricUnit.
            value = value + StringTable.Get(82385) + JavaConversions.toString(wrapText) + StringTable.Get(24950);

			if (distanceBetweenTextAndLeftEdge != null)
			{
                value = value + StringTable.Get(83628) + distanceBetweenTextAndLeftEdge.ToEnglishMetricUnit().ToString() + StringTable.Get(24950);
			}			
			if (distanceBetweenTextAndRightEdge != null)
			{
                value = value + StringTable.Get(83643) + distanceBetweenTextAndRightEdge.ToEnglishMetricUnit().ToString() + StringTable.Get(24950);
			}

            // For example, with no distances and no polygon, the result is StringTable.Get(82317),
            // the wrapText piece, StringTable.Get(32431) and StringTable.Get(82333), in that
            // order.
            string tempValue = StringTable.Get(82317) + value + StringTable.Get(32431);

			if (wrapPolygon != null)
			{
				tempValue = tempValue + wrapPolygon.ToString();
			}
            tempValue = tempValue + StringTable.Get(82333);

			return tempValue;
		}
	}
}
