/*
 * Reads a control element from a sheet part, follows its relationship to either a
 * control-properties part or an ActiveX part (along with the parts listed in the ActiveX part's
 * own relationships), and loads any image that its controlPr element references. All part bytes
 * come from the shared SharedSpreadsheet instance's workbook inputFileTable, keyed by paths
 * resolved against the main folder's worksheets folder. ToString regenerates relationship IDs from
 * hashes of target paths. It writes either a bare control element or an mc:AlternateContent
 * wrapper, whose fallback is a bare control.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents an embedded control.
    /// </summary>
    public class EmbeddedControl
    {
        private string name;
        private string relationshipID;
        /// <summary>
        /// -1 means the element had no shapeId attribute, and ToString then leaves the attribute
        /// out.
        /// </summary>
        private int shapeID = -1;
        private ActiveX activeX;
        private EmbeddedControlProperties controlProperties;
        /// <summary>
        /// These keep the file name and raw bytes of the control-properties part and of the control
        /// image, so they can be written back out later.
        /// </summary>
        internal string ctrlPropsFileName;
        internal byte[] ctrlPropsBuffer;
        internal string imageFileName;
        internal byte[] imageBuffer;
        internal bool isAlternateContent;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public EmbeddedControl()
        {
        }

        /// <summary>
        /// The reader must be positioned on the control start element, because Parse reads the
        /// attributes straight away and then reads forward until that element ends.
        /// </summary>
        internal EmbeddedControl(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // The element name that ends the read loop below.
            string controlName = "control";

            name = reader.XmlReader.GetAttribute("name");
            relationshipID = reader.XmlReader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            
            string attribute = reader.XmlReader.GetAttribute("shapeId");
            if(attribute != null && attribute.Length > 0) 
            {
                // int.Parse throws on a non-numeric shapeId, and an empty attribute keeps the
                // default of -1.
                shapeID = int.Parse(attribute);
            }
            
            // Parts are loaded only when there is an r:id and the reader carries the sheet's
            // relationships; otherwise only the attributes are kept.
            if (relationshipID != null && reader.Relationship != null)
            {
                RelationshipItem item = reader.Relationship.Items[relationshipID];

                // A relationship of the ctrlProp type points to a control-properties part, and any
                // other type is loaded as an ActiveX part.
                if (item != null && item.Type == "http://schemas.openxmlformats.org/officeDocument/2006/relationships/ctrlProp")
                {
                    SharedSpreadsheet instance = SharedSpreadsheet.GetInstance();

                    // Relative targets are resolved against the worksheets folder under the main
                    // document folder, such as a target beginning with ../ctrlProps/.
                    string ctrlPath = Util.ResolvePartPath(instance.Workbook.mainDocumentFolderName + "/worksheets", item.Target);
                    ctrlPropsBuffer = instance.Workbook.inputFileTable[ctrlPath];
                    
                    // Keeps only the text after the last '/'; for "../ctrlProps/ctrlProp1.xml"
                    // that is "ctrlProp1.xml". With no slash, LastIndexOf returns -1 and the whole
                    // target is kept.
                    int count = item.Target.LastIndexOf("/");
                    ctrlPropsFileName = item.Target.Substring(count + 1);
                }
                else if (item != null)
                {
                    SharedSpreadsheet instance = SharedSpreadsheet.GetInstance();

                    string activeXPath = Util.ResolvePartPath(instance.Workbook.mainDocumentFolderName + "/worksheets", item.Target);
                    byte[] activeXBuffer = instance.Workbook.inputFileTable[activeXPath];

                    int count = item.Target.LastIndexOf("/");
                    string embeddedPackageName = item.Target.Substring(count + 1);

                    activeX = new ActiveX(embeddedPackageName, activeXBuffer);

                    // The ActiveX part's own relationships file lists the parts it depends on,
                    // which are collected so they travel with the control.
                    string activeXRelationshipFileName = Util.GetRelationshipFilePath(activeXPath);
                    byte[] activeXRelationshipBuffer = instance.Workbook.inputFileTable[activeXRelationshipFileName];

                    if (activeXRelationshipBuffer != null)
                    {
                        activeX.RelationshipBuffer = activeXRelationshipBuffer;
                        Relationship activexRelationship = new Relationship(activeXRelationshipBuffer);

                        int index = activeXPath.LastIndexOf("/");
                        // Folder of the ActiveX part, used as the base for resolving its targets;
                        // a path with no '/' gives an empty base.
                        string folderName = index > -1 ? activeXPath.Substring(0, index) : "";

                        foreach (RelationshipItem typeItem in activexRelationship.Items)
                        {
                            // External targets are not inside the package, so there is nothing to
                            // load for them.
                            if (typeItem.TargetMode != "External" && typeItem.Target != null)
                            {
                                string partPath = Util.ResolvePartPath(folderName, typeItem.Target);
                                byte[] partBuffer = instance.Workbook.inputFileTable[partPath];

                                // Parts missing from the input are skipped, and each path is added
                                // only once, even when several relationships point to it.
                                if (partBuffer != null && !activeX.ReferencedParts.ContainsKey(partPath))
                                {
                                    activeX.ReferencedParts.Add(partPath, partBuffer);
                                }
                            }
                        }
                    }
                }
            }

            // The loop tests the current node before reading, so on a self-closing control element
            // the end check succeeds on the first pass without moving the reader.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "controlPr" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    controlProperties = new EmbeddedControlProperties(reader);

                    // controlPr can carry its own r:id pointing to an image; that id is looked up
                    // in the same sheet relationships.
                    if (controlProperties.RelationshipID != null && reader.Relationship != null)
                    {
                        RelationshipItem item = reader.Relationship.Items[controlProperties.RelationshipID];

                        if (item != null && item.Target != null && item.TargetMode != "External")
                        {
                            SharedSpreadsheet instance = SharedSpreadsheet.GetInstance();
                            string imagePath = Util.ResolvePartPath(instance.Workbook.mainDocumentFolderName + "/worksheets", item.Target);
                            this.imageBuffer = instance.Workbook.inputFileTable[imagePath];

                            int count = item.Target.LastIndexOf("/");
                            this.imageFileName = item.Target.Substring(count + 1);
                        }
                    }
                }

                // Stops at the closing control tag, or at the start element itself when it is
                // self-closing, so the reader is left at the end of this control.
                if (reader.XmlReader.LocalName == controlName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Gets or sets the embedded control's name.
        /// </summary>
        public string Name
        {
            get { return name; }

            set { name = value; }
        }

        /// <summary>
        /// Gets or sets the embedded control's relationship ID.
        /// </summary>
        public string RelationshipID
        {
            get { return relationshipID; }

            set { relationshipID = value; }
        }

        /// <summary>
        /// Gets or sets the embedded control's shape ID.
        /// </summary>
        public int ShapeID
        {
            get { return shapeID; }

            set { shapeID = value; }
        }

        internal ActiveX ActiveX
        {
            get { return activeX; }
        }

        /// <summary>
        /// Gets or sets the embedded control's properties.
        /// </summary>
        public EmbeddedControlProperties ControlProperties
        {
            get { return controlProperties; }

            set { controlProperties = value; }
        }

        /// <summary>
        /// Creates a new copy of the existing embedded control.
        /// </summary>
        /// <returns></returns>
        public EmbeddedControl Clone()
        {
            // The properties and the ActiveX data are copied through their own Clone methods,
            // while the file names and byte arrays are assigned as the same references.
            EmbeddedControl clone = new EmbeddedControl();
            clone.name = this.name;
            clone.relationshipID = this.relationshipID;
            clone.shapeID = this.shapeID;

            if (this.controlProperties != null)
            {
                clone.controlProperties = this.controlProperties.Clone();
            }

            if (this.activeX != null)
            {
                clone.activeX = this.activeX.Clone();
            }

            clone.ctrlPropsFileName = this.ctrlPropsFileName;
            clone.ctrlPropsBuffer = this.ctrlPropsBuffer;
            clone.imageFileName = this.imageFileName;
            clone.imageBuffer = this.imageBuffer;
            clone.isAlternateContent = this.isAlternateContent;

            return clone;
        }

        /// <summary>
        /// Returns a string that represents the embedded control.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string attributes = "";

            // ToString overwrites relationshipID as a side effect. The id is "rId" plus an MD5 of
            // the relative target path, so the same file name always yields the same id. When both
            // are present, an ActiveX part with bytes takes precedence over control properties.
            if (activeX != null && (activeX.Buffer != null && activeX.Buffer.Length != 0))
            {
                relationshipID = "rId" + Util.MD5("../activeX/" + Util.ReplaceFileNameEscapeCharacters(activeX.FileName));
            }
            else if (ctrlPropsBuffer != null && ctrlPropsFileName != null)
            {
                relationshipID = "rId" + Util.MD5("../ctrlProps/" + Util.ReplaceFileNameEscapeCharacters(ctrlPropsFileName));
            }

            // The image id is rewritten only when controlPr already had one and the image bytes
            // and name were loaded; otherwise the parsed id is kept as it was.
            if (controlProperties != null && controlProperties.RelationshipID != null)
            {
                if (imageBuffer != null && imageFileName != null)
                {
                    controlProperties.RelationshipID = "rId" + Util.MD5("../media/" + Util.ReplaceFileNameEscapeCharacters(imageFileName));
                }
            }

            // shapeID values of -1 or below leave the attribute out.
            if (shapeID > -1)
            {
                attributes += " shapeId=\"" + shapeID.ToString() + "\"";
            }

            if (relationshipID != null)
            {
                attributes += " r:id=\"" + Util.EncodeEscapeCharacters(relationshipID) + "\"";
            }

            if (name != null)
            {
                attributes += " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            // Without control properties, a single self-closing control element is enough.
            if (controlProperties == null)
            {
                return "<control" + attributes + "/>";
            }
            else
            {
                // With properties, the full control, including controlPr, sits in an mc:Choice
                // that requires the x14 namespace. The fallback repeats the same attributes
                // without properties for readers that lack x14.
                string xml = "<mc:AlternateContent xmlns:mc=\"http://schemas.openxmlformats.org/markup-compatibility/2006\">";
                xml += "<mc:Choice xmlns:x14=\"http://schemas.microsoft.com/office/spreadsheetml/2009/9/main\" Requires=\"x14\">";

                xml += "<control" + attributes + ">" + controlProperties.ToString() + "</control>";

                xml += "</mc:Choice>";
                xml += "<mc:Fallback>";
                xml += "<control" + attributes + "/>";
                xml += "</mc:Fallback>";
                xml += "</mc:AlternateContent>";

                return xml;
            }
        }
    }
}
