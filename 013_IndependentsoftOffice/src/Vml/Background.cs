/*
 * Models a VML background element. The reader-based constructor reads its attributes and an
 * optional child fill, Clone makes an independent copy, and ToString writes it back as
 * v:background markup. Unset values are marked by defaults: None for modes, null for strings and
 * true for isFilled. Both parsing and serialization skip those defaults, so a parsed element
 * writes back only the attributes that set non-default values. The constructor expects the reader
 * on the start tag and leaves it on the closing tag or on the self-closing element.
 */
using System.Xml; 
using System.Collections.Generic;






using System.Xml; 
using System.Collections.Generic; 


namespace Independentsoft.Office.Vml
{
    public class Background : IVmlElement, IContentElement
    {
         

        /// <summary>
        /// The three black-and-white modes are independent and each stays None until set; None
        /// means ToString leaves that attribute out.
        /// </summary>
        private BlackWhiteMode blackWhiteMode = Vml.BlackWhiteMode.None;
        private BlackWhiteMode normalBlackWhiteMode = Vml.BlackWhiteMode.None;
        private BlackWhiteMode pureBlackWhiteMode = Vml.BlackWhiteMode.None;
        private string fillColor;
        /// <summary>
        /// Defaults to true, so only a false value is ever written, as filled="f".
        /// </summary>
        private bool isFilled = true;
        private string id;
        /// <summary>
        /// Optional child fill; it stays null when the source had no v:fill child.
        /// </summary>
        private Fill fill;
        private ScreenSize targetScreenSize = Vml.ScreenSize.None;

        public Background()
        {

        }

        /// <summary>
        /// Parses from the current position of the shared reader, and ParseElement advances it, so
        /// the caller resumes after this element.
        /// </summary>
        internal Background(XmlReaderWrapper reader)
        {
 

            ParseElement(reader);
        }

        private void ParseElement(XmlReaderWrapper reader)
        {
 
            // All attributes are read first, while the reader is still on the start tag; once the
            // loop below moves the reader, GetAttribute would read other nodes.
            string x_fillcolor = reader.Reader.GetAttribute(Constants.FillColor);
            string o_bwmode = reader.Reader.GetAttribute(Constants.BlackWhiteMode, Constants.OFFICE_NAMESPACE);
            string o_bwnormal = reader.Reader.GetAttribute(Constants.NormalBlackWhiteMode, Constants.OFFICE_NAMESPACE);
            string o_bwpure = reader.Reader.GetAttribute(Constants.PureBlackWhiteMode, Constants.OFFICE_NAMESPACE);
            string filled = reader.Reader.GetAttribute(Constants.Filled);
            string o_targetscreensize = reader.Reader.GetAttribute(Constants.TargetScreenSize, Constants.OFFICE_NAMESPACE);      
            string o_spid = reader.Reader.GetAttribute(Constants.ID);

            // fillcolor and spid are kept even when empty, unlike the enum and boolean attributes
            // below, which are converted only when non-empty; an empty fillcolor is later written
            // back as fillcolor="".
            if (x_fillcolor != null)
            {
                this.fillColor = x_fillcolor;
            }
            if (o_bwmode != null && o_bwmode.Length > 0)
            {
                this.blackWhiteMode = EnumUtil.GetBlackWhiteMode(o_bwmode);
            }
            if (o_bwnormal != null && o_bwnormal.Length > 0)
            {
                this.normalBlackWhiteMode = EnumUtil.GetBlackWhiteMode(o_bwnormal);
            }
            if (o_bwpure != null && o_bwpure.Length > 0)
            {
                this.pureBlackWhiteMode = EnumUtil.GetBlackWhiteMode(o_bwpure);
            }
            if (filled != null && filled.Length > 0)
            {
                this.isFilled = EnumUtil.GetBoolean(filled);
            }
            if (o_targetscreensize != null && o_targetscreensize.Length > 0)
            {
                this.targetScreenSize = EnumUtil.GetScreenSize(o_targetscreensize);
            }
            if (o_spid != null)
            {
                this.id = o_spid;
            }

            // Walks forward until the closing v:background tag; a fill child in the VML namespace
            // found on the way is handed to Fill, which also moves the reader.
            while (!(reader.Reader.LocalName == "background" && reader.Reader.NamespaceURI == Constants.VML_NAMESPACE) || reader.Reader.NodeType != XmlNodeType.EndElement)
            {
                if (reader.Reader.IsStartElement())
                {
                    if (reader.Reader.LocalName == "fill")
                    {
                        if (reader.Reader.NamespaceURI == Constants.VML_NAMESPACE)
                        {
                            fill = new Fill(reader);
                        }
                    }
                }
 
                // Stops on the end tag, or at once when the element is self-closing, because an
                // empty element has no end tag and the loop would otherwise run past it.
                if (reader.Reader.LocalName == "background" && reader.Reader.NamespaceURI == Constants.VML_NAMESPACE)
                {
                    if (reader.Reader.NodeType == XmlNodeType.EndElement) break;
                    if (reader.Reader.IsEmptyElement) break;
                }

                reader.Read();
            }

        }
 
 


