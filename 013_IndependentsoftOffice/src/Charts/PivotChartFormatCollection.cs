/*
 * Reads a pivot chart's chart element from an XmlPullReader into fields, deep-copies it, and
 * writes it back as chart markup. Parse walks the reader node by node and matches local names in
 * the chart namespace. It reads flag and blank-display values from their val attributes and passes
 * the reader to the constructors of child types. It stops when it reaches the end tag or empty
 * form of the chart element. Clone and ToString both skip null children, and ToString also omits
 * false flags and DisplayBlanksAs.None.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Charts
{

	internal class PivotChartFormatCollection
	{
		internal bool autoTitleDeleted;
		internal BackWall backWall;
		/// <summary>
		/// None means no dispBlanksAs was read; ToString then writes no such element.
		/// </summary>
		internal DisplayBlanksAs displayBlanksAs = DisplayBlanksAs.None;
		internal Floor floor;
		internal Legend legend;
		/// <summary>
		/// Starts as an empty list, so Clone and ToString can iterate it without a null check.
		/// </summary>
		internal IList<PivotFormat> pivotFormats = new List<PivotFormat>();
		internal PlotArea plotArea;
		internal bool showDLblsOverMax;
		internal bool showRowCol;
		internal SideWall sideWall;
		internal Title title;
		internal View3D view3D;

		internal PivotChartFormatCollection()
		{

		}

		internal PivotChartFormatCollection(XmlPullReader reader)
		{
			// Consumes the reader up to the end of the enclosing chart element.
			Parse(reader);
		}

		private void Parse(XmlPullReader reader)
		{

			// Each pass handles the current node, then tests for the end of chart, then advances.
			// The reader therefore must start inside or on the chart element. A reader sitting on
			// an empty chart element stops without reading further.
			while (true)
			{
				if (reader.LocalName == "autoTitleDeleted" && reader.NamespaceURI == Namespaces.Chart)
				{
					// Only start tags are acted on, so an end tag with the same name falls through
					// to the read at the bottom.
					if (reader.IsStartElement())
					{
						string val = reader.GetAttribute("val");
						if (val != null && val.Length > 0)
						{
							// A missing or empty val leaves the flag at its default of false.
							autoTitleDeleted = Conversion.ToIntegerBoolean(val);
						}
					}
				}
				else if (reader.LocalName == "backWall" && reader.NamespaceURI == Namespaces.Chart)
				{
					if (reader.IsStartElement())
					{
						// The child constructor gets the same reader, so the outer loop continues
						// from wherever that constructor leaves it.
						backWall = new BackWall(reader);
					}
				}
				else if (reader.LocalName == "dispBlanksAs" && reader.NamespaceURI == Namespaces.Chart)
				{
					if (reader.IsStartElement())
					{
						string val = reader.GetAttribute("val");
						if (val != null && val.Length > 0)
						{
							displayBlanksAs = Conversion.ToDisplayBlanksAs(val);
						}
					}
				}
				else if (reader.LocalName == "floor" && reader.NamespaceURI == Namespaces.Chart)
				{
					if (reader.IsStartElement())
					{
						floor = new Floor(reader);
					}
				}
				else if (reader.LocalName == "legend" && reader.NamespaceURI == Namespaces.Chart)
				{
					if (reader.IsStartElement())
					{
						legend = new Legend(reader);
					}
				}
				else if (reader.LocalName == "pivotFmts" && reader.NamespaceURI == Namespaces.Chart)
				{
					if (reader.IsStartElement())
					{
						// Collects every pivotFmt until the end of pivotFmts. After the break,
						// control goes to the chart end test and the outer Read. For an empty
						// pivotFmts start tag, the first pass matches the second branch and breaks
						// at once.
						while (true)
						{
							if (reader.LocalName == "pivotFmt" && reader.NamespaceURI == Namespaces.Chart)
							{
								if (reader.IsStartElement())
								{
									PivotFormat pivotFormat = new PivotFormat(reader);
									pivotFormats.Add(pivotFormat);
								}
							}
							else if (reader.LocalName == "pivotFmts" && reader.NamespaceURI == Namespaces.Chart)
							{
								// The start tag carries this same name, so the end-or-empty test
								// keeps a non-empty list from closing on its first pass.
								if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
								{
									break;
								}
							}

							reader.Read();
						}
					}
				}
				else if (reader.LocalName == "plotArea" && reader.NamespaceURI == Namespaces.Chart)
				{
					if (reader.IsStartElement())
					{
						plotArea = new PlotArea(reader);
					}
				}
				else if (reader.LocalName == "showDLblsOverMax" && reader.NamespaceURI == Namespaces.Chart)
				{
					if (reader.IsStartElement())
					{
						string val = reader.GetAttribute("val");
						if (val != null && val.Length > 0)
						{
							showDLblsOverMax = Conversion.ToIntegerBoolean(val);
						}
					}
				}
				else if (reader.LocalName == "showRowCol" && reader.NamespaceURI == Namespaces.Chart)
				{
					if (reader.IsStartElement())
					{
						string val = reader.GetAttribute("val");
						if (val != null && val.Length > 0)
						{
							showRowCol = Conversion.ToIntegerBoolean(val);
						}
					}
				}
				else if (reader.LocalName == "sideWall" && reader.NamespaceURI == Namespaces.Chart)
				{
					if (reader.IsStartElement())
					{
						sideWall = new SideWall(reader);
					}
				}
				else if (reader.LocalName == "title" && reader.NamespaceURI == Namespaces.Chart)
				{
					if (reader.IsStartElement())
					{
						title = new Title(reader);
					}
				}
				else if (reader.LocalName == "view3D" && reader.NamespaceURI == Namespaces.Chart)
				{
					if (reader.IsStartElement())
					{
						view3D = new View3D(reader);
					}
				}

				// Checked after dispatch, so the node that ends the loop is never read past.
				if (reader.LocalName == "chart" && (reader.NamespaceURI == Namespaces.Chart) && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
				{
					break;
				}

				reader.Read();
			}
		}

		internal PivotChartFormatCollection Clone()
		{
			// Fields left unset stay null or false, so null children in the source stay null in
			// the copy.
			PivotChartFormatCollection pivotFormatCollection = new PivotChartFormatCollection();

			pivotFormatCollection.autoTitleDeleted = autoTitleDeleted;

			if (backWall != null)
			{
				pivotFormatCollection.backWall = backWall.Clone();
			}
			pivotFormatCollection.displayBlanksAs = displayBlanksAs;

			if (floor != null)
			{
				pivotFormatCollection.floor = floor.Clone();
			}
			if (legend != null)
			{
				pivotFormatCollection.legend = legend.Clone();
			}

			// Each format is cloned, so adding to or changing one list never affects the other.
			foreach (PivotFormat pivotFormat in pivotFormats)
			{
				pivotFormatCollection.pivotFormats.Add(pivotFormat.Clone());
			}

			if (plotArea != null)
			{
				pivotFormatCollection.plotArea = plotArea.Clone();
			}
			pivotFormatCollection.showDLblsOverMax = showDLblsOverMax;
			pivotFormatCollection.showRowCol = showRowCol;

			if (sideWall != null)
			{
				pivotFormatCollection.sideWall = sideWall.Clone();
			}
			if (title != null)
			{
				pivotFormatCollection.title = title.Clone();
			}
			if (view3D != null)
			{
				pivotFormatCollection.view3D = view3D.Clone();
			}

			return pivotFormatCollection;
		}

		public override string ToString()
		{
			// Children are written in the fixed order below, whatever order they had in the parsed
			// input.
			string str = "<c:chart>";

			if (title != null)
			{
				str += title.ToString();
			}
			// A false flag is omitted. An input of val set to false and an absent element
			// therefore both write out as absent.
			if (autoTitleDeleted == true)
			{
				str += "<c:autoTitleDeleted val=\"1\" />";
			}
			// An empty list writes no pivotFmts wrapper at all.
			if (pivotFormats.Count > 0)
			{
				str += "<c:pivotFmts>";
				for (int i = 0; i < pivotFormats.Count; i++)
				{
					str += pivotFormats[i].ToString();
				}
				str += "</c:pivotFmts>";
			}
			if (view3D != null)
			{
				str += view3D.ToString();
			}
			if (floor != null)
			{
				str += floor.ToString();
			}
			if (sideWall != null)
			{
				str += sideWall.ToString();
			}
			if (backWall != null)
			{
				str += backWall.ToString();
			}
			if (plotArea != null)
			{
				str += plotArea.ToString();
			}
			if (legend != null)
			{
				str += legend.ToString();
			}
			if (showDLblsOverMax == true)
			{
				str += "<c:showDLblsOverMax val=\"1\" />";
			}
			if (displayBlanksAs != DisplayBlanksAs.None)
			{
				// Conversion.ToString maps the enum back to its attribute text, the reverse of
				// ToDisplayBlanksAs in Parse.
				str += "<c:dispBlanksAs val=\"" + Conversion.ToString(displayBlanksAs) + "\" />";
			}
			if (showRowCol == true)
			{
				str += "<c:showRowCol val=\"1\" />";
			}
			str += "</c:chart>";

			return str;
		}
	}
}
