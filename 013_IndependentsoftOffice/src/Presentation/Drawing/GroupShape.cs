namespace Independentsoft.Office.Presentation.Drawing
{
	/// <summary>
	/// A group shape can include multiple shapes (Section 19.3.1.22), their associated descriptive information, and a set of properties that are applied to the entire group.
	/// </summary>
	public class GroupShape : IGroupElement
	{
		GroupShapeInformation groupShapeInformation = new GroupShapeInformation();
		GroupShapeProperties shapeProperties = new GroupShapeProperties();
		System.Collections.Generic.IList<IGroupElement> elements = new System.Collections.Generic.List<IGroupElement>();
		
		/// <summary> 
		/// Constructor.
		/// </summary>
		public GroupShape()
		{			
		}
		
		/// <summary>
		/// Parses from the reader's current position. The reader is shared, so on return it sits on
		/// the end tag named by endElement, or on the element itself if it was empty.
		/// </summary>
		internal GroupShape(InternalXmlReader parameters, string endElement)
		{
			ParseElement(parameters, endElement);
		}

		/// <summary>
		/// Takes the depth of the opening tag so only direct or deeper content is matched. A nested
		/// group's closing tag has a greater depth, so it cannot end this loop early.
		/// </summary>
		void ParseElement(InternalXmlReader parameters, string endElement)
		{
			// The loop stops only at a tag of this depth named endElement. If that tag never
			// comes, the reader is read until it stops moving, so a truncated document is never
			// detected here.
			int depth = parameters.XmlReader.Depth;

			while (true)
			{
				// Each child constructor consumes its own subtree through the shared reader.
				// Children are added in document order, which is also the order they are written
				// back.
				if (parameters.XmlReader.Depth > depth)
				{
					// Parts that are absent from the markup keep the defaults set in the field
					// initializers, so information and properties are never null after parsing.
					if (parameters.XmlReader.IsStartElement() && parameters.XmlReader.LocalName == "nvGrpSpPr" && parameters.XmlReader.NamespaceURI == Namespace.P)
					{
						groupShapeInformation = new GroupShapeInformation(parameters);
					}
					else if (parameters.XmlReader.IsStartElement() && parameters.XmlReader.LocalName == "grpSpPr" && parameters.XmlReader.NamespaceURI == Namespace.P)
					{
						shapeProperties = new GroupShapeProperties(parameters);
					}
					else if (parameters.XmlReader.IsStartElement() && parameters.XmlReader.LocalName == "cxnSp" && parameters.XmlReader.NamespaceURI == Namespace.P)
					{
						ConnectionShape connectionShape = new ConnectionShape(parameters);
						elements.Add(connectionShape);
					}
					else if (parameters.XmlReader.IsStartElement() && parameters.XmlReader.LocalName == "graphicFrame" && parameters.XmlReader.NamespaceURI == Namespace.P)
					{
						GraphicFrame graphicFrame = new GraphicFrame(parameters);
						elements.Add(graphicFrame);
					}
					else if (parameters.XmlReader.IsStartElement() && parameters.XmlReader.LocalName == "grpSp" && parameters.XmlReader.NamespaceURI == Namespace.P)
					{
						// Nested groups recurse with the group element name as their terminator,
						// so groups can nest to any depth.
						GroupShape groupShape = new GroupShape(parameters, "grpSp");
						elements.Add(groupShape);
					}
					else if (parameters.XmlReader.IsStartElement() && parameters.XmlReader.LocalName == "pic" && parameters.XmlReader.NamespaceURI == Namespace.P)
					{
						Picture picture = new Picture(parameters);
						elements.Add(picture);
					}
					else if (parameters.XmlReader.IsStartElement() && parameters.XmlReader.LocalName == "sp" && parameters.XmlReader.NamespaceURI == Namespace.P)
					{
						Shape shape = new Shape(parameters);
						elements.Add(shape);
					}
				}

				// Matching the name without the depth check would also stop on a nested group's
				// end tag of the same name. An empty element has no end tag, so IsEmptyElement is
				// needed to stop the loop.
				if (parameters.XmlReader.Depth == depth && parameters.XmlReader.LocalName == endElement && parameters.XmlReader.NamespaceURI == Namespace.P && (parameters.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || parameters.XmlReader.IsEmptyElement))
				{
					break;
				}

				// Elements that match no branch are skipped one node at a time and are not kept,
				// so they are dropped on output.
				parameters.XmlReader.Read();
			}
		}

		/// <summary>
		/// Clones the instance.
		/// </summary>
		/// <returns>Returns a copy of the group shape.</returns> 
		public GroupShape Clone()
		{
			// Deep copy: each child is cloned through IGroupElement.Clone, so editing the clone
			// never touches this group's children.
			GroupShape clone = new GroupShape();

			clone.groupShapeInformation = groupShapeInformation.Clone();
			clone.shapeProperties = shapeProperties.Clone();

			foreach (IGroupElement item in elements)
			{
				clone.elements.Add(item.Clone());
			}
			
			return clone;
		}
		
		/// <summary>
		/// Explicit implementation so the interface returns IGroupElement while the public method
		/// keeps the GroupShape return type.
		/// </summary>
		IGroupElement IGroupElement.Clone()
		{
			return Clone();
		}
		
        /// <summary>
        /// patrentElement names the wrapping tag, so the same writer serves both this group and
        /// nested ones.
        /// </summary>
        internal string ToString(string patrentElement)
        {
            string retVal = "<p:" + patrentElement + ">";

            string information = groupShapeInformation.ToString();

            if(!GroupShapeInformation.IsNull(information))
            {
                retVal = retVal + information;
            }

            string properties = shapeProperties.ToString();

            if(!GroupShapeProperties.IsNull(properties))
            {
                retVal = retVal + properties;
            }

            for(int i = 0; i < elements.Count; i++)
            {
                // Nested groups need the element name passed in, so they cannot use the
                // parameterless ToString of the interface.
                if(elements[i] is GroupShape)
                {
                    GroupShape groupShape = (GroupShape)elements[i];
                    retVal = retVal + groupShape.ToString("grpSp");
                }
                else
                {
                    retVal = retVal + elements[i].ToString();
                }
            }

            retVal = retVal + "</p:" + patrentElement + ">";

            return retVal;
        }
        
        /// <summary>
        /// Gets group shape properties.
        /// </summary>
        public GroupShapeProperties ShapeProperties
        {
            get
            {
                return shapeProperties;
            }
        }
        
        /// <summary>
        /// Gets group shape elements.
        /// </summary>
        public System.Collections.Generic.IList<IGroupElement> Elements
        {
            // Returns the live list. Adding or removing items changes what ToString writes.
            get
            {
                return elements;
            }
        }

        /// <summary>
        /// Gets or sets shape group lock.
        /// </summary>
        public Independentsoft.Office.Drawing.GroupShapeLocking Locking
        {
            get
            {
                // Reads through the information's locking wrapper. It is null until it has been
                // parsed or set.
                return groupShapeInformation.GroupShapeLocking.Locking;
            }
            set
            {
                groupShapeInformation.GroupShapeLocking.Locking = value;
            }
        }

        /// <summary>
        /// Gets or sets a unique identifier for this non-visual shape property.
        /// </summary>
        public string ID
        {
            get
            {
                return groupShapeInformation.NonVisualDrawingProperties.ID;
            }
            set
            {
                groupShapeInformation.NonVisualDrawingProperties.ID = value;
            }
        }

        /// <summary>
        /// Gets or sets name of group shape.
        /// </summary>
        public string Name
        {
            get
            {
                return groupShapeInformation.NonVisualDrawingProperties.Name;
            }
            set
            {
                groupShapeInformation.NonVisualDrawingProperties.Name = value;
            }
        }

        /// <summary>
        /// Gets or sets the alternative text.
        /// </summary>
        public string Description
        {
            get
            {
                return groupShapeInformation.NonVisualDrawingProperties.Description;
            }
            set
            {
                groupShapeInformation.NonVisualDrawingProperties.Description = value;
            }
        }

        /// <summary>
        /// Gets or sets shape group hidden.Specifies whether the shape should be hidden when displaying the contents of its document.
        /// </summary>
        public bool IsHidden
        {
            get
            {
                return groupShapeInformation.NonVisualDrawingProperties.IsHidden;
            }
            set
            {
                groupShapeInformation.NonVisualDrawingProperties.IsHidden = value;
            }
        }

        /// <summary>
        /// Gets or sets hyperlink information for this non-visual shape property.
        /// </summary>
        public Independentsoft.Office.Drawing.ClickHyperlink ClickHyperlink
        {
            get
            {
                return groupShapeInformation.NonVisualDrawingProperties.ClickHyperlink;
            }
            set
            {
                groupShapeInformation.NonVisualDrawingProperties.ClickHyperlink = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether another application can insert the shape directly
        /// into a picture frame as a static picture.
        /// </summary>
        public bool IsPhoto
        {
            get
            {
                return groupShapeInformation.NonVisualDrawingShapeProperties.IsPhoto;
            }
            set
            {
                groupShapeInformation.NonVisualDrawingShapeProperties.IsPhoto = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the shape was drawn by the user and is
        /// therefore never used with the word-wrapping engine
        /// </summary>
        public bool IsUserDrawn
        {
            get
            {
                return groupShapeInformation.NonVisualDrawingShapeProperties.IsUserDrawn;
            }
            set
            {
                groupShapeInformation.NonVisualDrawingShapeProperties.IsUserDrawn = value;
            }
        }
        
        /// <summary>
        /// Gets or sets shape placeholder.
        /// </summary>
        public Placeholder Placeholder
        {
            get
            {
                return groupShapeInformation.NonVisualDrawingShapeProperties.Placeholder;
            }
            set
            {
                groupShapeInformation.NonVisualDrawingShapeProperties.Placeholder = value;
            }
        }
        
        /// <summary>
        /// Gets or sets hyperlink  that is to be recorded when running the slide show, an application can play the
        /// embedded audio clip when the user moves the cursor over the shape that contains the sound link.
        /// </summary>
        public Independentsoft.Office.Drawing.WavAudioFile WavAudioFile
        {
            get
            {
                return groupShapeInformation.NonVisualDrawingShapeProperties.WavAudioFile;
            }
            set
            {
                groupShapeInformation.NonVisualDrawingShapeProperties.WavAudioFile = value;
            }
        }
	}
}
