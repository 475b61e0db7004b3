/*
 * Holds one DrawingML blip image: its raw bytes and file name, an optional external link target, a
 * compression state and a set of optional image effects. Bytes come in either from a file, stream
 * or array through the Load overloads, or from Parse, which reads a blip element and fetches the
 * embedded bytes from the shared input file table through the relationship id. ToString goes the
 * other way: it registers the bytes as an image relationship and the link as an external
 * relationship with the SharedObjects singleton, then writes the attributes and effect child
 * elements. Clone copies each effect through its own Clone and copies the bytes into a new array.
 * Parse and ToString both depend on process-wide singletons (SharedOfficeDocument, SharedObjects),
 * so they only give correct results while those hold the document being read or written.
 */
using System.IO;
using System.Xml;
using System;

namespace Independentsoft.Office.Drawing
{
    internal class Blip
    {
        /// <summary>
        /// Each object-valued effect is null when absent. ToString writes each non-null one as a
        /// child element, and Clone copies each one.
        /// </summary>
        private AlphaBiLevelEffect alphaBiLevelEffect;
        /// <summary>
        /// The three bool effects carry no data. True means the empty element was present, and
        /// ToString writes it back as a self-closing element.
        /// </summary>
        private bool alphaCeilingEffect;
        private bool alphaFloorEffect;
        private AlphaInverseEffect alphaInverseEffect;
        private AlphaModulateEffect alphaModulateEffect;
        private AlphaModulateFixedEffect alphaModulateFixedEffect;
        private AlphaReplaceEffect alphaReplaceEffect;
        private BiLevelEffect biLevelEffect;
        private BlurEffect blurEffect;
        private ColorChangeEffect colorChangeEffect;
        private SolidColorReplacement solidColorReplacement;
        private DuotoneEffect duotoneEffect;
        private FillOverlayEffect fillOverlayEffect;
        private bool grayScaleEffect;
        private HslEffect hslEffect;
        private LuminanceEffect luminanceEffect;
        private TintEffect tintEffect;

        /// <summary>
        /// With None, ToString writes no cstate attribute. Parse only changes this when the cstate
        /// attribute is present and non-empty.
        /// </summary>
        private BlipCompressionType compressionState = BlipCompressionType.None;
        /// <summary>
        /// A null or empty array makes both Save overloads write nothing and makes ToString emit no
        /// r:embed attribute.
        /// </summary>
        private byte[] buffer;
        /// <summary>
        /// On write, this becomes the part name under "media/". When set by Parse, it is the last
        /// path segment of the relationship target. When set by Load(filePath), it is the file name
        /// without its directory.
        /// </summary>
        private string fileName;
        /// <summary>
        /// Filled only from a link relationship. When non-empty, ToString registers it as an
        /// external relationship instead of embedding bytes.
        /// </summary>
        private string linkTarget;
        private ExtensionList extensionList;

        /// <summary>
        /// With nothing set, ToString renders exactly "&lt;a:blip&gt;&lt;/a:blip&gt;", which
        /// IsEmpty recognises.
        /// </summary>
        internal Blip()
        { 
        }

        /// <summary>
        /// The reader must be positioned on the blip start element. Parse consumes nodes up to the
        /// blip's end, or stops on the start element itself if it is self-closing.
        /// </summary>
        internal Blip(InternalXmlReader reader)
        {
            Parse(reader);
        }

        internal Blip(string filePath)
        {
            Load(filePath);
        }

        internal Blip(string fileName, Stream stream)
        {
            Load(fileName, stream);
        }

        internal Blip(string fileName, byte[] buffer)
        {
            Load(fileName, buffer);
        }

        /// <summary>
        /// Keeps only FileInfo.Name as fileName, so "C:\img\logo.png" is stored as "logo.png",
        /// while the full path is used to open the file read-only.
        /// </summary>
        internal void Load(string filePath)
        {
            FileInfo fileInfo = new FileInfo(filePath);

            // The file stream is disposed as soon as Load has copied all its bytes into the
            // buffer, so the file is not held open afterwards.
            using (FileStream memory = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                Load(fileInfo.Name, memory);
            }
        }

