/*
 * Represents an image button form control. It parses the form:image element's attributes,
 * including button type, image data, target frame and xlink:href, together with the child
 * properties and event listeners, and serializes them back to a form:image string. Parse runs from
 * the internal constructor with the reader on the start tag and stops at the matching end tag, or
 * on the element itself when it is empty. Clone deep-copies the child lists and copies each scalar
 * field. ToString reserves an XML id through SharedObjects before writing, and only attributes
 * that hold a value, or flags that are true, reach the output.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Forms
{
	public class Image : Control
	{
		private string name;
		private string controlImplementation;
		private string id;
		private string val;
		private bool isDisabled;
		/// <summary>
		/// Nullable so that a printable attribute that was never stated is not written; null and
		/// false are kept apart.
		/// </summary>
		private bool? isPrintable;
		private bool enableTabbingNavigation;
		private string title;
		/// <summary>
		/// Set from form:button-type through EnumUtil; ToString leaves the attribute out when this
		/// equals ButtonType.None.
		/// </summary>
		private ButtonType type;
		/// <summary>
		/// Holds the text of form:image-data, and is written back to the same attribute.
		/// </summary>
		private string imageLink;
		private string targetFrame;
		/// <summary>
		/// Read from and written to xlink:href, not to a form attribute.
		/// </summary>
		private string targetLocation;
		/// <summary>
		/// A value of -1 means no tab index; 0 and above are written out.
		/// </summary>
		private int tabIndex = -1;

		/// <summary>
		/// Creates an empty image control with no attributes set and tabIndex at -1.
		/// </summary>
		public Image()
		{
		}

		/// <summary>
		/// The reader must be on the form:image start element, since every attribute is read before
		/// the reader advances.
		/// </summary>
		internal Image(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string localName = "image";
			string uri       = "urn:oasis:names:tc:opendocument:xmlns:form:1.0";

			name                = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			controlImplementation       = reader.XmlReader.GetAttribute("control-implementation", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			id                                  = reader.XmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

			// xml:id is read only when form:id is missing.
			if (id == null)
			{
				id = reader.XmlReader.GetAttribute("id", "http://www.w3.org/XML/1998/namespace");
			}

			val                                     = reader.XmlReader.GetAttribute("value", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			title                         = reader.XmlReader.GetAttribute("title", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			imageLink                     = reader.XmlReader.GetAttribute("image-data", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			targetFrame                           = reader.XmlReader.GetAttribute("target-frame", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			targetLocation                    = reader.XmlReader.GetAttribute("href", "http://www.w3.org/1999/xlink");

			string disabled     = reader.XmlReader.GetAttribute("disabled", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			string printable    = reader.XmlReader.GetAttribute("printable", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			string tabIndex     = reader.XmlReader.GetAttribute("tab-index", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			string tabStop      = reader.XmlReader.GetAttribute("tab-stop", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			string buttonType   = reader.XmlReader.GetAttribute("button-type", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

			// Each optional attribute overrides its default only when present and non-empty; a
			// missing button-type leaves type at its field default.
			if (disabled != null && disabled.Length > 0)
			{
				isDisabled = Util.ParseBoolean(disabled);
			}

			if (printable != null && printable.Length > 0)
			{
				isPrintable = Util.ParseBoolean(printable);
			}

			if (tabIndex != null && tabIndex.Length > 0)
			{
				this.tabIndex = Util.ParseInteger(tabIndex);
			}

			if (tabStop != null && tabStop.Length > 0)
			{
				enableTabbingNavigation = Util.ParseBoolean(tabStop);
			}

			if (buttonType != null && buttonType.Length > 0)
			{
				type = EnumUtil.ParseButtonType(buttonType);
			}

			// Steps through the element's children one node at a time; only properties and
			// event-listeners are kept, and anything else is read past.
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
				{
					// Adds each form:property until the reader lands on the end of form:properties
					// or on an empty properties element.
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
					// Adds each script:event-listener until the office:event-listeners element
					// ends or turns out to be empty.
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

				// For <form:image form:name="a"/> this is true on the first pass, because the
				// local name is image and IsEmptyElement holds, so Read is never called.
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
		/// Returns a new empty list on every call; an image control has no content elements.
		/// </summary>
		public override IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		/// <summary>
		/// Event listeners and properties are cloned one by one, so the copy's lists are
		/// independent; type and the other scalar fields are copied by value.
		/// </summary>
		public Image Clone()
		{
			Image copy = new Image();

			copy.controlImplementation = controlImplementation;
			copy.enableTabbingNavigation = enableTabbingNavigation;

			foreach (IEventListener item in eventListeners)
			{
				copy.eventListeners.Add(item.Clone());
			}

			copy.id            = id;
			copy.imageLink     = imageLink;
			copy.isDisabled    = isDisabled;
			copy.isPrintable   = isPrintable;
			copy.name          = name;

			foreach (FormProperty item in properties)
			{
				copy.properties.Add(item.Clone());
			}

			copy.tabIndex      = tabIndex;
			copy.targetFrame   = targetFrame;
			copy.targetLocation = targetLocation;
			copy.title         = title;
			copy.type          = type;
			copy.val           = val;

			return copy;
		}

		/// <summary>
		/// Lets code that holds only a Control get a typed Image copy.
		/// </summary>
		internal override Control CloneControl()
		{
			return Clone();
		}

		public override string ToString()
		{
			string attributes = "";

			// The reserved id replaces the stored one, so ID returns the reserved value after this
			// call.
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

			// disabled and tab-stop appear only when true, so a parsed "false" is dropped;
			// printable is written as true or false whenever it has a value.
			if (isDisabled)
			{
				attributes += " form:disabled=\"true\"";
			}

			if (isPrintable != null)
			{
				attributes += " form:printable=\"" + (isPrintable.Value ? "true" : "false") + "\"";
			}

			if (tabIndex > -1)
			{
				attributes += " form:tab-index=\"" + tabIndex.ToString() + "\"";
			}

			if (enableTabbingNavigation)
			{
				attributes += " form:tab-stop=\"true\"";
			}

			if (title != null)
			{
				attributes += " form:title=\"" + Util.EncodeEscapeCharacters(title) + "\"";
			}

			// Uses the EnumUtil overload that maps the enum back to its attribute text, the
			// reverse of the parse in Parse.
			if (type != ButtonType.None)
			{
				attributes += " form:button-type=\"" + EnumUtil.ParseButtonType(type) + "\"";
			}

			if (imageLink != null)
			{
				attributes += " form:image-data=\"" + Util.EncodeEscapeCharacters(imageLink) + "\"";
			}

			if (targetFrame != null)
			{
				attributes += " form:target-frame=\"" + Util.EncodeEscapeCharacters(targetFrame) + "\"";
			}

			// Written with the xlink prefix, matching the namespace that Parse reads href from.
			if (targetLocation != null)
			{
				attributes += " xlink:href=\"" + Util.EncodeEscapeCharacters(targetLocation) + "\"";
			}

			// Attributes go out in a fixed order no matter how they appeared in the source,
			// followed by properties and then event listeners.
			string xml        = "<form:image" + attributes + ">";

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

			xml += "</form:image>";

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
		/// Returns false when printable was never given; any value that is set, false included, is
		/// written by ToString.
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
		public int TabIndex
		{
			get
			{
				return tabIndex;
			}
			set
			{
				tabIndex = value;
			}
		}
		public bool EnableTabbingNavigation
		{
			get
			{
				return enableTabbingNavigation;
			}
			set
			{
				enableTabbingNavigation = value;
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
		/// <summary>
		/// Reads back whatever Parse or a caller stored; ButtonType.None suppresses the attribute
		/// on output.
		/// </summary>
		public ButtonType Type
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
		public string TargetLocation
		{
			get
			{
				return targetLocation;
			}
			set
			{
				targetLocation = value;
			}
		}
	}
}
