using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Specifies that editing of geometry, shape grouping, or selection is being locked and should not be allowed either to the user or to the consumer application.
	/// </summary>
	public class Lock : IShapeElement, IGroupElement, IContentElement, IVmlElement
	{
        private bool handles;
        private bool aspectRatio;
        private bool cropping;
        /// <summary>
        /// None is the default and means the ext attribute was not present in the source markup.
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
        ///  Initializes a new instance of the Lock class.
        /// </summary>
        public Lock()
        {
        }

        internal Lock(InternalXmlReader reader)
        { 
            // Attributes are read before the skip loop below because they are only reachable while
            // the reader is still on the start tag. An absent or empty attribute leaves the field
            // at its default of false.
            string val = reader.Reader.GetAttribute("handles");
            if(val != null && val.Length > 0)
            {
                handles = VmlHelper.ParseBool(val);
            }
            val = reader.Reader.GetAttribute("aspectratio");
            if(val != null && val.Length > 0)
            {
                aspectRatio = VmlHelper.ParseBool(val);
            }
            val = reader.Reader.GetAttribute("cropping");
            if (val != null && val.Length > 0)
            {
                cropping = VmlHelper.ParseBool(val);
            }
            // Unlike the other attributes, ext is looked up in the Office namespace, and then in the
            // VML namespace. If it is absent, extensionHandlingBehavior stays None and
            // ToString omits it.
            val = reader.Reader.GetAttribute("ext", "urn:schemas-microsoft-com:office:office");
            if (val == null)
            {
                val = reader.Reader.GetAttribute("ext", "urn:schemas-microsoft-com:vml");
            }
            if (val != null && val.Length > 0)
            {
                extensionHandlingBehavior = VmlHelper.ParseExtensionHandlingBehavior(val);
            }
            val = reader.Reader.GetAttribute("grouping");
            if (val != null && val.Length > 0)
            {
                grouping = VmlHelper.ParseBool(val);
            }
            val = reader.Reader.GetAttribute("position");
            if (val != null && val.Length > 0)
            {
                position = VmlHelper.ParseBool(val);
            }
            val = reader.Reader.GetAttribute("rotation");
            if (val != null && val.Length > 0)
            {
                rotation = VmlHelper.ParseBool(val);
            }
            val = reader.Reader.GetAttribute("selection");
            if (val != null && val.Length > 0)
            {
                selection = VmlHelper.ParseBool(val);
            }
            val = reader.Reader.GetAttribute("shapetype");
            if (val != null && val.Length > 0)
            {
                autoShapeType = VmlHelper.ParseBool(val);
            }
            val = reader.Reader.GetAttribute("text");
            if (val != null && val.Length > 0)
            {
                text = VmlHelper.ParseBool(val);
            }
            val = reader.Reader.GetAttribute("ungrouping");
            if (val != null && val.Length > 0)
            {
                ungrouping = VmlHelper.ParseBool(val);
            }
            val = reader.Reader.GetAttribute("vertices");
            if (val != null && val.Length > 0)
            {
                vertices = VmlHelper.ParseBool(val);
            }

            // Skips forward until the reader sits on the closing tag of this v:lock element, or on
            // the element itself when it is self-closing. Any child content is read past and
            // dropped, so the caller resumes after this element.
            while(!(reader.Reader.LocalName == ("lock") && reader.Reader.NamespaceURI == "urn:schemas-microsoft-com:vml" && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement)))
            {
                // If the document ends before a matching v:lock end tag, this Read keeps returning
                // false without moving the reader, and the loop never ends.
                reader.Reader.Read();
            }
        }

        /// <summary>
        ///  Gets the collection of the content elements.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            // A lock element keeps no child content. Each call returns a new empty list, so adding
            // to it changes nothing in this object.
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a new Lock that is a copy of the current Lock.
        /// </summary>
        public Lock Clone()
        {
            // Copies every one of the twelve fields. A field added to this class must also be
            // added here, or clones will silently reset it to its default.
            Lock copy = new Lock();
            copy.aspectRatio = aspectRatio;
            copy.autoShapeType = autoShapeType;
            copy.cropping = cropping;
            copy.extensionHandlingBehavior = extensionHandlingBehavior;
            copy.grouping = grouping;
            copy.handles = handles;
            copy.position = position;
            copy.rotation = rotation;
            copy.selection = selection;
            copy.text = text;
            copy.ungrouping = ungrouping;
            copy.vertices = vertices;

            return copy;
        }


        /// <summary>
        /// Each explicit interface Clone hands back the typed copy, so every interface view yields
        /// the same deep field copy.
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
        ///  creates a string representation
        /// </summary>
        public override string ToString()
        {
            // Attributes are appended in a fixed order, and only for fields that are set. With
            // nothing set, the result is "<v:lock />". For example, aspectRatio and rotation alone
            // give "<v:lock  aspectratio=\"true\" rotation=\"true\"/>".
            string value = "";

            if (handles)
            {
                value += "handles=\"true\"";
            }

            if (aspectRatio)
            {
                value += " aspectratio=\"true\"";
            }

            if (cropping)
            {
                value += " cropping=\"true\"";
            }

            // Only a value other than None is written, which mirrors the reader: None is what an
            // absent ext attribute produces.
            if (extensionHandlingBehavior != ExtensionHandlingBehavior.None)
            {
                value += " ext=\"" + VmlHelper.GetExtensionHandlingBehaviorText(extensionHandlingBehavior) + "\"";
            }
            if (grouping)
            {
                value += " grouping=\"true\"";
            }

            if (position)
            {
                value += " position=\"true\"";
            }

            if (rotation)
            {
                value += " rotation=\"true\"";
            }

            if (selection)
            {
                value += " selection=\"true\"";
            }

            if (autoShapeType)
            {
                value += " shapetype=\"true\"";
            }

            if (text)
            {
                value += " text=\"true\"";
            }

            if (ungrouping)
            {
                value += " ungrouping=\"true\"";
            }

            if (vertices)
            {
                value += " vertices=\"true\"";
            }

            // The prefix v is written as a literal. No namespace declaration is emitted here, so
            // the surrounding markup must bind v to the VML namespace.
            return "<v:lock " + value + "/>";
        }

        /// <summary>
        /// Gets or sets whether or not you can select the handles.
        /// </summary>
        public bool Handles
        {
            get { return handles; }
            set { handles = value; }
        }

        /// <summary>
        /// Gets or sets whether or not you can change the aspect ratio.
        /// </summary>
        public bool AspectRatio
        {
            get { return aspectRatio; }
            set { aspectRatio = value; }
        }

        /// <summary>
        /// Gets or sets whether or not you can crop the shape.
        /// </summary>
        public bool Cropping
        {
            get { return cropping; }
            set { cropping = value; }
        }

        /// <summary>
        /// Extension handling behavior
        /// </summary>
        public ExtensionHandlingBehavior ExtensionHandlingBehavior
        {
            get { return extensionHandlingBehavior; }
            set { extensionHandlingBehavior = value; }
        }

        /// <summary>
        /// Gets or sets whether or not you can group shapes.
        /// </summary>
        public bool Grouping
        {
            get { return grouping; }
            set { grouping = value; }
        }

        /// <summary>
        /// Gets or sets whether or not you can move the shape.
        /// </summary>
        public bool Position
        {
            get { return position; }
            set { position = value; }
        }

        /// <summary>
        ///  Gets or sets whether or not you can rotate the shape.
        /// </summary>
        public bool Rotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        /// <summary>
        /// Gets or sets whether or not you can select the shape.
        /// </summary>
        public bool Selection
        {
            get { return selection; }
            set { selection = value; }
        }

        /// <summary>
        /// Gets or sets whether or not you can change the type of the autoshape.
        /// </summary>
        public bool AutoShapeType
        {
            get { return autoShapeType; }
            set { autoShapeType = value; }
        }

        /// <summary>
        /// Gets or sets whether or not you can edit the text in the shape.
        /// </summary>
        public bool Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// Gets or sets whether or not you can ungroup shapes.
        /// </summary>
        public bool Ungrouping
        {
            get { return ungrouping; }
            set { ungrouping = value; }
        }

        /// <summary>
        /// Gets or sets whether or not you can edit the shape's points.
        /// </summary>
        public bool Vertices
        {
            get { return vertices; }
            set { vertices = value; }
        }
	}
}
