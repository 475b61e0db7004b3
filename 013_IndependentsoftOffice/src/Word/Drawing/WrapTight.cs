/*
 * A WrapType carrying a WrapText value, optional left and right text distances and an optional
 * WrapPolygon child. The internal constructor reads the three values from attributes of the
 * current element. It then steps through nodes, handing the reader to WrapPolygon at its start
 * tag, until the element ends. Clone copies the fields into a new instance, and ToString turns
 * them back into text with the polygon's text nested inside.
 */
using System.Xml;

namespace Independentsoft.Office.Word.Drawing
{
	public class WrapTight : WrapType
	{
		private WrapPolygon wrapPolygon;
		private Unit distanceBetweenTextAndLeftEdge;
		private Unit distanceBetweenTextAndRightEdge;
		/// <summary>
		/// Assigned only through the constructor argument, the property, or a non-empty attribute.
		/// </summary>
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

		public WrapTight()
		{
		}

		public WrapTight(WrapText wrapText)
		{
			this.wrapText = wrapText;
		}

		/// <summary>
		/// Attribute values come from the element the reader is on when called, so it must sit on
		/// the wrap element's start tag. Null or empty attributes leave the matching field unset.
		/// </summary>
		internal WrapTight(InternalXmlReader reader)
		{
            string wrapTightValue = StringTable.Get(84101);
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

			// Stops on the wrap element's end tag or, for an empty element, on its start tag. The
			// reader is left on that node instead of moving past it.
			while(!reader.XmlReader.EOF)
			{
                if (reader.XmlReader.LocalName == StringTable.Get(81955) && reader.XmlReader.NamespaceURI == StringTable.Get(19286))
				{
					if(reader.XmlReader.IsStartElement())
					{
						// The polygon reads from the same reader and may move it, so the end check
						// that follows sees the node it stopped on.
						wrapPolygon = new WrapPolygon(reader);
					}
				}

                if (reader.XmlReader.LocalName == wrapTightValue && reader.XmlReader.NamespaceURI == StringTable.Get(19286))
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
		/// Non-null Unit and WrapPolygon members are duplicated with their own Clone methods;
		/// wrapText is copied by assignment.
		/// </summary>
		public WrapTight Clone()
		{
			WrapTight wrapTight = new WrapTight();
			
			if(distanceBetweenTextAndLeftEdge != null)
			{
				wrapTight.distanceBetweenTextAndLeftEdge = distanceBetweenTextAndLeftEdge.Clone();
			}
			if(distanceBetweenTextAndRightEdge != null)
			{
				wrapTight.distanceBetweenTextAndRightEdge = distanceBetweenTextAndRightEdge.Clone();
			}
			if(wrapPolygon != null)
			{
				wrapTight.wrapPolygon = wrapPolygon.Clone();
			}
			
			wrapTight.wrapText = wrapText;
			
			return wrapTight;
		}

		public override string ToString()
		{
            string value = "";

            // The wrapText piece goes out unconditionally, while each distance appears only when
            // non-null and is converted with ToEnglishMetricUnit.
            value = value + StringTable.Get(82385) + JavaConversions.toString(wrapText) + StringTable.Get(24950);

			if (distanceBetweenTextAndLeftEdge != null)
			{
                value = value + StringTable.Get(83628) + distanceBetweenTextAndLeftEdge.ToEnglishMetricUnit().ToString() + StringTable.Get(24950);
			}			
			if (distanceBetweenTextAndRightEdge != null)
			{
                value = value + StringTable.Get(83643) + distanceBetweenTextAndRightEdge.ToEnglishMetricUnit().ToString() + StringTable.Get(24950);
			}

            // With only the right distance set and no polygon, the text is StringTable.Get(82275),
            // the wrapText piece, the right-distance piece, StringTable.Get(32431) and
            // StringTable.Get(82301).
            string tempValue = StringTable.Get(82275) + value + StringTable.Get(32431);

			if (wrapPolygon != null)
			{
				tempValue = tempValue + wrapPolygon.ToString();
			}
            tempValue = tempValue + StringTable.Get(82301);

			return tempValue;
		}
	}
}
