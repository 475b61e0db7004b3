/*
 * Holds an image's raw bytes and file name together with a set of optional image effects, and
 * moves them between files, streams, XML and a package being written. Bytes come from a file, a
 * stream, a byte array, or from parsing an element. Parsing resolves the `embed` relationship
 * through the reader's package and then fetches the bytes from the archive held by the
 * `OdfFileReader` singleton. `ToString` works the other way: it registers the bytes as a new part
 * with the `OdfFileWriter` singleton and writes the returned relationship ID together with each
 * effect that is set. Because of this, parsing depends on the reader singleton already holding an
 * archive, and every `ToString` call with data adds another part to the writer. `Clone`
 * deep-copies the effects and the bytes.
 */
using System;
using System.IO;
using Independentsoft.Office.Odf;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Drawing
{
    internal class Blip
    {
        /// <summary>
        /// Raw image bytes. Null means there is no image, and `Save` and `ToString` write nothing
        /// for null or empty data.
        /// </summary>
        private byte[] data;
        /// <summary>
        /// Holds a bare name without directories: `Load` takes `FileInfo.Name` and `Parse` takes
        /// the text after the last '/'. `ToString` appends it to a fixed prefix to form the new
        /// part path.
        /// </summary>
        private string fileName;
        private AlphaBiLevelEffect alphaBiLevelEffect;
        /// <summary>
        /// Effects that carry no settings of their own are kept only as flags. `Parse` sets the
        /// flag when it sees the start element, and `ToString` then emits a fixed element for it.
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
        private SolidColorReplacement colorReplacement;
        private DuotoneEffect duotoneEffect;
        private FillOverlayEffect fillOverlayEffect;
        private bool grayscaleEffect;
        private HslEffect hslEffect;
        private LuminanceEffect luminanceEffect;
        private TintEffect tintEffect;
        /// <summary>
        /// `None` means `ToString` emits no compression attribute.
        /// </summary>
        private BlipCompressionType compressionType = BlipCompressionType.None;
        /// <summary>
        /// Verbatim inner XML of the child element matched in the last `Parse` branch. It stays
        /// null when that element is absent or self-closing.
        /// </summary>
        private string eGBlipFilledEmpty;
        /// <summary>
        /// Set when that same child element was seen, even if it was empty. `ToString` consults it
        /// only while `eGBlipFilledEmpty` is null.
        /// </summary>
        private bool alphaBiLevelEffectEmpty;

        /// <summary>
        /// Leaves no data, no effects and compression `None`. `Clone` starts from this constructor
        /// and fills every field.
        /// </summary>
        internal Blip()
        {
        }

        /// <summary>
        /// Expects the reader to be positioned on the blip start element, because the attributes
        /// are read before any node is consumed.
        /// </summary>
        internal Blip(XmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads the whole file into `data`, and the file name becomes the last path segment.
        /// </summary>
        internal Blip(string filePath)
        {
            Load(filePath);
        }

        internal Blip(string fileName, Stream stream)
        {
            SetData(fileName, stream);
        }

        /// <summary>
        /// Keeps the caller's array itself rather than a copy.
        /// </summary>
        internal Blip(string fileName, byte[] data)
        {
            SetData(fileName, data);
        }

        internal void Load(string filePath)
        {
            // `FileInfo` is used only for `Name`. The `using` block closes the stream even if
            // reading throws.
            FileInfo file = new FileInfo(filePath);

            using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                SetData(file.Name, stream);
            }
        }

        internal void SetData(string fileName, Stream stream)
        {
            // The buffer is sized from stream.Length and Position, so the stream must support both.
            // Bytes are read from its current position.
            data = new byte[stream.Length - stream.Position];
            this.fileName = fileName;
            // `Read` may return fewer bytes than requested, so the loop repeats until the buffer
            // is full or `Read` returns 0 at the end of the stream. For example, a length of 10 at
            // position 4 gives a 6-byte buffer.
            int offset = 0;
            int count;
            while (offset < data.Length && (count = stream.Read(data, offset, data.Length - offset)) > 0)
            {
                offset += count;
            }

            // If the stream ends early, say with 4 of 6 bytes read, the array is trimmed to 4, so
            // `data` never ends in unread zero bytes.
            if (offset < data.Length)
            {
                Array.Resize(ref data, offset);
            }
        }

        /// <summary>
        /// Stores the reference only, so later changes to the caller's array show up in this blip.
        /// </summary>
        internal void SetData(string fileName, byte[] data)
        {
            this.fileName = fileName;
            this.data = data;
        }

        internal void Save(string path)
        {
            Save(path, false);
        }

        /// <summary>
        /// When `data` is null or empty, nothing is opened, so an existing file is neither created
        /// nor truncated. `append` false uses `Create`, which truncates; true uses `Append`, which
        /// writes at the end of the file.
        /// </summary>
        internal void Save(string path, bool append)
        {
            if (data != null && data.Length > 0)
            {
                FileMode mode = FileMode.Append;

                if (!append)
                {
                    mode = FileMode.Create;
                }

                using (FileStream stream = new FileStream(path, mode, FileAccess.Write))
                {
                    stream.Write(data, 0, data.Length);
                }
            }
        }

        /// <summary>
        /// The caller owns the stream. It is neither flushed nor closed here, and the bytes go at
        /// its current position.
        /// </summary>
        internal void Save(Stream stream)
        {
            if (data != null && data.Length > 0)
            {
                stream.Write(data, 0, data.Length);
            }
        }

        /// <summary>
        /// Each call wraps the same array in a new `MemoryStream` without copying it, so writes
        /// through that stream change `data`. An empty array gives an empty stream, and null data
        /// gives null.
        /// </summary>
        internal Stream GetStream()
        {
            if (data != null)
            {
                return new MemoryStream(data);
            }

            return null;
        }

        private void Parse(XmlReader reader)
        {
            // Used by the loop below to recognise the blip's own end tag or its self-closing form.
            string localName = "blip";
            string embed = reader.Reader.GetAttribute("embed", StringTable.Get(24139));
            string compression = reader.Reader.GetAttribute(StringTable.Get(139887));

            // A missing or empty attribute leaves `compressionType` at `None`.
            if (compression != null && compression.Length > 0)
            {
                compressionType = BlipCompressionTypeEnum.Parse(compression);
            }

            // Without a package, or without a part for this relationship ID, `data` and `fileName`
            // stay unset and only the effects are parsed.
            if (embed != null)
            {
                if (reader.Package != null)
                {
                    PackagePart part = reader.Package.Parts[embed];
                    if (part != null)
                    {
                        // Strips leading and trailing dots, then slashes. For example,
                        // "../media/image1.png" becomes "/media/image1.png" and then
                        // "media/image1.png".
                        string path = part.Path;
                        path = path.Trim(new char[] { '.' });
                        path = path.Trim(new char[] { '/' });

                        OdfFileReader fileReader = OdfFileReader.GetInstance();
                        // Looks the entry up under the archive root first, then falls back to the
                        // bare trimmed path.
                        data = fileReader.Archive.Entries[fileReader.Archive.RootPath + "/" + path];

                        if (data == null)
                        {
                            data = fileReader.Archive.Entries[path];
                        }

                        // Uses the untrimmed `part.Path`. "media/image1.png" gives "image1.png",
                        // and a path with no '/' gives index -1, so `Substring(0)` keeps the whole
                        // path.
                        int index = part.Path.LastIndexOf("/");
                        fileName = part.Path.Substring(index + 1);
                    }
                }
            }

            // Walks node by node until the blip's end element in this namespace, matching each
            // child start element by local name and namespace.
            while (!(reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement && reader.Reader.LocalName == localName && reader.Reader.NamespaceURI == StringTable.Get(83999)))
            {
                if (reader.Reader.LocalName == "alphaBiLevel" && reader.Reader.NamespaceURI == StringTable.Get(83999) && reader.Reader.IsStartElement())
                {
                    // The effect constructors read from the same reader, so the scan continues
                    // from wherever they leave it, followed by the `Read` at the bottom of the
                    // loop.
                    alphaBiLevelEffect = new AlphaBiLevelEffect(reader);
                }
                else if (reader.Reader.LocalName == "alphaCeiling" && reader.Reader.NamespaceURI == StringTable.Get(83999) && reader.Reader.IsStartElement())
                {
                    // Only the presence of this element is recorded, and any attributes or content
                    // are ignored.
                    alphaCeilingEffect = true;
                }
                else if (reader.Reader.LocalName == "alphaFloor" && reader.Reader.NamespaceURI == StringTable.Get(83999) && reader.Reader.IsStartElement())
                {
                    alphaFloorEffect = true;
                }
                else if (reader.Reader.LocalName == "alphaInv" && reader.Reader.NamespaceURI == StringTable.Get(83999) && reader.Reader.IsStartElement())
                {
                    alphaInverseEffect = new AlphaInverseEffect(reader);
                }
                else if (reader.Reader.LocalName == "alphaMod" && reader.Reader.NamespaceURI == StringTable.Get(83999) && reader.Reader.IsStartElement())
                {
                    alphaModulateEffect = new AlphaModulateEffect(reader);
                }
                else if (reader.Reader.LocalName == "alphaModFix" && reader.Reader.NamespaceURI == StringTable.Get(83999) && reader.Reader.IsStartElement())
                {
                    alphaModulateFixedEffect = new AlphaModulateFixedEffect(reader);
                }
                else if (reader.Reader.LocalName == "alphaRepl" && reader.Reader.NamespaceURI == StringTable.Get(83999) && reader.Reader.IsStartElement())
                {
                    alphaReplaceEffect = new AlphaReplaceEffect(reader);
                }
                else if (reader.Reader.LocalName == "biLevel" && reader.Reader.NamespaceURI == StringTable.Get(83999) && reader.Reader.IsStartElement())
                {
                    biLevelEffect = new BiLevelEffect(reader);
                }
                else if (reader.Reader.LocalName == "blur" && reader.Reader.NamespaceURI == StringTable.Get(83999) && reader.Reader.IsStartElement())
                {
                    blurEffect = new BlurEffect(reader);
                }
                else if (reader.Reader.LocalName == "clrChange" && reader.Reader.NamespaceURI == StringTable.Get(83999) && reader.Reader.IsStartElement())
                {
                    colorChangeEffect = new ColorChangeEffect(reader);
                }
                else if (reader.Reader.LocalName == "clrRepl" && reader.Reader.NamespaceURI == StringTable.Get(83999) && reader.Reader.IsStartElement())
                {
                    colorReplacement = new SolidColorReplacement(reader);
                }
                else if (reader.Reader.LocalName == "duotone" && reader.Reader.NamespaceURI == StringTable.Get(83999) && reader.Reader.IsStartElement())
                {
                    duotoneEffect = new DuotoneEffect(reader);
                }
                else if (reader.Reader.LocalName == "fillOverlay" && reader.Reader.NamespaceURI == StringTable.Get(83999) && reader.Reader.IsStartElement())
                {
                    fillOverlayEffect = new FillOverlayEffect(reader);
                }
                else if (reader.Reader.LocalName == "grayscl" && reader.Reader.NamespaceURI == StringTable.Get(83999) && reader.Reader.IsStartElement())
                {
                    grayscaleEffect = true;
                }
                else if (reader.Reader.LocalName == "hsl" && reader.Reader.NamespaceURI == StringTable.Get(83999) && reader.Reader.IsStartElement())
                {
                    hslEffect = new HslEffect(reader);
                }
                else if (reader.Reader.LocalName == "lum" && reader.Reader.NamespaceURI == StringTable.Get(83999) && reader.Reader.IsStartElement())
                {
                    luminanceEffect = new LuminanceEffect(reader);
                }
                else if (reader.Reader.LocalName == "tint" && reader.Reader.NamespaceURI == StringTable.Get(83999) && reader.Reader.IsStartElement())
                {
                    tintEffect = new TintEffect(reader);
                }
                else if (reader.Reader.LocalName == StringTable.Get(84042) && reader.Reader.NamespaceURI == StringTable.Get(83999) && reader.Reader.IsStartElement())
                {
                    // This branch ends with `continue` so the `Read` at the bottom is skipped,
                    // since `Skip` and `ReadInnerXml` already move past the whole element. A
                    // self-closing element leaves `eGBlipFilledEmpty` null, so `ToString` writes
                    // the fixed form instead.
                    alphaBiLevelEffectEmpty = true;

                    if (reader.Reader.IsEmptyElement)
                    {
                        reader.Reader.Skip();
                        continue;
                    }

                    eGBlipFilledEmpty = reader.Reader.ReadInnerXml();
                    continue;
                }

                // A self-closing blip never produces an end element, so this break is what ends
                // the loop in that case. It also stops the loop on the end element itself.
                if (reader.Reader.LocalName == localName && reader.Reader.NamespaceURI == StringTable.Get(83999) && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }

                // Any other node, such as unknown elements, whitespace or children's end tags, is
                // stepped over one node at a time.
                reader.Reader.Read();
            }
        }

        /// <summary>
        /// Copies every field, calling `Clone` on each effect object and copying the byte array.
        /// Editing the copy's effects or bytes therefore leaves this instance unchanged.
        /// </summary>
        internal Blip Clone()
        {
            Blip blip = new Blip();

            blip.eGBlipFilledEmpty = eGBlipFilledEmpty;
            blip.alphaBiLevelEffectEmpty = alphaBiLevelEffectEmpty;

            if (this.alphaBiLevelEffect != null)
            {
                blip.alphaBiLevelEffect = alphaBiLevelEffect.Clone();
            }

            blip.alphaCeilingEffect = alphaCeilingEffect;
            blip.alphaFloorEffect = alphaFloorEffect;
            if (this.alphaInverseEffect != null)
            {
                blip.alphaInverseEffect = alphaInverseEffect.Clone();
            }

            if (this.alphaModulateEffect != null)
            {
                blip.alphaModulateEffect = alphaModulateEffect.Clone();
            }

            if (this.alphaModulateFixedEffect != null)
            {
                blip.alphaModulateFixedEffect = alphaModulateFixedEffect.Clone();
            }

            if (this.alphaReplaceEffect != null)
            {
                blip.alphaReplaceEffect = alphaReplaceEffect.Clone();
            }

            if (this.biLevelEffect != null)
            {
                blip.biLevelEffect = biLevelEffect.Clone();
            }

            if (this.blurEffect != null)
            {
                blip.blurEffect = blurEffect.Clone();
            }

            if (this.colorChangeEffect != null)
            {
                blip.colorChangeEffect = colorChangeEffect.Clone();
            }

            if (this.colorReplacement != null)
            {
                blip.colorReplacement = colorReplacement.Clone();
            }

            if (this.duotoneEffect != null)
            {
                blip.duotoneEffect = duotoneEffect.Clone();
            }

            if (this.fillOverlayEffect != null)
            {
                blip.fillOverlayEffect = fillOverlayEffect.Clone();
            }

            blip.grayscaleEffect = grayscaleEffect;

            if (this.hslEffect != null)
            {
                blip.hslEffect = hslEffect.Clone();
            }

            if (this.luminanceEffect != null)
            {
                blip.luminanceEffect = luminanceEffect.Clone();
            }

            if (this.tintEffect != null)
            {
                blip.tintEffect = tintEffect.Clone();
            }

            // Gives the copy its own array, while null data stays null.
            if (data != null)
            {
                blip.data = new byte[data.Length];
                Array.Copy(data, 0, blip.data, 0, data.Length);
            }

            blip.compressionType = compressionType;
            blip.fileName = fileName;

            return blip;
        }

        /// <summary>
        /// Builds the element text. With non-empty data it also registers a part with the writer
        /// singleton, so calling it twice registers the bytes twice.
        /// </summary>
        public override string ToString()
        {
            string relationshipID = null;

            if (data != null && data.Length > 0)
            {
                string path = StringTable.Get(54297) + fileName;
                // The path is the fixed prefix plus `fileName`, passed through
                // `Util.GetUniquePath` before the part is created.
                path = Util.GetUniquePath(path);

                OdfFileWriter fileWriter = OdfFileWriter.GetInstance();
                PackagePart part = new PackagePart(StringTable.Get(54290), path);
                // Arrays do not override `GetHashCode`, so the ID follows the array instance, not
                // its contents. Two arrays with equal bytes usually get different IDs.
                part.ID = StringTable.Get(24891) + data.GetHashCode().ToString();

                // Only non-empty data yields a relationship ID, so without data the embed
                // attribute is left out.
                relationshipID = fileWriter.AddPart(part, data);
            }

            string attributes = "";

            if (compressionType != BlipCompressionType.None)
            {
                attributes += StringTable.Get(139837) + BlipCompressionTypeEnum.GetString(compressionType) + StringTable.Get(24950);
            }

            if (relationshipID != null)
            {
                // The ID is XML-encoded because it is placed inside an attribute value.
                attributes += StringTable.Get(139787) + Util.EncodeXml(relationshipID) + StringTable.Get(24950);
            }

            // Child effects are appended below in this fixed order, whatever order they had when
            // parsed.
            string xml = StringTable.Get(139776) + attributes + StringTable.Get(32431);

            if (alphaBiLevelEffect != null)
            {
                xml += alphaBiLevelEffect.ToString();
            }

            if (alphaCeilingEffect)
            {
                xml += StringTable.Get(139800);
            }

            if (alphaFloorEffect)
            {
                xml += StringTable.Get(140270);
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

            if (colorReplacement != null)
            {
                xml += colorReplacement.ToString();
            }

            if (fillOverlayEffect != null)
            {
                xml += fillOverlayEffect.ToString();
            }

            if (grayscaleEffect)
            {
                xml += StringTable.Get(140286);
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

            if (duotoneEffect != null)
            {
                xml += duotoneEffect.ToString();
            }

            // These two branches exclude each other. Stored inner XML is wrapped and written when
            // present; otherwise a fixed element is written only if the flag is set, as happens
            // after parsing a self-closing form.
            if (eGBlipFilledEmpty == null && alphaBiLevelEffectEmpty)
            {
                xml += StringTable.Get(140233);
            }

            if (eGBlipFilledEmpty != null)
            {
                xml += StringTable.Get(142376) + eGBlipFilledEmpty + StringTable.Get(142373);
            }

            // Closes the element opened above.
            xml += StringTable.Get(140229);

            return xml;
        }

        /// <summary>
        /// Exact, case-sensitive comparison of a local name against a single table entry.
        /// </summary>
        internal static bool IsElement(string name)
        {
            return name == StringTable.Get(140243);
        }

        /// <summary>
        /// Maps to the flag for the last child element in `Parse`, not to whether image data is
        /// present. Setting it true makes `ToString` emit the fixed element while no inner XML is
        /// stored.
        /// </summary>
        internal bool Empty
        {
            get { return alphaBiLevelEffectEmpty; }
            set { alphaBiLevelEffectEmpty = value; }
        }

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

        public SolidColorReplacement ColorReplacement
        {
            get { return colorReplacement; }
            set { colorReplacement = value; }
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

        public bool GrayscaleEffect
        {
            get { return grayscaleEffect; }
            set { grayscaleEffect = value; }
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
        /// `None` suppresses the compression attribute in `ToString`.
        /// </summary>
        public BlipCompressionType CompressionType
        {
            get { return compressionType; }
            set { compressionType = value; }
        }

        /// <summary>
        /// `ToString` builds the new part path from this value, so changing it changes where the
        /// bytes are written.
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        /// <summary>
        /// Returns and stores the array reference directly, unlike `Clone`, which copies it.
        /// </summary>
        public byte[] Data
        {
            get { return data; }
            set { data = value; }
        }
    }
}
