using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Specifies the skew for a shape.
	/// </summary>
	public class Skew : IShapeElement, IGroupElement, IContentElement, IVmlElement
	{
		private string iD;
		private string matrix;
		private string offset;
		private bool display;
		private string origin;
		private ExtensionHandlingBehavior extensionHandlingBehavior = ExtensionHandlingBehavior.None;

		/// <summary>
		/// Initializes a new instance the Skew class.
		/// </summary>
		public Skew()
		{
		}

		/// <summary>
		/// Expects the reader to be positioned at or before the skew element. Parsing stops on its
		/// end tag, or on the element itself when it is self-closing.
		/// </summary>
		internal Skew(XmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads the skew element's attributes into this instance. The loop ends only on an end
		/// element whose local name and namespace both match, so anything in between is skipped. An
		/// attribute that is absent leaves its field at the default.
		/// </summary>
		private void Parse(XmlReader reader)
		{
			string skewLocalName = "skew";

			// All three tests must hold together to stop the loop. An end tag with the same name
			// but another namespace does not end it.
			while (reader.LocalName != skewLocalName || reader.NamespaceURI != Namespace.Office || reader.NodeType != XmlNodeType.EndElement)
			{
				// Attributes are read only from the matching start element, never from nodes met
				// while moving through.
				if (reader.LocalName == skewLocalName && reader.NamespaceURI == Namespace.Office)
				{
					string id = reader.GetAttribute("id");

					if (id != null)
					{
						ID = id;
					}

					string matrix = reader.GetAttribute("matrix");

					if (matrix != null)
					{
						Matrix = matrix;
					}

					string offset = reader.GetAttribute("offset");

					if (offset != null)
					{
						Offset = offset;
					}

					// "on" is applied only when it is non-empty. An empty or missing value leaves
					// Display false.
					string display = reader.GetAttribute("on");

					if (display != null && display.Length > 0)
					{
						Display = Util.VmlConverter.ParseSkewBooleanEnum(display);
					}

					string origin = reader.GetAttribute("origin");

					if (origin != null)
					{
						Origin = origin;
					}

					// The extension attribute is looked up in the Vml namespace, unlike the other
					// attributes, which are read unqualified.
					string extensionHandlingBehavior = reader.GetAttribute("ext", Namespace.Vml);

					if (extensionHandlingBehavior != null && extensionHandlingBehavior.Length > 0)
					{
						ExtensionHandlingBehavior = Util.VmlConverter.ParseExtensionHandlingBehaviorEnum(extensionHandlingBehavior);
					}

					// A self-closing element has no end tag to stop the loop. Without this break
					// the reader would go on through the following siblings.
					if (reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Read();
			}
		}

		/// <summary>
		/// Skew has no child content, so this always returns a new empty list.
		/// </summary>
		public IList<IContentElement> GetContentElements()
		{
			IList<IContentElement> elements = new List<IContentElement>();

			return elements;
		}

		/// <summary>
		/// Creates a new Skew instance that is a copy of the current instance.
		/// </summary>
		/// <returns>A new Skew instance that is a copy of this instance.</returns>
		public Skew Clone()
		{
			// Every field is copied by value. The only reference fields are strings, which are
			// immutable, so the copy shares nothing that can change.
			Skew copy = new Skew();

			copy.display = display;
			copy.extensionHandlingBehavior = extensionHandlingBehavior;
			copy.iD = iD;
			copy.matrix = matrix;
			copy.offset = offset;
			copy.origin = origin;
			
			return copy;
		}

		IVmlElement IVmlElement.Clone()
		{
			return Clone();
		}

		IGroupElement IGroupElement.Clone()
		{
			return Clone();
		}

		IShapeElement IShapeElement.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Writes a self-closing o:skew element with only the attributes that are set. A false
		/// Display is left out rather than written as "f". For example, Matrix "1,0,0,1" with
		/// Display true gives &lt;o:skew matrix="1,0,0,1" on="t"/&gt;.
		/// </summary>
		public override string ToString()
		{
			string attributes = "";

			// None is the default, so it is treated as unset and not written.
			if (extensionHandlingBehavior != ExtensionHandlingBehavior.None)
			{
				attributes = attributes + " v:ext=" + "\"" + Util.VmlConverter.ToString(extensionHandlingBehavior) + "\"";
			}

			if (iD != null)
			{
				attributes = attributes + " id=" + "\"" + Util.StringEncoder.EncodeXmlAttribute(iD) + "\"";
			}

			if (matrix != null)
			{
				attributes = attributes + " matrix=" + "\"" + Util.StringEncoder.EncodeXmlAttribute(matrix) + "\"";
			}

			if (offset != null)
			{
				attributes = attributes + " offset=" + "\"" + Util.StringEncoder.EncodeXmlAttribute(offset) + "\"";
			}

			// Only a true value is written, and always as "t".
			if (display)
			{
				attributes = attributes + " on=\"t\"";
			}

			if (origin != null)
			{
				attributes = attributes + " origin=" + "\"" + Util.StringEncoder.EncodeXmlAttribute(origin) + "\"";
			}

			return "<o:skew" + attributes + "/>";
		}

		/// <summary>
		/// Gets or sets the extension handling.
		/// </summary>
		public ExtensionHandlingBehavior ExtensionHandlingBehavior
		{
			get{return extensionHandlingBehavior;}
			set{extensionHandlingBehavior = value;}
		}

		/// <summary>
		/// Gets or sets the skew ID.
		/// </summary>
		public string ID
		{
			get{return iD;}
			set{iD = value;}
		}

		/// <summary>
		/// Gets or sets the skew matrix.
		/// </summary>
		public string Matrix
		{
			get{return matrix;}
			set{matrix = value;}
		}

		/// <summary>
		/// Gets or sets the skew offset.
		/// </summary>
		public string Offset
		{
			get{return offset;}
			set{offset = value;}
		}

		/// <summary>
		/// Gets or sets the skew display.
		/// </summary>
		public bool Display
		{
			get{return display;}
			set{display = value;}
		}

		/// <summary>
		/// Gets or sets the skew origin.
		/// </summary>
		public string Origin
		{
			get{return origin;}
			set{origin = value;}
		}
	}
}
