/*
 * Models an office:forms container. Parsing gathers form:form and xforms:model children into one
 * ordered content list, along with form-level properties, script event listeners and two boolean
 * flags. GetContentElements flattens that content into one list and sets this object as parent of
 * each direct child. ToString writes everything back as XML, and Clone gives a copy with cloned
 * children and no parent.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Forms
{
	public class OfficeForms : IContentElement
	{
        /// <summary>
        /// Holds Form and XFormsModel instances in the order their start tags were met while
        /// parsing; ToString writes them in the same order, after properties and events.
        /// </summary>
        private IList<IOfficeFormsContent> officeFormsContent = new List<IOfficeFormsContent>();
        private IList<FormProperty> properties = new List<FormProperty>();
		private IList<IEventListener> eventListeners = new List<IEventListener>();
        
        /// <summary>
        /// Both flags stay false when the attribute is missing or empty, and ToString always writes
        /// them explicitly, even when false.
        /// </summary>
        private bool automaticFocus;
        private bool applyDesignMode;

		/// <summary>
		/// Assigned only through the explicit IContentElement.SetParent, so it stays null until a
		/// container sets it; Clone does not copy it.
		/// </summary>
		private IContentElement parent;

        public OfficeForms()
        {
        }
		
		internal OfficeForms(OdfReader reader)
		{
			Parse(reader);
		}
		
		/// <summary>
		/// Expects the reader on the office:forms start tag; attributes are read first, then the
		/// loop walks child nodes until the office:forms end tag or a self-closing forms element.
		/// </summary>
		private void Parse(OdfReader reader)
		{	
			string automaticFocusLocal = reader.XmlReader.GetAttribute("automatic-focus", OdfDocument.GetNamespace("form"));
            string applyDesignModeLocal = reader.XmlReader.GetAttribute("apply-design-mode", OdfDocument.GetNamespace("form"));

			if(automaticFocusLocal != null && automaticFocusLocal.Length > 0)
			{
				automaticFocus = Utils.ParseBool(automaticFocusLocal);
			}
			
			if(applyDesignModeLocal != null && applyDesignModeLocal.Length > 0)
			{
				applyDesignMode = Utils.ParseBool(applyDesignModeLocal);
			}
			
			do
			{
				// Form and XFormsModel constructors receive the shared reader; the checks below
				// then run on whatever node the reader is on when they return.
				if (reader.XmlReader.IsStartElement())
				{
					if (reader.XmlReader.LocalName == "form" && reader.XmlReader.NamespaceURI == OdfDocument.GetNamespace("form"))
					{
                        Form form = new Form(reader);
                        officeFormsContent.Add(form);
					}
				}

				if (reader.XmlReader.IsStartElement())
				{
					if (reader.XmlReader.LocalName == "model" && reader.XmlReader.NamespaceURI == OdfDocument.GetNamespace("xforms"))
					{
                        XFormsModel xFormsModel = new XFormsModel(reader);
                        officeFormsContent.Add(xFormsModel); 
					}
				}

                if (reader.XmlReader.IsStartElement())
                {
                    if (reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == OdfDocument.GetNamespace("form"))
                    {
                        // Collects each form:property until the form:properties end tag; a
                        // self-closing form:properties breaks on the first pass.
                        do
                        {
                            if (reader.XmlReader.IsStartElement())
                            {
                                if (reader.XmlReader.LocalName == "property" && reader.XmlReader.NamespaceURI == OdfDocument.GetNamespace("form"))
                                {
                                    FormProperty formProperty = new FormProperty(reader);
                                    properties.Add(formProperty);
                                }
                            }

                            if (reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == OdfDocument.GetNamespace("form") && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }
                        }
                        while (reader.XmlReader.Read());
                    }
                }

				if (reader.XmlReader.IsStartElement())
				{
					if (reader.XmlReader.LocalName == "events" && reader.XmlReader.NamespaceURI == OdfDocument.GetNamespace("office"))
					{
	                    // Same scan for office:events, turning each script:event-listener into a
	                    // ScriptEventListener.
	                    do
	                    {
	                        if (reader.XmlReader.IsStartElement())
	                        {
	                            if (reader.XmlReader.LocalName == "event-listener" && reader.XmlReader.NamespaceURI == OdfDocument.GetNamespace("script"))
	                            {
	                                ScriptEventListener scriptEvenListener = new ScriptEventListener(reader);
									eventListeners.Add(scriptEvenListener);
								}
							}
	
							if (reader.XmlReader.LocalName == "events" && reader.XmlReader.NamespaceURI == OdfDocument.GetNamespace("office") && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement) )
							{
								break;
							}
						}
						while (reader.XmlReader.Read());
					}
				}

				if (reader.XmlReader.LocalName == "forms" && reader.XmlReader.NamespaceURI == OdfDocument.GetNamespace("office") && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)  )
				{
					break;
				}
			}
			while (reader.XmlReader.Read());
		}

		/// <summary>
		/// Builds a pre-order list: each direct child is added, followed by its own flattened
		/// descendants. Example: one Form whose GetContentElements returns [A, B] yields [Form, A,
		/// B]. Properties and event listeners are not included.
		/// </summary>
		public IList<IContentElement> GetContentElements()
		{
			IList<IContentElement> elements = new List<IContentElement>();

			foreach (IOfficeFormsContent content in officeFormsContent)
			{
                // The cast throws InvalidCastException if an IOfficeFormsContent entry does not
                // also implement IContentElement.
                IContentElement contentElement = (IContentElement)content;
                // Parent links of direct children are set on every call, so they point to this
                // container only after GetContentElements has run.
                contentElement.SetParent(this);
                elements.Add(contentElement);

                foreach (IContentElement element in contentElement.GetContentElements())
                {
                    elements.Add(element);
                }                
			}

			return elements;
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
		/// Copies both flags, replaces each content item, listener and property with its Clone
		/// result, and leaves parent null.
		/// </summary>
		public OfficeForms Clone()
        {
            OfficeForms officeForm = new OfficeForms();

            officeForm.automaticFocus = automaticFocus;
            officeForm.applyDesignMode = applyDesignMode;

            foreach (IOfficeFormsContent content in officeFormsContent)
            {
				officeForm.officeFormsContent.Add(content.Clone());
			}

			foreach (IEventListener eventListener in eventListeners)
			{
				officeForm.eventListeners.Add(eventListener.Clone());
			}

            foreach (FormProperty property in properties)
            {
                officeForm.properties.Add(property.Clone());
            }

            return officeForm;
        }

        /// <summary>
        /// Example: a new OfficeForms with nothing added gives &lt;office:forms
        /// form:automatic-focus="false" form:apply-design-mode="false"&gt;&lt;/office:forms&gt;.
        /// </summary>
        public override string ToString()
        {
            string str = "";

            if (!automaticFocus)
            {
                str += " form:automatic-focus=\"false\"";
            }
            else
            {
                str += " form:automatic-focus=\"true\"";
            }

            if (!applyDesignMode)
            {
                str += " form:apply-design-mode=\"false\"";
			}
            else
            {
                str += " form:apply-design-mode=\"true\"";
            }
			
			string outerXml = "<office:forms" + str + ">";
			
			// Output order is fixed as properties, then events, then content, whatever order the
			// source used.
			if (properties.Count > 0)
			{
				outerXml += "<form:properties>";

				for (int i = 0; i < properties.Count; i++)
				{
					outerXml += properties[i];
				}

				outerXml += "</form:properties>";
			}

			if(eventListeners.Count > 0)
			{
				outerXml +=  "<office:events>";

				for(int i=0; i<eventListeners.Count; i++)
				{
					outerXml += eventListeners[i];
				}

				outerXml += "</office:events>";
			}
			
			for (int i = 0; i < officeFormsContent.Count; i++)
			{
				outerXml += officeFormsContent[i];
			}

			outerXml += "</office:forms>";
			return outerXml;
		}

		/// <summary>
		/// Returns the live list, so adding or removing items changes what ToString, Clone and
		/// GetContentElements see.
		/// </summary>
		public IList<IOfficeFormsContent> Content
		{
            get
			{
            	return officeFormsContent;
			}
        }

		public IList<FormProperty> Properties
		{
            get
			{
            	return properties;
			}
        }

		public IList<IEventListener> EventListeners
		{
            get
			{
                return eventListeners;
            }
        }
		
		public bool AutomaticFocus
		{
            get
			{
            	return automaticFocus;
			}
            set
			{
                automaticFocus = value;
            }
        }
		
		public bool ApplyDesignMode
		{
            get
			{
            	return applyDesignMode;
			}
            set
			{
                applyDesignMode = value;
            }
        }

	}
}
