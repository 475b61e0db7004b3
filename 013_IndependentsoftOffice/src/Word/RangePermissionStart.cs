using System.Collections.Generic;
using System.Xml;
using System.Runtime;
using Independentsoft.Office.Word.Tables;
using Independentsoft.Office.Word.Math;

namespace Independentsoft.Office.Word
{   
    /// <summary>
    /// Represents the start of a range of content where editing of a protected document is still permitted to the current user.
    /// </summary>
    public class RangePermissionStart : IRunLevelElement, IBlockContent, IBlockElement, IContentElement, IContentRunContent, IParagraphContent, IRunTrackChangeContent, IMathElement, IRowContent, ICellContent
    {
        /// <summary>
        /// The ID pairs this start with the RangePermissionEnd that carries the same value.
        /// </summary>
        string id;
        string user;
        DisplacedByCustomXml displacedByCustomXml = DisplacedByCustomXml.None;
        /// <summary>
        /// -1 marks an unset column; the attributes are written only for values of 0 or more.
        /// </summary>
        int firstColumn = -1;
        int lastColumn = -1;
        RangePermisionEditingGroup editingGroup = RangePermisionEditingGroup.None;

        /// <summary>
        /// Creates a new RangePermisionStart object.
        /// </summary>
        public RangePermissionStart()
        {
    
        }

        internal RangePermissionStart(InternalXmlReader reader)
        {
            Parse(reader);
        }
 
        private void Parse(InternalXmlReader reader)
        {
            string elementName = "permStart";

            id = reader.XmlReader.GetAttribute("id", Namespace.W);
            // The user name is stored from the w:ed attribute.
            user = reader.XmlReader.GetAttribute("ed", Namespace.W);
            string displacedByCustomXmlAttributeValue = reader.XmlReader.GetAttribute("displacedByCustomXml", Namespace.W);
            string firstColumnValue = reader.XmlReader.GetAttribute("colFirst", Namespace.W);
            string lastColumnValue = reader.XmlReader.GetAttribute("colLast", Namespace.W);
            string editingGroupValue = reader.XmlReader.GetAttribute("edGrp", Namespace.W);

            if (displacedByCustomXmlAttributeValue != null && displacedByCustomXmlAttributeValue.Length > 0)
            {
                displacedByCustomXml = EnumHelper.GetDisplacedByCustomXml(displacedByCustomXmlAttributeValue);
            }

            // ParseInt is called on any non-empty string; empty attributes keep the -1 default.
            if (firstColumnValue != null && firstColumnValue.Length > 0)
            {
                firstColumn = Util.ParseInt(firstColumnValue);                        
            }

            if (lastColumnValue != null && lastColumnValue.Length > 0)
            {
                lastColumn = Util.ParseInt(lastColumnValue);                        
            }

            if (editingGroupValue != null && editingGroupValue.Length > 0)
            {
                editingGroup = WordEnumUtil.ParseRangePermissionEditingGroup(editingGroupValue);
            }                     

            // Skips to the end of w:permStart; child nodes, if any, are not loaded.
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
        /// Always a new empty list, since the range start marker holds no content.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }
        
        /// <summary>
        /// Creates a new RangePermissionStart object as a copy of the current instance.
        /// </summary>
        /// <returns>RangePermissionStart</returns>
        public RangePermissionStart Clone()
        {
            // Copies every field, including both column bounds and the editing group.
            RangePermissionStart start = new RangePermissionStart();
            start.displacedByCustomXml = displacedByCustomXml;
            start.editingGroup = editingGroup;
            start.firstColumn = firstColumn;
            start.id = id;
            start.lastColumn = lastColumn;
            start.user = user;
   
            return start;
        }
    
        IRowContent IRowContent.Clone()
        {
            return this.Clone();
        }

        IParagraphContent IParagraphContent.Clone()
        {
            return this.Clone();
        }

        IMathElement IMathElement.Clone()
        {
            return this.Clone();
        }
        
        ICellContent ICellContent.Clone()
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

            // Attributes are written in this fixed order: edGrp, ed, colFirst, colLast, id,
            // displacedByCustomXml.
            if (editingGroup != RangePermisionEditingGroup.None)
            {                
                elementString += " w:edGrp=\"" + global::WordEnumConverter.EditingGroupToString(editingGroup) + "\"";
            }      

            if (user != null)
            {
                elementString += " w:ed=\"" + Util.EncodeEscapeCharacters(user) + "\"";
            }

            // A parsed colFirst of -1 or lower is treated as unset and dropped on save.
            if (firstColumn > -1)
            {
                elementString += " w:colFirst=\"" + firstColumn.ToString() + "\"";
            }

            if (lastColumn > -1)
            {
                elementString += " w:colLast=\"" + lastColumn.ToString() + "\"";
            }

            if (id != null)
            {
                elementString += " w:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }

            if (displacedByCustomXml != DisplacedByCustomXml.None)
            {                
                elementString += " w:displacedByCustomXml=\"" + EnumHelper.GetString(displacedByCustomXml) + "\"";
            }

            return "<w:permStart" + elementString + "/>";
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

        /// <summary>
        /// Gets or sets the name of the user that is permitted to edit the range.
        /// </summary>           
        public string User
        {
            get
            {
                return this.user;
            }
            set
            {
                this.user = value;
            }
        }

        /// <summary>
        /// Gets or sets the value defining an arbitrary, nonlinear set of users, any of whom is allowed to edit a range of a protected document.
        /// </summary>           
        public RangePermisionEditingGroup EditingGroup
        {
            get
            {
                return this.editingGroup;
            }
            set
            {
                this.editingGroup = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of the first column in a range of cells that the permission applies to.
        /// </summary>           
        public int FirstColumn
        {
            get
            {
                return this.firstColumn;
            }
            set
            {
                this.firstColumn = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of the last column in a range of cells that the permission applies to.
        /// </summary>           
        public int LastColumn
        {
            get
            {
                return this.lastColumn;
            }
            set
            {
                this.lastColumn = value;
            }
        }
    }
}
