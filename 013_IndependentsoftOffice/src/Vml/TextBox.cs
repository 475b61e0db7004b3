/*
 * Models a VML v:textbox: a few presentation attributes plus the Word block content shown inside
 * the box. Load, run by the reader constructor, takes id, inset and style from unqualified
 * attributes and insetmode and singleclick from the Office namespace. It then parses a txbxContent
 * child into textBoxContent. That field is created empty at construction, so Content,
 * GetContentElements and ToString use it without null checks. Clone deep-copies the content and
 * the style, and ToString writes an attribute only when it differs from its default.
 */
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Vml
{
    public class TextBox : IShapeElement, IGroupElement, IContentElement, IVmlElement
    {
        private string id;
        private string inset;
        /// <summary>
        /// None marks an unset mode. ToString omits o:insetmode while the field holds None.
        /// </summary>
        private InsetMode insetMode = InsetMode.None;
        /// <summary>
        /// Written only as o:singleclick="t" when true. False is expressed by leaving the attribute
        /// out.
        /// </summary>
        private bool singleClick = false;
        private ShapeStyle style;
        private Independentsoft.Office.Word.TextBoxContent textBoxContent = new Independentsoft.Office.Word.TextBoxContent();

        public TextBox()
        {
        }
        
        internal TextBox(VmlXmlReader reader)
        {
            Load(reader);
        }

        /// <summary>
        /// Called only from the reader constructor on a fresh instance, so absent or empty
        /// attributes keep the field defaults.
        /// </summary>
        private void Load(VmlXmlReader reader)
        {
            this.id = reader.XmlReader.GetAttribute("id");
            this.inset = reader.XmlReader.GetAttribute("inset");
            
            string insetModeString = reader.XmlReader.GetAttribute("insetmode", Namespace.o);
            string singleClickString = reader.XmlReader.GetAttribute("singleclick", Namespace.o);
            string styleString = reader.XmlReader.GetAttribute("style");
            
            if (insetModeString != null && insetModeString.Length > 0)
            {
                insetMode = StringHelper.GetInsetModeEnum(insetModeString);
            }
            
            if (singleClickString != null && singleClickString.Length > 0)
            {
                singleClick = StringHelper.GetBoolean(singleClickString);
            }
            
            if (styleString != null && styleString.Length > 0)
            {
                style = new ShapeStyle(styleString);
            }
            
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "txbxContent" && reader.XmlReader.NamespaceURI == Namespace.wordprocessing)
                {
                    // A txbxContent child in the wordprocessing namespace replaces the empty
                    // content made by the field initializer. The loop then continues from wherever
                    // that constructor leaves the reader.
                    textBoxContent = new Independentsoft.Office.Word.TextBoxContent(reader);
                }
                
                // An empty v:textbox meets this test on the first pass and keeps the default empty
                // content.
                if (reader.XmlReader.LocalName == "textbox" && reader.XmlReader.NamespaceURI == Namespace.vml && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }
        
        public IList<Independentsoft.Office.Word.IBlockElement> Content
        {
            get
            {
                return textBoxContent.Content;
            }
        }
        
        /// <summary>
        /// Flattens the content in document order: each block is added, followed by whatever its
        /// own GetContentElements returns. If block P1 returns R1 and R2 and block P2 returns
        /// nothing, the result is P1, R1, R2, P2. A block that does not implement IContentElement
        /// makes the cast throw InvalidCastException.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> internalList = new List<IContentElement>();
            
            foreach(Independentsoft.Office.Word.IBlockElement blockElement in textBoxContent.Content)
            {
                IContentElement element = (IContentElement)blockElement;
                internalList.Add(element);
                
                foreach (IContentElement child in element.GetContentElements())
                {
                    internalList.Add(child);
                }
            }
            return internalList;
        }

        /// <summary>
        /// Content and style are cloned. The id and inset strings are shared, and insetMode and
        /// singleClick are copied as values.
        /// </summary>
        public TextBox Clone()
        {
            TextBox textBox = new TextBox();
            textBox.textBoxContent = textBoxContent.Clone();
            textBox.id = this.id;
            textBox.inset = this.inset;
            textBox.insetMode = this.insetMode;
            textBox.singleClick = this.singleClick;
            
            if (this.style != null)
            {
                textBox.style = this.style.Clone();
            }
            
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

        public override string ToString()
        {
            string xAttribute = "";
            
            if (id != null)
            {
                xAttribute = xAttribute + " id=\"" + Namespace.EncodeString(id) + "\"";
            }
            
            // A style whose text is empty is dropped rather than written as style="". Its text is
            // written without encoding.
            if (style != null && style.ToString().Length > 0)
            {
                xAttribute = xAttribute + " style=\"" + style.ToString() + "\"";
            }
            
            if (inset != null)
            {
                xAttribute = xAttribute + " inset=\"" + Namespace.EncodeString(inset) + "\"";
            }
            
            if (singleClick)
            {
                xAttribute = xAttribute + " o:singleclick=\"t\"";
            }
            
            if (insetMode != InsetMode.None)
            {
                xAttribute = xAttribute + " o:insetmode=\"" + StringHelper.GetInsetModeString(insetMode) + "\"";
            }
            
            string value = "<v:textbox" + xAttribute + ">";
            
            // With no blocks only the bare tags appear. Setting only SingleClick gives <v:textbox
            // o:singleclick="t"></v:textbox>.
            if (textBoxContent.Content.Count > 0)
            {
                value = value + textBoxContent.ToString();
            }
            
            value = value + "</v:textbox>";
            return value;
        }
        
        public string ID
        {
            get { return id; }
            set { this.id = value; }
        }
        
        public string Inset
        {
            get { return inset; }
            set { this.inset = value; }
        }
        
        public InsetMode InsetMode
        {
            get { return insetMode; }
            set { this.insetMode = value; }
        }
        
        public bool SingleClick
        {
            get { return singleClick; }
            set { this.singleClick = value; }
        }
        
        public ShapeStyle Style
        {
            get { return style; }
            set { this.style = value; }
        }
    }
}