        /// <summary>
        /// Always returns a new empty list; the fill child is not reported here.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Deep-copies the fill through Fill.Clone when present; the other fields are enums, a bool
        /// and strings, so plain assignment is enough.
        /// </summary>
        public Background Clone()
        {
            Background newBackground = new Background();
            newBackground.blackWhiteMode = this.blackWhiteMode;
            
            if (this.fill != null)
            {
                newBackground.fill = this.fill.Clone();
            }

            newBackground.fillColor = this.fillColor;
            newBackground.id = this.id;
            newBackground.isFilled = this.isFilled;
            newBackground.pureBlackWhiteMode = this.pureBlackWhiteMode;
            newBackground.normalBlackWhiteMode = this.normalBlackWhiteMode;
            newBackground.targetScreenSize = this.targetScreenSize;

            return newBackground;
        }

        /// <summary>
        /// Explicit interface form, so callers holding an IVmlElement get the same copy as the
        /// typed Clone.
        /// </summary>
        IVmlElement IVmlElement.Clone()
        {
            return this.Clone();
        }

        public override string ToString()
        {
            // Attributes are appended in a fixed order: spid, fillcolor, filled, the three modes,
            // then target screen size. With only IsFilled set to false, the result is
            // <v:background filled="f"></v:background>.
            string attributes = "";

            if (id != null)
            {
                attributes = attributes + " " + "o:spid" + "=" + "\"" + StringUtil.EncodeXML(id) + "\"";
            }
            if (fillColor != null)
            {
                attributes = attributes + " " + "fillcolor" + "=" + "\"" + StringUtil.EncodeXML(fillColor) + "\"";
            }
            if (isFilled != true)
            {
                attributes = attributes + " " + "filled" + "=" + "\"" + "f" + "\"";
            }
            if (blackWhiteMode != Vml.BlackWhiteMode.None)
            {
                attributes = attributes + " " + "o:bwmode" + "=" + "\"" + EnumUtil.ParseBlackWhiteMode(blackWhiteMode) + "\"";
            }
            if (normalBlackWhiteMode != Vml.BlackWhiteMode.None)
            {
                attributes = attributes + " " + "o:bwnormal" + "=" + "\"" + EnumUtil.ParseBlackWhiteMode(normalBlackWhiteMode) + "\"";
            }
            if (pureBlackWhiteMode != Vml.BlackWhiteMode.None)
            {
                attributes = attributes + " " + "o:bwpure" + "=" + "\"" + EnumUtil.ParseBlackWhiteMode(pureBlackWhiteMode) + "\"";
            }
            if (targetScreenSize != ScreenSize.None)
            {
                attributes = attributes + " " + "o:targetscreensize" + "=" + "\"" + EnumUtil.ParseScreenSize(targetScreenSize) + "\"";
            }

            // An explicit end tag is always written, even without a fill, so the output is never
            // self-closing.
            string outerXml = "<" + "v:background" + attributes + ">";

            if (fill != null)
            {
                outerXml += fill.ToString();
            }

            outerXml += "</" + "v:background" + ">";

            return outerXml;
        }
         
 
        public Fill Fill
        {
            get { return fill;  }
            set { fill = value; }
        }

        public BlackWhiteMode BlackWhiteMode
        {
            get { return blackWhiteMode;  }
            set { blackWhiteMode = value; }
        }

        public BlackWhiteMode NormalBlackWhiteMode
        {
            get { return normalBlackWhiteMode;  }
            set { normalBlackWhiteMode = value; }
        }

        public BlackWhiteMode PureBlackWhiteMode
        {
            get { return pureBlackWhiteMode;  }
            set { pureBlackWhiteMode = value; }
        }

        public string FillColor
        {
            get { return fillColor; }
            set { fillColor = value; }
        }

        public bool IsFilled
        {
            get {  return isFilled;  }
            set { isFilled = value; }
        }
         
        public string ID
        {
            get { return id;  }
            set { id = value; }
        }

        public ScreenSize TargetScreenSize
        {
            get { return targetScreenSize;  }
            set { targetScreenSize = value; }
        }

         
    }
}
