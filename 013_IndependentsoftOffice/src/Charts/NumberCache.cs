using System.Collections.Generic;

namespace Independentsoft.Office.Charts
{
	/// <summary>
	/// Represent a NumberCache.
	/// </summary>
	public class NumberCache
	{
		private IList<NumericPoint> numericPoints = new List<NumericPoint>();
		private string format;
		private int pointCount;

		/// <summary>
		/// Initializes a new instance of the NumberCache class.
		/// </summary>
		public NumberCache()
		{
		}

		internal NumberCache(XmlStreamReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Only c:pt, c:ptCount and c:formatCode are kept; c:ptCount is kept on load so that blank
		/// points still count on write.
		/// </summary>
		private void Parse(XmlStreamReader reader)
		{
			while (true)
			{
				if (reader.Name == "c:pt" && reader.NamespaceURI == Namespace.C && reader.IsStartElement())
				{
					numericPoints.Add(new NumericPoint(reader));
				}
				else if (reader.Name == "c:ptCount" && reader.NamespaceURI == Namespace.C && reader.IsStartElement())
				{
					int.TryParse(reader.GetAttribute("val"), out pointCount);
				}
				else if (reader.Name == "c:formatCode" && reader.NamespaceURI == Namespace.C && reader.IsStartElement())
				{
					format = reader.ReadElementContentAsString();
					continue;
				}

				// An empty c:numCache element ends parsing at once with no points and a null
				// format.
				if (reader.Name == "c:numCache" && reader.NamespaceURI == Namespace.C && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}
				
				reader.Read();
			}
		}

		/// <summary>
		/// Creates a new NumberCache object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new NumberCache object that is a copy of the this instance.</returns>
		public NumberCache Clone()
		{
			NumberCache clone = new NumberCache();
			clone.format = format;
			clone.pointCount = pointCount;

			// Each point is cloned, so editing the copy's points leaves this cache unchanged.
			foreach (NumericPoint numericPoint in numericPoints)
			{
				clone.numericPoints.Add(numericPoint.Clone());
			}

			return clone;
		}

		public override string ToString()
		{
			string xml = "<c:numCache>";

			if (format != null)
			{
				xml += "<c:formatCode>" + XmlHelper.Encode(format) + "</c:formatCode>";
			}

			// The count is the loaded count or the list size, whichever is larger: for example, three
			// points give at least val="3". A zero count writes no c:ptCount at all.
			int count = pointCount > numericPoints.Count ? pointCount : numericPoints.Count;

			if (count > 0)
			{
				xml += "<c:ptCount val=\"" + count + "\"/>";
			}

			for (int i = 0; i < numericPoints.Count; i++)
			{
				xml += numericPoints[i].ToString();
			}

			xml += "</c:numCache>";

			return xml;
		}

		/// <summary>
		/// Gets a list of numeric points. Using this collection you can add or remove chart numeric points from the chart.
		/// </summary>
		public IList<NumericPoint> NumericPoints
		{
			get { return numericPoints; }
		}

		/// <summary>
		/// Gets or sets a chart format.
		/// </summary>
		public string Format
		{
			get { return format; }
			set { format = value; }
		}
	}
}
