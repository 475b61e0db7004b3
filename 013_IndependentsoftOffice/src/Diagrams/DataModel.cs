/*
 * Reads a diagram data model from XML into four parts: background formatting, a whole element, and
 * lists of connections and points. It then writes the model back out as markup. Parsing moves one
 * shared reader forward and hands each recognized child element to that child type's constructor,
 * which reads from the same reader. Clone deep-copies every part. ToPartString and ToString write
 * the parts in the same fixed order, and only ToPartString adds the XML and namespace
 * declarations.
 */
using System.Collections.Generic;
using System.IO;

namespace Independentsoft.Office.Diagrams
{
	/// <summary>
	/// Represents the data model of a diagram.
	/// </summary>
	public class DataModel
	{
		private BackgroundFormatting backgroundFormatting;
		private Whole whole;
		/// <summary>
		/// Connections and points start as empty lists, so Clone and both serializers can loop over
		/// them without null checks. The public properties return these same list instances for
		/// callers to edit.
		/// </summary>
		private IList<Connection> connections = new List<Connection>();
		private IList<Point> points = new List<Point>();

		/// <summary>
		/// Default constructor.
		/// </summary>
		public DataModel()
		{
		}	

		internal DataModel(PackageReader reader)
		{
			Parse(reader);
		}
	
		/// <summary>
		/// Parsing must finish inside the using block, because the memory stream over the part
		/// bytes is disposed once the block exits.
		/// </summary>
		internal DataModel(byte[] data, ContentType contentType)
		{		
			using (Stream stream = new MemoryStream(data))
			{
				PackageReader packageReader = new PackageReader(stream, contentType);

				Parse(packageReader);
			}			
		}
	

		/// <summary>
		/// Loops node by node from the dataModel start tag until its end tag, or until a
		/// self-closing dataModel, and routes bg, cxnLst, ptLst and whole to their handlers.
		/// </summary>
		private void Parse(PackageReader reader)
		{		
			string startElement = "dataModel";

			while (true)
			{
				if (reader.Reader.IsStartElement() && reader.Reader.LocalName == ("bg") && reader.Reader.NamespaceURI == ("http://schemas.openxmlformats.org/drawingml/2006/diagram"))
				{
					backgroundFormatting = new BackgroundFormatting(reader);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == ("cxnLst") && reader.Reader.NamespaceURI == ("http://schemas.openxmlformats.org/drawingml/2006/diagram"))
				{
					// When cxnLst is self-closing, the first pass already sees the list's own
					// empty start node and breaks. Otherwise each cxn start tag creates a
					// Connection, and the loop stops at the cxnLst end tag.
					while (true)
					{
						if (reader.Reader.IsStartElement())
						{
							if (reader.Reader.LocalName == ("cxn") && reader.Reader.NamespaceURI == ("http://schemas.openxmlformats.org/drawingml/2006/diagram"))
							{
								Connection connection = new Connection(reader);
                        
								connections.Add(connection);
							}
						}

						if (reader.Reader.LocalName == ("cxnLst") && reader.Reader.NamespaceURI == ("http://schemas.openxmlformats.org/drawingml/2006/diagram"))
						{
							if (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement)
							{
								break;
							}
						}

						reader.Reader.Read();
					}

				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == ("ptLst") && reader.Reader.NamespaceURI == ("http://schemas.openxmlformats.org/drawingml/2006/diagram"))
				{
					// Follows the same pattern as the connection list: each pt start tag creates a
					// Point, and the loop ends on the ptLst end tag or on a self-closing ptLst.
					while (true)
					{
						if (reader.Reader.IsStartElement())
						{
							if (reader.Reader.LocalName == ("pt") && reader.Reader.NamespaceURI == ("http://schemas.openxmlformats.org/drawingml/2006/diagram"))
							{
								Point point = new Point(reader);
                        
								points.Add(point);
							}
						}


						if (reader.Reader.LocalName == ("ptLst") && reader.Reader.NamespaceURI == ("http://schemas.openxmlformats.org/drawingml/2006/diagram"))
						{
							if (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement)
							{
								break;
							}
						}

						reader.Reader.Read();
					}

				}
				else if (reader.Reader.IsStartElement())
				{
					// Any other start element is not rejected; the outer loop just reads past it
					// and its contents node by node.
					if (reader.Reader.LocalName == ("whole") && reader.Reader.NamespaceURI == ("http://schemas.openxmlformats.org/drawingml/2006/diagram"))
					{
						whole = new Whole(reader);
					}
				}		
						

				// The exit test matches the local name held in startElement against LocalName,
				// together with the diagram namespace.
				if (reader.Reader.LocalName == startElement && reader.Reader.NamespaceURI == ("http://schemas.openxmlformats.org/drawingml/2006/diagram") && reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement)
				{
					break;
				}

				// A self-closing dataModel never produces an end tag, so without this check Read
				// would carry on past the element.
				if (reader.Reader.LocalName == startElement && reader.Reader.NamespaceURI == ("http://schemas.openxmlformats.org/drawingml/2006/diagram") && reader.Reader.IsEmptyElement)
				{
					break;
				}

				// Reading only after the exit checks lets the node where a child constructor
				// stopped be tested before the reader moves on.
				reader.Reader.Read();
			}			
		}