        /// <summary>
        /// Reads from the stream's current position to its end, leaving the position at the end.
        /// The caller keeps ownership and the stream is not closed here.
        /// </summary>
        internal void Load(string fileName, Stream stream)
        {
            this.fileName = fileName;

            // Sizes the buffer from stream.Length and Position, so the stream must be seekable. Read
            // is repeated from the current position until the buffer is full or the stream ends.
            buffer = new byte[stream.Length - stream.Position];
            // offset counts the bytes received so far; a single Read may return fewer bytes than
            // requested.
            int offset = 0;
            while (offset < buffer.Length)
            {
                int read = stream.Read(buffer, offset, buffer.Length - offset);
                // A zero return means the stream ended early. Breaking here stops the loop from
                // spinning when the stream delivers fewer bytes than Length promised.
                if (read <= 0)
                {
                    break;
                }
                offset += read;
            }

            // Shrinks the array to the bytes actually read. For example, if Length - Position was
            // 100 but only 60 bytes arrived, buffer becomes 60 bytes long and no zero padding
            // remains.
            if (offset < buffer.Length)
            {
                Array.Resize(ref buffer, offset);
            }
        }

        /// <summary>
        /// Stores the caller's array reference itself without copying it, so later writes to that
        /// array change this blip's image bytes.
        /// </summary>
        internal void Load(string fileName, byte[] buffer)
        {
            this.fileName = fileName;
            this.buffer = buffer;
        }

        /// <summary>
        /// Defaults to no overwrite, so FileMode.CreateNew throws an IOException if the file
        /// already exists.
        /// </summary>
        internal void Save(string filePath)
        {
            Save(filePath, false);
        }

        internal void Save(string filePath, bool overwrite)
        {
            // With no bytes, no file is created at all, not even an empty one.
            if (buffer != null && buffer.Length > 0)
            {
                FileMode fileMode = FileMode.CreateNew;

                if (overwrite)
                {
                    // FileMode.Create replaces and truncates an existing file instead of failing.
                    fileMode = FileMode.Create;
                }

                using (FileStream memory = new FileStream(filePath, fileMode, FileAccess.Write))
                {
                    memory.Write(buffer, 0, buffer.Length);
                }
            }
        }

        /// <summary>
        /// Writes into the caller's stream at its current position and neither flushes nor closes
        /// it.
        /// </summary>
        internal void Save(Stream stream)
        {
            if (buffer != null && buffer.Length > 0)
            {
                stream.Write(buffer, 0, buffer.Length);
            }
        }

        /// <summary>
        /// Each call wraps the same underlying array in a new MemoryStream, so writes through the
        /// returned stream change buffer. Returns null rather than an empty stream when no bytes
        /// are loaded.
        /// </summary>
        internal Stream GetStream()
        {
            if (buffer != null)
            {
                return new MemoryStream(buffer);
            }

            return null;
        }

        /// <summary>
        /// Reads attributes first, while the reader is still on the blip start element, then walks
        /// the child nodes. The relationship lookups turn ids into byte data or a link target.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName = "blip";

