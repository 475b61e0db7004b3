using System.Collections.Generic;

namespace Independentsoft.Office.Charts
{
	/// <summary>
	/// Represent a NumberLiteral.
	/// </summary>
	public class NumberLiteral
	{
		private string formatCode;
		private IList<NumericPoint> numericPoints = new List<NumericPoint>();
		/// <summary>
		/// A value of -1 means no count was set; ToString then writes no c:ptCount.
		/// </summary>
		private int pointCount = -1;

		/// <summary>
		/// Initializes a new instance of the NumberLiteral class.
		/// </summary>
		public NumberLiteral()
		{
		}

		internal NumberLiteral(XmlStreamReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Unlike NumberCache, this parser keeps c:ptCount, so the stored count can differ from the
		/// number of points.
		/// </summary>
		private void Parse(XmlStreamReader reader)
		{
			while (true)
			{
				if (reader.Name == "c:formatCode" && reader.NamespaceURI == Namespace.C && reader.IsStartElement())
				{
					formatCode = reader.ReadElementContentAsString();
				}
				else if (reader.Name == "c:pt" && reader.NamespaceURI == Namespace.C && reader.IsStartElement())
				{
					numericPoints.Add(new NumericPoint(reader));
				}
				else if (reader.Name == "c:ptCount" && reader.NamespaceURI == Namespace.C && reader.IsStartElement())
				{
					string countAsString = reader.GetAttribute("val");

					// An empty val keeps -1; text that is not an integer makes int.Parse throw.
					if (countAsString != null && countAsString.Length > 0)
					{
						pointCount = int.Parse(countAsString);
					}
				}

				// The loop stops on the closing c:numLit tag, or at once if that element is empty.
				if (reader.Name == "c:numLit" && reader.NamespaceURI == Namespace.C && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}
				
				reader.Read();
			}
		}

		/// <summary>
		/// Creates a new NumberLiteral object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new NumberLiteral object that is a copy of the this instance.</returns>
		public NumberLiteral Clone()
		{
			NumberLiteral clone = new NumberLiteral();

			clone.formatCode = formatCode;

			foreach (NumericPoint numericPoint in numericPoints)
			{
				clone.numericPoints.Add(numericPoint.Clone());
			}

			// The count is copied as stored and is not recomputed from the cloned points.
			clone.pointCount = pointCount;

			return clone;
		}

		public override string ToString()
		{
			string xml = "<c:numLit>";

			if (formatCode != null)
			{
				xml += "<c:formatCode>" + XmlHelper.Encode(formatCode) + "</c:formatCode>";
			}

			// A count of 0 is written; only negative values are left out.
			if (pointCount > -1)
			{
				xml += "<c:ptCount val=\"" + pointCount.ToString() + "\"/>";
			}

			for (int i = 0; i < numericPoints.Count; i++)
			{
				xml += numericPoints[i].ToString();
			}

			xml += "</c:numLit>";

			return xml;
		}

		/// <summary>
		/// Gets or sets a  format code.
		/// </summary>
		public string FormatCode
		{
			get { return formatCode; }
			set { formatCode = value; }
		}

		/// <summary>
		/// Gets a list of numeric points. Using this collection you can add or remove chart numeric points from the chart.
		/// </summary>
		public IList<NumericPoint> NumericPoints
		{
			get { return numericPoints; }
		}

		/// <summary>
		/// Gets or sets the point count.
		/// </summary>
		public int PointCount
		{
			get { return pointCount; }
			set { pointCount = value; }
		}
	}
}
