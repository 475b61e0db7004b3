/*
 * A WrapType holding four optional text-to-edge distances, a WrapText value and an optional
 * EffectExtent child. The internal constructor reads the distances and WrapText from attributes of
 * the current element. It then scans forward until that element closes and builds an EffectExtent
 * when its start tag appears. Clone copies the Unit and EffectExtent members through their own
 * Clone methods, and ToString rebuilds the serialized text from the same fields.
 */
using System.Xml;

namespace Independentsoft.Office.Word.Drawing
{
	public class WrapSquare : WrapType
	{
		/// <summary>
		/// Null when no such child was read or set; Clone and ToString then skip it.
		/// </summary>
		private EffectExtent effectExtent;
		/// <summary>
		/// Each distance stays null unless it is set or read from a non-empty attribute. Null
		/// distances are left out of both Clone and ToString.
		/// </summary>
		private Unit distanceBetweenTextAndBottomEdge;
		private Unit distanceBetweenTextAndLeftEdge;
		private Unit distanceBetweenTextAndRightEdge;
		private Unit distanceBetweenTextAndTopEdge;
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
        /// Gets or sets the minimum distance place between the bottom edge of any text in this paragraph and the bottom edge of the object.
        /// </summary>
        public Unit DistanceBetweenTextAndBottomEdge
        {
            get
            {
                return distanceBetweenTextAndBottomEdge;
            }
            set
            {
                distanceBetweenTextAndBottomEdge = value;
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
        /// Gets or sets the minimum distance to be placed between the top edge of any text and the calculated top edge of the object being wrapped around.
        /// </summary>
        public Unit DistanceBetweenTextAndTopEdge
        {
            get
            {
                return distanceBetweenTextAndTopEdge;
            }
            set
            {
                distanceBetweenTextAndTopEdge = value;
            }
        }
        /// <summary>
        /// Gets or sets effect Extent
        /// </summary>
        public EffectExtent EffectExtent
        {
            get
            {
                return effectExtent;
            }
            set
            {
                effectExtent = value;
            }
        }

		public WrapSquare()
		{
		}

		public WrapSquare(WrapText wrapText)
		{
			this.wrapText = wrapText;
		}

		/// <summary>
		/// Attributes are read first, while the reader still sits on the wrap element itself. Once
		/// the loop calls Read, the reader has moved off that element.
		/// </summary>
		internal WrapSquare(InternalXmlReader reader)
		{
            string wrapSquareValue = StringTable.Get(84156);
            string distanceBetweenTextAndBottomEdgeValue = StringTable.Get(84863);
            string distanceBetweenTextAndLeftEdgeValue = StringTable.Get(84849);
            string distanceBetweenTextAndRightEdgeValue = StringTable.Get(84811);
            string distanceBetweenTextAndTopEdgeValue = StringTable.Get(84813);
            string wrapTextValue = StringTable.Get(82394);

			string distanceBetweenTextAndBottomEdgeAttribute = reader.XmlReader.GetAttribute(distanceBetweenTextAndBottomEdgeValue);
			string distanceBetweenTextAndLeftEdgeAttribute = reader.XmlReader.GetAttribute(distanceBetweenTextAndLeftEdgeValue);
			string distanceBetweenTextAndRightEdgeAttribute = reader.XmlReader.GetAttribute(distanceBetweenTextAndRightEdgeValue);
			string distanceBetweenTextAndTopEdgeAttribute = reader.XmlReader.GetAttribute(distanceBetweenTextAndTopEdgeValue);
			string wrapTextAttribute = reader.XmlReader.GetAttribute(wrapTextValue);

			// An absent attribute (null) and an empty one are handled alike: the field stays null
			// rather than passing an empty string to Unit or JavaConversions.toWrapText.
			if(distanceBetweenTextAndBottomEdgeAttribute != null && distanceBetweenTextAndBottomEdgeAttribute.Length > 0)
			{
				distanceBetweenTextAndBottomEdge = new Unit(distanceBetweenTextAndBottomEdgeAttribute);
			}
			if(distanceBetweenTextAndLeftEdgeAttribute != null && distanceBetweenTextAndLeftEdgeAttribute.Length > 0)
			{
				distanceBetweenTextAndLeftEdge = new Unit(distanceBetweenTextAndLeftEdgeAttribute);
			}
			if(distanceBetweenTextAndRightEdgeAttribute != null && distanceBetweenTextAndRightEdgeAttribute.Length > 0)
			{
				distanceBetweenTextAndRightEdge = new Unit(distanceBetweenTextAndRightEdgeAttribute);
			}
			if(distanceBetweenTextAndTopEdgeAttribute != null && distanceBetweenTextAndTopEdgeAttribute.Length > 0)
			{
				distanceBetweenTextAndTopEdge = new Unit(distanceBetweenTextAndTopEdgeAttribute);
			}
			if(wrapTextAttribute != null && wrapTextAttribute.Length > 0)
			{
				wrapText = JavaConversions.toWrapText(wrapTextAttribute);
			}

			// The loop ends on the wrap element's closing tag, or at once on its start tag when it
			// was written empty, since an empty element has no end tag to wait for. Reaching EOF
			// first also ends it.
			while(!reader.XmlReader.EOF)
			{
                if(reader.XmlReader.LocalName == StringTable.Get(84138) && reader.XmlReader.NamespaceURI == StringTable.Get(19286))
				{
					if(reader.XmlReader.IsStartElement())
					{
						// EffectExtent receives the same reader and may move it. The end check
						// below then looks at whatever node the reader is on before the next Read.
						effectExtent = new EffectExtent(reader);
					}
				}

                if (reader.XmlReader.LocalName == wrapSquareValue && reader.XmlReader.NamespaceURI == StringTable.Get(19286))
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
		/// Unit and EffectExtent members are copied through their own Clone methods when non-null,
		/// while wrapText is assigned as is.
		/// </summary>
		public WrapSquare Clone()
		{
			WrapSquare wrapSquare = new WrapSquare();
			
			if(distanceBetweenTextAndBottomEdge != null)
			{
				wrapSquare.distanceBetweenTextAndBottomEdge = distanceBetweenTextAndBottomEdge.Clone();
			}
			if(distanceBetweenTextAndLeftEdge != null)
			{
				wrapSquare.distanceBetweenTextAndLeftEdge = distanceBetweenTextAndLeftEdge.Clone();
			}
			if(distanceBetweenTextAndRightEdge != null)
			{
				wrapSquare.distanceBetweenTextAndRightEdge = distanceBetweenTextAndRightEdge.Clone();
			}
			if(distanceBetweenTextAndTopEdge != null)
			{
				wrapSquare.distanceBetweenTextAndTopEdge = distanceBetweenTextAndTopEdge.Clone();
			}
			if(effectExtent != null)
			{
				wrapSquare.effectExtent = effectExtent.Clone();
			}
			
			wrapSquare.wrapText = wrapText;
			
			return wrapSquare;
		}

		public override string ToString()
		{
            string value = "";

            // The wrapText piece is always written, even if wrapText was never set. Each non-null
            // distance is converted with ToEnglishMetricUnit before being turned into text.
            value = value + StringTable.Get(82385) + JavaConversions.toString(wrapText) + StringTable.Get(24950);

			if (distanceBetweenTextAndBottomEdge != null)
			{
                value = value + StringTable.Get(83669) + distanceBetweenTextAndBottomEdge.ToEnglishMetricUnit().ToString() + StringTable.Get(24950);
			}			
			if (distanceBetweenTextAndLeftEdge != null)
			{
                value = value + StringTable.Get(83628) + distanceBetweenTextAndLeftEdge.ToEnglishMetricUnit().ToString() + StringTable.Get(24950);
			}			
			if (distanceBetweenTextAndRightEdge != null)
			{
                value = value + StringTable.Get(83643) + distanceBetweenTextAndRightEdge.ToEnglishMetricUnit().ToString() + StringTable.Get(24950);
			}			
			if (distanceBetweenTextAndTopEdge != null)
			{
                value = value + StringTable.Get(83634) + distanceBetweenTextAndTopEdge.ToEnglishMetricUnit().ToString() + StringTable.Get(24950);
			}

            // The attribute text is built first and then enclosed. For example, with only the left
            // distance set and no EffectExtent, the result is StringTable.Get(82349), the wrapText
            // and left-distance pieces, StringTable.Get(32431), then StringTable.Get(82366).
            string tempValue = StringTable.Get(82349) + value + StringTable.Get(32431);

			// EffectExtent text, when present, lands between the 32431 piece and the closing 82366
			// piece.
			if (effectExtent != null)
			{
				tempValue += effectExtent.ToString();
			}
            tempValue += StringTable.Get(82366);

			return tempValue;
		}
	}
}
