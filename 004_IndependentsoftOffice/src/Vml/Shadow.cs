/*
 * Reads and writes a VML shadow element. The parsing constructor copies most attributes as raw
 * strings and converts obscured, on and type through VmlEnumUtil only when they are present and
 * non-empty. It then advances the reader to the closing or self-closing shadow tag in the VML
 * namespace. ToString emits a self-closing v:shadow tag holding only the attributes that are set,
 * and Clone copies all eleven fields into a new instance.
 */
namespace Independentsoft.Office.Vml
{
    public class Shadow : IShapeElement, IGroupElement, IContentElement, IVmlElement
    {
        /// <summary>
        /// Starts as None, so ToString leaves out the type attribute unless it is parsed or
        /// assigned.
        /// </summary>
        private ShadowType type = ShadowType.None;
        private string primaryColor;
        private string secondaryColor;
        private string id;
        private string matrix;
        /// <summary>
        /// Maps to the obscured attribute; it defaults to false and is written only as "t" when
        /// true.
        /// </summary>
        private bool isTransparent;
        private string primaryOffset;
        private string secondaryOffset;
        /// <summary>
        /// Maps to the on attribute; like isTransparent, it is written only when true.
        /// </summary>
        private bool display;
        private string opacity;
        private string origin;

        public Shadow()
        {
        }
        /// <summary>
        /// Expects the reader on the shadow start tag; on return it rests on that element's end
        /// tag, or on the tag itself if it is self-closing.
        /// </summary>
        internal Shadow(InternalXmlReader reader)
        {
            this.Parse(reader);
        }
        private void Parse(InternalXmlReader reader)
        {
            // The local name that, together with the VML namespace, marks where the element ends
            // in the skip loop.
            string tagName = "shadow";

            primaryColor = reader.XmlReader.GetAttribute("color");
            secondaryColor = reader.XmlReader.GetAttribute("color2");
            id = reader.XmlReader.GetAttribute("id");
            matrix = reader.XmlReader.GetAttribute("matrix");
            primaryOffset = reader.XmlReader.GetAttribute("offset");
            secondaryOffset = reader.XmlReader.GetAttribute("offset2");
            opacity = reader.XmlReader.GetAttribute("opacity");
            origin = reader.XmlReader.GetAttribute("origin");

            // These three are kept as local strings because they need converting before being
            // stored, unlike the raw string attributes above.
            string obscured = reader.XmlReader.GetAttribute("obscured");
            string on = reader.XmlReader.GetAttribute("on");
            string type = reader.XmlReader.GetAttribute("type");

            // A missing or empty attribute leaves the field at its default rather than passing an
            // empty string to the parser.
            if (obscured != null && obscured.Length > 0)
            {
                this.isTransparent = VmlEnumUtil.ParseTrueFalse(obscured);
            }

            if (on != null && on.Length > 0)
            {
                this.display = VmlEnumUtil.ParseTrueFalse(on);
            }

            if (type != null && type.Length > 0)
            {
                this.type = VmlEnumUtil.ParseShadowType(type);
            }

            // The test runs before Read, so a self-closing shadow ends the loop at once; otherwise
            // any child nodes are skipped until the matching end tag.
            while (true)
            {
                if (reader.XmlReader.LocalName == tagName && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// A shadow has no child content, so each call returns a new empty list, and changes made
        /// to that list are not kept.
        /// </summary>
        public System.Collections.Generic.IList<IContentElement> GetContentElements()
        {
            return new System.Collections.Generic.List<IContentElement>();
        }
        /// <summary>
        /// All fields are strings, bools or an enum, so the copy shares no mutable state with the
        /// original.
        /// </summary>
        public Shadow Clone()
        {
            return new Shadow { display = display, id = id, isTransparent = isTransparent, matrix = matrix, opacity = opacity, origin = origin, primaryColor = primaryColor, primaryOffset = primaryOffset, secondaryColor = secondaryColor, secondaryOffset = secondaryOffset, type = type };
        }
        /// <summary>
        /// The explicit interface Clone members all route to the typed Clone, so every interface
        /// path yields the same copy.
        /// </summary>
        IVmlElement IVmlElement.Clone()
        {
            return this.Clone();
        }
        IGroupElement IGroupElement.Clone()
        {
            return this.Clone();
        }
        IShapeElement IShapeElement.Clone()
        {
            return this.Clone();
        }
        /// <summary>
        /// Attributes follow a fixed order whatever order the source used. For example, ID "s1"
        /// with Display true and nothing else set gives &lt;v:shadow id="s1" on="t"/&gt;.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            // A null value omits the attribute, while an empty string is still written as an empty
            // attribute value.
            if (id != null)
            {
                attributes = attributes + " id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }
            
            if (display)
			{
				attributes += " on=\"t\"";
			}

            if (type != ShadowType.None)
            {
                // This overload turns the enum back into its attribute text, the reverse of the
                // one used in Parse.
                attributes = attributes + " type=\"" + VmlEnumUtil.ParseShadowType(type) + "\"";
            }
            
            if (isTransparent)
			{
				attributes += " obscured=\"t\"";
			}

            if (primaryColor != null)
            {
                attributes = attributes + " color=\"" + Util.EncodeEscapeCharacters(primaryColor) + "\"";
            }

            if (opacity != null)
            {
                attributes = attributes + " opacity=\"" + Util.EncodeEscapeCharacters(opacity) + "\"";
            }

            if (primaryOffset != null)
            {
                attributes = attributes + " offset=\"" + Util.EncodeEscapeCharacters(primaryOffset) + "\"";
            }

            if (secondaryColor != null)
            {
                attributes = attributes + " color2=\"" + Util.EncodeEscapeCharacters(secondaryColor) + "\"";
            }

            if (secondaryOffset != null)
            {
                attributes = attributes + " offset2=\"" + Util.EncodeEscapeCharacters(secondaryOffset) + "\"";
            }

            if (origin != null)
            {
                attributes = attributes + " origin=\"" + Util.EncodeEscapeCharacters(origin) + "\"";
            }

            if (matrix != null)
            {
                attributes = attributes + " matrix=\"" + Util.EncodeEscapeCharacters(matrix) + "\"";
            }

            // Always self-closing, since the element carries no content.
            return "<v:shadow" + attributes + "/>";
        }

        public string PrimaryColor
        {
            get
            {
                return primaryColor; 
            }
            set
            {
                primaryColor = value; 
            }
        }

        public string SecondaryColor
        {
            get
            {
                return secondaryColor; 
            }
            set
            {
                secondaryColor = value; 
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

        public string Matrix
        {
            get
            {
                return matrix; 
            }
            set
            {
                matrix = value; 
            }
        }

        /// <summary>
        /// Read from and written to the obscured attribute.
        /// </summary>
        public bool IsTransparent
        {
            get
            {
                return isTransparent; 
            }
            set
            {
                isTransparent = value; 
            }
        }

        public string PrimaryOffset
        {
            get
            {
                return primaryOffset; 
            }
            set
            {
                primaryOffset = value; 
            }
        }

        public string SecondaryOffset
        {
            get
            {
                return secondaryOffset; 
            }
            set
            {
                secondaryOffset = value; 
            }
        }

        /// <summary>
        /// Read from and written to the on attribute.
        /// </summary>
        public bool Display
        {
            get
            {
                return display; 
            }
            set
            {
                display = value; 
            }
        }

        public string Opacity
        {
            get
            {
                return opacity; 
            }
            set
            {
                opacity = value; 
            }
        }

        public string Origin
        {
            get
            {
                return origin; 
            }
            set
            {
                origin = value; 
            }
        }

        /// <summary>
        /// Setting ShadowType.None removes the type attribute from the output.
        /// </summary>
        public ShadowType Type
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
    }
}
