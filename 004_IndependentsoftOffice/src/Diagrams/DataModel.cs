/*
 * Holds a diagram's data model: its points, connections, optional background, whole-diagram
 * settings and extension list. It is built either from a raw part buffer, which is wrapped in a
 * stream and passed to the reader-based parser, or from a reader already inside the document.
 * Parsing hands each recognised child element to its own type's constructor and collects pt and
 * cxn entries into lists. ToXml writes a standalone part with the XML declaration and namespace
 * declarations, while ToString writes the same content as a bare fragment. The extension list is
 * searched for a data-model extension to expose a drawing relationship id.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Independentsoft.Office.Drawing;
using Independentsoft.Office.Drawing.Extensions;

namespace Independentsoft.Office.Diagrams
{
	public class DataModel
	{
		public DataModel()
		{
		}

		internal DataModel(InternalXmlReader reader)
		{
			Parse(reader);
		}

		internal DataModel(byte[] buffer, Relationship relationship)
		{
			Parse(buffer, relationship);
		}

		/// <summary>
		/// The stream is disposed when this using block ends, so the whole parse has to finish
		/// inside it.
		/// </summary>
		private void Parse(byte[] buffer, Relationship relationship)
		{
			using (MemoryStream destinationStream = new MemoryStream(buffer))
			{
				InternalXmlReader reader = new InternalXmlReader(destinationStream, relationship);

				Parse(reader);
			}
		}

		/// <summary>
		/// Scans forward one node at a time. Read descends into elements that are not recognised
		/// here, so their descendants are still checked against the names below.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string endTagName = "dataModel";

			while(true)
			{
				if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bg" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
				{
					backgroundFormatting = new BackgroundFormatting(reader);
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cxnLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
				{
					// Inner loop over the connection list. Every cxn start element becomes a
					// Connection, and the loop ends on the cxnLst end tag, or at once if cxnLst is
					// self-closing.
					while(true)
					{
						if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cxn" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
						{
							Connection connection = new Connection(reader);
							connections.Add(connection);
						}

						// This check runs after the Connection constructor, so it sees wherever
						// that constructor left the reader.
						if(reader.XmlReader.LocalName == "cxnLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
						{
							break;
						}
 						
						reader.XmlReader.Read();
					}
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ptLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
				{
					// Same pattern as the connection list, applied to pt elements.
					while(true)
					{
						if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "pt" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
						{
							Point point = new Point(reader);
							points.Add(point);
						}

						if(reader.XmlReader.LocalName == "ptLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
						{
							break;
						}
 						
						reader.XmlReader.Read();
					}
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "whole" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
				{
					whole = new Whole(reader);
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
				{
					extensionList = new ExtensionList(reader);
				}

				// Checked after dispatch, so the dataModel end tag or a self-closing dataModel
				// stops the scan before the next Read.
				if(reader.XmlReader.LocalName == endTagName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
 						
				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Each non-null child is cloned, and the copy gets its own connection and point lists
		/// filled with cloned items.
		/// </summary>
		public DataModel Clone()
		{
			DataModel dataModel = new DataModel();

			if(backgroundFormatting != null)
			{
				dataModel.backgroundFormatting = backgroundFormatting.Clone();
			}

			foreach(Connection connection in connections)
			{
				dataModel.connections.Add(connection.Clone());
			}

			foreach(Point point in points)
			{
				dataModel.points.Add(point.Clone());
			}

			if(whole != null)
			{
				dataModel.whole = whole.Clone();
			}

			if(extensionList != null)
			{
				dataModel.extensionList = extensionList.Clone();
			}

			return dataModel;
		}

		/// <summary>
		/// Output order is ptLst, cxnLst, bg, whole, extLst. ptLst is always written, even when
		/// there are no points, but cxnLst is written only when there is at least one connection.
		/// </summary>
		internal string ToXml()
		{
			string xml = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\" ?>";
			// Declares the dgm, a and r prefixes for the fragments appended below.
			xml += "<dgm:dataModel xmlns:dgm=\"http://schemas.openxmlformats.org/drawingml/2006/diagram\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\"  xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\">";
			xml += "<dgm:ptLst>";

			for(int i = 0; i < points.Count; i++)
			{
				xml += points[i].ToString();
			}

			xml += "</dgm:ptLst>";
			
			if(connections.Count > 0)
			{
				xml += "<dgm:cxnLst>";

				for(int i = 0; i < connections.Count; i++)
				{
					xml += connections[i].ToString();
				}

				xml += "</dgm:cxnLst>";
			}
			
			if(backgroundFormatting != null)
			{
				xml += backgroundFormatting.ToString();
			}

			if(whole != null)
			{
				xml += whole.ToString();
			}
			
			if(extensionList != null)
			{
				xml += extensionList.ToXml("dgm:extLst");
			}

			xml += "</dgm:dataModel>";
			return xml;
		}

		/// <summary>
		/// Same content and order as ToXml, but with no XML declaration and no namespace
		/// declarations, so the prefixes must be declared by whatever encloses it.
		/// </summary>
		public override string ToString()
		{
			string xml = "<dgm:dataModel>";
			xml += "<dgm:ptLst>";

			for(int i = 0; i < points.Count; i++)
			{
				xml += points[i].ToString();
			}

			xml += "</dgm:ptLst>";
			
			if(connections.Count > 0)
			{
				xml += "<dgm:cxnLst>";

				for(int i = 0; i < connections.Count; i++)
				{
					xml += connections[i].ToString();
				}

				xml += "</dgm:cxnLst>";
			}
			
			if(backgroundFormatting != null)
			{
				xml += backgroundFormatting.ToString();
			}

			if(whole != null)
			{
				xml += whole.ToString();
			}
			
			if(extensionList != null)
			{
				xml += extensionList.ToXml("dgm:extLst");
			}

			xml += "</dgm:dataModel>";
			return xml;
		}

		public BackgroundFormatting BackgroundFormatting
		{
			get{ return backgroundFormatting;}
			set{backgroundFormatting=value;}
		}
		/// <summary>
		/// There is no setter, so callers edit the live list itself.
		/// </summary>
		public IList<Connection> Connections
		{
			get{ return connections;}
		}
		public IList<Point> Points
		{
			get{ return points;}
		}
		public Whole Whole
		{
			get{ return whole;}
			set{whole=value;}
		}
		public ExtensionList ExtensionList
		{
			get{ return extensionList;}
			set{extensionList=value;}
		}

		/// <summary>
		/// Returns the first DataModelExtension found, searching extensions in order and the
		/// content of each in order. Returns null when there is no extension list or no match.
		/// </summary>
		internal DataModelExtension FindDataModelExtension()
		{
			if(extensionList == null)
			{
				return null;
			}

			foreach(Drawing.Extension extension in extensionList.Extensions)
			{
				foreach(IExtensionContent content in extension.Content)
				{
					if(content is DataModelExtension)
					{
						return (DataModelExtension)content;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Null when no data-model extension exists.
		/// </summary>
		internal string DrawingRelationshipId => FindDataModelExtension()?.RelationshipId;

		private BackgroundFormatting backgroundFormatting;
		private IList<Connection> connections = new List<Connection>();
		private IList<Point> points = new List<Point>();
		private Whole whole;
		private ExtensionList extensionList;

	}
}
