/*
 * Holds the placeholder settings of a presentation shape: custom prompt flag, index, orientation,
 * size and type. It reads them from the attributes of a p:ph element and writes them back as a
 * self-closing p:ph tag. The internal constructor parses from an InternalXmlReader positioned on
 * the p:ph start tag. It leaves the reader on that element's end tag, or on the element itself
 * when it is self-closing, so the caller continues from there. Fields that are never set keep
 * their None or -1 defaults, which ToString treats as absent and omits.
 */
using System;
using System.Xml;

 namespace Independentsoft.Office.Presentation.Drawing
{
       
		public class Placeholder
		{	
			private bool customPrompt;
			/// <summary>
			/// -1 marks an index that was never set. ToString writes idx only for values above -1,
			/// so an index of 0 is still written.
			/// </summary>
			private long index = -1;
			private Direction orientation = Direction.None;
			private PlaceholderSize size = PlaceholderSize.None;
			private PlaceholderType type = PlaceholderType.None;		 	
			
			public bool HasCustomPrompt
			{
				get
				{
				     return customPrompt;
				}
				set
				{
				     customPrompt = value;
				}
			}

			public long Index
			{
				get
				{
				     return index;
				}
				set
				{
				     index = value;
				}
			}

			public Direction Orientation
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

			public PlaceholderSize Size
			{
				get
				{
				     return size;
				}
				set
				{
				     size = value;
				}
			}

			public PlaceholderType Type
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

			public Placeholder()
			{
	
			}

            public Placeholder(PlaceholderType type)
            {
                 this.type = type;
            }
            
            internal Placeholder(InternalXmlReader reader)
            {
                 Parse(reader);
            }
            
            private void Parse(InternalXmlReader reader)
            {
                 // All attributes are read while the reader still sits on the p:ph start tag,
                 // before the skip loop below moves it.
                 string customPromptString = reader.XmlReader.GetAttribute("hasCustomPrompt");
                 string indexString = reader.XmlReader.GetAttribute("idx");
                 string orientationString = reader.XmlReader.GetAttribute("orient");
                 string sizeString = reader.XmlReader.GetAttribute("sz");
                 string typeString = reader.XmlReader.GetAttribute("type");

                 // A missing or empty attribute leaves the field at its default instead of being
                 // parsed.
                 if(customPromptString != null && customPromptString.Length > 0)
                 {
                      customPrompt = Independentsoft.Office.Util.ParseBoolean(customPromptString);
                 }

                 if(indexString != null && indexString.Length > 0)
                 {
                      // long.Parse throws on a non-numeric or out-of-range idx, and that exception
                      // leaves this constructor unhandled.
                      index = long.Parse(indexString);
                 }

                 if(orientationString != null && orientationString.Length > 0)
                 {
                      orientation = Independentsoft.Office.EnumConverter.ParseDirection(orientationString);
                 }

                 if(sizeString != null && sizeString.Length > 0)
                 {
                      size = Independentsoft.Office.Presentation.EnumConverter.ParsePlaceholderSize(sizeString);
                 }

                 if(typeString != null && typeString.Length > 0)
                 {
                      type = Independentsoft.Office.Presentation.EnumConverter.ParsePlaceholderType(typeString);
                 }

                 // Steps node by node past any children until the reader is on the p:ph end tag.
                 // For a self-closing p:ph the condition already holds and no Read happens.
                 while(!(reader.XmlReader.LocalName == "ph" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
                 {
                     reader.XmlReader.Read();
                 }
            }
            
			/// <summary>
			/// All five fields are value types or enums, so the copy shares nothing with this
			/// instance.
			/// </summary>
			public Placeholder Clone()
			{
			    Placeholder placeholder = new Placeholder();
			
				placeholder.customPrompt = this.customPrompt;
				placeholder.index = this.index;
				placeholder.orientation = this.orientation;
				placeholder.size = this.size;
				placeholder.type = this.type;
				
				return placeholder;
			}

			public override string ToString()
			{
                // Attributes are appended in a fixed order: type, orient, sz, idx,
                // hasCustomPrompt. For example, a placeholder with only Index set to 2 gives <p:ph
                // idx="2"/>, and a new Placeholder() gives <p:ph/>.
                string value = "";
                
                if(type != PlaceholderType.None)
                {
                    value = value + " type=\"" + Independentsoft.Office.Presentation.EnumConverter.GetPlaceholderTypeString(type) + "\"";
                }

                if(orientation != Direction.None)
                {
                    value = value + " orient=\"" + Independentsoft.Office.EnumConverter.FormatDirection(orientation) + "\"";
                }

                if(size != PlaceholderSize.None)
                {
                    value = value + " sz=\"" + Independentsoft.Office.Presentation.EnumConverter.GetPlaceholderSizeString(size) + "\"";
                }

                if(index > -1)
                {
                    value = value + " idx=\"" + index.ToString() + "\"";
                }
                
                if(customPrompt)
                {
                    // A false prompt flag is never written; a missing attribute leaves the flag
                    // false when parsed again.
                    value = value + " hasCustomPrompt=\"1\"";
                }

                value = "<p:ph" + value + "/>";
				
				return value;
			}
	}
}
