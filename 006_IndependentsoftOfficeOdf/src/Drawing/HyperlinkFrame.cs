/*
 * Models an ODF draw:a hyperlink that wraps a single drawing shape. It reads the link's xlink and
 * office attributes plus one frame or custom-shape child from an InternalXmlReader, and writes
 * them back as a draw:a element. The same object can be placed in text, index, cell and paragraph
 * content, and each of those interfaces' Clone returns the deep copy made by Clone.
 * GetContentElements exposes the wrapped shape and links it back to this hyperlink as its parent.
 */
using System;
using System.Collections.Generic;


namespace Independentsoft.Office.Odf.Drawing
{
	public class HyperlinkFrame : ITextContent, IIndexContent, IContentElement, ICellContent, IParagraphContent
	{
		public HyperlinkFrame()
		{

		}

		/// <summary>
		/// The reader must be on the draw:a start element; Parse stops on its end tag, or on the
		/// start element itself when it is empty, and leaves the reader there.
		/// </summary>
		internal HyperlinkFrame(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string localName = "a";
			string namespaceUri = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";

			// The name is read from office:name and written back as office:name, so a round trip
			// keeps its namespace.
			name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			location = reader.XmlReader.GetAttribute("href", "http://www.w3.org/1999/xlink");
			type = reader.XmlReader.GetAttribute("type", "http://www.w3.org/1999/xlink");
			show = reader.XmlReader.GetAttribute("show", "http://www.w3.org/1999/xlink");
			actuate = reader.XmlReader.GetAttribute("actuate", "http://www.w3.org/1999/xlink");
			targetFrame = reader.XmlReader.GetAttribute("target-frame", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			title = reader.XmlReader.GetAttribute("title", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			string isServerSideImageMapString = reader.XmlReader.GetAttribute("server-map", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");

            // A missing or empty server-map leaves the flag at false.
            if (isServerSideImageMapString != null && isServerSideImageMapString.Length > 0)
            {
                isServerSideImageMap = Util.ParseBoolean(isServerSideImageMapString);
            }

            // Each draw:frame or draw:custom-shape child replaces the previous shape, so only the
            // last one found is kept; other children are skipped.
            while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "frame" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
				{
					shape = new Frame(reader);
				}
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "custom-shape" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    shape = new CustomShape(reader);
                }

				if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == namespaceUri && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Returns only the wrapped shape, not its descendants, and sets that shape's parent field
		/// directly; the list is empty when there is no shape.
		/// </summary>
		public IList<IContentElement> GetContentElements()
		{
			IList<IContentElement> contentElemenets = new List<IContentElement>();

			if (shape != null)
			{
				shape.parent = this;
				contentElemenets.Add(shape);
			}

			return contentElemenets;
		}

		public IContentElement GetParent()
		{
			return parent;
		}

		void IContentElement.SetParent(IContentElement parent)
		{
			this.parent = parent;
		}

		/// <summary>
		/// Deep copy, with the shape copied through CloneShape; the parent link is not copied.
		/// </summary>
		public HyperlinkFrame Clone()
        {
            HyperlinkFrame newFrame = new HyperlinkFrame();

		    newFrame.name = name;
		    newFrame.location = location;
            newFrame.type = type;
            newFrame.show = show;
            newFrame.actuate = actuate;
            newFrame.targetFrame = targetFrame;
            newFrame.title = title;
            newFrame.isServerSideImageMap = isServerSideImageMap;

            if (shape != null)
            {
                newFrame.shape = shape.CloneShape();
            }

		    return newFrame;
		}

        IParagraphContent IParagraphContent.Clone()
        {
            return Clone();
        }

        ITextContent ITextContent.Clone()
        {
            return Clone();
        }

        ICellContent ICellContent.Clone()
        {
            return Clone();
        }

        IIndexContent IIndexContent.Clone()
        {
            return Clone();
        }

		public override string ToString()
		{
			string attributes = "";

			if (name != null)
			{
				attributes += " office:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}

			// href and type are always written: a null location becomes an empty href, and a null
			// type becomes "simple".
			attributes += " xlink:href=\"" + (location != null ? Util.EncodeEscapeCharacters(location) : "") + "\"";
			attributes += " xlink:type=\"" + (type != null ? Util.EncodeEscapeCharacters(type) : "simple") + "\"";  

			if (show != null)
			{
				attributes += " xlink:show=\"" + Util.EncodeEscapeCharacters(show) + "\"";
			}
					
			if (actuate != null)
			{
				attributes += " xlink:actuate=\"" + Util.EncodeEscapeCharacters(actuate) + "\"";
			}
					
			if (targetFrame != null)
			{
				attributes += " office:target-frame=\"" + Util.EncodeEscapeCharacters(targetFrame) + "\"";
			}
					
			if (title != null)
			{
				attributes += " office:title=\"" + Util.EncodeEscapeCharacters(title) + "\"";
			}
					
			// server-map is written only when true, so false and an absent attribute read back the
			// same.
			if(isServerSideImageMap)
			{
				attributes += " office:server-map=\"true\"";
			}
		    
			string xml = "<draw:a" + attributes + ">";

			if (shape != null)
			{
				xml += shape.ToString();
			}

			xml += "</draw:a>";

			return xml;
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public string Location
		{
			get
			{
				return location;
			}
			set
			{
				location = value;
			}
		}

		public string Type
		{
			get
			{
                return type;
			}
			set
			{
				type = value;
			}
		}

		public string Show
		{
			get
			{
				return show;
			}
			set
			{
				show = value;
			}
		}

		public string Actuate
		{
			get
			{
				return actuate;
			}
			set
			{
				actuate = value;
			}
		}

		public string TargetFrame
		{
			get
			{
				return targetFrame;
			}
			set
			{
                targetFrame = value;
			}
		}

		public string Title
		{
			get
			{
				return title;
			}
			set
			{
				title = value;
			}
		}

		public bool IsServerSideImageMap
		{
			get
			{
				return isServerSideImageMap;
			}
			set
			{
				isServerSideImageMap = value;
			}
		}

		/// <summary>
		/// Typed view of the same shape field: the getter returns null when the shape is not a
		/// Frame, and the setter replaces whatever shape was there.
		/// </summary>
		public Frame Frame
		{
			get
			{
				return shape as Frame;
			}
			set
			{
				shape = value;
			}
		}

		public Shape Shape
		{
			get
			{
				return shape;
			}
			set
			{
				shape = value;
			}
		}
        private string name;
        private string location;
        private string type;
        private string show;
        private string actuate;
        private string targetFrame;
        private string title;
        private bool isServerSideImageMap;

        private Shape shape;
        private IContentElement parent;
	}
}
