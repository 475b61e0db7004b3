/*
 * A WrapType holding optional top and bottom text distances and an optional EffectExtent child.
 * Unlike WrapSquare, WrapThrough and WrapTight, it carries no WrapText value. The internal
 * constructor reads both distances from attributes of the current element. It then scans forward
 * for an EffectExtent until the element closes. Clone and ToString work only with these three
 * fields.
 */
using System.Xml;

namespace Independentsoft.Office.Word.Drawing
{
	public class WrapTopBottom : WrapType
	{
		private EffectExtent effectExtent;
		private Unit distanceBetweenTextAndBottomEdge;
		private Unit distanceBetweenTextAndTopEdge;

        /// <summary>
        /// Gets or sets the minimum distance to be placed between the bottom edge of any text in this paragraph and the bottom edge of the object.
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

		public WrapTopBottom()
		{
		}

		/// <summary>
		/// The reader must be on this element's start tag, because both attributes are read before
		/// the loop moves it. A null or empty attribute leaves its distance null.
		/// </summary>
		internal WrapTopBottom(InternalXmlReader reader)
		{
            string wrapTopBottomValue = StringTable.Get(84115);
            string distanceBetweenTextAndBottomEdgeValue = StringTable.Get(84863);
            string distanceBetweenTextAndTopEdgeValue = StringTable.Get(84813);

			string distanceBetweenTextAndBottomEdgeAttribute = reader.XmlReader.GetAttribute(distanceBetweenTextAndBottomEdgeValue);
			string distanceBetweenTextAndTopEdgeAttribute = reader.XmlReader.GetAttribute(distanceBetweenTextAndTopEdgeValue);

			if(distanceBetweenTextAndBottomEdgeAttribute != null && distanceBetweenTextAndBottomEdgeAttribute.Length > 0)
			{
				distanceBetweenTextAndBottomEdge = new Unit(distanceBetweenTextAndBottomEdgeAttribute);
			}
			if(distanceBetweenTextAndTopEdgeAttribute != null && distanceBetweenTextAndTopEdgeAttribute.Length > 0)
			{
				distanceBetweenTextAndTopEdge = new Unit(distanceBetweenTextAndTopEdgeAttribute);
			}

			// The scan ends on the element's end tag, or right away on its start tag when it is
			// empty, or at EOF. The reader is not moved past the end tag.
			while(!reader.XmlReader.EOF)
			{
                if (reader.XmlReader.LocalName == StringTable.Get(84138) && reader.XmlReader.NamespaceURI == StringTable.Get(19286))
				{
					if(reader.XmlReader.IsStartElement())
					{
						// EffectExtent shares the reader and may move it before the end check
						// below runs.
						effectExtent = new EffectExtent(reader);
					}
				}

                if (reader.XmlReader.LocalName == wrapTopBottomValue && reader.XmlReader.NamespaceURI == StringTable.Get(19286))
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
		/// Only non-null members are copied, each through its own Clone method.
		/// </summary>
		public WrapTopBottom Clone()
		{
			WrapTopBottom wrapTopBottom = new WrapTopBottom();
			
			if(distanceBetweenTextAndBottomEdge != null)
			{
				wrapTopBottom.distanceBetweenTextAndBottomEdge = distanceBetweenTextAndBottomEdge.Clone();
			}
			if(distanceBetweenTextAndTopEdge != null)
			{
				wrapTopBottom.distanceBetweenTextAndTopEdge = distanceBetweenTextAndTopEdge.Clone();
			}
			if(effectExtent != null)
			{
				wrapTopBottom.effectExtent = effectExtent.Clone();
			}
			
			return wrapTopBottom;
		}

		public override string ToString()
		{
            // Unlike the other wrap types, no wrapText piece is written, so with both distances
            // null the attribute text stays empty.
            string value = "";

			if (distanceBetweenTextAndBottomEdge != null)
			{
                value = value + StringTable.Get(83669) + distanceBetweenTextAndBottomEdge.ToEnglishMetricUnit().ToString() + StringTable.Get(24950);
			}			
			if (distanceBetweenTextAndTopEdge != null)
			{
                value = value + StringTable.Get(83634) + distanceBetweenTextAndTopEdge.ToEnglishMetricUnit().ToString() + StringTable.Get(24950);
			}

            // For example, with only the top distance set and no EffectExtent, the text is
            // StringTable.Get(82253), the top-distance piece, StringTable.Get(32431), then
            // StringTable.Get(82256).
            string tempValue = StringTable.Get(82253) + value + StringTable.Get(32431);

			if (effectExtent != null)
			{
				tempValue += effectExtent.ToString();
			}
            tempValue += StringTable.Get(82256);

			return tempValue;
		}
	}
}