		/// <summary>
		/// Creates a copy of the data model.
		/// </summary>		
		public DataModel Clone()
		{
			// Background and whole are cloned only when set. Each connection and point is cloned
			// into the copy's own lists, so adding or removing items in the copy leaves this
			// model's lists unchanged.
			DataModel copy = new DataModel();

			if(backgroundFormatting != null)
			{
				copy.backgroundFormatting = backgroundFormatting.Clone();
			}

			foreach (Connection connection in connections)
			{
				copy.connections.Add(connection.Clone());
			}

			foreach (Point point in points) 
			{
				copy.points.Add(point.Clone());
			}

			if(whole != null)
			{
				copy.whole = whole.Clone();
			}

			return copy;
		}	


		/// <summary>
		/// Builds standalone part content: an XML declaration, then a dataModel root that declares
		/// the dgm, a and r prefixes.
		/// </summary>
		internal string ToPartString()
		{
			string xml = "";

			xml += "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>";

			xml += "<dgm:dataModel xmlns:dgm=\"http://schemas.openxmlformats.org/drawingml/2006/diagram\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\">";

			// ptLst is always written, so zero points still give an empty ptLst element. cxnLst is
			// left out completely when there are no connections.
			xml += "<dgm:ptLst>";

			for (int i = 0; i < points.Count; ++i)
			{
				xml += points[i].ToString();
			}

			xml += "</dgm:ptLst>";

			if (connections.Count > 0)
			{
				xml += "<dgm:cxnLst>";

				for (int i = 0; i < connections.Count; ++i)
				{
					xml += connections[i].ToString();
				}

				xml += "</dgm:cxnLst>";
			}


			// Output order is always points, connections, background, whole, whatever order the
			// elements had when parsed.
			if (backgroundFormatting != null)
			{
				xml += backgroundFormatting.ToString();
			}

			if (whole != null)
			{
				xml += whole.ToString();
			}

			xml += "</dgm:dataModel>";

			return xml;
		}	

		/// <summary>
		/// Returns a string that represents the diagram data model.
		/// </summary>
		public override string ToString()
		{
			// Produces the same markup as ToPartString, without the XML and namespace declarations.
			string xml = "";

			// No namespace declarations are written here, so the dgm prefix must be declared by
			// the enclosing markup.
			xml += "<dgm:dataModel>";

			xml += "<dgm:ptLst>";

			for (int i = 0; i < points.Count; ++i)
			{
				xml += points[i].ToString();
			}

			xml += "</dgm:ptLst>";

			if (connections.Count > 0)
			{
				xml += "<dgm:cxnLst>";

				for (int i = 0; i < connections.Count; ++i)
				{
					xml += connections[i].ToString();
				}

				xml += "</dgm:cxnLst>";
			}


			if (backgroundFormatting != null)
			{
				xml += backgroundFormatting.ToString();
			}

			if (whole != null)
			{
				xml += whole.ToString();
			}

			xml += "</dgm:dataModel>";

			return xml;
		}

		/// <summary>
		/// Gets or sets the background formatting.
		/// </summary>
		public BackgroundFormatting BackgroundFormatting
		{
			get
			{
				return backgroundFormatting;
			}
			set
			{
                // Setting null drops the bg element from output, because both serializers skip a
                // null background.
                backgroundFormatting = value;
			}
		}			

		/// <summary>
		/// Gets a collection of <see cref="Connection"/>. 
		/// </summary>
		public IList<Connection> Connections
		{
			get
			{
                return connections;
			}			
		}

		/// <summary>
		/// Gets a collection of <see cref="Point"/>. 
		/// </summary>
		public IList<Point> Points
		{
			get
			{
                return points;
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="Whole"/>. 
		/// </summary>
		public Whole Whole
		{
			get
			{
                return whole;
			}
			set
			{
                // Setting null likewise drops the whole element from both serialized forms.
                whole = value;
			}
		}
	}	
}
