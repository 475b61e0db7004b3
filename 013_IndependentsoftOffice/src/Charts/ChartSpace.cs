/*
 * Reads a chart part's top-level chartSpace XML into fields, keeps an embedded data package as raw
 * bytes with a file name, and writes the element back out as a string. Parse walks the part XML
 * once and looks up related package parts through the PackageReader's relationships and the byte
 * arrays held in ExternalFiles.GetInstance().Source.Files. ToString has a side effect: when
 * external data is present, it registers that data with the PackageWriter singleton and references
 * the resulting relationship id in the output. Many chart-level properties, such as title, legend,
 * plot area, walls and 3D view, are forwarded to a single GraphOptions instance. Clone copies byte
 * arrays and clones nested objects, so a clone shares no mutable state with its source.
 */
using Independentsoft.Office.Drawing;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// A graphic object for a chart part. Fields left at their defaults are either omitted from
    /// ToString's output or written only under a condition, so a new instance produces a nearly
    /// empty chartSpace element.
    /// </summary>
    public class ChartSpace : GraphicObject
    {
        /// <summary>
        /// Null means no clrMapOvr element is written. Clone copies it only when it is set.
        /// </summary>
        private ColorMapOverride colorMapOverride;
        /// <summary>
        /// Written as date1904 only when true. Parse changes it only when a non-empty val attribute
        /// is present.
        /// </summary>
        private bool use1904DateSystem = false;
        private bool autoUpdate = false;
        private string language;
        /// <summary>
        /// Raw bytes of the embedded data package. When null or empty, ToString writes no
        /// externalData element and registers no relationship.
        /// </summary>
        private byte[] externalData;
        /// <summary>
        /// Base name used by ToString to build a unique package path for the external data.
        /// </summary>
        private string externalDataFileName;
        private PivotSource pivotSource;
        /// <summary>
        /// Created non-null and exposed without a setter, so ToString and Clone call it with no
        /// null check. Parse can still replace the instance.
        /// </summary>
        private PrintSettings printSettings = new PrintSettings();
        private Protection protection;
        private bool roundedCorners = false;
        /// <summary>
        /// Like printSettings, this is always non-null and has no public setter. ToString drops its
        /// output when ChartShapeProperties.IsEmpty says it is empty.
        /// </summary>
        private ChartShapeProperties chartShapeProperties = new ChartShapeProperties();
        /// <summary>
        /// -1 marks "no style". ToString writes c:style only for values above -1, and Parse
        /// overwrites it with the parsed val.
        /// </summary>
        private int style = -1;
        private TextProperties textProperties = new TextProperties();
        private UserShapes userShapes;
        /// <summary>
        /// Bytes of the chartColorStyle part, found by appending the trimmed relationship target to
        /// DirectoryPath. Exposed as ChartColorsStream.
        /// </summary>
        private byte[] colorsStream;
        /// <summary>
        /// Bytes of the chartStyle part, resolved through GetRelatedPartData. Exposed as
        /// ChartStyleStream.
        /// </summary>
        private byte[] chartStyleStream;
        /// <summary>
        /// Bytes for the same chartColorStyle relationship as colorsStream, but resolved through
        /// GetRelatedPartData. Exposed as ChartColorStyleStream.
        /// </summary>
        private byte[] chartColorsStream;

        /// <summary>
        /// Built from the chartSpace root element during Parse. Most public chart properties near
        /// the end of the class read and write through it.
        /// </summary>
        private GraphOptions graphOptions = new GraphOptions();

        /// <summary>
        /// Leaves every field at its default, with no external data and no related parts.
        /// </summary>
        public ChartSpace()
        {
        }

        /// <summary>
        /// Loads the file at filePath as the embedded external data.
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
        /// Stores only FileInfo.Name, the last path segment, as the file name. The file stream is
        /// disposed once the bytes are read.
        /// </summary>
        public void LoadExternalData(string filePath)
        {
            FileInfo fileInfo = new FileInfo(filePath);

            using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                LoadExternalData(fileInfo.Name, fileStream);
            }
        }

        /// <summary>
        /// Sizes the buffer from stream.Length, so the stream must report a length. Reading starts
        /// at the stream's current position.
        /// </summary>
        public void LoadExternalData(string fileName, Stream stream)
        {
            externalData = new byte[stream.Length];
            externalDataFileName = fileName;
            stream.Read(externalData, 0, externalData.Length);
        }

        /// <summary>
        /// Keeps the caller's array itself rather than a copy, so later changes to that array show
        /// up in this object.
        /// </summary>
        public void LoadExternalData(string fileName, byte[] buffer)
        {
            externalData = buffer;
            externalDataFileName = fileName;
        }

        /// <summary>
        /// When there is no data, nothing happens and no file is created. Otherwise FileMode.Create
        /// overwrites any existing file.
        /// </summary>
        public void SaveExternalData(string filePath)
        {
            if (externalData != null && externalData.Length != 0)
            {
                using (FileStream fileStream = new FileStream(filePath, FileMode.Create))
                {
                    fileStream.Write(externalData, 0, externalData.Length);
                }                
            }
        }

        /// <summary>
        /// Writes at the stream's current position and leaves the stream open. Null or empty data
        /// writes nothing.
        /// </summary>
        public void SaveExternalData(Stream stream)
        {
            if (externalData != null && externalData.Length != 0)
            {
                stream.Write(externalData, 0, externalData.Length);
            }
        }

        /// <summary>
        /// The MemoryStream wraps the stored array. An empty array gives an empty stream, while
        /// null data gives null.
        /// </summary>
        public Stream GetExternalDataStream()
        {
            if (externalData != null)
            {
                return new MemoryStream(externalData);
            }
            return null;
        }

        /// <summary>
        /// Used when reading a package: buffer holds the chart part XML, and reader supplies the
        /// part's relationships.
        /// </summary>
        internal ChartSpace(byte[] buffer, PackageReader reader)
        {
            Parse(buffer, reader);
        }

        /// <summary>
        /// Returns the bytes of the part targeted by the relationship of the given type. The path
        /// is built by combining DirectoryPath + "charts" with the target and is then looked up in
        /// Source.Files. Each missing step returns null: no reader, no relationship or target, no
        /// Source, a null combined path, or no matching key.
        /// </summary>
        private static byte[] GetRelatedPartData(PackageReader reader, string relationshipType)
        {
            if (reader == null)
            {
                return null;
            }

            Relationship relationship = reader.Relationships.GetByType(relationshipType);

            if (relationship == null || relationship.Target == null)
            {
                return null;
            }

            ExternalFiles instance = ExternalFiles.GetInstance();

            if (instance.Source == null)
            {
                return null;
            }

            string path = UriHelper.CombinePaths(instance.Source.DirectoryPath + "charts", relationship.Target);

            if (path == null)
            {
                return null;
            }

            if (instance.Source.Files.ContainsKey(path))
            {
                return instance.Source.Files[path];
            }

            return null;
        }

        /// <summary>
        /// Runs in two phases. It first loads related style and color parts, which needs a reader,
        /// then reads the XML in one forward loop. Start elements are matched by local name in the
        /// chart namespace, and any other node is passed over by the next Read.
        /// </summary>
        private void Parse(byte[] buffer, PackageReader reader)
        {
            if (reader != null)
            {
                // Leading dots are trimmed from the target before it is appended to DirectoryPath.
                // For example, "../colors1.xml" becomes "/colors1.xml".
                Relationship relationship = reader.Relationships.GetByType("http://schemas.microsoft.com/office/2011/relationships/chartColorStyle");

                if (relationship != null)
                {
                    string target = relationship.Target;
                    target = target.TrimStart(new char[] { '.' });

                    ExternalFiles instance = ExternalFiles.GetInstance();

                    if (instance.Source != null)
                    {
                        string key = instance.Source.DirectoryPath + target;

                        if (instance.Source.Files.ContainsKey(key))
                        {
                            this.colorsStream = instance.Source.Files[key];
                        }
                    }
                }

                // Both related parts go through GetRelatedPartData. The chartColorStyle
                // relationship is therefore read twice, once into colorsStream above and once into
                // chartColorsStream here, with different path rules.
                this.chartStyleStream = ChartSpace.GetRelatedPartData(reader, "http://schemas.microsoft.com/office/2011/relationships/chartStyle");
                this.chartColorsStream = ChartSpace.GetRelatedPartData(reader, "http://schemas.microsoft.com/office/2011/relationships/chartColorStyle");
            }

            // The XML pass runs even when reader is null, and OfficeXmlReader then receives a null
            // package reader.
            using (MemoryStream memoryStream = new MemoryStream(buffer))
            {
                // xmlReader and partReader.XmlReader are the same reader. The inner externalData
                // loop advances it, and the outer loop carries on from where that loop stops.
                OfficeXmlReader partReader = new OfficeXmlReader(memoryStream, reader);
                XmlReader xmlReader = partReader.XmlReader;

                while (partReader.XmlReader.Read())
                {
                    if (partReader.XmlReader.LocalName == "chartSpace" && partReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && partReader.XmlReader.IsStartElement())
                    {
                        // Replaces the default GraphOptions with one built while the reader is on
                        // the chartSpace start element.
                        this.graphOptions = new GraphOptions(partReader);
                    }
                    else if (partReader.XmlReader.LocalName == "clrMapOvr" && partReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && partReader.XmlReader.IsStartElement())
                    {
                        this.colorMapOverride = new ColorMapOverride(partReader);
                    }
                    else if (partReader.XmlReader.LocalName == "date1904" && partReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && partReader.XmlReader.IsStartElement())
                    {
                        // A missing or empty val keeps the default false.
                        string value = partReader.XmlReader.GetAttribute("val");

                        if (value != null && value.Length > 0)
                        {
                            this.use1904DateSystem = Utils.ParseBoolean(value);
                        }
                    }
                    else if (partReader.XmlReader.LocalName == "externalData" && partReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && partReader.XmlReader.IsStartElement())
                    {
                        // Without a package reader or an id, no data is loaded. The inner loop
                        // below still runs to read autoUpdate.
                        string id = partReader.XmlReader.GetAttribute("r:id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

                        if (id != null && partReader.PackageReader != null)
                        {
                            Relationship dataRelationship = partReader.PackageReader.Relationships[id];

                            if (dataRelationship != null)
                            {
                                string target = dataRelationship.Target;
                                // Same dot trimming as for the color part:
                                // "../embeddings/Book1.xlsx" becomes "/embeddings/Book1.xlsx",
                                // which is then appended to DirectoryPath to form the Files key.
                                target = target.TrimStart(new char[] { '.' });

                                ExternalFiles instance = ExternalFiles.GetInstance();
                                this.externalData = instance.Source.Files[instance.Source.DirectoryPath + target];

                                // The file name is the text after the last backslash or slash.
                                // When there is none, LastIndexOfAny returns -1 and the whole
                                // target is kept.
                                int index = target.LastIndexOfAny(new char[] { '\\', '/' });
                                this.externalDataFileName = target.Substring(index + 1);
                            }
                        }

                        // Advances the shared reader through the externalData element so the
                        // nested autoUpdate child is read. The autoUpdate check comes before the
                        // end check. For a self-closing externalData element, the loop breaks on
                        // its first pass.
                        while (true)
                        {
                            if (xmlReader.LocalName == "autoUpdate" && xmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && xmlReader.IsStartElement())
                            {
                                string value = xmlReader.GetAttribute("val");

                                if (value != null && value.Length > 0)
                                {
                                    this.autoUpdate = Utils.ParseBoolean(value);
                                }
                            }

                            // Stops either on the closing externalData tag or when externalData
                            // itself is empty. The outer Read then moves past it.
                            if (xmlReader.LocalName == "externalData" && xmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (xmlReader.NodeType == XmlNodeType.EndElement || xmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            xmlReader.Read();
                        }
                    }
                    else if (partReader.XmlReader.LocalName == "lang" && partReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && partReader.XmlReader.IsStartElement())
                    {
                        // Stored as read, which is null when the attribute is absent. ToString
                        // writes lang only when it is non-null.
                        this.language = partReader.XmlReader.GetAttribute("val");
                    }
                    else if (partReader.XmlReader.LocalName == "pivotSource" && partReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && partReader.XmlReader.IsStartElement())
                    {
                        this.pivotSource = new PivotSource(partReader);
                    }
                    else if (partReader.XmlReader.LocalName == "printSettings" && partReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && partReader.XmlReader.IsStartElement())
                    {
                        this.printSettings = new PrintSettings(partReader);
                    }
                    else if (partReader.XmlReader.LocalName == "protection" && partReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && partReader.XmlReader.IsStartElement())
                    {
                        this.protection = new Protection(partReader);
                    }
                    else if (partReader.XmlReader.LocalName == "roundedCorners" && partReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && partReader.XmlReader.IsStartElement())
                    {
                        string value = partReader.XmlReader.GetAttribute("val");

                        if (value != null && value.Length > 0)
                        {
                            this.roundedCorners = Utils.ParseBoolean(value);
                        }
                    }
                    else if (partReader.XmlReader.LocalName == "spPr" && partReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && partReader.XmlReader.IsStartElement())
                    {
                        this.chartShapeProperties = new ChartShapeProperties(partReader);
                    }
                    else if (partReader.XmlReader.LocalName == "style" && partReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && partReader.XmlReader.IsStartElement())
                    {
                        string value = partReader.XmlReader.GetAttribute("val");

                        if (value != null && value.Length > 0)
                        {
                            // int.Parse throws on a val that is not an integer or that overflows
                            // int, which stops the parse.
                            this.style = int.Parse(value);
                        }
                    }
                    else if (partReader.XmlReader.LocalName == "txPr" && partReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && partReader.XmlReader.IsStartElement())
                    {
                        this.textProperties = new TextProperties(partReader);
                    }
                    else if (partReader.XmlReader.LocalName == "userShapes" && partReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && partReader.XmlReader.IsStartElement())
                    {
                        // Resolves the userShapes relationship the same way as externalData, by
                        // trimming dots and adding DirectoryPath, then builds UserShapes from the
                        // part's bytes.
                        string id = partReader.XmlReader.GetAttribute("r:id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

                        if (id != null && partReader.PackageReader != null)
                        {
                            Relationship shapesRelationship = partReader.PackageReader.Relationships[id];

                            if (shapesRelationship != null)
                            {
                                string target = shapesRelationship.Target;
                                target = target.TrimStart(new char[] { '.' });

                                ExternalFiles instance = ExternalFiles.GetInstance();
                                byte[] array = instance.Source.Files[instance.Source.DirectoryPath + target];

                                // A null or empty part leaves userShapes null, and ToString then
                                // omits the userShapes element.
                                if (array != null && array.Length != 0)
                                {
                                    this.userShapes = new UserShapes(array);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a new empty list on every call, so a ChartSpace reports no content elements.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Makes a deep copy. Byte arrays are duplicated with Array.Copy, and nested objects are
        /// cloned, the optional ones only when set. graphOptions, printSettings,
        /// chartShapeProperties and textProperties are cloned without null checks, relying on their
        /// non-null defaults.
        /// </summary>
        public ChartSpace Clone()
        {
            ChartSpace chartSpace = new ChartSpace();
            chartSpace.graphOptions = this.graphOptions.Clone();
            if (this.colorMapOverride != null)
            {
                chartSpace.colorMapOverride = this.colorMapOverride.Clone();
            }
            // Going through the property has the same effect as copying the field.
            chartSpace.Use1904DateSystem = this.Use1904DateSystem;
            chartSpace.autoUpdate = this.autoUpdate;
            chartSpace.language = this.language;
            if (this.externalData != null)
            {
                chartSpace.externalData = new byte[this.externalData.Length];
                Array.Copy(this.externalData, 0, chartSpace.externalData, 0, this.externalData.Length);
            }
            chartSpace.externalDataFileName = this.externalDataFileName;
            if (this.pivotSource != null)
            {
                chartSpace.pivotSource = this.pivotSource.Clone();
            }
            chartSpace.printSettings = this.printSettings.Clone();
            if (this.protection != null)
            {
                chartSpace.protection = this.protection.Clone();
            }
            chartSpace.roundedCorners = this.roundedCorners;
            chartSpace.chartShapeProperties = this.chartShapeProperties.Clone();
            chartSpace.style = this.style;
            chartSpace.textProperties = this.textProperties.Clone();
            if (this.userShapes != null)
            {
                chartSpace.userShapes = this.userShapes.Clone();
            }
            if (this.colorsStream != null)
            {
                chartSpace.colorsStream = new byte[this.colorsStream.Length];
                Array.Copy(this.colorsStream, 0, chartSpace.colorsStream, 0, this.colorsStream.Length);
            }
            if (this.chartStyleStream != null)
            {
                chartSpace.chartStyleStream = new byte[this.chartStyleStream.Length];
                Array.Copy(this.chartStyleStream, 0, chartSpace.chartStyleStream, 0, this.chartStyleStream.Length);
            }
            if (this.chartColorsStream != null)
            {
                chartSpace.chartColorsStream = new byte[this.chartColorsStream.Length];
                Array.Copy(this.chartColorsStream, 0, chartSpace.chartColorsStream, 0, this.chartColorsStream.Length);
            }
            return chartSpace;
        }

        /// <summary>
        /// Lets cloning at the GraphicObject level return a full ChartSpace copy.
        /// </summary>
        internal override GraphicObject CloneGraphicObject()
        {
            return this.Clone();
        }

        /// <summary>
        /// Builds the chartSpace XML by string concatenation, with children in a fixed order. When
        /// external data is present, every call takes a new id from UriHelper.GetNextId and adds a
        /// relationship to the PackageWriter singleton, so each call registers the data again.
        /// </summary>
        public override string ToString()
        {
            string externalDataId = null;

            if (this.externalData != null && this.externalData.Length != 0)
            {
                string fileName = this.externalDataFileName;

                // Makes the stored name unique. With a backslash, "emb\Book1.xlsx" and next id 5
                // become "emb_5\Book1.xlsx". Without one, the id is appended, so "Book1.xlsx"
                // becomes "Book1.xlsx5", and a null name becomes just "5".
                if (fileName != null && fileName.IndexOf("\\") > -1)
                {
                    int index = fileName.LastIndexOf("\\");
                    fileName = this.externalDataFileName.Substring(0, index) + "_" + UriHelper.GetNextId().ToString() + "\\" + this.externalDataFileName.Substring(index + 1);
                }
                else
                {
                    fileName += UriHelper.GetNextId().ToString();
                }

                // The unique name is placed under /ppt/media/ and then passed through
                // UriHelper.ProcessUri before it is used as the relationship target.
                string fileUri = "/ppt/media/" + fileName;
                fileUri = UriHelper.ProcessUri(fileUri);

                PackageWriter writer = PackageWriter.GetInstance();
                Relationship relationship = new Relationship("http://schemas.openxmlformats.org/officeDocument/2006/relationships/package", fileUri);
                // The id comes from the array's GetHashCode, which depends on the array instance
                // rather than its contents. The same array therefore yields the same id on
                // repeated calls.
                relationship.Id = "rId" + this.externalData.GetHashCode().ToString();
                externalDataId = relationship.Id;
                // Hands both the relationship and the bytes to the writer. The id saved above is
                // written into the externalData element below.
                writer.Relationships.Add(relationship, this.externalData);
            }

            string text3;
            text3 = "<c:chartSpace";
            text3 += " xmlns:c=\"http://schemas.openxmlformats.org/drawingml/2006/chart\"";
            text3 += " xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\"";
            text3 += " xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\">";

            // Boolean options appear only when true and are always written with val "1". False
            // values are left out.
            if (this.use1904DateSystem)
            {
                text3 += "<c:date1904 val=\"1\" />";
            }

            if (this.language != null)
            {
                // The language is attribute-encoded before it is placed in the markup.
                text3 += "<c:lang val=\"" + UriHelper.EncodeXmlAttributeValue(this.language) + "\" />";
            }

            if (this.roundedCorners)
            {
                text3 += "<c:roundedCorners val=\"1\" />";
            }

            // With the default of -1, no style element is written. A style of 0 or more is written
            // as is.
            if (this.style > -1)
            {
                text3 += "<c:style val=\"" + this.style.ToString() + "\" />";
            }

            if (this.colorMapOverride != null)
            {
                text3 += this.colorMapOverride.ToString();
            }

            if (this.pivotSource != null)
            {
                text3 += this.pivotSource.ToString();
            }

            if (this.protection != null)
            {
                text3 += this.protection.ToString();
            }

            // GraphOptions output follows protection. The content of that output depends on
            // GraphOptions.ToString.
            if (this.graphOptions != null)
            {
                text3 += this.graphOptions.ToString();
            }

            // Each always-present child is serialized first and then skipped when its type's
            // IsEmpty reports the output as empty.
            string shapeProperties = this.chartShapeProperties.ToString();

            if (!ChartShapeProperties.IsEmpty(shapeProperties))
            {
                text3 += shapeProperties;
            }

            string textProperties = this.textProperties.ToString();

            if (!TextProperties.IsEmpty(textProperties))
            {
                text3 += textProperties;
            }

            // externalData and autoUpdate are written only when data was registered above. Without
            // data, an AutoUpdate value of true is not written.
            if (externalDataId != null)
            {
                text3 += "<c:externalData r:id=\"" + externalDataId + "\" />";

                if (this.autoUpdate)
                {
                    text3 += "<c:autoUpdate val=\"1\" />";
                }
            }

            string printSettings = this.printSettings.ToString();

            if (!PrintSettings.IsEmpty(printSettings))
            {
                text3 += printSettings;
            }

            // The r:id value is the UserShapes instance's hash code.
            if (this.userShapes != null)
            {
                text3 += "<c:userShapes r:id=\"" + this.userShapes.GetHashCode().ToString() + "\" />";
            }

            text3 += "</c:chartSpace>";
            return text3;
        }

        public ColorMapOverride ColorMapping
        {
            get
            {
                return this.colorMapOverride;
            }
            set
            {
                this.colorMapOverride = value;
            }
        }

        public bool Use1904DateSystem
        {
            get
            {
                return this.use1904DateSystem;
            }
            set
            {
                this.use1904DateSystem = value;
            }
        }

        public bool AutoUpdate
        {
            get
            {
                return this.autoUpdate;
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
                return this.language;
            }
            set
            {
                this.language = value;
            }
        }

        public byte[] ExternalData
        {
            get
            {
                return this.externalData;
            }
            set
            {
                this.externalData = value;
            }
        }

        public string ExternalDataFileName
        {
            get
            {
                return this.externalDataFileName;
            }
            set
            {
                this.externalDataFileName = value;
            }
        }

        public PivotSource PivotSource
        {
            get
            {
                return this.pivotSource;
            }
            set
            {
                this.pivotSource = value;
            }
        }

        /// <summary>
        /// Read-only; callers change the returned instance in place. Parse or Clone can replace
        /// that instance.
        /// </summary>
        public PrintSettings PrintSettings
        {
            get
            {
                return this.printSettings;
            }
        }

        public Protection Protection
        {
            get
            {
                return this.protection;
            }
            set
            {
                this.protection = value;
            }
        }

        public bool RoundedCorners
        {
            get
            {
                return this.roundedCorners;
            }
            set
            {
                this.roundedCorners = value;
            }
        }

        /// <summary>
        /// Read-only, like PrintSettings; edit the returned object directly.
        /// </summary>
        public ChartShapeProperties ChartShapeProperties
        {
            get
            {
                return this.chartShapeProperties;
            }
        }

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

        /// <summary>
        /// Read-only, like PrintSettings; edit the returned object directly.
        /// </summary>
        public TextProperties TextProperties
        {
            get
            {
                return this.textProperties;
            }
        }

        public UserShapes UserShapes
        {
            get
            {
                return this.userShapes;
            }
            set
            {
                this.userShapes = value;
            }
        }

        /// <summary>
        /// Returns colorsStream, the part found by the dot-trimmed path, not chartColorsStream.
        /// </summary>
        internal byte[] ChartColorsStream
        {
            get
            {
                return this.colorsStream;
            }
        }

        /// <summary>
        /// Returns the chartStyle part resolved through GetRelatedPartData.
        /// </summary>
        internal byte[] ChartStyleStream
        {
            get
            {
                return this.chartStyleStream;
            }
        }

        /// <summary>
        /// Returns chartColorsStream, the chartColorStyle part resolved through GetRelatedPartData.
        /// </summary>
        internal byte[] ChartColorStyleStream
        {
            get
            {
                return this.chartColorsStream;
            }
        }

        /// <summary>
        /// This and the properties after it forward to graphOptions. Because Clone clones
        /// graphOptions, changes made through a clone do not reach the original.
        /// </summary>
        public bool AutoTitleDeleted
        {
            get
            {
                return this.graphOptions.AutoTitleDeleted;
            }
            set
            {
                this.graphOptions.AutoTitleDeleted = value;
            }
        }

        public BackWall BackWall
        {
            get
            {
                return this.graphOptions.BackWall;
            }
            set
            {
                this.graphOptions.BackWall = value;
            }
        }

        public DisplayBlanksAs DisplayBlanksAs
        {
            get
            {
                return this.graphOptions.DisplayBlanksAs;
            }
            set
            {
                this.graphOptions.DisplayBlanksAs = value;
            }
        }

        public Floor Floor
        {
            get
            {
                return this.graphOptions.Floor;
            }
            set
            {
                this.graphOptions.Floor = value;
            }
        }

        public Legend Legend
        {
            get
            {
                return this.graphOptions.Legend;
            }
            set
            {
                this.graphOptions.Legend = value;
            }
        }

        /// <summary>
        /// Returns the GraphOptions list itself, so adding or removing items changes this chart.
        /// </summary>
        public IList<PivotFormat> PivotFormats
        {
            get
            {
                return this.graphOptions.PivotFormats;
            }
        }

        public PlotArea PlotArea
        {
            get
            {
                return this.graphOptions.PlotArea;
            }
            set
            {
                this.graphOptions.PlotArea = value;
            }
        }

        public bool PlotVisibleOnly
        {
            get
            {
                return this.graphOptions.PlotVisibleOnly;
            }
            set
            {
                this.graphOptions.PlotVisibleOnly = value;
            }
        }

        public bool ShowDataLabelsOverMaximum
        {
            get
            {
                return this.graphOptions.ShowDataLabelsOverMaximum;
            }
            set
            {
                this.graphOptions.ShowDataLabelsOverMaximum = value;
            }
        }

        public SideWall SideWall
        {
            get
            {
                return this.graphOptions.SideWall;
            }
            set
            {
                this.graphOptions.SideWall = value;
            }
        }

        public Title Title
        {
            get
            {
                return this.graphOptions.Title;
            }
            set
            {
                this.graphOptions.Title = value;
            }
        }

        public View3D View3D
        {
            get
            {
                return this.graphOptions.View3D;
            }
            set
            {
                this.graphOptions.View3D = value;
            }
        }
    }
}
