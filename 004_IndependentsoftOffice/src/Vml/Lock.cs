using System.Collections.Generic;

namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Specifies constraints be placed on certain editing operations in a VML scene.
	/// </summary>
	public class Lock : IShapeElement, IGroupElement, IContentElement, IVmlElement
	{
		private bool handles;
		private bool aspectRatio;
		private bool cropping;
		/// <summary>
		/// None is treated as "not set", and ToString writes no v:ext attribute for it.
		/// </summary>
		private ExtensionHandlingBehavior extensionHandlingBehavior = ExtensionHandlingBehavior.None;
		private bool grouping;
		private bool position;
		private bool rotation;
		private bool selection;
		private bool autoShapeType;
		private bool text;
		private bool ungrouping;
		private bool vertices;

		/// <summary>
		/// Creates a new lock instance.
		/// </summary>
		public Lock()
		{
		}

		/// <summary>
		/// The reader must be positioned on the o:lock start element when this is called.
		/// </summary>
		internal Lock(InternalXmlReader reader)
		{
			Parse(reader);
		}

		void Parse(InternalXmlReader reader)
		{
			string endElementName = "lock";

			// Attributes are read before the reader moves, while it is still on the start tag.
			// Once the loop below advances the reader, they are no longer reachable.
			string handlesAttribute = reader.XmlReader.GetAttribute("adjusthandles");
			string aspectRatioAttribute = reader.XmlReader.GetAttribute("aspectratio");
			string croppingAttribute = reader.XmlReader.GetAttribute("cropping");
			// Only ext is looked up in the VML namespace. The other attributes are read without a
			// namespace.
			string extAttribute = reader.XmlReader.GetAttribute("ext", "urn:schemas-microsoft-com:vml");
			string groupingAttribute = reader.XmlReader.GetAttribute("grouping");
			string positionAttribute = reader.XmlReader.GetAttribute("position");
			string rotationAttribute = reader.XmlReader.GetAttribute("rotation");
			string selectionAttribute = reader.XmlReader.GetAttribute("selection");
			string shapeTypeAttribute = reader.XmlReader.GetAttribute("shapetype");
			string textAttribute = reader.XmlReader.GetAttribute("text");
			string ungroupingAttribute = reader.XmlReader.GetAttribute("ungrouping");
			// The attribute name is spelled "verticies", the same as the name written in ToString.
			// Change both together, or round-tripping loses this flag.
			string verticesAttribute = reader.XmlReader.GetAttribute("verticies");

			// A missing or empty attribute leaves the field at its default: false, or
			// ExtensionHandlingBehavior.None for ext.
			if (handlesAttribute != null && handlesAttribute.Length > 0)
			{
				handles = VmlEnumUtil.ParseTrueFalse(handlesAttribute);
			}

			if (aspectRatioAttribute != null && aspectRatioAttribute.Length > 0)
			{
				aspectRatio = VmlEnumUtil.ParseTrueFalse(aspectRatioAttribute);
			}

			if (croppingAttribute != null && croppingAttribute.Length > 0)
			{
				cropping = VmlEnumUtil.ParseTrueFalse(croppingAttribute);
			}

			if (extAttribute != null && extAttribute.Length > 0)
			{
				extensionHandlingBehavior = VmlEnumUtil.ParseExtensionHandlingBehavior(extAttribute);
			}

			if (groupingAttribute != null && groupingAttribute.Length > 0)
			{
				grouping = VmlEnumUtil.ParseTrueFalse(groupingAttribute);
			}

			if (positionAttribute != null && positionAttribute.Length > 0)
			{
				position = VmlEnumUtil.ParseTrueFalse(positionAttribute);
			}

			if (rotationAttribute != null && rotationAttribute.Length > 0)
			{
				rotation = VmlEnumUtil.ParseTrueFalse(rotationAttribute);
			}

			if (selectionAttribute != null && selectionAttribute.Length > 0)
			{
				selection = VmlEnumUtil.ParseTrueFalse(selectionAttribute);
			}

			if (shapeTypeAttribute != null && shapeTypeAttribute.Length > 0)
			{
				autoShapeType = VmlEnumUtil.ParseTrueFalse(shapeTypeAttribute);
			}

			if (textAttribute != null && textAttribute.Length > 0)
			{
				text = VmlEnumUtil.ParseTrueFalse(textAttribute);
			}

			if (ungroupingAttribute != null && ungroupingAttribute.Length > 0)
			{
				ungrouping = VmlEnumUtil.ParseTrueFalse(ungroupingAttribute);
			}

			if (verticesAttribute != null && verticesAttribute.Length > 0)
			{
				vertices = VmlEnumUtil.ParseTrueFalse(verticesAttribute);
			}

			// Skips any child content until the matching end of the lock element is reached.
			while (true)
			{
				// Stops on the closing lock tag in the office namespace, or on the start tag
				// itself when it is self-closing. The reader is left on that node, and the caller
				// is expected to move past it.
				if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office" &&
				(reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Gets all content elements.
		/// </summary>
		/// <returns>All content elements.</returns>
		public IList<IContentElement> GetContentElements()
		{
			// A lock element has no child content, so a new empty list is returned on each call.
			return new List<IContentElement>();
		}

		/// <summary>
		/// Clones this object returning new object instance.
		/// </summary>
		/// <returns>A new Lock instance.</returns>
		public Lock Clone()
		{
			// Every field is a bool or an enum, so the copy shares no state with this instance.
			return new Lock()
			{
				aspectRatio = this.aspectRatio,
				autoShapeType = this.autoShapeType,
				cropping = this.cropping,
				extensionHandlingBehavior = this.extensionHandlingBehavior,
				grouping = this.grouping,
				handles = this.handles,
				position = this.position,
				rotation = this.rotation,
				selection = this.selection,
				text = this.text,
				ungrouping = this.ungrouping,
				vertices = this.vertices
			};
		}

		/// <summary>
		/// Each interface's Clone forwards to the public Clone, so every view of the element yields
		/// a full Lock copy.
		/// </summary>
		IVmlElement IVmlElement.Clone()
		{
			return Clone();
		}

		IGroupElement IGroupElement.Clone()
		{
			return Clone();
		}

		IShapeElement IShapeElement.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Gets a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			// Only set flags are emitted, each as "t". A false value writes nothing, and the
			// reader treats a missing attribute as false. For example, with Cropping and Text set,
			// the result is <o:lock cropping="t" text="t"/>.
			string xml = "";

			if (handles)
			{
				xml += " adjusthandles=\"t\"";
			}

			if (aspectRatio)
			{
				xml += " aspectratio=\"t\"";
			}

			if (cropping)
			{
				xml += " cropping=\"t\"";
			}

			if (extensionHandlingBehavior != ExtensionHandlingBehavior.None)
			{
				// Written with the v: prefix, matching the VML namespace it is read from. The
				// enclosing markup must declare that prefix.
				xml += " v:ext=\"" + VmlEnumUtil.ParseExtensionHandlingBehavior(extensionHandlingBehavior) + "\"";
			}

			if (grouping)
			{
				xml += " grouping=\"t\"";
			}

			if (position)
			{
				xml += " position=\"t\"";
			}

			if (rotation)
			{
				xml += " rotation=\"t\"";
			}

			if (selection)
			{
				xml += " selection=\"t\"";
			}

			if (autoShapeType)
			{
				xml += " shapetype=\"t\"";
			}

			if (text)
			{
				xml += " text=\"t\"";
			}

			if (ungrouping)
			{
				xml += " ungrouping=\"t\"";
			}

			if (vertices)
			{
				xml += " verticies=\"t\"";
			}

			// With nothing set, the result is the bare element <o:lock/>.
			return "<o:lock" + xml + "/>";
		}

		/// <summary>
		/// Gets or sets constraint on adjustment handles (t). True if yes is assumed.
		/// </summary>
		public bool Handles
		{
			get 
			{ 
				return handles; 
			}

			set 
			{ 
				handles = value; 
			}
		}

		/// <summary>
		/// Gets or sets constraint on aspect ratio (t). True if yes is assumed.
		/// </summary>
		public bool AspectRatio
		{
			get 
			{ 
				return aspectRatio; 
			}

			set 
			{ 
				aspectRatio = value; 
			}
		}

		/// <summary>
		/// Gets or sets constraint on cropping (t). True if yes is assumed.
		/// </summary>
		public bool Cropping
		{
			get 
			{ 
				return cropping; 
			}

			set 
			{ 
				cropping = value; 
			}
		}

		/// <summary>
		/// Gets or sets extension handling behavior.
		/// </summary>
		public ExtensionHandlingBehavior ExtensionHandlingBehavior
		{
			get 
			{ 
				return extensionHandlingBehavior; 
			}

			set 
			{ 
				extensionHandlingBehavior = value; 
			}
		}
		/// <summary>
		/// Gets or sets constraint on grouping (t). True if yes is assumed.
		/// </summary>
		public bool Grouping
		{
			get 
			{ 
				return grouping; 
			}

			set 
			{ 
				grouping = value; 
			}
		}

		/// <summary>
		/// Gets or sets constraint on position (t). True if yes is assumed.
		/// </summary>
		public bool Position
		{
			get 
			{ 
				return position; 
			}

			set 
			{ 
				position = value; 
			}
		}

		/// <summary>
		/// Gets or sets constraint on rotation  (t). True if yes is assumed.
		/// </summary>
		public bool Rotation
		{
			get 
			{ 
				return rotation; 
			}

			set 
			{ 
				rotation = value; 
			}
		}

		/// <summary>
		/// Gets or sets constraint on selection  (t). True if yes is assumed.
		/// </summary>
		public bool Selection
		{
			get 
			{ 
				return selection; 
			}

			set 
			{ 
				selection = value; 
			}
		}

		/// <summary>
		/// Gets or sets constraint on shape type (t). True if yes is assumed.
		/// </summary>
		public bool AutoShapeType
		{
			get 
			{ 
				return autoShapeType; 
			}

			set 
			{ 
				autoShapeType = value; 
			}
		}

		/// <summary>
		/// Gets or sets constraint on text (t). True if yes is assumed.
		/// </summary>
		public bool Text
		{
			get 
			{ 
				return text; 
			}

			set 
			{ 
				text = value; 
			}
		}

		/// <summary>
		/// Gets or sets constraint on ungrouping (t). True if yes is assumed.
		/// </summary>
		public bool Ungrouping
		{
			get 
			{ 
				return ungrouping; 
			}

			set 
			{ 
				ungrouping = value; 
			}
		}

		/// <summary>
		/// Gets or sets constraint on vertices (t). True if yes is assumed.
		/// </summary>
		public bool Vertices
		{
			get 
			{ 
				return vertices; 
			}

			set 
			{ 
				vertices = value; 
			}
		}
	}
}
