/*
 * Represents a form value-range control: its name, id, value limits kept as strings, step sizes,
 * repeat delay and orientation, plus nested form properties and script event listeners. Parsing
 * reads the attributes first, then walks the children of form:value-range and collects
 * form:property and script:event-listener elements until its end tag. ToString reserves the id
 * through SharedObjects before writing. Clone copies every field with cloned properties and
 * listeners.
 */
namespace Independentsoft.Office.Odf.Forms
{
	
	
	public class ValueRange : Control
	{
		private string name;
		private string controlImplementation;
		private string id;
		/// <summary>
		/// The current, maximum and minimum values are kept as strings and written back escaped,
		/// with no numeric check or range comparison.
		/// </summary>
		private string val;
		private string maximumValue;
		private string minimumValue;
		/// <summary>
		/// Zero means unset for both step sizes: ToString writes them only when greater than zero.
		/// </summary>
		private int stepSize;
		private int pageStepSize;
		private string repeatDelay;
		/// <summary>
		/// The enum's zero value means no orientation attribute is written.
		/// </summary>
		private Orientation orientation;
		
		
		public ValueRange()
		{
		}
		
		internal ValueRange(InternalXmlReader reader)
		{
			this.Parse(reader);
		}
		
		private void Parse(InternalXmlReader reader)
		{
			string localNameStart = "value-range";
			string nsUri = "urn:oasis:names:tc:opendocument:xmlns:form:1.0";
			// Each absent string attribute leaves its field null, which ToString treats as not
			// set.
			name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			controlImplementation = reader.XmlReader.GetAttribute("control-implementation", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			
			// form:id is preferred; xml:id is read only when form:id is absent.
			id = reader.XmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			
			if (id == null)
			{
				id = reader.XmlReader.GetAttribute("id", "http://www.w3.org/XML/1998/namespace");
			}
			
			val = reader.XmlReader.GetAttribute("value", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			maximumValue = reader.XmlReader.GetAttribute("max-value", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			minimumValue = reader.XmlReader.GetAttribute("min-value", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			repeatDelay = reader.XmlReader.GetAttribute("delay-for-repeat", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			
			string stepSizeString = reader.XmlReader.GetAttribute("step-size", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			string pageStepSizeString = reader.XmlReader.GetAttribute("page-step-size", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			string orientationString = reader.XmlReader.GetAttribute("orientation", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			
			// Example: step-size="5" gives stepSize 5 and is written back; step-size="0" or a
			// negative value parses but is dropped on output.
			if (stepSizeString != null && stepSizeString.Length > 0)
			{
				stepSize = Util.ParseInteger(stepSizeString);
			}
			
			if (pageStepSizeString != null && pageStepSizeString.Length > 0)
			{
				pageStepSize = Util.ParseInteger(pageStepSizeString);
			}
			
			// A missing or empty orientation keeps the zero value, so nothing is written back.
			if (orientationString != null && orientationString.Length > 0)
			{
				orientation = EnumUtil.ParseOrientation(orientationString);
			}
			
			// Scans children until the closing form:value-range tag, or stops at once when the
			// element is empty. Inside a form:properties or office:event-listeners block, an inner
			// loop parses each matching child with the same reader and exits on the block's end
			// tag or on an empty block.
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
						
						if (reader.XmlReader.LocalName == "properties" && reader.XmlReader.NamespaceURI == nsUri && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
						{
							break;
						}
						
						reader.XmlReader.Read();
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
				{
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
						
						reader.XmlReader.Read();
					}
				}
				
				// After an inner block ends, the reader is still on that block's end tag, which
				// fails this test, so the following Read moves past it.
				if (reader.XmlReader.LocalName == localNameStart && reader.XmlReader.NamespaceURI == nsUri && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				
				reader.XmlReader.Read();
			}
		}
		
		public override System.Collections.Generic.IList<IContentElement> GetContentElements()
		{
			return new System.Collections.Generic.List<IContentElement>();
		}
		
		public ValueRange Clone()
		{
			// All ten fields are copied, and each property and listener is cloned rather than
			// shared. The id is copied unchanged and is only reserved when the copy is written.
			ValueRange copy = new ValueRange();
			copy.controlImplementation = controlImplementation;
			
			foreach (IEventListener item in eventListeners)
			{
				copy.eventListeners.Add(item.Clone());
			}
			
			copy.id = id;
			copy.maximumValue = maximumValue;
			copy.minimumValue = minimumValue;
			copy.name = name;
			copy.orientation = orientation;
			copy.pageStepSize = pageStepSize;
			
			foreach (FormProperty item in properties)
			{
				copy.properties.Add(item.Clone());
			}
			
			copy.repeatDelay = repeatDelay;
			copy.stepSize = stepSize;
			copy.val = val;
			return copy;
		}
		
		/// <summary>
		/// Returns the same copy as Clone, typed as Control.
		/// </summary>
		internal override Control CloneControl()
		{
			return Clone();
		}
		
		public override string ToString()
		{
			string attributeString = "";
			// Writing changes state: the reserved id replaces the stored one and is emitted as
			// xml:id and, when not null, as form:id. Serializing twice therefore passes the
			// already reserved id back to ReserveControlXmlId.
			id = SharedObjects.GetInstance().ReserveControlXmlId(id);
			attributeString += " xml:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
			
			if (name != null)
			{
				attributeString += " form:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}
			
			if (controlImplementation != null)
			{
				attributeString += " form:control-implementation=\"" + Util.EncodeEscapeCharacters(controlImplementation) + "\"";
			}
			
			if (id != null)
			{
				attributeString += " form:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
			}
			
			if (val != null)
			{
				attributeString += " form:value=\"" + Util.EncodeEscapeCharacters(val) + "\"";
			}
			
			if (maximumValue != null)
			{
				attributeString += " form:max-value=\"" + Util.EncodeEscapeCharacters(maximumValue) + "\"";
			}
			
			if (minimumValue != null)
			{
				attributeString += " form:min-value=\"" + Util.EncodeEscapeCharacters(minimumValue) + "\"";
			}
			
			// Example: stepSize 1 writes form:step-size="1", while 0 writes nothing.
			if (stepSize > 0)
			{
				attributeString += " form:step-size=\"" + stepSize.ToString() + "\"";
			}
			
			if (pageStepSize > 0)
			{
				attributeString += " form:page-step-size=\"" + pageStepSize.ToString() + "\"";
			}
			
			if (repeatDelay != null)
			{
				attributeString += " form:delay-for-repeat=\"" + Util.EncodeEscapeCharacters(repeatDelay) + "\"";
			}
			
			// ParseOrientation has an overload that turns the enum back into its attribute text.
			if (orientation != 0)
			{
				attributeString += " form:orientation=\"" + EnumUtil.ParseOrientation(orientation) + "\"";
			}
			
			string retval = "<form:value-range" + attributeString + ">";
			
			// Properties come before event listeners, and each wrapper appears only when its
			// collection is non-empty.
			if (properties.Count > 0)
			{
				retval += "<form:properties>";
				
				for (int i = 0; i < properties.Count; i++)
				{
					retval += properties[i].ToString();
				}
				
				retval += "</form:properties>";
			}
			if (eventListeners.Count > 0)
			{
				retval += "<office:event-listeners>";
				
				for (int i = 0; i < eventListeners.Count; i++)
				{
					retval += eventListeners[i].ToString();
				}
				
				retval += "</office:event-listeners>";
			}
			
			retval += "</form:value-range>";
			return retval;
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
		
		public string MaximumValue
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
		
		public string MinimumValue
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
		
		public int StepSize
		{
			get
			{
				return stepSize;
			}
			set
			{
				stepSize = value;
			}
		}
		
		public int PageStepSize
		{
			get
			{
				return pageStepSize;
			}
			set
			{
				pageStepSize = value;
			}
		}
		
		public string RepeatDelay
		{
			get
			{
				return repeatDelay;
			}
			set
			{
				repeatDelay = value;
			}
		}
		
		public Orientation Orientation
		{
			get
			{
				return orientation;
			}
			set
			{
				orientation = value;
			}
		}
	}
}
