/*
 * Models a presentation shape (p:sp): its attributes, its non-visual part, its shape properties,
 * an optional style and an optional text body. Many public properties are shortcuts that read and
 * write through the ShapeNonVisual object into its sub-objects. A fresh Shape already has those
 * sub-objects, so these shortcuts have something to write into. Parsing starts on the p:sp start
 * tag, hands each known child element to the constructor of its own type, and stops on the p:sp
 * end tag. ToString rebuilds the element in a fixed child order, and Clone makes a deep copy that
 * IGroupElement.Clone also returns.
 */
using System.Xml;
 using Independentsoft.Office.Drawing;

 namespace Independentsoft.Office.Presentation.Drawing
{
       
		public class Shape : IGroupElement
		{		 	
            /// <summary>
            /// Both start as empty objects and are only ever replaced by parsed or cloned ones,
            /// never by null. The forwarding properties, Clone and ToString rely on this and use
            /// them without null checks.
            /// </summary>
            private ShapeProperties properties = new ShapeProperties();
            private ShapeNonVisual nonVisual = new ShapeNonVisual();
            /// <summary>
            /// textBody and style stay null until parsed or set, and null means the element is left
            /// out of the output.
            /// </summary>
            private ShapeTextBody textBody;
            private ShapeStyle style;
            private bool lockText;
            private bool publish;
            private string macro;
            private string textLink;		 	
            
		    /// <summary>
		    /// Locking settings of this shape.
		    /// </summary>
            public ShapeLocking Locking
            {
                get
                {
                     // Returns null when no a:spLocks was parsed and no locking was set.
                     return nonVisual.Properties.Locking;
                }
                set
                {
                     nonVisual.Properties.Locking = value;
                }
            }

		    /// <summary>
		    /// Indicates whether the corresponding shape is actually a text box.
		    /// </summary>
            public bool IsTextBox
            {
                get
                {
                     // Stored on the cNvSpPr part and written there as its txBox attribute. This
                     // is separate from LockText, which is written as txBox on p:sp itself.
                     return nonVisual.Properties.IsTextBox;
                }
                set
                {
                     nonVisual.Properties.IsTextBox = value;
                }
            }

		    /// <summary>
		    /// Unique identifier for this shape.
		    /// </summary>
            public string ID
            {
                get
                {
                     return nonVisual.Data.ID;
                }
                set
                {
                     nonVisual.Data.ID = value;
                }
            }

		    /// <summary>
		    /// Name of this shape.
		    /// </summary>
            public string Name
            {
                get
                {
                     return nonVisual.Data.Name;
                }
                set
                {
                     nonVisual.Data.Name = value;
                }
            }

		    /// <summary>
		    /// Alternative text description of this shape.
		    /// </summary>
            public string Description
            {
                get
                {
                     return nonVisual.Data.Description;
                }
                set
                {
                     nonVisual.Data.Description = value;
                }
            }

		    /// <summary>
		    /// Indicates weather this shape is hidden in the document.
		    /// </summary>
            public bool IsHidden
            {
                get
                {
                     return nonVisual.Data.IsHidden;
                }
                set
                {
                     nonVisual.Data.IsHidden = value;
                }
            }

		    /// <summary>
		    /// Referencing hyperlink for this shape run.
		    /// </summary>
            public ClickHyperlink ClickHyperlink
            {
                get
                {
                     return nonVisual.Data.ClickHyperlink;
                }
                set
                {
                     nonVisual.Data.ClickHyperlink = value;
                }
            }

		    /// <summary>
		    /// Indicates whether the corresponding shape is a photo.
		    /// </summary>
            public bool IsPhoto
            {
                get
                {
                     return nonVisual.NonVisualProperties.IsPhoto;
                }
                set
                {
                     nonVisual.NonVisualProperties.IsPhoto = value;
                }
            }

		    /// <summary>
		    /// Indicates whether the corresponding shape has been drawn by a user.
		    /// </summary>
            public bool IsUserDrawn
            {
                get
                {
                     return nonVisual.NonVisualProperties.IsUserDrawn;
                }
                set
                {
                     nonVisual.NonVisualProperties.IsUserDrawn = value;
                }
            }
            
		    /// <summary>
		    /// Gets or sets placeholder. This property returns null when shape has no placeholder.
		    /// </summary>
            public Placeholder Placeholder
            {
                get
                {
                     return nonVisual.NonVisualProperties.Placeholder;
                }
                set
                {
                     nonVisual.NonVisualProperties.Placeholder = value;
                }
            }            

		    /// <summary>
		    /// Gets or sets wav audio file. This property returns null when shape has no it.
		    /// </summary>
            public WavAudioFile WavAudioFile
            {
                get
                {
                     return nonVisual.NonVisualProperties.WavAudioFile;
                }
                set
                {
                     nonVisual.NonVisualProperties.WavAudioFile = value;
                }
            }
            
            /// <summary>
            /// There is no setter: changes go to the returned object, which is the one ToString
            /// writes and Clone copies.
            /// </summary>
            public ShapeProperties ShapeProperties
            {
                get
                {
                     return properties;
                }
            }

            public ShapeTextBody TextBody
            {
                get
                {
                     return textBody;
                }
                set
                {
                     textBody = value;
                }
            }

