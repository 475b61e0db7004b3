using System;
using System.Collections;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Forms
{
	/// <summary>
	/// An image form control.
	/// </summary>
	public class Image : Control
	{
		private string name;
		private string controlImplementation;
		private string id;
		private string value;
		private bool isDisabled;
		private bool isPrintable;
		/// <summary>
		/// -1 marks an unset tab index. Any value from 0 up is written out, so 0 is a real index,
		/// not "absent".
		/// </summary>
		private int tabIndex = -1;
		private bool enableTabbingNavigation;
		private string title;
		/// <summary>
		/// None means no button-type attribute. It is never written by ToString.
		/// </summary>
		private ButtonType type = ButtonType.None;
		private string imageLink;
		private string targetFrame;
		private string targetLocation;

		/// <summary>
		/// Construct a default form.
		/// </summary>
		public Image()
		{ 
		} 

		/// <summary>
		/// Construct a control form using an xml reader.
		/// </summary>
		/// <param name="reader">The reader.</param>
		internal Image(XmlReader reader)
		{     
			Parse(reader);
		}

        private void Parse(XmlReader reader)
        {
			name = reader.Reader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			controlImplementation = reader.Reader.GetAttribute("control-implementation", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			this.id = reader.Reader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");				
			this.value = reader.Reader.GetAttribute("value", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			title = reader.Reader.GetAttribute("title", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			imageLink = reader.Reader.GetAttribute("image-link", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			targetFrame = reader.Reader.GetAttribute("target-frame", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			// Like its neighbours, this attribute is read from the form namespace.
			targetLocation = reader.Reader.GetAttribute("target-location", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

			string strDisabled = reader.Reader.GetAttribute("disabled", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			string strPrintable = reader.Reader.GetAttribute("printable", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			string strTabIndex = reader.Reader.GetAttribute("tab-index", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			string strTabEnabled = reader.Reader.GetAttribute("tab-stop", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			string strButtonType = reader.Reader.GetAttribute("button-type", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

			// An attribute that is present but empty is treated like a missing one, so the field
			// keeps its default.
			if (strDisabled != null && strDisabled.Length > 0)
			{
				isDisabled = Internal.Utils.StringUtility.ToBoolean(strDisabled);
			}

			if (strPrintable != null && strPrintable.Length > 0)
			{
				isPrintable = Internal.Utils.StringUtility.ToBoolean(strPrintable);
			}

			// tabIndex stays -1 unless the attribute has a value. ToString treats -1 as "not set".
			if (strTabIndex != null && strTabIndex.Length > 0)
			{
				tabIndex = Internal.Utils.StringUtility.ToInt32(strTabIndex);
			}

			if (strTabEnabled != null && strTabEnabled.Length > 0)
			{
				enableTabbingNavigation = Internal.Utils.StringUtility.ToBoolean(strTabEnabled);
			}

			// type stays ButtonType.None when the attribute is absent or empty, and ToString then
			// writes no button-type.
			if (strButtonType != null && strButtonType.Length > 0)
			{
				type = ButtonTypeConverter.Parse(strButtonType);
			}

			// Loops one node at a time until the reader stands on this control's own end tag, or
			// on its start tag when that tag is self-closing. The reader must therefore enter on
			// the form:image start element; it leaves on the closing node, not past it.
			while (!(reader.Reader.LocalName == "image" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0" && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement)))
			{
				// Child blocks are recognised by both local name and namespace, so elements with
				// the same local name in another namespace are stepped over without being read.
				if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "properties" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
				{
					// Reads until the matching properties end tag. The end test comes after the
					// property check, so an empty self-closing form:properties element ends the
					// loop on its first pass with nothing added.
					while (true)
					{
						if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "property" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
						{
							// FormProperty is handed the shared reader, so whatever it consumes is
							// gone from this loop. The end test below then runs against wherever
							// it leaves the reader.
							FormProperty formProperty = new FormProperty(reader);
							propertyFormList.Add(formProperty);
						}

						// Tested on every node, including the one a property just finished on, so
						// the loop stops on the properties end tag itself. The outer Read then
						// moves past it.
						if (reader.Reader.LocalName == "properties" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0" && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
						{
							break;
						}

						reader.Reader.Read();
					}
				}

				// Same pattern as the properties block. Only script listeners in the script
				// namespace are collected; any other listener kind inside event-listeners is
				// stepped over.
				if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "event-listeners" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
				{
					while (true)
					{
						// ScriptEventListener advances the shared reader, so the end test below
						// sees its final position.
						if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "script" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:script:1.0")
						{
							ScriptEventListener scriptEventListener = new ScriptEventListener(reader);
							listenerList.Add(scriptEventListener);
						}

						if (reader.Reader.LocalName == "event-listeners" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0" && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
						{
							break;
						}

						reader.Reader.Read();
					}
				}

				// Advances the outer loop. Without it a child that matches neither block would be
				// tested forever.
				reader.Reader.Read();
			}
		}

        /// <summary>
        /// Returns all content elements.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            // An image has no child content elements. A new empty list is returned on each call,
            // so adding to it changes nothing on the control.
            List<IContentElement> contentElementList = new List<IContentElement>();
            return contentElementList;
        }

        /// <summary>
        /// Copies the image form control.
        /// </summary>
        /// <returns>An image form control copy.</returns>
        public Image Clone()
        {
            // Scalar fields are copied as values or string references. Listeners and properties
            // are cloned item by item, so editing the copy's lists or their items leaves the
            // original untouched.
            Image copy = new Image();
            copy.controlImplementation = controlImplementation;
            copy.name = name;    
            copy.value = value;  			
			copy.isDisabled = isDisabled;
			copy.isPrintable = isPrintable;
			copy.id = id;
			
			// Listeners are copied in source order, which keeps the written order the same as the
			// original's.
			foreach (IEventListener item in base.listenerList)
			{
				copy.listenerList.Add(item.Clone());
			}

			foreach (FormProperty item in propertyFormList)
			{
				copy.propertyFormList.Add(item.Clone());
			}

			copy.tabIndex = tabIndex;
            copy.enableTabbingNavigation = enableTabbingNavigation;       
            copy.title = title;
            copy.type = type;
            copy.imageLink = imageLink;
            copy.targetFrame = targetFrame;
            copy.targetLocation = targetLocation;
            return copy;
        }

        /// <summary>
        /// Lets code that only holds a Control produce a copy of the right concrete type.
        /// </summary>
        internal override Control CloneControl()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // Each attribute is appended with a trailing space, so the tag closes as, for example,
            // <form:image name="a" >. Null strings are left out entirely rather than written
            // empty.
            string properties = "";
                
            if (name != null)
            {
                properties = properties + "name=" + Internal.Utils.StringUtility.QuoteString(name) + " ";
            }

            if (controlImplementation != null)
            {
                properties = properties + "control-implementation=" + Internal.Utils.StringUtility.QuoteString(controlImplementation) + " ";
            }

            if (id != null)
            {
                properties = properties + "id=" + Internal.Utils.StringUtility.QuoteString(id) + " ";
            }

            if (value != null)
            {
                properties = properties + "value=" + Internal.Utils.StringUtility.QuoteString(value) + " ";
            }

            // Booleans are written only when true. A false value produces no attribute, which
            // reads back as false because that is the field default.
            if (isDisabled)
            {
                properties = properties + "disabled=\"true\" ";
            }

            if (isPrintable)
            {
                properties = properties + "printable=\"true\" ";
            }

            // Writes 0 and above. For example, tabIndex 0 gives tab-index="0", while -1 gives
            // nothing.
            if (tabIndex > -1)
            {
                properties = properties + "tab-index=\"" + tabIndex.ToString() +"\" ";
            }

            if (enableTabbingNavigation)
            {
                properties = properties + "tab-stop=\"true\" ";
            }

            if (title != null)
            {
                properties = properties + "title=" + Internal.Utils.StringUtility.QuoteString(title) + " ";
            }

            if (type != ButtonType.None)
            {
                properties = properties + "button-type=\"" + ButtonTypeConverter.ToString(type) + "\" ";
            }

            if (imageLink != null)
            {
                properties = properties + "image-link=" + Internal.Utils.StringUtility.QuoteString(imageLink) + " ";
            }

            if (targetFrame != null)
            {
                properties = properties + "target-frame=" + Internal.Utils.StringUtility.QuoteString(targetFrame) + " ";
            }

            if (targetLocation != null)
            {
                properties = properties + "target-location=" + Internal.Utils.StringUtility.QuoteString(targetLocation) + " ";
            }

            // The element always gets an explicit end tag, even when it has no children, so it is
            // never written self-closing.
            string element = "<form:image " + properties + ">";

            // The properties wrapper is emitted only when there is at least one property. This
            // avoids an empty form:properties element.
            if (propertyFormList.Count > 0)
            {
                element += "<form:properties>";

                for (int i = 0; i < propertyFormList.Count; i++)
                {
                    element += propertyFormList[i].ToString();
                }

                element += "</form:properties>";       
            }
			
			// Properties are always written before listeners. This is the same order the parser
			// accepts, though the parser does not depend on it.
			if (listenerList.Count > 0)
            {
                element += "<office:event-listeners>";

				for (int i = 0; i < listenerList.Count; i++)
				{
					element += listenerList[i].ToString();
				}

				element += "</office:event-listeners>";
			}

			element = element + "</form:image>";

            return element;
        }

        /// <summary>
        /// The name element can either occur in a parent form element or in one of the form layer elements.
        /// If it occurs in a parent form element, the value of the element specifies the base name of the control's name in the form component hierarchy.
        /// If it occurs in one of the control elements, the value specifies the name of the associated control in context of its parent form.
        /// </summary>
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

		/// <summary>
		/// The application to use for controlling the form layer control from which the layer originated.
		/// </summary>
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

        /// <summary>
        /// The id element contains an ID that is unique within the current XML file.
        /// If the element occurs as sub element for a control or database column or the database column grouping,
        /// it specifies an XML ID that is unique within the current XHTML file and a specific object in the OpenDocument-RDF model (a control, a data column or a column group).
        /// </summary>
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

        /// <summary>
        /// The value element specifies a value specific to this type of control.
        /// </summary>
        public string Value
        {
			get
			{
				return value;
			}
			set
			{
				this.value = value;
			}
        }

        /// <summary>
        /// 	The disabled element specifies whether a control can be modified by the user.
        /// </summary>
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
        /// The printable element specifies whether a control is printed together with the content document.
        /// </summary>
        public bool IsPrintable
        {
			get
			{
				return isPrintable;
			}
			set
			{
				isPrintable = value;
			}
        }

        /// <summary>
        /// The tab-index element specifies the tab order for controls in the form.
        /// </summary>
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

        /// <summary>
        /// The tab-stop element specifies whether this control can be selected with the keyboard while navigating the form.
        /// </summary>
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

        /// <summary>
        /// The title element specifies the text to be displayed on the face of the control  
        /// </summary>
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
		/// 	The button-type element specifies the type of button as specified by the HTML standard.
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

        /// <summary>
        ///  The image-link element specifies the URI of the image that is displayed inside the button.
        /// </summary>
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

		/// <summary>
		/// The target-frame element specifies the name of the frame in which the link operations will be performed in an HTML environment.
		/// </summary>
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

		/// <summary>
		/// 	The target-location element specifies the target URL for the command form of the image.
		/// </summary>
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

	/// <summary>
	/// An image frame form control.
	/// </summary>
	public class ImageFrame : Control
	{
		private string name;
		private string controlImplementation;
		private string id;
        private bool isDisabled;
        private bool isPrintable;
        private bool isReadOnly;
        private string title;
        private string imageLink;
        private string dataField;

        /// <summary>
        /// Construct a default form.
        /// </summary>
        public ImageFrame()
		{ 
		}

		/// <summary>
		/// Construct a control form using an xml reader.
		/// </summary>
		/// <param name="reader">The reader.</param>
		internal ImageFrame(XmlReader reader)
		{     
			Parse(reader);
		}

        private void Parse(XmlReader reader)
        {
			name = reader.Reader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			controlImplementation = reader.Reader.GetAttribute("control-implementation", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			this.id = reader.Reader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			title = reader.Reader.GetAttribute("title", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            imageLink = reader.Reader.GetAttribute("image-link", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            dataField = reader.Reader.GetAttribute("data-field", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            string strDisabled = reader.Reader.GetAttribute("disabled", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string strPrintable = reader.Reader.GetAttribute("printable", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            string strReadOnly = reader.Reader.GetAttribute("readonly", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            // Empty attribute values leave the flags at false.
            if (strDisabled != null && strDisabled.Length > 0)
            {
                isDisabled = Internal.Utils.StringUtility.ToBoolean(strDisabled);
            }

            if (strPrintable != null && strPrintable.Length > 0)
            {
                isPrintable = Internal.Utils.StringUtility.ToBoolean(strPrintable);
            }

            if (strReadOnly != null && strReadOnly.Length > 0)
            {
                isReadOnly = Internal.Utils.StringUtility.ToBoolean(strReadOnly);
            }

			// Same walk as in Image: the reader must start on the form:image-frame start tag and
			// ends on its closing node.
			while (!(reader.Reader.LocalName == "image-frame" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0" && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement)))
			{
				// Properties block. Each FormProperty consumes from the shared reader, and the
				// loop stops on the properties end tag or on a self-closing properties tag.
				if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "properties" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
				{
					while (true)
					{
						if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "property" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
						{
							FormProperty formProperty = new FormProperty(reader);
							propertyFormList.Add(formProperty);
						}

						if (reader.Reader.LocalName == "properties" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0" && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
						{
							break;
						}

						reader.Reader.Read();
					}
				}

				// Only script listeners are collected. Other children of event-listeners are
				// passed over.
				if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "event-listeners" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
				{
					while (true)
					{
						if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "script" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:script:1.0")
						{
							ScriptEventListener scriptEventListener = new ScriptEventListener(reader);
							listenerList.Add(scriptEventListener);
						}

						if (reader.Reader.LocalName == "event-listeners" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0" && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
						{
							break;
						}

						reader.Reader.Read();
					}
				}

                // Moves to the next child. Unrecognised children are skipped one node at a time.
                reader.Reader.Read();
			}
		}

		/// <summary>
		/// Returns all content elements.
		/// </summary>
		public override IList<IContentElement> GetContentElements()
        {
            List<IContentElement> contentElementList = new List<IContentElement>();
            return contentElementList;
        }

		/// <summary>
		/// Copies the image frame form control.
		/// </summary>
		/// <returns>An image frame form control copy.</returns>
		public ImageFrame Clone()
        {
            // Lists are cloned item by item, so the copy shares no listener or property objects
            // with the original.
            ImageFrame copy = new ImageFrame();
            copy.controlImplementation = controlImplementation;
            copy.name = name;       			
			copy.isDisabled = isDisabled;
			copy.isPrintable = isPrintable;
			copy.id = id;

			foreach (IEventListener item in base.listenerList)
			{
				copy.listenerList.Add(item.Clone());
			}

			foreach (FormProperty item in propertyFormList)
			{
				copy.propertyFormList.Add(item.Clone());
			}
			
            copy.isReadOnly = isReadOnly;            
            copy.title = title;                 
            copy.imageLink = imageLink;         
            copy.dataField = dataField;
            return copy;
        }

        internal override Control CloneControl()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
			// Attributes are appended with a trailing space each. False flags and null strings are
			// omitted, matching the parse defaults.
			string properties = "";

			if (name != null)
			{
				properties = properties + "name=" + Internal.Utils.StringUtility.QuoteString(name) + " ";
			}

			if (controlImplementation != null)
			{
				properties = properties + "control-implementation=" + Internal.Utils.StringUtility.QuoteString(controlImplementation) + " ";
			}

			if (id != null)
			{
				properties = properties + "id=" + Internal.Utils.StringUtility.QuoteString(id) + " ";
			}

			if (isDisabled)
			{
				properties = properties + "disabled=\"true\" ";
			}

			if (isPrintable)
			{
				properties = properties + "printable=\"true\" ";
			}

			if (isReadOnly)
			{
                properties = properties + "readonly=\"true\" ";
            }

            if (title != null)
            {
                properties = properties + "title=" + Internal.Utils.StringUtility.QuoteString(title) + " ";
            }

            if (imageLink != null)
            {
                properties = properties + "image-link=" + Internal.Utils.StringUtility.QuoteString(imageLink) + " ";
            }

            if (dataField != null)
            {
                properties = properties + "data-field=" + Internal.Utils.StringUtility.QuoteString(dataField) + " ";
            }

            // Always closed with a separate end tag, never self-closing.
            string element = "<form:image-frame " + properties + ">";

			if (propertyFormList.Count > 0)
			{
				element += "<form:properties>";

				for (int i = 0; i < propertyFormList.Count; i++)
				{
					element += propertyFormList[i].ToString();
				}

				element += "</form:properties>";
			}

			if (listenerList.Count > 0)
			{
				element += "<office:event-listeners>";

				for (int i = 0; i < listenerList.Count; i++)
				{
					element += listenerList[i].ToString();
				}

				element += "</office:event-listeners>";
			}


			element = element + "</form:image-frame>";

            return element;
        }

        /// <summary>
        /// The name element can either occur in a parent form element or in one of the form layer elements.
        /// If it occurs in a parent form element, the value of the element specifies the base name of the control's name in the form component hierarchy.
        /// If it occurs in one of the control elements, the value specifies the name of the associated control in context of its parent form.
        /// </summary>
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

		/// <summary>
		/// The application to use for controlling the form layer control from which the layer originated.
		/// </summary>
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

        /// <summary>
        /// The id element contains an ID that is unique within the current XML file.
        /// If the element occurs as sub element for a control or database column or the database column grouping,
        /// it specifies an XML ID that is unique within the current XHTML file and a specific object in the OpenDocument-RDF model (a control, a data column or a column group).
        /// </summary>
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
      
        /// <summary>
        /// 	The disabled element specifies whether a control can be modified by the user.
        /// </summary>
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
        /// The printable element specifies whether a control is printed together with the content document.
        /// </summary>
        public bool IsPrintable
        {
			get
			{
				return isPrintable;
			}
			set
			{
				isPrintable = value;
			}
        }
        
        /// <summary>
        /// 	The readonly element specifies whether a control can be modified by the user.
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

        /// <summary>
        /// The title element specifies the text to be displayed on the face of the control  
        /// </summary>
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
        ///  The image-link element specifies the URI of the image that is displayed inside the button.
        /// </summary>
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

        /// <summary>
        ///  The data-field element represents the address where the sand value of the enclosing image-frame element is stored. 
        ///  The value points to the content.xml file. 
        ///  For a custom XML format embedded in the ZIP file the value the data-field element contains a path-like value to the item and location of the ODF package's XML file.
        /// </summary>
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

    /// <summary>
    /// An item form control.
    /// </summary>
    public class Item : IContentElement
	{
		private string label;
		private IContentElement parent;

        /// <summary>
        /// Construct a default form.
        /// </summary>
        public Item()
        { 
        } 

		/// <summary>
		/// Construct a control form using an xml reader.
		/// </summary>
		/// <param name="reader">The reader.</param>
		internal Item(XmlReader reader)
        {     
            Parse(reader);
        }

        private void Parse(XmlReader reader)
        {
			label = reader.Reader.GetAttribute("label", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

			// An item keeps only its label. Any child nodes are read past and discarded, so they
			// do not survive a round trip through ToString.
			while (!(reader.Reader.LocalName == "item" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0" && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement)))
			{
                reader.Reader.Read();
			}
		}

        /// <summary>
        /// Returns all content elements.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            // Items hold no child content. A fresh empty list is returned each call.
            List<IContentElement> contentElementList = new List<IContentElement>();
            return contentElementList;
        }

        /// <summary>
        /// Gets the content element parent.
        /// </summary>
        /// <returns>Content element parent.</returns>
        public IContentElement GetParent()
        {
            return parent;
        }

        /// <summary>
        /// Explicit interface member, so the parent can only be set through IContentElement, not
        /// through an Item reference.
        /// </summary>
        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Copies the item form control.
        /// </summary>
        /// <returns>An item form control copy.</returns>
        public Item Clone()
        {
            // Only the label is copied. The copy's parent stays null until it is attached
            // somewhere.
            Item copy = new Item();
			copy.label = label;
            return copy;
        }
     
        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            string properties = "";
                         
            if (label != null)
            {
                properties = properties + "label=" + Internal.Utils.StringUtility.QuoteString(label) + " ";
            }
            
            // Always self-closing, since an item writes no children. With a null label the result
            // is <form:item />.
            string element = "<form:item " + properties + "/>";
            return element;
        }

        /// <summary>
        /// The label element contains a string to describe the item.
        /// </summary>
        public string Label
        {
			get
			{
				return label;
			}
			set
			{
				label = value;
			}
        }
    }
}
