using System.Collections.Generic;
using System.Xml;
using System.Runtime;
using Independentsoft.Office.Word.Math;
using Independentsoft.Office.Word.Tables;

namespace Independentsoft.Office.Word
{   
    /// <summary>
    /// Represents an end of a range of content where editing of a protected document is still permitted to the current user.
    /// </summary>
    public class RangePermissionEnd : IRunLevelElement, IBlockContent, IBlockElement, IContentElement, IContentRunContent, IParagraphContent, IRunTrackChangeContent, IMathElement, IRowContent, ICellContent
    {
        /// <summary>
        /// Kept as a string rather than an int, so any ID value round-trips unchanged and is
        /// XML-encoded on save.
        /// </summary>
        string id;
        DisplacedByCustomXml displacedByCustomXml = DisplacedByCustomXml.None;

        /// <summary>
        /// Creates a new RangePermissionEnd object.
        /// </summary>
        public RangePermissionEnd()
        {
            
        }

        internal RangePermissionEnd(InternalXmlReader reader)
        {
            Parse(reader);
        }       
 
        private void Parse(InternalXmlReader reader)
        {
            string elementName = "permEnd";

            // A missing id attribute leaves id null, and ToString then omits w:id.
            id = reader.XmlReader.GetAttribute("id", Namespace.W);
            string displacedByCustomXmlAttributeValue = reader.XmlReader.GetAttribute("displacedByCustomXml", Namespace.W);

            if (displacedByCustomXmlAttributeValue != null && displacedByCustomXmlAttributeValue.Length > 0)
            {
                displacedByCustomXml = EnumHelper.GetDisplacedByCustomXml(displacedByCustomXmlAttributeValue);
            }

            // Consumes nodes up to the end of w:permEnd so the caller continues after this
            // element.
            while (true)
            {
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }

        }

        /// <summary>
        /// A new empty list on each call; a range end marker has no content of its own.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }
        
        /// <summary>
        /// Creates a new RangePermissionEnd object as a copy of the current instance.
        /// </summary>
        /// <returns>RangePermissionEnd</returns>
        public RangePermissionEnd Clone()
        {
            RangePermissionEnd end = new RangePermissionEnd();
            end.displacedByCustomXml = displacedByCustomXml;
            // Strings are immutable, so sharing the ID reference between copies is enough.
            end.id = id;

            return end;
        }
    
        ICellContent ICellContent.Clone()
        {
            return this.Clone();
        }
        
        IMathElement IMathElement.Clone()
        {
            return this.Clone();
        }
 
        IRowContent IRowContent.Clone()
        {
            return this.Clone();
        }
        
        IParagraphContent IParagraphContent.Clone()
        {
            return this.Clone();
        }
        
        IRunTrackChangeContent IRunTrackChangeContent.Clone()
        {
            return this.Clone();
        }  
    
        IBlockElement IBlockElement.Clone()
        {
            return this.Clone();
        }

        public override string ToString()
        {
            string elementString = "";

            // Only a null ID suppresses the attribute; an empty string is written as w:id="".
            if (id != null)
            {
                elementString += " w:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }

            // None is the unset value and produces no attribute.
            if (displacedByCustomXml != DisplacedByCustomXml.None)
            {
                elementString += " w:displacedByCustomXml=\"" + EnumHelper.GetString(displacedByCustomXml) + "\"";
            }

            return "<w:permEnd" + elementString + "/>";
        }

        /// <summary>
        /// Gets or sets the relationship to some custom XML element between document content.
        /// </summary>           
        public DisplacedByCustomXml DisplacedByCustomXml
        {
            get
            {
                return this.displacedByCustomXml;
            }
            set
            {
                this.displacedByCustomXml = value;
            }
        }

        /// <summary>
        /// Gets or sets the value from identifying the editing range. The ID has to be unique between all RangePermissionStart and deletions.
        /// </summary>           
        public string ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }
    }
}
