/*
 * Models a VML imagedata element: image bytes plus its display attributes, with the attributes
 * kept as the raw attribute strings. Bytes come in through Load from a file path, a stream or an
 * array. When the internal parser constructor is used, they come instead from package parts that
 * the element's relationship attributes point to, and up to three separate payloads can be held.
 * Save and GetStream only expose the main payload. ToString writes a self-closing v:imagedata tag,
 * registers each non-empty payload with the shared SourceManager and writes the id it returns into
 * the tag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Independentsoft.Office.Vml
{
    public class Image : IVmlElement, IContentElement, IShapeElement, IGroupElement, IPicture
    {
        /// <summary>
        /// Parse fills this from the office-namespace old attribute, and ToString writes it back
        /// under the name alt.
        /// </summary>
        private string alternativeImageReference;
        private bool bilevel;
        /// <summary>
        /// Brightness, chroma key, the four crops and the other look attributes are kept as the
        /// exact attribute text and never converted to numbers or colors, so they round-trip
        /// unchanged.
        /// </summary>
        private string brightness;
        private string chromaKey;
        private string bottomCrop;
        private string leftCrop;
        private string rightCrop;
        private string topCrop;
        private bool detectMouseClick;
        private string embossedColor;
        private string intensity;
        private string gammaCorrection;
        private bool grayscale;
        private string hyperlinkTargetRelationshipID;
        private string id;
        private string movieReference;
        private string embeddedObjectID;
        private string blackRecoloringColor;
        private string source;
        private string title;
        /// <summary>
        /// Main payload, filled by Load, by the Buffer setter or by Parse from the r:id
        /// relationship target; Save, GetStream and the r:id attribute in ToString all read it.
        /// </summary>
        private byte[] buffer;
        private string fileName;
        /// <summary>
        /// Filled only by Parse from the o:relid target and by Clone; no public property exposes
        /// it.
        /// </summary>
        private byte[] linkedBuffer;
        private string linkedFileName;
        /// <summary>
        /// Filled only by Parse from the relationship-namespace pict target and by Clone; ToString
        /// emits it as o:pict.
        /// </summary>
        private byte[] pictureBuffer;
        private string pictureFileName;

        public Image()
        {
        }

        /// <summary>
        /// Expects the reader positioned on the imagedata start element, because Parse reads
        /// attributes from the current node before moving on.
        /// </summary>
        internal Image(XmlPullParser parser)
        {
            Parse(parser);
        }

        /// <summary>
        /// Reads the whole file into the main buffer; only the file's name without its directory is
        /// kept as FileName.
        /// </summary>
        public Image(string filePath)
        {
            this.Load(filePath);
        }

        public Image(string fileName, Stream stream)
        {
            this.Load(fileName, stream);
        }

        public Image(string fileName, byte[] buffer)
        {
            this.Load(fileName, buffer);
        }

        /// <summary>
        /// A missing file makes the FileStream constructor throw before anything is stored.
        /// </summary>
        public void Load(string filePath)
        {
            FileInfo info = new FileInfo(filePath);

            using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                this.Load(info.Name, stream);
            }
        }
        /// <summary>
        /// The buffer is sized from stream.Length, so the stream must support Length, which a
        /// seekable stream does.
        /// </summary>
        public void Load(string fileName, Stream stream)
        {
            this.fileName = fileName;
            buffer = new byte[stream.Length];
            int offset = 0, read;
            // Read may return fewer bytes than asked, so the loop keeps reading until the buffer
            // is full or Read returns 0. Any bytes left unfilled by an early end stay zero.
            while (offset < buffer.Length && (read = stream.Read(buffer, offset, buffer.Length - offset)) > 0)
            {
                offset += read;
            }
        }
        /// <summary>
        /// Stores the caller's array itself, not a copy, so later changes to that array show up in
        /// Save, GetStream and ToString.
        /// </summary>
        public void Load(string fileName, byte[] buffer)
        {
            this.fileName = fileName;
            this.buffer = buffer;
        }
        public void Save(string filePath)
        {
            Save(filePath, false);
        }

        /// <summary>
        /// Nothing is written, and no file is created, when the buffer is null or empty.
        /// </summary>
        public void Save(string filePath, bool overwrite)
        {
            if (buffer != null && buffer.Length > 0)
            {
                // CreateNew throws an IOException if the file already exists, while Create, chosen
                // when overwrite is true, truncates an existing file.
                FileMode mode = FileMode.CreateNew;

                if (overwrite)
                {
                    mode = FileMode.Create;
                }

                using (FileStream fileStream = new FileStream(filePath, mode, FileAccess.Write))
                {
                    fileStream.Write(buffer, 0, buffer.Length);
                }
            }
        }

        /// <summary>
        /// Writes at the stream's current position and leaves the stream open; an empty or null
        /// buffer writes nothing.
        /// </summary>
        public void Save(Stream stream)
        {
            if (buffer != null && buffer.Length > 0)
            {
                stream.Write(buffer, 0, buffer.Length);
            }
        }

        /// <summary>
        /// MemoryStream(byte[]) wraps the same array without copying and cannot grow. A null buffer
        /// gives null, while an empty buffer gives an empty stream.
        /// </summary>
        public Stream GetStream()
        {
            if (buffer != null)
            {
                return new MemoryStream(buffer);
            }

            return null;
        }


        /// <summary>
        /// Attributes are read before the reader moves, because GetAttribute applies to the node
        /// the reader currently sits on.
        /// </summary>
        private void Parse(XmlPullParser parser)
        {
            string elementName = "imagedata";
            // The current element's namespace is remembered here so the closing search below
            // matches imagedata only in that same namespace.
            string elementNamespace = parser.Reader.NamespaceURI;
            string officeNamespace = StringTable.Get(32152);
            string relationshipNamespace = StringTable.Get(24139);

            alternativeImageReference = parser.Reader.GetAttribute("old", officeNamespace);
            brightness = parser.Reader.GetAttribute("bright");
            chromaKey = parser.Reader.GetAttribute("chromakey");
            bottomCrop = parser.Reader.GetAttribute("cropbottom");
            leftCrop = parser.Reader.GetAttribute("cropleft");
            rightCrop = parser.Reader.GetAttribute("cropright");
            topCrop = parser.Reader.GetAttribute("croptop");
            embossedColor = parser.Reader.GetAttribute("embosscolor");
            intensity = parser.Reader.GetAttribute("contrast");
            gammaCorrection = parser.Reader.GetAttribute("gamma");
            hyperlinkTargetRelationshipID = parser.Reader.GetAttribute("href", officeNamespace);
            id = parser.Reader.GetAttribute("id");
            movieReference = parser.Reader.GetAttribute("movie", officeNamespace);
            embeddedObjectID = parser.Reader.GetAttribute("oleid", officeNamespace);
            blackRecoloringColor = parser.Reader.GetAttribute("recolorandsigncolor");
            source = parser.Reader.GetAttribute("src");
            title = parser.Reader.GetAttribute("title", officeNamespace);
            string relationshipId = parser.Reader.GetAttribute("id", relationshipNamespace);
            string oleRelationId = parser.Reader.GetAttribute("relid", officeNamespace);
            string relationshipId2 = parser.Reader.GetAttribute("pict", relationshipNamespace);
            string bilevelValue = parser.Reader.GetAttribute("bilevel");
            string detectMouseClickValue = parser.Reader.GetAttribute("detectmouseclick", officeNamespace);
            string grayscaleValue = parser.Reader.GetAttribute("grayscale");

            // Each boolean is only set when its attribute is present and non-empty; otherwise the
            // field keeps its default of false.
            if (bilevelValue != null && bilevelValue.Length > 0)
            {
                bilevel = ValueParser.ParseBoolean(bilevelValue);
            }

            if (detectMouseClickValue != null && detectMouseClickValue.Length > 0)
            {
                detectMouseClick = ValueParser.ParseBoolean(detectMouseClickValue);
            }

            if (grayscaleValue != null && grayscaleValue.Length > 0)
            {
                grayscale = ValueParser.ParseBoolean(grayscaleValue);
            }

            // context.Package is dereferenced only once a relationship resolves, so a current
            // context with a package is needed whenever a referenced id is found.
            ParseContext context = ParseContext.GetCurrent();

            // The r:id and o:relid branches exclude each other: when both ids are present, only
            // r:id is resolved and linkedBuffer stays unset.
            if (relationshipId != null && parser.Part != null)
            {
                Relationship relationship = parser.Part.Relationships[relationshipId];

                if (relationship != null)
                {
                    string part = relationship.Target;
                    // Trimming dots and then slashes strips a leading relative prefix from both
                    // ends. For example, "../media/image1.png" becomes "/media/image1.png" and
                    // then "media/image1.png", which is then looked up under BaseFolder.
                    part = part.Trim(new char[] { '.' });
                    part = part.Trim(new char[] { '/' });
                    buffer = context.Package.Files[context.Package.BaseFolder + "/" + part];
                    // Only this branch retries the lookup with the bare trimmed path, for a target
                    // that already sits at the package root.
                    if (buffer == null)
                    {
                        buffer = context.Package.Files[part];
                    }

                    // The name is taken from the untrimmed target after its last slash:
                    // "../media/image1.png" gives "image1.png". A target without a slash gets -1
                    // here, and Substring(0) keeps the whole target.
                    int index = relationship.Target.LastIndexOf("/");
                    fileName = relationship.Target.Substring(index + 1);
                }
            }
            else if (oleRelationId != null && parser.Part != null)
            {
                Relationship relationship = parser.Part.Relationships[oleRelationId];

                if (relationship != null)
                {
                    string part = relationship.Target;
                    part = part.Trim(new char[] { '.' });
                    part = part.Trim(new char[] { '/' });
                    // Unlike the r:id branch, there is no retry without BaseFolder, so a target
                    // outside BaseFolder leaves linkedBuffer with whatever the lookup returned.
                    linkedBuffer = context.Package.Files[context.Package.BaseFolder + "/" + part];
                    int index = relationship.Target.LastIndexOf("/");
                    linkedFileName = relationship.Target.Substring(index + 1);
                }
            }

            // This runs after the r:id branch and fills the picture payload from the pict target.
            if (relationshipId2 != null && parser.Part != null)
            {
                Relationship relationship = parser.Part.Relationships[relationshipId2];

                if (relationship != null)
                {
                    string part = relationship.Target;
                    part = part.Trim(new char[] { '.' });
                    part = part.Trim(new char[] { '/' });
                    pictureBuffer = context.Package.Files[context.Package.BaseFolder + "/" + part];
                    int index = relationship.Target.LastIndexOf("/");
                    pictureFileName = relationship.Target.Substring(index + 1);
                }
            }

            // This advances the reader until it sits on a closing or self-closing element whose
            // local name is elementName in the namespace of the element being parsed. The parser is
            // left positioned on that element, or at the end of input.
            while (true)
            {
                // A self-closing imagedata counts as its own end through IsEmptyElement, so the
                // loop stops at once without reading past the element.
                if (parser.Reader.LocalName == elementName && parser.Reader.NamespaceURI == elementNamespace && (parser.Reader.NodeType == XmlNodeType.EndElement || parser.Reader.IsEmptyElement))
                {
                    break;
                }

                if (!parser.Reader.Read())
                {
                    break;
                }
            }
        }

        /// <summary>
        /// An imagedata element has no child content, so each call returns a new empty list that
        /// callers can change without affecting this image.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Copies every field. The three byte arrays are copied into new arrays so the clone's
        /// payloads are independent, while strings are shared because they cannot change.
        /// </summary>
        public Image Clone()
        {
            Image image = new Image();

            image.AlternativeImageReference = alternativeImageReference;
            image.Bilevel = bilevel;
            image.Brightness = brightness;
            image.ChromaKey = chromaKey;
            image.BottomCrop = bottomCrop;
            image.LeftCrop = leftCrop;
            image.RightCrop = rightCrop;
            image.TopCrop = topCrop;
            image.DetectMouseClick = detectMouseClick;
            image.EmbossedColor = embossedColor;
            image.Intensity = intensity;
            image.GammaCorrection = gammaCorrection;
            image.Grayscale = grayscale;
            image.HyperlinkTargetRelationshipID = hyperlinkTargetRelationshipID;
            image.ID = id;
            image.MovieReference = movieReference;
            image.EmbeddedObjectID = embeddedObjectID;

            // A null array stays null in the clone, and an empty array becomes a new empty array.
            if (buffer != null)
            {
                image.buffer = new byte[buffer.Length];
                Array.Copy(buffer, 0, image.buffer, 0, buffer.Length);
            }

            if (linkedBuffer != null)
            {
                image.linkedBuffer = new byte[linkedBuffer.Length];
                Array.Copy(linkedBuffer, 0, image.linkedBuffer, 0, linkedBuffer.Length);
            }

            if (pictureBuffer != null)
            {
                image.pictureBuffer = new byte[pictureBuffer.Length];
                Array.Copy(pictureBuffer, 0, image.pictureBuffer, 0, pictureBuffer.Length);
            }

            image.fileName = fileName;
            image.pictureFileName = pictureFileName;
            image.blackRecoloringColor = blackRecoloringColor;
            image.source = source;
            image.title = title;
            image.linkedFileName = linkedFileName;

            return image;
        }

        /// <summary>
        /// The explicit interface Clone methods all return the same deep copy, typed as each
        /// interface requires.
        /// </summary>
        IGroupElement IGroupElement.Clone()
        {
            return Clone();
        }

        IVmlElement IVmlElement.Clone()
        {
            return Clone();
        }

        IShapeElement IShapeElement.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// ToString writes out attributes and also registers payloads, so each call passes every
        /// non-empty buffer to SourceManager.Add again.
        /// </summary>
        public override string ToString()
        {
            string sourceString = null;

            // An empty main buffer is skipped like a null one, so no r:id is written for it.
            if (buffer != null && buffer.Length > 0)
            {
                // A null fileName concatenates as empty, giving just "media/" before CleanFileName
                // is applied.
                string updatedTitle = "media/" + fileName;
                updatedTitle = Utils.CleanFileName(updatedTitle);
                SourceManager manager = SourceManager.GetInstance();
                Relationship relationship = new Relationship("image/", updatedTitle);
                // Arrays use the default reference-based GetHashCode, so the id depends on which
                // array instance is held, not on its contents. The same instance gives the same id
                // on each call, while a clone's copied array gets a different one.
                relationship.Id = "rId" + buffer.GetHashCode().ToString();
                // The attribute value is whatever Add returns, not necessarily the id set on the
                // line above.
                sourceString = manager.Add(relationship, buffer);
            }

            string sourceStringAlt = null;
            if (linkedBuffer != null)
            {
                if (linkedBuffer.Length > 0)
                {
                    string updatedTitle = "media/" + linkedFileName;
                    updatedTitle = Utils.CleanFileName(updatedTitle);
                    SourceManager manager = SourceManager.GetInstance();
                    Relationship relationship = new Relationship("image/", updatedTitle);
                    relationship.Id = "rId" + linkedBuffer.GetHashCode().ToString();
                    sourceStringAlt = manager.Add(relationship, linkedBuffer);
                }
            }

            string sourceStringBlip = null;
            if (pictureBuffer != null)
            {
                if (pictureBuffer.Length > 0)
                {
                    string updatedTitle = "media/" + pictureFileName;
                    updatedTitle = Utils.CleanFileName(updatedTitle);
                    SourceManager manager = SourceManager.GetInstance();
                    Relationship relationship = new Relationship("image/", updatedTitle);
                    relationship.Id = "rId" + pictureBuffer.GetHashCode().ToString();
                    sourceStringBlip = manager.Add(relationship, pictureBuffer);
                }
            }

            string str = "";

            if (alternativeImageReference != null)
            {
                str += " alt=\"" + Utils.ParseXmlString(alternativeImageReference) + "\"";
            }

            // Booleans are only written when true, as "t"; a false value leaves the attribute out,
            // the same as if it were absent.
            if (bilevel)
            {
                str += " bilevel=\"t\"";
            }

            if (brightness != null)
            {
                str += " bright=\"" + Utils.ParseXmlString(brightness) + "\"";
            }

            if (chromaKey != null)
            {
                str += " chromakey=\"" + Utils.ParseXmlString(chromaKey) + "\"";
            }

            if (bottomCrop != null)
            {
                str += " cropbottom=\"" + Utils.ParseXmlString(bottomCrop) + "\"";
            }

            if (leftCrop != null)
            {
                str += " cropleft=\"" + Utils.ParseXmlString(leftCrop) + "\"";
            }

            if (rightCrop != null)
            {
                str += " cropright=\"" + Utils.ParseXmlString(rightCrop) + "\"";
            }

            if (topCrop != null)
            {
                str += " croptop=\"" + Utils.ParseXmlString(topCrop) + "\"";
            }

            if (detectMouseClick)
            {
                str += " detectmouseclick=\"t\"";
            }

            if (embossedColor != null)
            {
                str += " embosscolor=\"" + Utils.ParseXmlString(embossedColor) + "\"";
            }

            if (intensity != null)
            {
                str += " contrast=\"" + Utils.ParseXmlString(intensity) + "\"";
            }

            if (gammaCorrection != null)
            {
                str += " gamma=\"" + Utils.ParseXmlString(gammaCorrection) + "\"";
            }

            if (grayscale)
            {
                str += " grayscale=\"t\"";
            }

            if (hyperlinkTargetRelationshipID != null)
            {
                str += " href=\"" + Utils.ParseXmlString(hyperlinkTargetRelationshipID) + "\"";
            }

            if (id != null)
            {
                str += " id=\"" + Utils.ParseXmlString(id) + "\"";
            }

            // The main buffer is always written back as r:id.
            if (sourceString != null)
            {
                str += " r:id=\"" + Utils.ParseXmlString(sourceString) + "\"";
            }

            if (movieReference != null)
            {
                str += " movie=\"" + Utils.ParseXmlString(movieReference) + "\"";
            }

            if (embeddedObjectID != null)
            {
                str += " oleid=\"" + Utils.ParseXmlString(embeddedObjectID) + "\"";
            }

            // Attributes are written in a fixed order, with the payload references placed between
            // the plain attributes rather than grouped.
            if (sourceStringBlip != null)
            {
                str += " o:pict=\"" + Utils.ParseXmlString(sourceStringBlip) + "\"";
            }

            if (blackRecoloringColor != null)
            {
                str += " recolorandsigncolor=\"" + Utils.ParseXmlString(blackRecoloringColor) + "\"";
            }

            if (sourceStringAlt != null)
            {
                str += " o:relid=\"" + Utils.ParseXmlString(sourceStringAlt) + "\"";
            }

            if (source != null)
            {
                str += " src=\"" + Utils.ParseXmlString(source) + "\"";
            }

            if (title != null)
            {
                str += " title=\"" + Utils.ParseXmlString(title) + "\"";
            }

            // The tag is always self-closing with the v prefix, because the element carries no
            // child content.
            return "<v:imagedata" + str + " />";
        }
        /// <summary>
        /// The public properties store and return the fields directly with no validation, so any
        /// string, including null, is accepted and later written by ToString as given.
        /// </summary>
        public string AlternativeImageReference
        {
            get
            {
                return alternativeImageReference;
            }
            set
            {
                alternativeImageReference = value;
            }
        }
        public bool Bilevel
        {
            get
            {
                return bilevel;
            }
            set
            {
                bilevel = value;
            }
        }
        public string Brightness
        {
            get
            {
                return brightness;
            }
            set
            {
                brightness = value;
            }
        }
        public string ChromaKey
        {
            get
            {
                return chromaKey;
            }
            set
            {
                chromaKey = value;
            }
        }
        public string BottomCrop
        {
            get
            {
                return bottomCrop;
            }
            set
            {
                bottomCrop = value;
            }
        }
        public string LeftCrop
        {
            get
            {
                return leftCrop;
            }
            set
            {
                leftCrop = value;
            }
        }
        public string RightCrop
        {
            get
            {
                return rightCrop;
            }
            set
            {
                rightCrop = value;
            }
        }
        public string TopCrop
        {
            get
            {
                return topCrop;
            }
            set
            {
                topCrop = value;
            }
        }
        public bool DetectMouseClick
        {
            get
            {
                return detectMouseClick;
            }
            set
            {
                detectMouseClick = value;
            }
        }
        public string EmbossedColor
        {
            get
            {
                return embossedColor;
            }
            set
            {
                embossedColor = value;
            }
        }
        public string Intensity
        {
            get
            {
                return intensity;
            }
            set
            {
                intensity = value;
            }
        }
        public string GammaCorrection
        {
            get
            {
                return gammaCorrection;
            }
            set
            {
                gammaCorrection = value;
            }
        }
        public bool Grayscale
        {
            get
            {
                return grayscale;
            }
            set
            {
                grayscale = value;
            }
        }
        public string HyperlinkTargetRelationshipID
        {
            get
            {
                return hyperlinkTargetRelationshipID;
            }
            set
            {
                hyperlinkTargetRelationshipID = value;
            }
        }
        public string ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }
        public string MovieReference
        {
            get
            {
                return movieReference;
            }
            set
            {
                movieReference = value;
            }
        }
        public string EmbeddedObjectID
        {
            get
            {
                return embeddedObjectID;
            }
            set
            {
                embeddedObjectID = value;
            }
        }
        public string BlackRecoloringColor
        {
            get
            {
                return blackRecoloringColor;
            }
            set
            {
                blackRecoloringColor = value;
            }
        }
        public string Source
        {
            get
            {
                return source;
            }
            set
            {
                source = value;
            }
        }
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }
        /// <summary>
        /// FileName becomes the media part name in ToString, after the "media/" prefix and
        /// CleanFileName.
        /// </summary>
        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                fileName = value;
            }
        }
        /// <summary>
        /// The setter stores the given array without copying it; setting it to null or an empty
        /// array suppresses r:id output, Save and the Save(Stream) write.
        /// </summary>
        public byte[] Buffer
        {
            get
            {
                return buffer;
            }
            set
            {
                buffer = value;
            }
        }
    }
}
