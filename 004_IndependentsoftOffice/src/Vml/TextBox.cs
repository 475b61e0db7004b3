using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Single series of formatted text that contains certain formatting options that are applied to each portion of mixed formatted text in
    /// the series
    /// </summary>
    public class TextBox : IShapeElement, IGroupElement, IContentElement, IVmlElement
    {
        /// <summary>
        /// content holds raw markup and is written back without escaping.
        /// </summary>
        private string id;
        private string inset;
        private InsetMode insetMode = InsetMode.None;
        private bool singleClick;
        /// <summary>
        /// Null when the style attribute is absent or empty.
        /// </summary>
        private ShapeStyle style;
        private string content;  
      

        /// <summary>
        /// Default constructor of TextBox.
        /// </summary>
        public TextBox()
        {
        }

        internal TextBox(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// The attributes are read first, because ReadOuterXml in the loop moves the reader.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "textbox";

            this.id = reader.XmlReader.GetAttribute("id");
            this.inset = reader.XmlReader.GetAttribute("inset");

            // insetmode and singleclick are read in the office namespace. id, inset and style are
            // read without a namespace.
            string insetModeAttribute = reader.XmlReader.GetAttribute("insetmode", "urn:schemas-microsoft-com:office:office");
            string singleClickAttribute = reader.XmlReader.GetAttribute("singleclick", "urn:schemas-microsoft-com:office:office");
            string styleAttribute = reader.XmlReader.GetAttribute("style");

            if (insetModeAttribute != null && insetModeAttribute.Length > 0)
            {
                this.insetMode = VmlEnumUtil.ParseInsetMode(insetModeAttribute);
            }

            if (singleClickAttribute != null && singleClickAttribute.Length > 0)
            {
                this.singleClick = VmlEnumUtil.ParseTrueFalse(singleClickAttribute);
            }

            if (styleAttribute != null && styleAttribute.Length > 0)
            {
                this.style = new ShapeStyle(styleAttribute);
            }

            while (true)
            {
                // ReadOuterXml captures the whole div subtree as a string and leaves the reader on
                // the node after it. Any div matches, whatever its namespace. When there are
                // several, the last one is kept.
                if (reader.XmlReader.LocalName == "div")
                {
                    this.content = reader.XmlReader.ReadOuterXml();
                }
               
                // The loop stops at </v:textbox> or at a self-closing <v:textbox/>.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns the content elements of this TextBox
        /// </summary>
        /// <returns>The list of content elements</returns>
        public IList<IContentElement> GetContentElements()
        {
            // The text is kept as raw markup in Content, so no content elements are returned.
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a deep copy of this TextBox
        /// </summary>
        /// <returns>The deep copy of this TextBox</returns>
        public TextBox Clone()
        {
            TextBox textBox = new TextBox();
            textBox.id = this.id;
            textBox.inset = this.inset;
            textBox.insetMode = this.insetMode;
            textBox.singleClick = this.singleClick;

            // The style is cloned so that the copy does not share a mutable ShapeStyle. content is
            // a string, so it is copied as is.
            if (this.style != null)
            {
                textBox.style = this.style.Clone();
            }

            textBox.content = this.content;
          
            return textBox;
        }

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
        /// Converts the current state of the TextBox into xml string.
        /// </summary>
        /// <returns>The xml string that represents the TextBox.</returns>
        public override string ToString()
        {
            string xml = "";

            if (id != null)
            {
                xml += " id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }

            // When a style serializes to an empty string, it is omitted rather than written as
            // style="". The style output is not escaped here.
            if (style != null && style.ToString().Length > 0)
            {
                xml += " style=\"" + style.ToString() + "\"";
            }

            if (inset != null)
            {
                xml += " inset=\"" + Util.EncodeEscapeCharacters(inset) + "\"";
            }

            if (singleClick)
            {
                // This writes "true", where the other boolean flags in these types are written as
                // "t".
                xml += " o:singleclick=\"true\"";
            }

            if (insetMode != InsetMode.None)
            {
                xml += " o:insetmode=\"" + VmlEnumUtil.ParseInsetMode(insetMode) + "\"";
            }

            string children = "";

            if (content != null)
            {
                // The raw markup is appended verbatim. It must already be well-formed XML.
                children += content;
            }
                       
            return "<v:textbox" + xml + ">" + children + "</v:textbox>";
        }

        /// <summary>
        /// Gets or sets the identifier of this TextBox
        /// </summary>
        public string ID
        {
            get { return id; }
            set { id = value; }
        }       

        /// <summary>
        /// Gets or sets the inset of this TextBox
        /// </summary>
        public string Inset
        {
            get { return inset; }
            set { inset = value; }
        }

        /// <summary>
        /// Defines the insetmode
        /// </summary>
        public InsetMode InsetMode
        {
            get { return insetMode; }
            set { insetMode = value; }
        }

        /// <summary>
        /// If true, pointer can click indirect on a linked field and become tracking change.
        /// </summary>
        public bool SingleClick
        {
            get { return this.singleClick; }
            set { this.singleClick = value; }
        }

        /// <summary>
        /// The style to apply to the text box.
        /// </summary>
        public ShapeStyle Style
        {
            get { return style; }
            set { style = value; }
        }

        /// <summary>
        /// Gets or sets the content of this TextBox
        /// </summary>
        public string Content
        {
            get { return this.content; }
            set { this.content = value; }
        }
    }
}
