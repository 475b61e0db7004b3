/*
 * Models a text:file-name field with a display mode, a fixed flag and the displayed text. The
 * reader constructor reads the display and fixed attributes and the element text, then moves the
 * reader to the element's end. ToString writes the display attribute only when the mode is not
 * None and the fixed attribute only when it is true. Clone copies all three fields into a new
 * instance that has no parent.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
    public class FileName : Field
    {
        private bool isFixed;
        private string value;
        /// <summary>
        /// None acts as "not given"; it is kept when the display attribute is missing or empty, and
        /// ToString then omits text:display.
        /// </summary>
        private FileNameDisplayType displayType = FileNameDisplayType.None;

        public FileName()
        { 
        
        }

        internal FileName(XmlReader reader)
        {
        
           Parse(reader);
        }

        private void Parse(XmlReader reader)
        {
            string elementName = "file-name";

            string displayAttribute = reader.GetAttribute("display", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string text = reader.GetAttribute("fixed", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            
            // Only a non-empty attribute goes through the converter, so an empty display="" leaves
            // the None default.
            if (displayAttribute != null && displayAttribute.Length > 0)
            {
                displayType = OdfConverter.ToFileNameDisplayType(displayAttribute);
            }
            if (text != null && text.Length > 0)
            {
                this.isFixed = Converter.ToBool(text);
            }
            // Reads the element text as the shown file name; this also moves the reader.
            this.value = reader.ReadString();

            // Stops on this element's end tag, or on a self-closing element, so the caller
            // continues after the field.
            while (true)
            {
                if (reader.LocalName == elementName && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }
 
        /// <summary>
        /// Returns a new empty list on every call, so the field reports no child content.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        public FileName Clone()
        {
            FileName fileName = new FileName();
           
            fileName.displayType = displayType;
            fileName.isFixed = isFixed;
            fileName.value = value;

            return fileName;
        }

        internal override Field CloneField()
        {
            return Clone();
        }

        /// <summary>
        /// With defaults (None, false, null) the output is
        /// &lt;text:file-name&gt;&lt;/text:file-name&gt;; with IsFixed true it gains
        /// text:fixed="true".
        /// </summary>
        public override string ToString()
        {
            string text = "";
            

            string tag = "<text:file-name";

            if (displayType != FileNameDisplayType.None)
            {
                tag = tag + " text:display=\"" + OdfConverter.ToString(displayType) + "\"";
            }
        
            if (isFixed)
            {
                tag = tag + " text:fixed=\"true\"";
            }

            text = tag + ">";

            if (value != null)
            {
                text += Converter.ToXmlStringValue(value);     
            }


            text += "</text:file-name>";
            return text;
        }

        public FileNameDisplayType DisplayType
        {
            get
            {
                return displayType;
            }
            set
            {
                displayType = value;
            }
        }

        public bool IsFixed
        {
            get
            {
                return isFixed;
            }
            set
            {
                isFixed = value;
            }
        }

        public string Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }
    }
}