            public ShapeStyle Style
            {
                get
                {
                     return style;
                }
                set
                {
                     style = value;
                }
            }

            public bool LockText
            {
                get
                {
                     return lockText;
                }
                set
                {
                     lockText = value;
                }
            }

            public bool Publish
            {
                get
                {
                     return publish;
                }
                set
                {
                     publish = value;
                }
            }

            public string Macro
            {
                get
                {
                     return macro;
                }
                set
                {
                     macro = value;
                }
            }

            public string TextLink
            {
                get
                {
                     return textLink;
                }
                set
                {
                     textLink = value;
                }
            }

			public Shape()
			{
	
			}
			
            internal Shape(InternalXmlReader reader)
            {
                 Parse(reader);
            }	

            private void Parse(InternalXmlReader reader)
            {
                // GetAttribute returns null for a missing attribute, so macro and textLink stay
                // null and ToString then leaves them out.
                this.macro = reader.XmlReader.GetAttribute("macro");
                this.textLink = reader.XmlReader.GetAttribute("fLink");

                // lockText is read from txBox and publish from pubId. ToString writes them back
                // under the same attribute names, so both flags survive a round trip.
                string lockTextString = reader.XmlReader.GetAttribute("txBox");
                string publishString = reader.XmlReader.GetAttribute("pubId");

                if(lockTextString != null && lockTextString.Length > 0)
                {
                    this.lockText = Independentsoft.Office.Util.ParseBoolean(lockTextString);
                }

                if(publishString != null && publishString.Length > 0)
                {
                    this.publish = Independentsoft.Office.Util.ParseBoolean(publishString);
                }

                // Each known child is parsed by its own constructor, which leaves the reader on
                // that child's end tag. The end check then fails, and Read moves on to the next
                // node. Unknown nodes are passed over one Read at a time.
                while(true)
                {
                    // spPr and txBody are matched in the p namespace and style in the a namespace.
                    // An element with one of these names in any other namespace is not parsed as a
                    // child.
                    if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "nvSpPr" && reader.XmlReader.NamespaceURI == Namespace.P)
                    {
                        nonVisual = new ShapeNonVisual(reader);
                    }
                    else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == Namespace.P)
                    {
                        properties = new ShapeProperties(reader);
                    }
                    else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "txBody" && reader.XmlReader.NamespaceURI == Namespace.P)
                    {
                        textBody = new ShapeTextBody(reader);
                    }
                    else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "style" && reader.XmlReader.NamespaceURI == Namespace.A)
                    {
                        style = new ShapeStyle(reader);                       
                    }

                    // Stops on the p:sp end tag, or on the first pass when p:sp is self-closing,
                    // and leaves the reader there for the caller.
                    if(reader.XmlReader.LocalName == "sp" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                    {
                        break;
                    }

                    reader.XmlReader.Read();
                }
            }
            			
			/// <summary>
			/// properties and nonVisual are always cloned, since they are never null. textBody and
			/// style are cloned only when present, so a null stays null in the copy. The string
			/// fields are shared, which carries over their values because strings cannot change.
			/// </summary>
			public Shape Clone()
			{
			    Shape shape = new Shape();
			
			    shape.properties = properties.Clone();
				shape.nonVisual = nonVisual.Clone();
				
				if(textBody != null)
				{
					shape.textBody = textBody.Clone();
				}
		
                if(style != null)
                {
                    shape.style = style.Clone();
                }
				shape.lockText = this.lockText;
				shape.publish = this.publish;
				shape.macro = this.macro;
				shape.textLink = this.textLink;
				
				return shape;
			}
			
			/// <summary>
			/// Explicit interface implementation that returns the typed Clone as an IGroupElement.
			/// </summary>
			IGroupElement IGroupElement.Clone()
			{
				return Clone();
			}

			public override string ToString()
			{
                 // Attributes come first, in the order macro, fLink, txBox, pubId. String values
                 // pass through Util.EncodeEscapeCharacters before being placed between quotes.
                 string value = "";
                 
                 if(macro != null)
                 {
                      value = value + " macro=\"" + Util.EncodeEscapeCharacters(macro) + "\"";
                 }

                 if(textLink != null)
                 {
                      value = value + " fLink=\"" + Util.EncodeEscapeCharacters(textLink) + "\"";
                 }
                 
                 if(lockText)
                 {
                      value = value + " txBox=\"1\"";
                 }
                 
                 if(publish)
                 {
                      value = value + " pubId=\"1\"";
                 }

                 string xml = "<p:sp" + value + ">";
		 
                 // The non-visual block is left out only when its string equals the exact form
                 // that ShapeNonVisual.IsEmpty compares against.
                 string nonVisualXml = nonVisual.ToString();

                 if(!ShapeNonVisual.IsEmpty(nonVisualXml))
                 {
                      xml = xml + nonVisualXml;
                 }

                 // Shape properties are always written, even when empty. Children follow in the
                 // order non-visual, properties, style, text body, whatever order they were read
                 // in.
                 xml = xml + properties.ToString(); 

                 if(style != null)
                 {
                      xml = xml + style.ToString();
                 }			 
                 if(textBody != null)
                 {
                      xml = xml + textBody.ToString();
                 }
			 
                 xml = xml + "</p:sp>";
				
                 return xml;
             }
		}
}
