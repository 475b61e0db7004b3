/*
 * Reads and writes an ODF form:number control. The internal constructor takes the element's name,
 * implementation, id and four numeric attributes from the shared OdfReader. It then walks the
 * child nodes, collecting form:property entries and script event listeners into inherited lists.
 * Each numeric field uses Double.MinValue as an unset marker, so ToString writes back only values
 * above it. Clone gives a copy with separately cloned listeners and properties, and CloneInternal
 * hands that copy to code holding a plain Control.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Odf.Forms
{
	public class Number : Control
	{
		private string name;
		private string controlImplementation;
		private string id;
		/// <summary>
		/// Double.MinValue marks an absent attribute; ToString skips any field not greater than it,
		/// so setting a property to Double.MinValue drops that attribute from the output.
		/// </summary>
		private double defaultValue = Double.MinValue;
		private double currentValue = Double.MinValue;
		private double minimumValue = Double.MinValue;
		private double maximumValue = Double.MinValue;
		
		public Number()
		{
		}
		
		/// <summary>
		/// Expects the reader on the form:number start tag, because attributes are read from the
		/// current node before any Read call.
		/// </summary>
		internal Number(OdfReader reader)
		{
			Parse(reader);
		}
		
		private void Parse(OdfReader reader)
		{	
			name = reader.XmlReader.GetAttribute("name", OdfDocument.GetNamespace("form"));
			controlImplementation = reader.XmlReader.GetAttribute("control-implementation", OdfDocument.GetNamespace("form"));
			id = reader.XmlReader.GetAttribute("id", OdfDocument.GetNamespace("form"));
			
			string defaultValueLocal = reader.XmlReader.GetAttribute("value", OdfDocument.GetNamespace("form"));
			string valueLocal = reader.XmlReader.GetAttribute("current-value", OdfDocument.GetNamespace("form"));
			string minValueLocal = reader.XmlReader.GetAttribute("min-value", OdfDocument.GetNamespace("form"));
			string maxValueLocal = reader.XmlReader.GetAttribute("max-value", OdfDocument.GetNamespace("form"));

			// An absent or empty attribute keeps the sentinel; any other text must parse as an
			// invariant-culture number such as "2.5", or Double.Parse throws FormatException and
			// construction fails.
			if(defaultValueLocal != null && defaultValueLocal.Length > 0)
			{
				defaultValue = Double.Parse(defaultValueLocal, CultureInfo.InvariantCulture);
			}
			
			if(valueLocal != null && valueLocal.Length > 0)
			{
				currentValue = Double.Parse(valueLocal, CultureInfo.InvariantCulture);
			}
			
			if(minValueLocal != null && minValueLocal.Length > 0)
			{
				minimumValue = Double.Parse(minValueLocal, CultureInfo.InvariantCulture);
			}
			
			if(maxValueLocal != null && maxValueLocal.Length > 0)
			{
				maximumValue = Double.Parse(maxValueLocal, CultureInfo.InvariantCulture);
			}
			
			// Each pass inspects the current node and lets the properties and events sub-loops
			// consume their sections, then stops at the closing form:number tag; a self-closing
			// form:number matches IsEmptyElement on the first pass, so Read is never called.
			do
			{
				if (reader.XmlReader.IsStartElement())
				{
					if (reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == OdfDocument.GetNamespace("form"))
					{	
						// Runs from the form:properties start tag to its end tag, passing each
						// form:property start tag and the shared reader to FormProperty.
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
							
							// The IsEmptyElement test lets a self-closing form:properties end this
							// loop on its first pass.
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
						// Same scan for office:events: each script:event-listener start tag
						// becomes a ScriptEventListener, ending at the events end tag or a
						// self-closing events element.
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

							if (reader.XmlReader.LocalName == "events" && reader.XmlReader.NamespaceURI == OdfDocument.GetNamespace("office") && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
							{
								break;
							}
						}
						while (reader.XmlReader.Read());
					}
				}

				// Only the number element ends the outer loop; end tags with other names fall
				// through to the next Read.
				if (reader.XmlReader.LocalName == "number" && reader.XmlReader.NamespaceURI == OdfDocument.GetNamespace("form") && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
			}
			while (reader.XmlReader.Read());
		}
		
		/// <summary>
		/// A number control exposes no nested content elements, so callers flattening the tree get
		/// a fresh empty list.
		/// </summary>
		public override IList<IContentElement> GetContentElements()
		{
			IList<IContentElement> elements = new List<IContentElement>();
            return elements;
        }

        /// <summary>
        /// Hides the base Clone to return the concrete type; scalar fields are copied directly,
        /// while each listener and property is replaced by its own Clone result, so the copy's
        /// lists are separate from these.
        /// </summary>
        public new Number Clone()
        {
            Number clone = new Number();
            
            clone.name = name;
            clone.controlImplementation = controlImplementation;
            clone.id = id;
            clone.defaultValue = defaultValue;
            clone.currentValue = currentValue;
            clone.minimumValue = minimumValue;
            clone.maximumValue = maximumValue;
            
            foreach (IEventListener eventListener in eventListeners)
            {
                clone.eventListeners.Add(eventListener.Clone());
            }

			foreach (FormProperty property in properties)
			{
				clone.properties.Add(property.Clone());
            }

            return clone;
        }

		/// <summary>
		/// Forwards to the typed Clone so callers holding only a Control still get a Number copy.
		/// </summary>
		internal override Control CloneInternal()
		{
			return Clone();
		}
		
		public override string ToString()
		{
			string str = "";
			
			if (name != null)
			{
				str += " form:name=\"" + Utils.FormatForXml(name) + "\"";
			}
			
			if (controlImplementation != null)
			{
				str += " form:control-implementation=\"" + Utils.FormatForXml(controlImplementation) + "\"";
			}
			
			if (id != null)
			{
				str += " form:id=\"" + Utils.FormatForXml(id) + "\"";
			}
			
			// Example: with only DefaultValue set to 5, the result is <form:number
			// form:value="5"></form:number>.
			if(defaultValue > Double.MinValue)
			{
				str += " form:value=\"" + defaultValue.ToString(CultureInfo.InvariantCulture) + "\"";
			}
			
			if(currentValue > Double.MinValue)
			{
				str += " form:current-value=\"" + currentValue.ToString(CultureInfo.InvariantCulture) + "\"";
			}
			
			if(minimumValue > Double.MinValue)
			{
				str += " form:min-value=\"" + minimumValue.ToString(CultureInfo.InvariantCulture) + "\"";
			}
			
			if(maximumValue > Double.MinValue)
			{
				str += " form:max-value=\"" + maximumValue.ToString(CultureInfo.InvariantCulture) + "\"";
			}
			
			// Always written with separate open and close tags, and properties always come before
			// events, whatever order the parsed source used.
			string outerXml = "<form:number" + str + ">";
			
			if(properties.Count > 0)
			{
				outerXml +=  "<form:properties>";

				for(int i=0; i<properties.Count; i++)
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


			outerXml += "</form:number>";
			return outerXml;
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
		
		public double DefaultValue
		{
            get
			{
            	return defaultValue;
			}
            set
			{
                defaultValue = value;
            }
        }
		
		public double CurrentValue
		{
            get
			{
            	return currentValue;
			}
            set
			{
                currentValue = value;
            }
        }
		
		public double MinimumValue
		{
            get
			{
            	return minimumValue;
			}
            set
			{
                minimumValue = value;
            }
        }
		
		public double MaximumValue
		{
            get
			{
            	return maximumValue;
			}
            set
			{
                maximumValue = value;
            }
        }
	}
}