            // embed and link are qualified with the relationships namespace, while cstate is read
            // without a namespace.
            string embedValue = reader.XmlReader.GetAttribute("embed", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            string linkValue = reader.XmlReader.GetAttribute("link", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            string compressionStateValue = reader.XmlReader.GetAttribute("cstate");
            
            // An absent or empty cstate leaves compressionState at None.
            if (compressionStateValue != null && compressionStateValue.Length > 0)
            {
                compressionState = DrawingEnumUtil.ParseBlipCompressionType(compressionStateValue);
            }
            
            if (embedValue != null)
            {
                if (reader.Relationship != null)
                {
                    // The id is looked up in the relationships of the part being read. Bytes and a
                    // name are taken only when an item comes back.
                    RelationshipItem relationship = reader.Relationship.Items[embedValue];

                    if (relationship != null)
                    {
                        string target = relationship.Target;

                        // Trim only strips characters from the ends. For example,
                        // "../media/image1.png" becomes "/media/image1.png" and then
                        // "media/image1.png", while dots inside the name are kept.
                        target = target.Trim('.');
                        target = target.Trim('/');

                        SharedOfficeDocument sharedSpreadsheetDocument = SharedOfficeDocument.GetInstance();
                        // First tries the path under the main document folder; for example, with a
                        // folder named word this is "word/media/image1.png". If that yields null,
                        // it falls back to the trimmed target as a path from the package root.
                        buffer = sharedSpreadsheetDocument.OfficeDocument.inputFileTable[sharedSpreadsheetDocument.OfficeDocument.mainDocumentFolderName + "/" + target];

                        if (buffer == null)
                        {
                            buffer = sharedSpreadsheetDocument.OfficeDocument.inputFileTable[target];
                        }

                        // The name is taken from the untrimmed target after the last '/'. When
                        // there is no slash, LastIndexOf returns -1 and Substring(0) keeps the
                        // whole target.
                        int last = relationship.Target.LastIndexOf("/");

                        fileName = relationship.Target.Substring(last + 1);
                    }
                }
            }

            if (linkValue != null)
            {
                if (reader.Relationship != null)
                {
                    // A link relationship only stores its target string; no bytes are loaded for
                    // linked images.
                    RelationshipItem relationship = reader.Relationship.Items[linkValue];

                    if (relationship != null)
                    {
                        linkTarget = relationship.Target;
                    }
                }
            }
            
            // Each pass tests the current node against every known effect name, so effects may
            // appear in any order. Each effect constructor reads its own element, then the end
            // test runs and Read advances one node.
            while (true)
            {
                if (reader.XmlReader.LocalName == "alphaBiLevel" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    alphaBiLevelEffect = new AlphaBiLevelEffect(reader);
                }
                else if (reader.XmlReader.LocalName == "alphaCeiling" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // The three flag elements only set a bool; the Read at the bottom of the loop
                    // moves past them.
                    alphaCeilingEffect = true;
                }

                else if (reader.XmlReader.LocalName == "alphaFloor" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    alphaFloorEffect = true;
                }
                else if (reader.XmlReader.LocalName == "alphaInv" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    alphaInverseEffect = new AlphaInverseEffect(reader);
                }
                else if (reader.XmlReader.LocalName == "alphaMod" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    alphaModulateEffect = new AlphaModulateEffect(reader);
                }
                else if (reader.XmlReader.LocalName == "alphaModFix" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    alphaModulateFixedEffect = new AlphaModulateFixedEffect(reader);
                }
                else if (reader.XmlReader.LocalName == "alphaRepl" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    alphaReplaceEffect = new AlphaReplaceEffect(reader);
                }
                else if (reader.XmlReader.LocalName == "biLevel" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    biLevelEffect = new BiLevelEffect(reader);
                }
                else if (reader.XmlReader.LocalName == "blur" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    blurEffect = new BlurEffect(reader);
                }
                else if (reader.XmlReader.LocalName == "clrChange" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChangeEffect = new ColorChangeEffect(reader);
                }
                else if (reader.XmlReader.LocalName == "clrRepl" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    solidColorReplacement = new SolidColorReplacement(reader);
                }
                else if (reader.XmlReader.LocalName == "duotone" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    duotoneEffect = new DuotoneEffect(reader);
                }
                else if (reader.XmlReader.LocalName == "fillOverlay" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    fillOverlayEffect = new FillOverlayEffect(reader);
                }
                else if (reader.XmlReader.LocalName == "grayscl" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    grayScaleEffect = true;
                }
                else if (reader.XmlReader.LocalName == "hsl" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    hslEffect = new HslEffect(reader);
                }
                else if (reader.XmlReader.LocalName == "lum" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    luminanceEffect = new LuminanceEffect(reader);
                }
                else if (reader.XmlReader.LocalName == "tint" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    tintEffect = new TintEffect(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // Unrecognised child elements match no branch and are skipped node by node by
                    // the Read below.
                    extensionList = new ExtensionList(reader);
                }

                // Stops on the blip end element, or on a self-closing blip start element, where
                // IsEmptyElement is true on the first pass. The reader is left on that node for
                // the caller.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Builds a new independent Blip. Effects are copied through their own Clone methods, and
        /// value and string fields are assigned directly.
        /// </summary>
        internal Blip Clone()
        {
            Blip copy = new Blip();

            if (extensionList != null)
            {
                copy.extensionList = extensionList.Clone();
            }

            if (alphaBiLevelEffect != null)
            {
                copy.alphaBiLevelEffect = alphaBiLevelEffect.Clone();
            }

            // Bools, the enum and the strings can be assigned directly; strings are immutable, so
            // sharing them between the copies is harmless.
            copy.alphaCeilingEffect = alphaCeilingEffect;
            copy.alphaFloorEffect = alphaFloorEffect;

            if (alphaInverseEffect != null)
            {
                copy.alphaInverseEffect = alphaInverseEffect.Clone();
            }

            if (alphaModulateEffect != null)
            {
                copy.alphaModulateEffect = alphaModulateEffect.Clone();
            }

            if (alphaModulateFixedEffect != null)
            {
                copy.alphaModulateFixedEffect = alphaModulateFixedEffect.Clone();
            }

            if (alphaReplaceEffect != null)
            {
                copy.alphaReplaceEffect = alphaReplaceEffect.Clone();
            }

            if (biLevelEffect != null)
            {
                copy.biLevelEffect = biLevelEffect.Clone();
            }

            if (blurEffect != null)
            {
                copy.blurEffect = blurEffect.Clone();
            }

            if (colorChangeEffect != null)
            {
                copy.colorChangeEffect = colorChangeEffect.Clone();
            }

            if (solidColorReplacement != null)
            {
                copy.solidColorReplacement = solidColorReplacement.Clone();
            }

            if (duotoneEffect != null)
            {
                copy.duotoneEffect = duotoneEffect.Clone();
            }

            if (fillOverlayEffect != null)
            {
                copy.fillOverlayEffect = fillOverlayEffect.Clone();
            }

            copy.grayScaleEffect = grayScaleEffect;

            if (hslEffect != null)
            {
                copy.hslEffect = hslEffect.Clone();
            }

            if (luminanceEffect != null)
            {
                copy.luminanceEffect = luminanceEffect.Clone();
            }

            if (tintEffect != null)
            {
                copy.tintEffect = tintEffect.Clone();
            }

            // The bytes are copied into a new array so that editing one blip's buffer does not
            // change the other's.
            if (buffer != null)
            {
                copy.buffer = new byte[buffer.Length];

                Array.Copy(buffer, 0, copy.buffer, 0, buffer.Length);
            }

            copy.compressionState = compressionState;
            copy.fileName = fileName;
            copy.linkTarget = linkTarget;

            return copy;
        }

        public override string ToString()
        {
            string embedId = null;
            if (buffer != null && buffer.Length > 0)
            {
                // For example, fileName "image1.png" gives target "media/image1.png", which is
                // then passed through Util.ReplaceFileNameEscapeCharacters.
                string target = "media/" + fileName;

                target = Util.ReplaceFileNameEscapeCharacters(target);

                SharedObjects sharedObjects = SharedObjects.GetInstance();

                RelationshipItem imageRelationship = new RelationshipItem("http://schemas.openxmlformats.org/officeDocument/2006/relationships/image", target);
                // The proposed id is "rId" followed by Util.MD5 of the target. The id actually
                // written comes from AddImage's return value, not from this property.
                imageRelationship.ID = "rId" + Util.MD5(target);
                
                embedId = sharedObjects.AddImage(imageRelationship, buffer);
            }

            string linkId = null;
            if(linkTarget != null && linkTarget.Length > 0)
            {
                SharedObjects sharedObjects = SharedObjects.GetInstance();

                // The link is registered in external mode with the raw target, and its own id is
                // written directly as r:link.
                RelationshipItem imageRelationship = new RelationshipItem("http://schemas.openxmlformats.org/officeDocument/2006/relationships/image", linkTarget, "External");
                imageRelationship.ID = "rId" + Util.MD5(linkTarget);

                linkId = imageRelationship.ID;
                sharedObjects.Hyperlinks.Add(imageRelationship);
            }

            string temp = "";

            // cstate is emitted only when compressionState differs from None, so a default blip
            // carries no compression attribute.
            if(compressionState != BlipCompressionType.None)
            {
                temp += " cstate=\"" + DrawingEnumUtil.ParseBlipCompressionType(compressionState) + "\"";
            }

            if (embedId != null)
            {
                temp += " r:embed=\"" + Util.EncodeEscapeCharacters(embedId) + "\"";
            }

            if (linkId != null)
            {
                temp += " r:link=\"" + Util.EncodeEscapeCharacters(linkId) + "\"";
            }

            // Children are appended in a fixed order regardless of the order they were parsed in.
            // duotone comes after tint, and extLst comes last.
            string xml = "<a:blip" + temp + ">";

            if (alphaBiLevelEffect != null)
            {
                xml += alphaBiLevelEffect.ToString();
            }

            if (alphaCeilingEffect)
            {
                xml += "<a:alphaCeiling/>";
            }

            if (alphaFloorEffect)
            {
                xml += "<a:alphaFloor/>";
            }

            if (alphaInverseEffect != null)
            {
                xml += alphaInverseEffect.ToString();
            }

            if (alphaModulateEffect != null)
            {
                xml += alphaModulateEffect.ToString();
            }

            if (alphaModulateFixedEffect != null)
            {
                xml += alphaModulateFixedEffect.ToString();
            }

            if (alphaReplaceEffect != null)
            {
                xml += alphaReplaceEffect.ToString();
            }

            if (biLevelEffect != null)
            {
                xml += biLevelEffect.ToString();
            }

            if (blurEffect != null)
            {
                xml += blurEffect.ToString();
            }

            if (colorChangeEffect != null)
            {
                xml += colorChangeEffect.ToString();
            }

            if (solidColorReplacement != null)
            {
                xml += solidColorReplacement.ToString();
            }

            if (fillOverlayEffect != null)
            {
                xml += fillOverlayEffect.ToString();
            }

            if (grayScaleEffect)
            {
                xml += "<a:grayscl/>";
            }

            if (hslEffect != null)
            {
                xml += hslEffect.ToString();
            }

            if (luminanceEffect != null)
            {
                xml += luminanceEffect.ToString();
            }

            if (tintEffect != null)
            {
                xml += tintEffect.ToString();
            }

            // duotone is written after tint, just before the extension list, unlike its place in
            // the field list and in Clone.
            if (duotoneEffect != null)
            {
                xml += duotoneEffect.ToString();
            }

            if (extensionList != null)
            {
                // The extension list is rendered under the element name a:extLst.
                xml += extensionList.ToXml("a:extLst");
            }

            xml += "</a:blip>";

            return xml;
        }

        /// <summary>
        /// Exact string comparison against the output of a blip with no attributes and no children.
        /// Any attribute, effect or extension makes this false.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<a:blip></a:blip>")
            {
                return true;
            }

            return false;
        }
        
        /// <summary>
        /// The properties below store and return the field references as-is, with no validation or
        /// copying.
        /// </summary>
        public AlphaBiLevelEffect AlphaBiLevelEffect
        {
            get { return alphaBiLevelEffect; }
            set { alphaBiLevelEffect = value; }
        }

        public bool AlphaCeilingEffect
        {
            get { return alphaCeilingEffect; }
            set { alphaCeilingEffect = value; }
        }

        public bool AlphaFloorEffect
        {
            get { return alphaFloorEffect; }
            set { alphaFloorEffect = value; }
        }

        public AlphaInverseEffect AlphaInverseEffect
        {
            get { return alphaInverseEffect; }
            set { alphaInverseEffect = value; }
        }

        public AlphaModulateEffect AlphaModulateEffect
        {
            get { return alphaModulateEffect; }
            set { alphaModulateEffect = value; }
        }

        public AlphaModulateFixedEffect AlphaModulateFixedEffect
        {
            get { return alphaModulateFixedEffect; }
            set { alphaModulateFixedEffect = value; }
        }

        public AlphaReplaceEffect AlphaReplaceEffect
        {
            get { return alphaReplaceEffect; }
            set { alphaReplaceEffect = value; }
        }

        public BiLevelEffect BiLevelEffect
        {
            get { return biLevelEffect; }
            set { biLevelEffect = value; }
        }

        public BlurEffect BlurEffect
        {
            get { return blurEffect; }
            set { blurEffect = value; }
        }

        public ColorChangeEffect ColorChangeEffect
        {
            get { return colorChangeEffect; }
            set { colorChangeEffect = value; }
        }

        public SolidColorReplacement SolidColorReplacement
        {
            get { return solidColorReplacement; }
            set { solidColorReplacement = value; }
        }

        public DuotoneEffect DuotoneEffect
        {
            get { return duotoneEffect; }
            set { duotoneEffect = value; }
        }

        public FillOverlayEffect FillOverlayEffect
        {
            get { return fillOverlayEffect; }
            set { fillOverlayEffect = value; }
        }

        public bool GrayScaleEffect
        {
            get { return grayScaleEffect; }
            set { grayScaleEffect = value; }
        }
        
        public LuminanceEffect LuminanceEffect
        {
            get { return luminanceEffect; }
            set { luminanceEffect = value; }
        }

        public TintEffect TintEffect
        {
            get { return tintEffect; }
            set { tintEffect = value; }
        }

        /// <summary>
        /// Setting None suppresses the cstate attribute on the next ToString call.
        /// </summary>
        public BlipCompressionType CompressionState
        {
            get { return compressionState; }
            set { compressionState = value; }
        }

        /// <summary>
        /// Changing this before ToString changes the media part name that the bytes are registered
        /// under.
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }        

        /// <summary>
        /// Returns and replaces the live array without copying it; setting null or an empty array
        /// makes Save and ToString skip the image bytes.
        /// </summary>
        public byte[] Buffer
        {
            get { return buffer; }
            set { buffer = value; }
        }  
        
        /// <summary>
        /// Setting a non-empty value makes ToString add an external relationship and an r:link
        /// attribute.
        /// </summary>
        public string LinkTarget
        {
            get { return linkTarget; }
            set { linkTarget = value; }
        }  
    }
}
