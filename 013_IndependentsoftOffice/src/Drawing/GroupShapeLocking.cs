using System.Xml;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Stores the settings which are used to deny modifications to a group shape.
	/// </summary>
	public class GroupShapeLocking // CT_GroupLocking
	{
		private bool disallowResize;
		private bool disallowGrouping;
		private bool disallowMove;
		private bool disallowAspectRatioChange;
		private bool disallowRotation;
		private bool disallowSelection;
		private bool disallowUngrouping;
		private string extensionListXml;
		
		/// <summary>
		/// Initializes a new instance of the GroupShapeLocking class.
		/// </summary>
		public GroupShapeLocking()
		{
		}

		internal GroupShapeLocking(XmlReader reader)
		{
			Parse(reader);
		}
		
		private void Parse(XmlReader reader)
		{
			// Each attribute is read while the reader is still on the start element. Once the loop
			// below moves the reader, these attributes are no longer reachable.
			string disallowAspectRatioChange = reader.GetAttribute("noChangeAspect");
			string disallowGrouping = reader.GetAttribute("noGrp");
			string disallowMove = reader.GetAttribute("noMove");
			string disallowResize = reader.GetAttribute("noResize");
			string disallowRotation = reader.GetAttribute("noRot");
			string disallowSelection = reader.GetAttribute("noSelect");
			string disallowUngrouping = reader.GetAttribute("noUngroup");

			// An absent or empty attribute leaves the flag false. The textual value is interpreted
			// by Util.ParseBoolean.
			if (disallowAspectRatioChange != null && disallowAspectRatioChange.Length > 0)
			{
				this.disallowAspectRatioChange = Util.ParseBoolean(disallowAspectRatioChange);
			}

			if (disallowGrouping != null && disallowGrouping.Length > 0)
			{
				this.disallowGrouping = Util.ParseBoolean(disallowGrouping);
			}

			if (disallowMove != null && disallowMove.Length > 0)
			{
				this.disallowMove = Util.ParseBoolean(disallowMove);
			}

			if (disallowResize != null && disallowResize.Length > 0)
			{
				this.disallowResize = Util.ParseBoolean(disallowResize);
			}

			if (disallowRotation != null && disallowRotation.Length > 0)
			{
				this.disallowRotation = Util.ParseBoolean(disallowRotation);
			}

			if (disallowSelection != null && disallowSelection.Length > 0)
			{
				this.disallowSelection = Util.ParseBoolean(disallowSelection);
			}

			if (disallowUngrouping != null && disallowUngrouping.Length > 0)
			{
				this.disallowUngrouping = Util.ParseBoolean(disallowUngrouping);
			}

			// Walks to this element's end tag, or stops right away when the element is
			// self-closing. Only extLst is kept; any other child is passed over.
			while (!(reader.LocalName == "grpSpLocks" && reader.NamespaceURI == Namespace.drawingml && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)))
			{
				if (reader.LocalName == "extLst" && reader.NamespaceURI == Namespace.drawingml)
				{
					if (reader.IsStartElement())
					{
						if (reader.IsEmptyElement)
						{
							// Skip leaves the empty element. The continue avoids a second Read
							// that would step past the next node.
							reader.Skip();
							continue;
						}

						// ReadInnerXml moves past extLst's end tag, so the loop continues without
						// calling Read.
						extensionListXml = reader.ReadInnerXml();
						continue;
					}
				}

				reader.Read();
			}
		}
		
		/// <summary>
		/// Creates an exact copy of this GroupShapeLocking and all its properties.
		/// </summary>
		/// <returns>A GroupShapeLocking object that is a copy of this instance</returns>
		public GroupShapeLocking Clone()
		{
			// Every field is a bool or an immutable string, so this memberwise copy is a full
			// copy.
			return new GroupShapeLocking { disallowResize = disallowResize, disallowGrouping = disallowGrouping, disallowMove = disallowMove, disallowAspectRatioChange = disallowAspectRatioChange, disallowRotation = disallowRotation, disallowSelection = disallowSelection, disallowUngrouping = disallowUngrouping, extensionListXml = extensionListXml };
		}

		/// <summary>
		/// Returns a string that represents this instance.
		/// </summary>
		/// <returns>A string that represents this instance.</returns>
		public override string ToString()
		{
			// Only true flags are written, as "1". A false flag and an absent attribute therefore
			// round-trip to the same state.
			string attributes = "";
			
			// The attribute order here differs from the order in Parse, but attribute order has no
			// meaning in XML.
			if (disallowAspectRatioChange) 
			{
				attributes += " noChangeAspect=\"1\"";
			}

			if (disallowGrouping) 
			{
				attributes += " noGrp=\"1\"";
			}

			if (disallowUngrouping) 
			{
				attributes += " noUngroup=\"1\"";
			}

			if (disallowMove) 
			{
				attributes += " noMove=\"1\"";
			}

			if (disallowResize) 
			{
				attributes += " noResize=\"1\"";
			}

			if (disallowRotation) 
			{
				attributes += " noRot=\"1\"";
			}

			if (disallowSelection) 
			{
				attributes += " noSelect=\"1\"";
			}
			
			string xml;
			
			// The element opens and closes explicitly only when there is extension content to
			// hold; otherwise it is written self-closing.
			if (extensionListXml != null)
			{
				xml = "<a:grpSpLocks" + attributes + "><a:extLst>" + extensionListXml + "</a:extLst></a:grpSpLocks>";
			}
			else
			{
				xml = "<a:grpSpLocks" + attributes + "/>";
			}
			
			return xml;
		}
		
		/// <summary>
		/// Gets or sets the extension listXML string. This element specifies all future extensions that have been added to drawingML.
		/// In certain situations, there are requirements for future extensions to the drawingML specification.
		/// This extension list allows for future additions to the specification while still maintaining full compatibility with earlier ink versions.
		/// </summary>
		public string ExtensionListXml
		{
			get
			{
				return extensionListXml;
			}
			set
			{
				extensionListXml = value;
			}
		}
		
		/// <summary>
        /// Gets or sets flag indicating whether the shape within this group cannot change aspect ratio.
		/// </summary>
		public bool DisallowAspectRatioChange
		{
			get
			{
				return disallowAspectRatioChange;
			}
			set
			{
				disallowAspectRatioChange = value;
			}
		}
		
		/// <summary>
        /// Gets or sets flag indicating whether the shape within this group cannot be grouped or ungrouped. 
        /// </summary>
		public bool DisallowGrouping 
		{
			get
			{
				return disallowGrouping;
			}
			set
			{
				disallowGrouping = value;
			}
		}

		/// <summary>
        /// Gets or sets flag indicating whether the shape within this group cannot be moved. 
        /// </summary>
		public bool DisallowMove 
		{
			get
			{
				return disallowMove;
			}
			set
			{
				disallowMove = value;
			}
		}

		/// <summary>
        /// Gets or sets flag indicating whether the shape within this group cannot be resized. 
        /// </summary>
		public bool DisallowResize 
		{
			get
			{
				return disallowResize;
			}
			set
			{
				disallowResize = value;
			}
		}

		/// <summary>
        /// Gets or sets flag indicating whether the shape within this group cannot be rotated. 
        /// </summary>
		public bool DisallowRotation 
		{
			get
			{
				return disallowRotation;
			}
			set
			{
				disallowRotation = value;
			}
		}

		/// <summary>
        /// Gets or sets flag indicating whether the shape within this group cannot be selected. 
        /// </summary>
		public bool DisallowSelection 
		{
			get
			{
				return disallowSelection;
			}
			set
			{
				disallowSelection = value;
			}
		}

		/// <summary>
        /// Gets or sets flag indicating whether the shape within this group cannot be ungrouped. 
        /// </summary>
		public bool DisallowUngrouping 
		{
			get
			{
				return disallowUngrouping;
			}
			set
			{
				disallowUngrouping = value;
			}
		}
	}
}
