/*
 * Holds the anchored shapes of a chart drawing part, parsed from raw bytes and written back as
 * markup. Parse reads the bytes as XML and appends an anchor for each absoluteAnchor and
 * relSizeAnchor start element in the chartDrawing namespace, in document order, ignoring every
 * other node. ToString concatenates the anchors' markup inside a c:userShapes element.
 */
using System.IO;
using System.Collections.Generic;
using Independentsoft.Office.Charts;
using Independentsoft.Office.Charts.Drawing;

namespace Independentsoft.Office.Charts
{
	/// <summary>
	/// Represents user shapes.
	/// </summary>		
	public class UserShapes
	{
		private IList<Anchor> anchors = new List<Anchor>();
		
		/// <summary>
		/// Gets anchors.
		/// </summary>
		public IList<Anchor> Anchors
		{
			get
			{
				return anchors;
			}
		}
		
		public UserShapes()
		{

		}

		internal UserShapes( byte[] bytes)
		{
			Parse(bytes);
		}

		private void Parse( byte[] bytes)
		{
			// The stream is disposed in the finally block, so it is released even when reading the
			// XML throws.
			MemoryStream stream = new MemoryStream(bytes);

			try
			{
				ChartReader reader = new ChartReader(stream);

				while (reader.XmlReader.Read())
				{
					if ( reader.XmlReader.LocalName == "absoluteAnchor" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && reader.XmlReader.IsStartElement())
					{
						AbsoluteSizeAnchor anchor= new AbsoluteSizeAnchor(reader);
						anchors.Add(anchor);
					}
					else if ( reader.XmlReader.LocalName == "relSizeAnchor" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && reader.XmlReader.IsStartElement())
					{
						RelativeSizeAnchor anchor= new RelativeSizeAnchor(reader);
						anchors.Add(anchor);
					}
				}
			}
			finally
			{
				if (stream != null)
				{
					stream.Dispose();
				}
			}
		}

		/// <summary>
		/// Creates a new copy of this object.
		/// </summary>
		public UserShapes Clone()
		{
			UserShapes copy = new UserShapes();

			foreach (Anchor anchor  in anchors)
			{
				// Each entry of the copy is the result of the anchor's ToAnchor call, added in the
				// original order.
				copy.anchors.Add( anchor.ToAnchor());		
			}
		
			return copy;
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			// The root declares the r, c and a namespace prefixes; with no anchors the result is
			// just the opening and closing tags.
			string xml = "<c:userShapes xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" xmlns:c=\"http://schemas.openxmlformats.org/drawingml/2006/chart\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\">";

			for (int i = 0; i < anchors.Count; i++)
			{
				xml += anchors[i].ToString();
			}

			xml += "</c:userShapes>";

			return xml;
		}
	}
}
