using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Forms
{
	public class Button : Control
	{
		private string name;
		private string controlImplementation;
		private string id;
		private string stringValue;
		private bool isDisabled;
		private bool isPrintable;
		/// <summary>
		/// -1 means no tab index was given. ToString writes form:tab-index only for values of 0 or
		/// more, so any negative value set through TabIndex is dropped on output.
		/// </summary>
		private int tabIndex = -1;
		private bool enableTabbingNavigation;
		private string title;
		/// <summary>
		/// None means no button type was given, and ToString leaves form:button-type out in that
		/// case. ImagePosition and ImageAlignment below follow the same rule.
		/// </summary>
		private ButtonType type = ButtonType.None;
		private bool isDefaultButton;
		private bool isToggle;
		private bool focusOnClick;
		private string xFormsSubmission;
		private string imageLink;
		private string targetFrame;
		private string targetLocation;
		private ImagePosition imagePosition = ImagePosition.None;
		private ImageAlignment imageAlignment = ImageAlignment.None;

		public Button()
		{
		}

		/// <summary>
		/// This constructor fills the button from the element the reader is on, including its
		/// nested properties and event listeners. It leaves the reader at the end of that element.
		/// </summary>
		internal Button(XmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlReader reader)
		{
			name = reader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

			controlImplementation = reader.GetAttribute("control-implementation", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			id = reader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			stringValue = reader.GetAttribute("value", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			string stringIsDisabled = reader.GetAttribute("disabled", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			string stringIsPrintable = reader.GetAttribute("printable", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			string stringTabIndex = reader.GetAttribute("tab-index", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			string stringEnableTabbingNavigation = reader.GetAttribute("tab-stop", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			title = reader.GetAttribute("title", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			string stringType = reader.GetAttribute("button-type", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			string stringIsDefaultButton = reader.GetAttribute("default-button", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			string stringIsToggle = reader.GetAttribute("toggle", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			string stringFocusOnClick = reader.GetAttribute("focus-on-click", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			xFormsSubmission = reader.GetAttribute("xforms-submission", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			imageLink = reader.GetAttribute("image-data" , "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			targetFrame = reader.GetAttribute("target-frame", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			targetLocation = reader.GetAttribute("target-location", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			string stringImagePosition = reader.GetAttribute("image-position", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			string stringImageAlignment = reader.GetAttribute("image-align", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

			// An attribute that is absent or empty keeps the field's default (false, -1 or None),
			// so an empty string and a missing attribute give the same result.
			if (stringIsDisabled != null && stringIsDisabled.Length > 0)
			{
				isDisabled = Util.ConvertToBoolean(stringIsDisabled);
			}
			if (stringIsPrintable != null && stringIsPrintable.Length > 0)
			{
				isPrintable = Util.ConvertToBoolean(stringIsPrintable);
			}
			if (stringTabIndex != null && stringTabIndex.Length > 0)
			{
				tabIndex = Util.ConvertToInt32(stringTabIndex);
			}
			if (stringEnableTabbingNavigation != null && stringEnableTabbingNavigation.Length > 0)
			{
				enableTabbingNavigation = Util.ConvertToBoolean(stringEnableTabbingNavigation);
			}
			if (stringType != null && stringType.Length > 0)
			{
				type = ParsingHelper.ParseButtonType(stringType);
			}
			if (stringIsDefaultButton != null && stringIsDefaultButton.Length > 0)
			{
				isDefaultButton = Util.ConvertToBoolean(stringIsDefaultButton);
			}
			if (stringIsToggle != null && stringIsToggle.Length > 0)
			{
				isToggle = Util.ConvertToBoolean(stringIsToggle);
			}
			if (stringFocusOnClick != null && stringFocusOnClick.Length > 0)
			{
				focusOnClick = Util.ConvertToBoolean(stringFocusOnClick);
			}
			if (stringImagePosition != null && stringImagePosition.Length > 0)
			{
				imagePosition = ParsingHelper.ParseImagePosition(stringImagePosition);
			}
			if (stringImageAlignment != null && stringImageAlignment.Length > 0)
			{
				imageAlignment = ParsingHelper.ParseImageAlignment(stringImageAlignment);
			}

			// The reader must be positioned on the form:button start element. Each pass checks the
			// node it is on before advancing, so child elements met on the way are read in place,
			// and the loop ends on the button's end tag. If the button element is self-closing,
			// the loop ends on the first pass without reading past it.
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "properties" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
				{
					// This inner loop leaves the reader on the closing form:properties tag, or on
					// a self-closing form:properties element. The outer loop then checks that node
					// and reads past it.
					while (true)
					{
						// FormProperty reads its own element from the current position. The end
						// check below still runs on whatever node that constructor leaves the
						// reader on.
						if (reader.IsStartElement() && reader.LocalName == "property" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0")
						{
							FormProperty formProperty = new FormProperty(reader);
							FormProperties.Add(formProperty);
						}

						// The end test also accepts IsEmptyElement, so a self-closing
						// form:properties ends the loop instead of reading on into the siblings
						// after it.
						if (reader.LocalName == "properties" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "event-listeners" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
				{
					// This has the same shape as the properties loop: it ends on the closing
					// event-listeners tag or on a self-closing one.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "event-listener" && reader.NamespaceURI == "http://docs.oasis-open.org/odfffff/event-listeners/1.0")
						{
							ScriptEventListener scriptEventListener = new ScriptEventListener(reader);
							EventListeners.Add(scriptEventListener);
						}

						if (reader.LocalName == "event-listeners" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}

				// This end check runs after each child block, so a button whose closing tag comes
				// right after its properties or listeners stops here without another Read.
				if (reader.LocalName == "button" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:form:1.0" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				reader.Read();
			}
		}

		/// <summary>
		/// A button has no content elements of its own. Each call returns a new empty list, so
		/// callers that add to it change nothing on the button.
		/// </summary>
		public override System.Collections.Generic.IList<Independentsoft.Office.Odf.IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		/// <summary>
		/// This is a deep copy. Scalar fields are copied directly, while each form property and
		/// event listener is cloned through its own Clone. Changing the copy's lists or their items
		/// never touches this button. A field added to the class must also be copied here, or
		/// clones will silently lose it.
		/// </summary>
		public Button Clone()
		{
			Button copy = new Button();

			copy.focusOnClick = focusOnClick;
			copy.controlImplementation = controlImplementation;
			copy.imageAlignment = imageAlignment;
			copy.xFormsSubmission = xFormsSubmission;
			copy.imagePosition = imagePosition;
			copy.isToggle = isToggle;
			copy.isDisabled = isDisabled;
			copy.isPrintable = isPrintable;
			copy.enableTabbingNavigation = enableTabbingNavigation;
			copy.name = name;

			foreach (FormProperty item in FormProperties)
			{
				copy.FormProperties.Add(item.Clone());
			}

			copy.tabIndex = tabIndex;
			copy.targetLocation = targetLocation;
			copy.targetFrame = targetFrame;
			copy.imageLink = imageLink;
			copy.type = type;
			copy.title = title;
			copy.isDefaultButton = isDefaultButton;

			foreach (IEventListener eventListener in EventListeners)
			{
				copy.EventListeners.Add(eventListener.Clone());
			}

			copy.stringValue = stringValue;
			copy.id = id;

			return copy;
		}

		/// <summary>
		/// This lets base-class code copy any control without knowing its type. It returns the same
		/// deep copy as Clone.
		/// </summary>
		internal override Control Copy()
		{
			return this.Clone();
		}

		/// <summary>
		/// This builds the XML for the button as a string. It assumes the form, office and script
		/// prefixes are declared by the enclosing document.
		/// </summary>
		public override string ToString()
		{
			string attributes = "";

			// A null string means the attribute is left out. An empty string still writes the
			// attribute with an empty value. Text values are passed through ConvertToXmlAttribute
			// before they are placed inside the quotes.
			if (name != null)
			{
				attributes += " form:name=\"" + Util.ConvertToXmlAttribute(name) + "\"";
			}
			if (controlImplementation != null)
			{
				attributes += " form:control-implementation=\"" + Util.ConvertToXmlAttribute(controlImplementation) + "\"";
			}
			if (id != null)
			{
				attributes += " form:id=\"" + Util.ConvertToXmlAttribute(id) + "\"";
			}
			if (stringValue != null)
			{
				attributes += " form:value=\"" + Util.ConvertToXmlAttribute(stringValue) + "\"";
			}
			// Booleans are written only when true, and false is expressed by leaving the attribute
			// out. A button read with disabled="false" is therefore written back without the
			// attribute.
			if (isDisabled)
			{
				attributes += " form:disabled=\"true\"";
			}
			if (isPrintable)
			{
				attributes += " form:printable=\"true\"";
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
				attributes += " form:title=\"" + Util.ConvertToXmlAttribute(title) + "\"";
			}
			// The enum value is turned back into its attribute text by the ParseButtonType
			// overload that takes a ButtonType, which is the reverse of the one used in Parse.
			if (type != ButtonType.None)
			{
				attributes += " form:button-type=\"" + ParsingHelper.ParseButtonType(type) + "\"";
			}
			if (isDefaultButton)
			{
				attributes += " form:default-button=\"true\"";
			}
			if (isToggle)
			{
				attributes += " form:toggle=\"true\"";
			}
			if (focusOnClick)
			{
				attributes += " form:focus-on-click=\"true\"";
			}
			if (xFormsSubmission != null)
			{
				attributes += " form:xforms-submission=\"" + Util.ConvertToXmlAttribute(xFormsSubmission) + "\"";
			}
			if (imageLink != null)
			{
				attributes += " form:image-data=\"" + Util.ConvertToXmlAttribute(imageLink) + "\"";
			}
			if (targetFrame != null)
			{
				attributes += " form:target-frame=\"" + Util.ConvertToXmlAttribute(targetFrame) + "\"";
			}
			if (targetLocation != null)
			{
				attributes += " office:target-location=\"" + Util.ConvertToXmlAttribute(targetLocation) + "\"";
			}
			if (imagePosition != ImagePosition.None)
			{
				attributes += " form:image-position=\"" + ParsingHelper.ParseImagePosition(imagePosition) + "\"";
			}
			if (imageAlignment != ImageAlignment.None)
			{
				attributes += " form:image-align=\"" + ParsingHelper.ParseImageAlignment(imageAlignment) + "\"";
			}

			// The start tag is always written in open form with a separate closing tag, even when
			// there are no children.
			string buttonString = "<form:button" + attributes + ">";

			// The properties wrapper is written only when there is at least one property, so an
			// empty list produces no empty element.
			if (FormProperties.Count > 0)
			{
				buttonString += "<form:properties>";

				for (int i = 0; i < FormProperties.Count; i++)
				{
					buttonString += FormProperties[i].ToString();
				}

				buttonString += "</form:properties>";
			}

			// The same rule applies to listeners: no wrapper is written when there are none.
			if (EventListeners.Count > 0)
			{
				buttonString += "<office:event-listeners>";

				for (int i = 0; i < EventListeners.Count; i++)
				{
					buttonString += EventListeners[i].ToString();
				}

				buttonString += "</office:event-listeners>";
			}

			buttonString += "</form:button>";

			return buttonString;
		}

		/// <summary>
		/// The form:name attribute specifies the control name, which is unique within a
		/// container.
		/// </summary>   
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// The form:control-implementation attribute shall be used to specify the control type.
		/// </summary> 
		public string ControlImplementation
		{
			get { return controlImplementation; }
			set { controlImplementation = value; }
		}

		/// <summary>
		/// The form:id attribute shall be specifies a unique identifier for the control.
		/// </summary> 
		public string ID
		{
			get { return id; }
			set { id = value; }
		}

		/// <summary>
		/// The form:value attribute specifies the label for a button.
		/// </summary> 
		public string Value
		{
			get { return stringValue; }
			set { stringValue = value; }
		}

		/// <summary>
		/// The form:disabled attribute specifies if a control is disabled. Disabled controls 
		/// do not receive input focus and process user input.
		/// </summary> 
		public bool IsDisabled
		{
			get { return isDisabled; }
			set { isDisabled = value; }
		}

		/// <summary>
		/// The form:printable attribute specifies if the control is included when the document
		/// is printed.
		/// </summary> 
		public bool IsPrintable
		{
			get { return isPrintable; }
			set { isPrintable = value; }
		}

		/// <summary>
		/// The form:tab-index attribute shall specify the order of the controls if the tabbing 
		/// order within a form is computed by the form:tab-index attributes and not by the 
		/// position of the controls.
		/// </summary> 
		public int TabIndex
		{
			get { return tabIndex; }
			set { tabIndex = value; }
		}

		/// <summary>
		/// The form:tab-stop attribute specifies if a control is is part of the 
		/// tabbing navigation.Controls that are not part of the tabbing navigation shall not 
		/// get focus when the Tab key is pressed.
		/// </summary> 
		public bool EnableTabbingNavigation
		{
			get { return enableTabbingNavigation; }
			set { enableTabbingNavigation = value; }
		}

		/// <summary>
		/// The form:title attribute specifies the title of a form or window within a document.
		/// </summary> 
		public string Title
		{
			get { return title; }
			set { title = value; }
		}

		/// <summary>
		/// The form:button-type attribute specifies whether a button is a push button, a OK or
		/// Cancel button,a cancel button, or a submit or reset button.
		/// </summary> 
		public ButtonType Type
		{
			get { return type; }
			set { type = value; }
		}

		/// <summary>
		/// The form:default-button attribute specifies if a button is the default button.
		/// </summary> 
		public bool IsDefaultButton
		{
			get { return isDefaultButton; }
			set { isDefaultButton = value; }
		}

		/// <summary>
		/// The form:toggle attribute specifies whether the value of the control is switched to 
		/// true or false when the user clicks the button.
		/// </summary> 
		public bool IsToggle
		{
			get { return isToggle; }
			set { isToggle = value; }
		}

		/// <summary>
		/// The form:focus-on-click attribute specifies whether a control gets focus when the 
		/// user clicks the control.
		/// </summary> 
		public bool FocusOnClick
		{
			get { return focusOnClick; }
			set { focusOnClick = value; }
		}

		/// <summary>
		/// The form:xforms-submission attribute specifies which XForms submission to execute 
		/// when a form control, a shape, or a form is clicked, or a value changes.
		/// </summary> 
		public string XFormsSubmission
		{
			get { return xFormsSubmission; }
			set { xFormsSubmission = value; }
		}

		/// <summary>
		/// The form:image-data attribute specifies another graphic that is loaded from the same
		/// document the visual form control is loaded from.
		/// </summary> 
		public string ImageLink
		{
			get { return imageLink; }
			set { imageLink = value; }
		}

		/// <summary>
		/// The form:target-frame attribute specifies the frame in which linked documents will 
		/// be displayed. This frame must be in the same document as the control.
		/// </summary> 
		public string TargetFrame
		{
			get { return targetFrame; }
			set { targetFrame = value; }
		}

		/// <summary>
		/// The office:target-location attribute specifies the URL of a document bound to the same 
		/// form as the form control, to be displayed when the control's label is selected.
		/// </summary> 
		public string TargetLocation
		{
			get { return targetLocation; }
			set { targetLocation = value; }
		}

		/// <summary>
		/// The form:image-position attribute specifies the position of an image within a 
		/// graphical form control.
		/// </summary> 
		public ImagePosition ImagePosition
		{
			get { return imagePosition; }
			set { imagePosition = value; }
		}

		/// <summary>
		/// The form:image-align attribute specifies the alignment of the graphic in a visual 
		/// form control.
		/// </summary> 
		public ImageAlignment ImageAlignment
		{
			get { return imageAlignment; }
			set { imageAlignment = value; }
		}
	}
}
