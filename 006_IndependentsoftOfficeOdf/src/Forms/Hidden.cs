/*
 * Models a hidden form control that carries a name, an id and a value and has no visible state.
 * Parse reads those attributes, plus any child properties and event listeners, from a reader that
 * is positioned on the start tag. Clone deep-copies the two child lists, and ToString writes a
 * form:hidden element. As in the other controls, ToString first reserves an XML id through
 * SharedObjects and keeps the returned value in the id field.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Forms
{
	public class Hidden : Control
	{
		private string name;
		private string controlImplementation;
		private string id;
		/// <summary>
		/// Read from and written to form:value, and exposed as Value.
		/// </summary>
		private string val;

		public Hidden()
		{
		}

		/// <summary>
		/// The reader must be on the form:hidden start element, because Parse reads the attributes
		/// before it advances.
		/// </summary>
		internal Hidden(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string localName = "hidden";
			string uri       = "urn:oasis:names:tc:opendocument:xmlns:form:1.0";

			name                = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			controlImplementation       = reader.XmlReader.GetAttribute("control-implementation", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			id                                  = reader.XmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

			// xml:id is used only when form:id is absent.
			if (id == null)
			{
				id = reader.XmlReader.GetAttribute("id", "http://www.w3.org/XML/1998/namespace");
			}

			val                                     = reader.XmlReader.GetAttribute("value", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

			// Advances node by node until the reader reaches </form:hidden> or finds the hidden
			// element itself to be empty; unknown children are skipped.
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
				{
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
					// Gathers each script:event-listener until the end of office:event-listeners
					// or an empty listeners element; the office and script namespace URIs must
					// match exactly, or the child is skipped.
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

				// For an empty <form:hidden .../> this check is true on the first pass, so the
				// loop ends without calling Read.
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
		/// Hands back a fresh empty list; a hidden control has no content elements.
		/// </summary>
		public override IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		/// <summary>
		/// Properties and listeners are cloned item by item, so the copy's lists can change on
		/// their own; the string fields are shared.
		/// </summary>
		public Hidden Clone()
		{
			Hidden copy = new Hidden();

			copy.controlImplementation = controlImplementation;

			foreach (IEventListener item in eventListeners)
			{
				copy.eventListeners.Add(item.Clone());
			}

			copy.id       = id;
			copy.name    = name;

			foreach (FormProperty item in properties)
			{
				copy.properties.Add(item.Clone());
			}

			copy.val = val;

			return copy;
		}

		/// <summary>
		/// Lets callers that hold only a Control get a typed Hidden copy.
		/// </summary>
		internal override Control CloneControl()
		{
			return Clone();
		}

		public override string ToString()
		{
			string attributes = "";

			// The id is reserved on each call and overwrites the field, so ID afterwards returns
			// the reserved value.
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

			if (val != null)
			{
				attributes += " form:value=\"" + Util.EncodeEscapeCharacters(val) + "\"";
			}

			// Properties come before event listeners in the output; an empty list produces no
			// wrapper element.
			string xml        = "<form:hidden" + attributes + ">";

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

			xml += "</form:hidden>";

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
		public string Value
		{
			get
			{
				return val;
			}
			set
			{
				val = value;
			}
		}
	}
}
