/*
 * Represents an image frame form control that can be bound to a data field. Parse takes the name,
 * id, title, image-data, data-field and the disabled, printable and readonly flags from the
 * form:image-frame start tag, then collects child properties and script event listeners until the
 * element ends. Clone deep-copies both child lists and copies each scalar field. ToString reserves
 * an XML id through SharedObjects, stores it back in id, and writes a form:image-frame element
 * with the properties before the listeners.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Forms
{
	public class ImageFrame : Control
	{
		private string name;
		private string controlImplementation;
		private string id;
		private bool isDisabled;
		/// <summary>
		/// Nullable so that "not stated" survives a read and write cycle; null is not written,
		/// while false is.
		/// </summary>
		private bool? isPrintable;
		/// <summary>
		/// Written as readonly="true" only when set; a parsed false is not written back.
		/// </summary>
		private bool isReadOnly;
		private string title;
		/// <summary>
		/// Holds the form:image-data attribute text.
		/// </summary>
		private string imageLink;
		/// <summary>
		/// Holds form:data-field and is written back under the same name.
		/// </summary>
		private string dataField;

		/// <summary>
		/// Creates an empty frame with every flag false and isPrintable null.
		/// </summary>
		public ImageFrame()
		{
		}

		/// <summary>
		/// Expects the reader on the form:image-frame start element; attributes are taken before
		/// the reader moves.
		/// </summary>
		internal ImageFrame(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string localName = "image-frame";
			string uri       = "urn:oasis:names:tc:opendocument:xmlns:form:1.0";

			name                = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			controlImplementation       = reader.XmlReader.GetAttribute("control-implementation", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			id                                  = reader.XmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

			// Falls back to xml:id only when form:id is absent.
			if (id == null)
			{
				id = reader.XmlReader.GetAttribute("id", "http://www.w3.org/XML/1998/namespace");
			}

			title                         = reader.XmlReader.GetAttribute("title", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			imageLink                     = reader.XmlReader.GetAttribute("image-data", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			dataField                     = reader.XmlReader.GetAttribute("data-field", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

			string disabled     = reader.XmlReader.GetAttribute("disabled", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			string printable    = reader.XmlReader.GetAttribute("printable", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			string readOnly     = reader.XmlReader.GetAttribute("readonly", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

			// Empty strings count as absent, so the flags stay false and isPrintable stays null.
			if (disabled != null && disabled.Length > 0)
			{
				isDisabled = Util.ParseBoolean(disabled);
			}

			if (printable != null && printable.Length > 0)
			{
				isPrintable = Util.ParseBoolean(printable);
			}

			if (readOnly != null && readOnly.Length > 0)
			{
				isReadOnly = Util.ParseBoolean(readOnly);
			}

			// Reads forward until the end of this image-frame, or stops at once when the element
			// is empty; children other than properties and event-listeners are passed over.
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
				{
					// Collects each form:property until the reader is on </form:properties> or an
					// empty <form:properties/>; the outer loop then reads past that node.
					while (true)
					{
						if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "property" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
						{
							FormProperty property = new FormProperty(reader);
							properties.Add(property);
						}

						if (reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == uri && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
						{
							break;
						}
						else
						{
							reader.XmlReader.Read();
						}
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
				{
					// Collects each script:event-listener until the office:event-listeners element
					// closes or is empty.
					while (true)
					{
						if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listener" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:script:1.0")
						{
							ScriptEventListener listener = new ScriptEventListener(reader);
							eventListeners.Add(listener);
						}

						if (reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
						{
							break;
						}
						else
						{
							reader.XmlReader.Read();
						}
					}
				}

				// For an empty <form:image-frame .../> this is true on the first pass, so the
				// reader stays on the element and no Read happens.
				if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == uri && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				else
				{
					reader.XmlReader.Read();
				}
			}
		}

		/// <summary>
		/// Returns a new empty list on every call; an image frame has no content elements.
		/// </summary>
		public override IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		/// <summary>
		/// Listeners and properties are cloned item by item, so adding to or removing from the
		/// copy's lists leaves this frame's lists unchanged.
		/// </summary>
		public ImageFrame Clone()
		{
			ImageFrame copy = new ImageFrame();

			copy.controlImplementation = controlImplementation;
			copy.dataField      = dataField;

			foreach (IEventListener item in eventListeners)
			{
				copy.eventListeners.Add(item.Clone());
			}

			copy.id            = id;
			copy.imageLink     = imageLink;
			copy.isDisabled    = isDisabled;
			copy.isPrintable   = isPrintable;
			copy.isReadOnly    = isReadOnly;
			copy.name          = name;

			foreach (FormProperty item in properties)
			{
				copy.properties.Add(item.Clone());
			}

			copy.title         = title;

			return copy;
		}

		/// <summary>
		/// Lets code that holds only a Control get a typed ImageFrame copy.
		/// </summary>
		internal override Control CloneControl()
		{
			return Clone();
		}

		public override string ToString()
		{
			string attributes = "";

			// Called on each serialization; the reserved value overwrites id, so ID afterwards
			// returns it.
			id = SharedObjects.GetInstance().ReserveControlXmlId(id);

			attributes += " xml:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";

			if (name != null)
			{
				attributes += " form:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}

			if (controlImplementation != null)
			{
				attributes += " form:control-implementation=\"" + Util.EncodeEscapeCharacters(controlImplementation) + "\"";
			}

			if (id != null)
			{
				attributes += " form:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
			}

			if (isDisabled)
			{
				attributes += " form:disabled=\"true\"";
			}

			// printable is written as true or false whenever it has a value, while disabled and
			// readonly appear only when true.
			if (isPrintable != null)
			{
				attributes += " form:printable=\"" + (isPrintable.Value ? "true" : "false") + "\"";
			}

			if (isReadOnly)
			{
				attributes += " form:readonly=\"true\"";
			}

			if (title != null)
			{
				attributes += " form:title=\"" + Util.EncodeEscapeCharacters(title) + "\"";
			}

			if (imageLink != null)
			{
				attributes += " form:image-data=\"" + Util.EncodeEscapeCharacters(imageLink) + "\"";
			}

			if (dataField != null)
			{
				attributes += " form:data-field=\"" + Util.EncodeEscapeCharacters(dataField) + "\"";
			}

			// Properties are written before event listeners, and each wrapper element appears only
			// when its list is non-empty.
			string xml        = "<form:image-frame" + attributes + ">";

			if (properties.Count > 0)
			{
				xml += "<form:properties>";
				for (int i = 0; i < properties.Count; i++)
				{
					xml += properties[i].ToString();
				}
				xml += "</form:properties>";
			}

			if (eventListeners.Count > 0)
			{
				xml += "<office:event-listeners>";
				for (int i = 0; i < eventListeners.Count; i++)
				{
					xml += eventListeners[i].ToString();
				}
				xml += "</office:event-listeners>";
			}

			xml += "</form:image-frame>";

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

		public string ControlImplementation
		{
			get
			{
				return controlImplementation;
			}
			set
			{
				controlImplementation = value;
			}
		}
		public string ID
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}
		public bool IsDisabled
		{
			get
			{
				return isDisabled;
			}
			set
			{
				isDisabled = value;
			}
		}
		/// <summary>
		/// Returns false when no printable value was parsed or set; setting false still makes
		/// ToString emit the attribute.
		/// </summary>
		public bool IsPrintable
		{
			get
			{
				if (isPrintable == null)
				{
					return false;
				}

				return (bool)isPrintable;
			}
			set
			{
				isPrintable = value;
			}
		}
		/// <summary>
		/// Maps to form:readonly; only true survives serialization.
		/// </summary>
		public bool IsReadOnly
		{
			get
			{
				return isReadOnly;
			}
			set
			{
				isReadOnly = value;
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
		public string ImageLink
		{
			get
			{
				return imageLink;
			}
			set
			{
				imageLink = value;
			}
		}
		public string DataField
		{
			get
			{
				return dataField;
			}
			set
			{
				dataField = value;
			}
		}
	}
}
