/*
 * Holds a chart's chartSpace part. It can be read from part XML and its relationships, edited
 * through properties, deep-copied, and written back out as XML. The internal constructor runs
 * Parse. Parse first takes the theme override, chart style and chart color style bytes from the
 * shared document's input file table, then walks the XML and hands each recognized c: element to
 * its own type's constructor. ToString rebuilds the markup in a fixed element order. While doing
 * so it registers the external data relationship in the SharedObjects singleton, so it has to run
 * while that registry is being gathered. Many public properties forward straight to fields of the
 * inner ChartElement.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts
{
	/// <summary>
	/// A GraphicObject whose content is a chart; its GetContentElements returns an empty list, so
	/// it exposes no content elements to callers that walk them.
	/// </summary>
	public class ChartSpace : GraphicObject
	{
		/// <summary>
		/// Starts as an empty ChartElement so the forwarding properties, Clone and ToString work on
		/// a new instance; Parse replaces it when a c:chart start element is read.
		/// </summary>
		private ChartElement chartElement = new ChartElement();
		private ColorMapOverride colorMapping;	
		/// <summary>
		/// The nullable flags use null for "element absent": ToString skips a null flag entirely,
		/// and the public bool properties return false for null via GetValueOrDefault.
		/// </summary>
		private bool? use1904DateSystem;
		private bool? autoUpdate;
		private string language; 
		/// <summary>
		/// Bytes of an embedded data package; when non-empty, ToString writes an embedded package
		/// relationship for them and ignores the link target below.
		/// </summary>
		private byte[] externalDataBuffer;
		private string externalDataFileName;
		/// <summary>
		/// Link target and relationship type, filled by Parse only from an externalData
		/// relationship whose TargetMode is "External".
		/// </summary>
		private string externalDataLinkTarget;
		private string externalDataLinkType;
		private PivotSource pivotSource;
		/// <summary>
		/// PrintSettings, ChartShapeProperties and TextProperties start non-null and have no
		/// setters; ToString writes each one only when its IsEmpty check on the generated XML
		/// reports content.
		/// </summary>
		private PrintSettings printSettings = new PrintSettings();		
		private Protection protection;			
		private bool? roundedCorners;
		private ChartShapeProperties shapeProperties = new ChartShapeProperties();
		/// <summary>
		/// -1 means unset; ToString writes c:style only for values above -1, so 0 is written.
		/// </summary>
		private int style = -1;		
		private TextProperties textProperties = new TextProperties();
		private UserShapes userShapes;
		/// <summary>
		/// Relationship id written for c:userShapes when set; when null, ToString derives an id
		/// from the UserShapes object's hash code instead.
		/// </summary>
		internal string userShapesReference;
		/// <summary>
		/// AlternateContent blocks kept in read order and written back after c:roundedCorners.
		/// </summary>
		private IList<AlternateContent> alternateContent = new List<AlternateContent>();
		private ExtensionList extensionList;

		// Theme Override (a:themeOverride) of this chart
		private byte[] themeOverrideBuffer;
		// The package path that the theme override was read from.
		internal string themeOverrideOriginalPath;

		// Chart style and chart color style parts attached via the chart's
		// relationships, kept as raw bytes.
		private byte[] chartStyleBuffer;
		private byte[] chartColorStyleBuffer;

		public ChartSpace()
		{
		}
		
		/// <summary>
		/// Loads a data package file as the external data; only the file's name part is kept as
		/// ExternalDataFileName.
		/// </summary>
		public ChartSpace(string filePath)
		{
			LoadExternalData(filePath);
		}

		public ChartSpace(string fileName, Stream stream)
		{
			LoadExternalData(fileName, stream);
		}

		public ChartSpace(string fileName, byte[] buffer)
		{
			LoadExternalData(fileName, buffer);
		}

		/// <summary>
		/// Opens the file read-only and passes FileInfo.Name, so for "data/book.xlsx" the stored
		/// name is "book.xlsx", which ToString later turns into "../embeddings/book.xlsx".
		/// </summary>
		public void LoadExternalData(string filePath)
		{			
            FileInfo fileInfo = new FileInfo(filePath);

			using (FileStream sr = new FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
				LoadExternalData(fileInfo.Name, sr);
			}
		}
        
        public void LoadExternalData(string fileName, Stream stream)
        {
            externalDataFileName = fileName;
            // Reads the whole stream, repeating Read until the buffer is full, so the stream must
            // support Length; the stream position should be at its start.
            externalDataBuffer = new byte[stream.Length];
            int offset = 0, read;
            // Read may return fewer bytes than asked: with Length 10, a first Read of 6 moves
            // offset to 6 and the next call asks for the remaining 4; a Read of 0 ends the loop
            // early and leaves the rest zero.
            while (offset < externalDataBuffer.Length && (read = stream.Read(externalDataBuffer, offset, externalDataBuffer.Length - offset)) > 0)
            {
                offset += read;
            }
        }

        /// <summary>
        /// Keeps the caller's array itself, so later changes to that array show up in what is saved
        /// and written.
        /// </summary>
        public void LoadExternalData(string fileName, byte[] buffer)
        {
            externalDataFileName = fileName;
            externalDataBuffer = buffer;
        }

        /// <summary>
        /// Writes nothing, and creates no file, when there is no external data or it is empty.
        /// </summary>
        public void SaveExternalData(string filePath)
        {
            if (externalDataBuffer != null && externalDataBuffer.Length > 0)
            {
                using (FileStream stream = new FileStream(filePath, System.IO.FileMode.Create))
                {
                    stream.Write(externalDataBuffer, 0, externalDataBuffer.Length);
                }
            }
        }

        /// <summary>
        /// Writes at the stream's current position and leaves the stream open; nothing is written
        /// for null or empty data.
        /// </summary>
        public void SaveExternalData(Stream stream)
        {
            if (externalDataBuffer != null && externalDataBuffer.Length > 0)
            {
                stream.Write(externalDataBuffer, 0, externalDataBuffer.Length);
            }
        }

        /// <summary>
        /// The MemoryStream wraps the same array, not a copy; returns null, not an empty stream,
        /// when no data is loaded.
        /// </summary>
        public Stream GetExternalDataStream()
        {
            if (externalDataBuffer != null)
            {
                return new MemoryStream(externalDataBuffer);
            }
            return null;
        }

		/// <summary>
		/// Reading path: the part bytes plus the part's relationships, which may be null, in which
		/// case no related parts or relationship targets are resolved.
		/// </summary>
		internal ChartSpace(byte[] buffer, Relationship relationship)
		{			
			Parse(buffer, relationship);    
		}

		/// <summary>
		/// Returns the bytes of a chart-folder resource pointed to by a chart.xml
		/// Relationship item of the given OPC relationship type (theme override,
		/// Microsoft chart style, Microsoft chart color style). Returns null when
		/// the chart does not declare such a part.
		/// </summary>
		private static byte[] LoadChartRelatedPart(Relationship relationship, string relationshipType)
		{
			if (relationship == null)
			{
				return null;
			}

			RelationshipItem item = relationship.Items.GetByType(relationshipType);
			if (item == null || item.Target == null)
			{
				return null;
			}

			// The singleton carries the document currently being read; with no document there is
			// nothing to look up, so null is returned.
			SharedOfficeDocument office = SharedOfficeDocument.GetInstance();
			if (office.OfficeDocument == null)
			{
				return null;
			}

			// The target is resolved by Util.ResolvePartPath against the charts folder under the
			// main document folder; a null result or a path missing from the input file table
			// gives null.
			string resolvedPath = Util.ResolvePartPath(office.OfficeDocument.mainDocumentFolderName + "/charts", item.Target);
			if (resolvedPath != null && office.OfficeDocument.inputFileTable.ContainsKey(resolvedPath))
			{
				return office.OfficeDocument.inputFileTable[resolvedPath];
			}
			return null;
		}

		private void Parse(byte[] buffer, Relationship relationship)
		{
            if (relationship != null)
            {
                // The theme override is located by trimming leading dots from the target and
                // appending it to the main document folder, e.g. "../theme/themeOverride1.xml"
                // becomes main folder + "/theme/themeOverride1.xml"; if that key is absent both
                // fields stay unset.
                RelationshipItem themeOverrideItem = relationship.Items.GetByType("http://schemas.openxmlformats.org/officeDocument/2006/relationships/themeOverride");

                if (themeOverrideItem != null )
                {
                    string target = themeOverrideItem.Target;
                    target = target.TrimStart('.');

                    SharedOfficeDocument office = SharedOfficeDocument.GetInstance();
                    if (office.OfficeDocument != null)
                    {
                        string resolvedPath = office.OfficeDocument.mainDocumentFolderName + target;
                        if (office.OfficeDocument.inputFileTable.ContainsKey(resolvedPath))
                        {
                            themeOverrideBuffer = office.OfficeDocument.inputFileTable[resolvedPath];
                            themeOverrideOriginalPath = resolvedPath;
                        }
                    }
                }

                // Microsoft chart style and color style parts.
                chartStyleBuffer      = LoadChartRelatedPart(relationship, "http://schemas.microsoft.com/office/2011/relationships/chartStyle");
                // Each buffer stays null when the chart's relationships declare no part of that
                // type.
                chartColorStyleBuffer = LoadChartRelatedPart(relationship, "http://schemas.microsoft.com/office/2011/relationships/chartColorStyle");
            }

            // A single forward pass over the document: each matching start element, checked by
            // both local name and namespace, is handed to its type's constructor using the same
            // reader; a repeated element overwrites the earlier value, except AlternateContent,
            // which accumulates.
            using (MemoryStream memoryStream = new MemoryStream(buffer))
            {
                InternalXmlReader reader = new InternalXmlReader(memoryStream, relationship);

                while (reader.XmlReader.Read())
                {
                    if (!reader.IsNonStructuralNode())
                    {
                        if (reader.XmlReader.LocalName == "chart" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                        {
                            chartElement = new ChartElement(reader);
                        }
                        else if (reader.XmlReader.LocalName == "AlternateContent" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/markup-compatibility/2006" && reader.XmlReader.IsStartElement())
                        {
                            alternateContent.Add(new AlternateContent(reader));
                        }
                        else if (reader.XmlReader.LocalName == "clrMapOvr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                        {
                            colorMapping = new ColorMapOverride(reader);
                        }
                        else if (reader.XmlReader.LocalName == "date1904" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                        {
                            // An empty or missing val counts as true, so <c:date1904/> sets the
                            // 1904 date system on.
                            string val = reader.XmlReader.GetAttribute("val");
                            if (val != null && val.Length > 0)
                            {
                                use1904DateSystem = DrawingEnumUtil.ParseBoolean(val);
                            }
                            else
                            {
                                use1904DateSystem = true;
                            }
                        }
                        else if (reader.XmlReader.LocalName == "externalData" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                        {
                            // The r:id attribute is looked up in the relationships attached to the
                            // reader; without an id or relationships, only autoUpdate is read.
                            string id = reader.XmlReader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                            if (id != null && reader.Relationship != null)
                            {
                                RelationshipItem item = reader.Relationship.Items[id];
                                if (item != null)
                                {
                                    // An external link keeps only its target and type, with no
                                    // bytes; an internal target is trimmed of leading dots and
                                    // read from the input file table, e.g.
                                    // "../embeddings/Book1.xlsx" gives key main folder +
                                    // "/embeddings/Book1.xlsx" and file name "Book1.xlsx".
                                    if (item.TargetMode == "External")
                                    {
                                        externalDataLinkTarget = item.Target;
                                        externalDataLinkType = item.Type;
                                    }
                                    else
                                    {
                                        string target = item.Target;
                                        target = target.TrimStart('.');

                                        SharedOfficeDocument office = SharedOfficeDocument.GetInstance();
                                        externalDataBuffer = office.OfficeDocument.inputFileTable[office.OfficeDocument.mainDocumentFolderName + target];

                                        int index = target.LastIndexOf("/");
                                        externalDataFileName = target.Substring(index + 1);
                                    }
                                }
                            }
                            // Scans forward inside externalData to pick up autoUpdate and stops on
                            // its end element, or at once if the element is empty, so the outer
                            // loop resumes after externalData.
                            while (true)
                            {
                                if (reader.XmlReader.LocalName == "autoUpdate" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                                {
                                    string val = reader.XmlReader.GetAttribute("val");
                                    if (val != null && val.Length > 0)
                                    {
                                        autoUpdate = DrawingEnumUtil.ParseBoolean(val);
                                    }
                                }
                                if (reader.XmlReader.LocalName == "externalData" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                                {
                                    break;
                                }
                                reader.XmlReader.Read();
                            }
                        }
                        else if (reader.XmlReader.LocalName == "lang" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                        {
                            // A missing val leaves language null, and ToString then omits c:lang.
                            language = reader.XmlReader.GetAttribute("val");
                        }
                        else if (reader.XmlReader.LocalName == "pivotSource" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                        {
                            pivotSource = new PivotSource(reader);
                        }
                        else if (reader.XmlReader.LocalName == "printSettings" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                        {
                            printSettings = new PrintSettings(reader);
                        }                        
						else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
						{
							extensionList = new ExtensionList(reader);
						}						
						else if (reader.XmlReader.LocalName == "protection" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
						{
							protection = new Protection(reader);
						}
						else if (reader.XmlReader.LocalName == "roundedCorners" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
						{
							// Same rule as date1904: an empty or missing val means rounded corners
							// are on.
							string val = reader.XmlReader.GetAttribute("val");
							if (val != null && val.Length > 0)
							{
								roundedCorners = DrawingEnumUtil.ParseBoolean(val);
							}
							else
							{
								roundedCorners = true;
							}
						}						
						else if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
						{
							shapeProperties = new ChartShapeProperties(reader);
						}
						else if (reader.XmlReader.LocalName == "style" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
						{
							string val = reader.XmlReader.GetAttribute("val");
							if (val != null && val.Length > 0)
							{
								// int.Parse throws FormatException for non-integer text; a missing
								// val leaves style at -1.
								style = int.Parse(val);
							}
						}
						else if (reader.XmlReader.LocalName == "txPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
						{
							textProperties = new TextProperties(reader);
						}
						else if (reader.XmlReader.LocalName == "userShapes" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
						{
							// The user shapes drawing part is located the same way as internal
							// external data (dots trimmed, appended to the main folder) and is
							// parsed only when its bytes are non-empty; userShapesReference is not
							// set here.
							string id = reader.XmlReader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
							if (id != null && reader.Relationship != null)
							{
								RelationshipItem item = reader.Relationship.Items[id];
								if (item != null)
								{
									string target = item.Target;
									target = target.TrimStart('.');

									SharedOfficeDocument office = SharedOfficeDocument.GetInstance();
									byte[] userShapesBuffer = office.OfficeDocument.inputFileTable[office.OfficeDocument.mainDocumentFolderName + target];
									if (userShapesBuffer != null && userShapesBuffer.Length > 0)
									{
										userShapes = new UserShapes(userShapesBuffer);
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns a new empty list on every call.
		/// </summary>
		public override IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

        /// <summary>
        /// Deep copy: nested objects are cloned through their own Clone and byte arrays are copied
        /// element by element, so editing the clone leaves this instance unchanged.
        /// </summary>
        public ChartSpace Clone()
        {
            ChartSpace chartSpace = new ChartSpace();

            // ChartElement, PrintSettings, ChartShapeProperties and TextProperties are cloned
            // without null checks because they begin non-null and have no setters.
            chartSpace.chartElement = chartElement.Clone();
            if (colorMapping != null)
            {
                chartSpace.colorMapping = colorMapping.Clone();
            }
            chartSpace.use1904DateSystem = use1904DateSystem;
            chartSpace.autoUpdate = autoUpdate;
            chartSpace.language = language;
            if (externalDataBuffer != null)
            {
                chartSpace.externalDataBuffer = new byte[externalDataBuffer.Length];
                Array.Copy(externalDataBuffer, 0, chartSpace.externalDataBuffer, 0, externalDataBuffer.Length);
            }
            chartSpace.externalDataFileName = externalDataFileName;
            chartSpace.externalDataLinkTarget = externalDataLinkTarget;
            chartSpace.externalDataLinkType = externalDataLinkType;
            if (pivotSource != null)
            {
                chartSpace.pivotSource = pivotSource.Clone();
            }
            chartSpace.printSettings = printSettings.Clone();
            if (protection != null)
            {
                chartSpace.protection = protection.Clone();
            }
            chartSpace.roundedCorners = roundedCorners; 
            foreach (AlternateContent altContent in alternateContent)
            {
                chartSpace.alternateContent.Add(altContent.Clone());
            }
            chartSpace.shapeProperties = shapeProperties.Clone();
            chartSpace.style = style;
            chartSpace.textProperties = textProperties.Clone();
            if (userShapes != null)
            {
                chartSpace.userShapes = userShapes.Clone();
            }
            if (themeOverrideBuffer != null)
            {
                chartSpace.themeOverrideBuffer = new byte[themeOverrideBuffer.Length];
                Array.Copy(themeOverrideBuffer, 0, chartSpace.themeOverrideBuffer, 0, themeOverrideBuffer.Length);
            }
            chartSpace.themeOverrideOriginalPath = themeOverrideOriginalPath;
            if (chartStyleBuffer != null)
            {
                chartSpace.chartStyleBuffer = new byte[chartStyleBuffer.Length];
                Array.Copy(chartStyleBuffer, 0, chartSpace.chartStyleBuffer, 0, chartStyleBuffer.Length);
            }
            if (chartColorStyleBuffer != null)
            {
                chartSpace.chartColorStyleBuffer = new byte[chartColorStyleBuffer.Length];
                Array.Copy(chartColorStyleBuffer, 0, chartSpace.chartColorStyleBuffer, 0, chartColorStyleBuffer.Length);
            }
            if (extensionList != null)
            {
                chartSpace.extensionList = extensionList.Clone();
            }

            return chartSpace;
        }

        /// <summary>
        /// Base-class hook that returns the typed Clone, so copying a GraphicObject keeps every
        /// chart setting.
        /// </summary>
        internal override GraphicObject CloneGraphicObject()
        {
            return this.Clone();
        }

        /// <summary>
        /// Each call has a side effect: when external data or a link exists, it adds an entry to
        /// SharedObjects.EmbeddedChartObjects, so calling it twice registers the relationship
        /// twice.
        /// </summary>
        public override string ToString()
		{
            string externalDataId = null;

            if (externalDataBuffer != null && externalDataBuffer.Length > 0)
            {
                // The embedding path is built from ExternalDataFileName and passed through
                // Util.ReplaceFileNameEscapeCharacters before use.
                string target = "../embeddings/" + externalDataFileName;
                target = Util.ReplaceFileNameEscapeCharacters(target);

                SharedObjects sharedObjects = SharedObjects.GetInstance();

                RelationshipItem item1 = new RelationshipItem("http://schemas.openxmlformats.org/officeDocument/2006/relationships/package", target);
                // The id comes from the target string via Util.MD5 rather than a counter; the
                // bytes are registered with it for the writer to store.
                item1.ID = "rId" + Util.MD5(target);

                externalDataId = item1.ID;
                sharedObjects.EmbeddedChartObjects.Add(item1, externalDataBuffer);
            }
            else if (externalDataLinkTarget != null && externalDataLinkTarget.Length > 0)
            {
                SharedObjects sharedObjects = SharedObjects.GetInstance();

                RelationshipItem item = new RelationshipItem(externalDataLinkType != null && externalDataLinkType.Length > 0 ? externalDataLinkType : "http://schemas.openxmlformats.org/officeDocument/2006/relationships/oleObject", externalDataLinkTarget, "External");
                item.ID = "rId" + Util.MD5(externalDataLinkTarget);

                externalDataId = item.ID;
                sharedObjects.EmbeddedChartObjects.Add(item, null);
            }

			// The markup is built by concatenation, and the sequence of appends below is the
			// element order in the output, so reordering them changes the written document.
			string xml = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>";
			xml += "<c:chartSpace xmlns:c=\"http://schemas.openxmlformats.org/drawingml/2006/chart\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\">";
			
            if (use1904DateSystem != null)
            {
                if (use1904DateSystem == true)
                {
                    xml += "<c:date1904 val=\"1\" />";
                }
                else
                {
                    xml += "<c:date1904 val=\"0\" />";
                }
            }
            
            if (language != null)
			{
				xml += "<c:lang val=\"" + Util.EncodeEscapeCharacters(language) + "\" />";
			}

            if (roundedCorners != null)
            {
                if (roundedCorners == true)
                {
                    xml += "<c:roundedCorners val=\"1\" />";
                }
                else
                {
                    xml += "<c:roundedCorners val=\"0\" />";
                }
            }

            for (int i = 0; i < alternateContent.Count; i++)
			{
				xml += alternateContent[i].ToString();
			}

            // Written for any style of 0 or more; -1, and anything below it, is omitted.
            if (style > -1)
			{
				xml += "<c:style val=\"" + style.ToString() + "\" />";
			}

            if (colorMapping != null)
			{
				xml += colorMapping.ToString();
			}

			if (pivotSource != null)
			{
				xml += pivotSource.ToString();
			}

			if (protection != null)
			{
				xml += protection.ToString();
			}

			if (chartElement != null)
			{
				xml += chartElement.ToString();
			}

			// Each part is serialized first and the string tested with IsEmpty, so an untouched
			// properties object adds nothing.
			string chartShapePropertiesXml = shapeProperties.ToString();
			if (!Independentsoft.Office.Charts.ChartShapeProperties.IsEmpty(chartShapePropertiesXml))
			{
				xml += chartShapePropertiesXml;
			}

			string textPropertiesXml = textProperties.ToString();
			if (!Independentsoft.Office.Charts.TextProperties.IsEmpty(textPropertiesXml))
			{
				xml += textPropertiesXml;
			}       
            
            // externalDataId is non-null only when one of the two branches above ran, so
            // c:externalData appears only with a registered relationship.
            if (externalDataId != null)
			{                
                // autoUpdate is written as a child only when it was read or set; otherwise the
                // element is self-closing.
                if (autoUpdate != null)
                {
                    xml += "<c:externalData r:id=\"" + externalDataId + "\">";
                    xml += "<c:autoUpdate val=\"" + (autoUpdate.Value ? "1" : "0") + "\" />";
                    xml += "</c:externalData>";
                }
                else
                {
                    xml += "<c:externalData r:id=\"" + externalDataId + "\" />";
                }
            }                

			string printSettingsXml = printSettings.ToString();
			if (!Independentsoft.Office.Charts.PrintSettings.IsEmpty(printSettingsXml))
			{
				xml += printSettingsXml;
			}		

			if (userShapes != null)
			{
				// Without a stored reference, the id is "rId" plus the object's hash code.
				string userShapesId = userShapesReference != null ? userShapesReference : "rId" + userShapes.GetHashCode().ToString();
				xml += "<c:userShapes r:id=\"" + userShapesId + "\" />";
			}

            if (extensionList != null)
			{
				// The extension list is written under the c:extLst element name passed to ToXml.
				xml += extensionList.ToXml("c:extLst");
			}

			xml += "</c:chartSpace>";

			return xml;
		}
        
		public IList<AlternateContent> AlternateContentBlocks
		{
			get
			{
				return alternateContent;
			}
		}

		public ExtensionList ExtensionList
		{
			get
			{
				return extensionList;
			}
			set
			{
				extensionList = value;
			}
		}

		public ColorMapOverride ColorMapping
		{
			get
			{
				return colorMapping;
			}
			set
			{
				colorMapping = value;
			}
		}

        public bool Use1904DateSystem
        {
            get
            {
                // Reads false when the element was absent; any set makes the value non-null, so
                // c:date1904 is written even when false.
                return use1904DateSystem.GetValueOrDefault();
            }
            set
            {
                this.use1904DateSystem = value;
            }
        }

        /// <summary>
        /// true if we should automatically update the chart with new data; otherwise false.
        /// </summary>
        public bool AutoUpdate
        {
            get
            {
                // False when no autoUpdate was read or set; the value is written only inside
                // c:externalData, which needs external data or a link.
                return autoUpdate.GetValueOrDefault();
            }
            set
            {
                this.autoUpdate = value;
            }
        }

        public string Language
        {
            get
            {
                return language;
            }
            set
            {
                language = value;
            }
        }

        /// <summary>
        /// The setter leaves ExternalDataFileName alone, and ToString builds the embedding path
        /// from that name, so both are normally set together.
        /// </summary>
        public byte[] ExternalData
        {
            get
            {
                return externalDataBuffer;
            }
            set
            {
                externalDataBuffer = value;
            }
        }

        public string ExternalDataFileName
        {
            get
            {
                return externalDataFileName;
            }
            set
            {
                externalDataFileName = value;
            }
        }

		public PivotSource PivotSource
		{
			get
			{
				return pivotSource;
			}
			set
			{
				pivotSource = value;
			}
		}

        /// <summary>
        /// Read-only; callers change the existing PrintSettings object in place.
        /// </summary>
        public PrintSettings PrintSettings
        {
            get
            {
                return printSettings;
            }
        }

		public Protection Protection
		{
			get
			{
				return protection;
			}
			set
			{
				protection = value;
			}
		}

        public bool RoundedCorners
        {
            get
            {
                // False when absent; setting either value makes ToString write c:roundedCorners.
                return roundedCorners.GetValueOrDefault();  
            }
            set
            {
                roundedCorners = value;
            }
        }

		public ChartShapeProperties ChartShapeProperties
		{
			get
			{
				return shapeProperties;
			}
		}

		/// <summary>
		/// Values below 0 suppress c:style in ToString; -1 is the unset default.
		/// </summary>
		public int Style
		{
			get
			{
				return this.style;
			}
			set
			{
				this.style = value;
			}
		}

		public TextProperties TextProperties
		{
			get
			{
				return textProperties;
			}
		}

		public UserShapes UserShapes
		{
			get
			{
				return userShapes;
			}
			set
			{
				userShapes = value;
			}
		}

		/// <summary>
		/// Internal accessors for the raw related parts; each is null when the relationships did
		/// not declare that part or it was not found.
		/// </summary>
		internal byte[] ThemeOverrideBuffer
		{
			get
			{
				return themeOverrideBuffer;
			}
		}

		internal byte[] ChartStyleBuffer
		{
			get
			{
				return chartStyleBuffer;
			}
		}

		internal byte[] ChartColorStyleBuffer
		{
			get
			{
				return chartColorStyleBuffer;
			}
		}

		/// <summary>
		/// Gets or sets whether an automatically deleted chart title is displayed on the chart. true if an automatically deleted chart title is displayed on the chart; otherwise false.
		/// </summary>
		public bool AutoTitleDeleted
		{
			// This and the following properties read and write fields of the inner ChartElement
			// directly, so they act on whatever c:chart was parsed or the empty default.
			get
			{
				return chartElement.autoTitleDeleted.GetValueOrDefault();
			}
			set
			{
				chartElement.autoTitleDeleted = value;
			}
		}

        /// <summary>
        /// Gets or sets the two-dimensional backdrop obect behind a three-dimensional chart.
        /// </summary>
        public BackWall BackWall
        {
            get
            {
                return chartElement.backWall;
            }
            set
            {
                chartElement.backWall = value;
            }
        }

        /// <summary>
        /// Gets or sets how the plot area should address blank values.
        /// </summary>
        public DisplayBlanksAs DisplayBlanksAs
        {
            get
            {
                return chartElement.displayBlanksAs;
            }
            set
            {
                chartElement.displayBlanksAs = value;
            }
        }

        /// <summary>
        /// Gets or sets a two-dimensional surface that makes up the floor of a three-dimensional chart.
        /// </summary>
        public Floor Floor
        {
            get
            {
                return chartElement.floor;
            }
            set
            {
                chartElement.floor = value;
            }
        }

        /// <summary>
        /// Gets or sets the legend associated with this chart.
        /// </summary>
        public Legend Legend
        {
            get
            {
                return chartElement.legend;
            }
            set
            {
                chartElement.legend = value;
            }
        }

		/// <summary>
		/// Gets a collection of pivotFmts elements that specifies pivot formatting for a PivotTable linked to a chart.
		/// </summary>
		public IList<PivotFormat> PivotFormats
		{
			get
			{
				// Returns the inner ChartElement's list itself, so adding to it changes the chart.
				return chartElement.pivotFormats;
			}
		}

        /// <summary>
        /// Gets or sets the plot area that defines the size and position of the area in which the chart is drawn.
        /// </summary>
        public PlotArea PlotArea
        {
            get
            {
                return chartElement.plotArea;
            }
            set
            {
                chartElement.plotArea = value;
            }
        }

        public bool PlotVisibleOnly
        {
            get
            {
                // False when unset; setting it stores a non-null value on the ChartElement.
                return chartElement.plotVisibleOnly.GetValueOrDefault();
            }
            set
            {
                chartElement.plotVisibleOnly = value;
            }
        }

        public bool ShowDataLabelsOverMaximum
        {
            get
            {
                // False when unset, same nullable pattern as PlotVisibleOnly.
                return chartElement.showDataLabelsOverMaximum.GetValueOrDefault();      
            }
            set
            {
                chartElement.showDataLabelsOverMaximum = value;
            }
        }

        /// <summary>
        /// Gets or sets the optional two-dimensional surface of the left-hand side of a three-dimensional chart.
        /// </summary>
        public SideWall SideWall
        {
            get
            {
                return chartElement.sideWall;
            }
            set
            {
                chartElement.sideWall = value;
            }
        }

        /// <summary>
        /// Gets or sets a text that is displayed at the top of a chart.
        /// </summary>
        public Title Title
        {
            get
            {
                return chartElement.title;
            }
            set
            {
                chartElement.title = value;
            }
        }

		public View3D View3D
		{
			get
			{
				// Forwards to the ChartElement's view3D field; no copy is made on get or set.
				return chartElement.view3D;
			}
			set
			{
				chartElement.view3D = value;
			}
		}
    }
}
