using System.Xml;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// This class encapsulates the floor and floor backdrop information.
	/// </summary>
	public class Backdrop
	{
		private AnchorPoint anchorPoint;
		private NormalVector normalVector;
		private UpVector upVector;
		/// <summary>
		/// Raw inner XML of extLst, kept as text so unknown extensions survive a read and write
		/// cycle.
		/// </summary>
		private string extensionListXml;

		/// <summary>
		/// Creates a new Backdrop class instance.
		/// </summary>
		public Backdrop()
		{
		}

		internal Backdrop(XmlReaderWrapper reader)
		{
			Parse(reader);
		}

		private void Parse(XmlReaderWrapper reader)
		{
			string name = "backdrop";
			
			// Child elements are recognised in any order; a repeated child replaces the earlier
			// one.
			do
			{
				if(reader.Reader.LocalName == "anchor" && reader.Reader.NamespaceURI == Namespace.drawingml && reader.Reader.IsStartElement())
				{
					anchorPoint = new AnchorPoint(reader);
				}
				else if(reader.Reader.LocalName == "norm" && reader.Reader.NamespaceURI == Namespace.drawingml && reader.Reader.IsStartElement())
				{
					normalVector = new NormalVector(reader);
				}
				else if(reader.Reader.LocalName == "up" && reader.Reader.NamespaceURI == Namespace.drawingml && reader.Reader.IsStartElement())
				{
					upVector = new UpVector(reader);
				}
				else if(reader.Reader.LocalName == "extLst" && reader.Reader.NamespaceURI == Namespace.drawingml && reader.Reader.IsStartElement())
				{
					// An empty extLst is skipped and leaves extensionListXml null, so it is not
					// written back.
					if(reader.Reader.IsEmptyElement)
					{
						reader.Reader.Skip();
						continue;
					}

					// ReadInnerXml moves the reader past the extLst end tag; continue avoids a
					// further Read that would skip the next sibling.
					extensionListXml = reader.Reader.ReadInnerXml();
					continue;
				}

				// Each child parser leaves the reader on its own end tag, so this check then sees
				// that tag and the loop reads on.
				if(reader.Reader.LocalName == name && reader.Reader.NamespaceURI == Namespace.drawingml && reader.Reader.NodeType == XmlNodeType.EndElement)
				{
					break;
				}
				else if(reader.Reader.LocalName == name && reader.Reader.NamespaceURI == Namespace.drawingml && reader.Reader.IsEmptyElement)
				{
					break;
				}				
				else
				{
					reader.Reader.Read();
				}

			}while(true);
		}

		/// <summary>
		/// Copies the backdrop.
		/// </summary>
		/// <returns>New Backdrop instance</returns>
		public Backdrop Clone()
		{
			Backdrop backdropCopy = new Backdrop();

			if(anchorPoint != null)
			{
				backdropCopy.anchorPoint = anchorPoint.Clone();
			}

			if(normalVector != null)
			{
				backdropCopy.normalVector = normalVector.Clone();
			}

			if(upVector != null)
			{
				backdropCopy.upVector = upVector.Clone();
			}

			// The extension XML string is shared with the copy; it is a string and cannot be
			// modified in place.
			backdropCopy.extensionListXml = extensionListXml;

			return backdropCopy;
		}

		public override string ToString()
		{
			// Children are written as anchor, norm, up, then extLst, whatever order they were read
			// in.
			string xml="<a:backdrop>";
			
			if(anchorPoint != null)
			{
				xml += anchorPoint.ToString();
			}

			if(normalVector != null)
			{
				xml += normalVector.ToString();
			}

			if(upVector != null)
			{
				xml += upVector.ToString();
			}

			if(extensionListXml != null)
			{
				// The stored inner XML is wrapped again in extLst tags because only the contents
				// were kept.
				xml += "<a:extLst>" + extensionListXml + "</a:extLst>";
			}

			xml += "</a:backdrop>";

			return xml;
		}

		/// <summary>
		/// Gets or sets the backdrop extension list xml.
		/// </summary>
		public string ExtensionListXml
		{
			get
			{
				return extensionListXml;
			}
			set
			{
				extensionListXml = value;
			}
		}

		/// <summary>
		/// Gets or sets the floor backdrop anchor point.
		/// </summary>
		public AnchorPoint AnchorPoint
		{
			get
			{
				return anchorPoint;
			}
			set
			{
				anchorPoint = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the normal vector of the floor backdrop.
		/// </summary>
		public NormalVector NormalVector
		{
			get
			{
				return normalVector;
			}
			set
			{
				normalVector = value;
			}
		}

		/// <summary>
		/// Gets or sets the up vector.
		/// </summary>
		public UpVector UpVector
		{
			get
			{
				return upVector;
			}
			set
			{
				upVector = value;
			}
		}
	}
}
