/*
 * Reads, copies and writes Office markup-compatibility AlternateContent blocks, and keeps each
 * Choice and Fallback as raw inner XML rather than as an object model. Parsing walks the reader
 * through the AlternateContent element and hands each Choice and Fallback to its own constructor.
 * Each constructor captures the inner XML and collects the images it references through the
 * reader's relationships and the shared input file table. On output, ToString rebuilds the markup,
 * and EmbedImages registers each captured image with the shared writer objects, rewriting
 * relationship ids in the XML whenever the writer assigns a different one.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml;

namespace Independentsoft.Office.Word
{
	/// <summary>
	/// Specifies alternate content. That is, content that is conditionally dependent on a certain feature (e.g. WPG, VML).
	/// </summary>
    public class AlternateContent : IBlockElement, IContentElement, IRunContent
    {
        /// <summary>
        /// Holds one image referenced from captured inner XML, so it can be re-added to the output
        /// package when the XML is written again.
        /// </summary>
        internal class ImageData
        {
            /// <summary>
            /// The id as it appears in the source XML, so EmbedImages can find and replace it.
            /// </summary>
            public string RelationshipId;
            public string FileName;
            public byte[] Data;
        }

        /// <summary>
        /// Choice, Fallback and the closing AlternateContent element are only recognised in this
        /// namespace; elements with the same local name in other namespaces are stepped over.
        /// </summary>
        internal const string MarkupCompatibilityNamespace = "http://schemas.openxmlformats.org/markup-compatibility/2006";
        private IList<AlternateContentChoice> choices = new List<AlternateContentChoice>();
        public AlternateContent()
        {

        }
        internal AlternateContent(InternalXmlReader reader)
        {
            Parse(reader);
        }
        /// <summary>
        /// Expects the reader to be on the AlternateContent start element. An empty start element
        /// ends the loop on the first pass; otherwise the loop runs until the matching end element.
        /// </summary>
        void Parse(InternalXmlReader reader)
        {
            string elementName = "AlternateContent";

            while (true)
            {
                // The Choice and Fallback constructors consume their whole element and leave the
                // reader on the next node, so the loop continues without calling Read, which would
                // skip that node.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Choice" && reader.XmlReader.NamespaceURI == MarkupCompatibilityNamespace)
                {
                    AlternateContentChoice choice = new AlternateContentChoice(reader);
                    choices.Add(choice);
                    continue;
                }

                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Fallback" && reader.XmlReader.NamespaceURI == MarkupCompatibilityNamespace)
                {
                    // A later Fallback replaces an earlier one, so only the last one is kept.
                    fallback = new AlternateContentFallback(reader);
                    continue;
                }

                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == MarkupCompatibilityNamespace)
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                // Anything that is neither a child we capture nor the closing element, such as
                // whitespace or unknown elements, is passed over one node at a time.
                reader.XmlReader.Read();
            }
        }
        /// <summary>
        /// Returns content elements. It returns an empty content elements collection.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            // Always a new empty list, so callers adding to it do not change this object.
            return new List<IContentElement>();
        }
        /// <summary>
        /// Creates a new copy of the alternate content.
        /// </summary>
		public AlternateContent Clone()
		{
			// Choices and fallback are cloned through their own Clone methods, which copy the XML
			// strings and reuse the same captured image list.
			AlternateContent cloned = new AlternateContent();

			foreach (AlternateContentChoice choice in choices)
			{
				cloned.choices.Add(choice.Clone());
			}

            if (fallback != null)
            {
                cloned.fallback = fallback.Clone();
            }

            return cloned;
		}

        IBlockElement IBlockElement.Clone()
		{
			return Clone();
		}

		IRunContent IRunContent.Clone()
		{
			return Clone();
		}
        /// <summary>
        /// Returns a copy of this instance converted to a string.
        /// </summary>
        public override string ToString()
        {
            // Choices are written in list order and followed by the fallback, if one is set.
            string result = "<mc:AlternateContent>";

            for (int i = 0; i < choices.Count; i++)
            {
                result += choices[i].ToString();
            }
            
            if (fallback != null)
            {
                result += fallback.ToString();
            }

            result += "</mc:AlternateContent>";

            return result;
        }
        /// <summary>
        /// Gets a list of choices.
        /// </summary>
        public IList<AlternateContentChoice> Choices
        {
            get
            {
                return choices;
            }
        }

        private AlternateContentFallback fallback;
        /// <summary>
        /// Gets or sets content used when none of the choice requirements are met.
        /// </summary>
        public AlternateContentFallback Fallback
        {
            get
            {
                return fallback;
            }
            set
            {
                fallback = value;
            }
        }

        /// <summary>
        /// Returns an empty list when the XML is null or empty or the reader carries no
        /// relationships, so callers never receive null.
        /// </summary>
        internal static List<ImageData> ExtractImages(string xml, InternalXmlReader reader)
        {
            List<ImageData> images = new List<ImageData>();

            if (string.IsNullOrEmpty(xml))
            {
                return images;
            }

            if (reader.Relationship == null)
            {
                return images;
            }

            // The non-greedy group stops at the first closing quote, so the capture is only the id
            // value. This matches only when r:embed is the first attribute written after a:blip.
            MatchCollection matches = Regex.Matches(xml, "<a:blip r:embed=\"(.*?)\"");
            HashSet<string> seen = new HashSet<string>();

            foreach (Match match in matches)
            {
                string relationshipId = match.Groups[1].Value;

                // HashSet.Add returns false for an id already handled, so an image used several
                // times in one block is loaded and later re-added only once.
                if (seen.Add(relationshipId))
                {
                    RelationshipItem relationship = reader.Relationship.Items[relationshipId];

                    if (relationship == null)
                    {
                        continue;
                    }

                    // Relationships without a type or target, or whose type does not contain
                    // "image", cannot supply image bytes and are skipped.
                    if (relationship.Type == null)
                    {
                        continue;
                    }

                    if (!relationship.Type.Contains("image"))
                    {
                        continue;
                    }

                    if (relationship.Target == null)
                    {
                        continue;
                    }
                    
                    string target = relationship.Target;
                    // Strips leading and trailing dots and slashes from the relative target; for
                    // example "../media/image1.png" becomes "/media/image1.png" and then
                    // "media/image1.png".
                    string path = target.Trim('.').Trim('/');

                    SharedOfficeDocument package = SharedOfficeDocument.GetInstance();
                    // The part is looked up first under the main document folder and then at the
                    // package root; if neither lookup gives data, the image is dropped.
                    byte[] data = package.OfficeDocument.inputFileTable[package.OfficeDocument.mainDocumentFolderName + "/" + path];
                    
                    if (data == null)
                    {
                        data = package.OfficeDocument.inputFileTable[path];
                    }

                    if (data == null)
                    {
                        continue;
                    }
                    
                    var image = new ImageData();
                    image.RelationshipId = relationshipId;
                    
                    // Keeps only the text after the last slash, so "../media/image1.png" gives
                    // "image1.png"; with no slash, LastIndexOf gives -1 and the whole target is
                    // used.
                    int index = target.LastIndexOf("/");
                    image.FileName = target.Substring(index + 1);

                    image.Data = data;
                    
                    images.Add(image);
                }
            }

            return images;
        }
        /// <summary>
        /// Returns the XML unchanged when there is nothing to embed, and skips images with no
        /// bytes.
        /// </summary>
        internal static string EmbedImages(string xml, List<ImageData> images)
        {
            if (xml == null || images == null || images.Count == 0)
            {
                return xml;
            }

            string result = xml;
            SharedObjects writer = SharedObjects.GetInstance();
            
            foreach (var image in images)
            {
                if (image.Data != null && image.Data.Length > 0)
                {
                    string partName = Util.ReplaceFileNameEscapeCharacters("/media/" + image.FileName);
                    RelationshipItem relationship = new RelationshipItem("image", partName);
                    // This id is derived from the array's hash code, and AddImage may return a
                    // different one, which is the id actually used in the output.
                    relationship.ID = "rId" + image.Data.GetHashCode();
                    string newId = writer.AddImage(relationship, image.Data);
                    
                    if (newId != null)
                    {
                        if (newId != image.RelationshipId)
                        {
                            // Replaces every quoted occurrence of the old id in the block, not
                            // only inside a:blip, so any other attribute value equal to that id is
                            // rewritten too.
                            result = result.Replace("\"" + image.RelationshipId + "\"", "\"" + newId + "\"");
                        }
                    }
                }
            }

            return result;
        }
    }
    /// <summary>
    /// Specifies possible presentations for an AlternateContent element.
    /// </summary>
    public class AlternateContentChoice
    {
        private string requires;
        /// <summary>
        /// Gets or sets the feature that needs to be supported by this choice. 
        /// </summary>
        public string Requires
        {
            get
            {
                return requires;
            }
            set
            {
                requires = value;
            }
        }

        private string innerXml = "";
        /// <summary>
        /// Gets or sets the inner XML.
        /// </summary>
        public string InnerXml
        {
            get
            {
                return innerXml;
            }
            set
            {
                innerXml = value;
            }
        }

        /// <summary>
        /// Filled by Parse and used by ToString; a Choice built with the public constructor has an
        /// empty list and embeds nothing.
        /// </summary>
        private List<AlternateContent.ImageData> images = new List<AlternateContent.ImageData>();

        public AlternateContentChoice()
        {

        }

        internal AlternateContentChoice(InternalXmlReader reader)
        {
            Parse(reader);
        }

        void Parse(InternalXmlReader reader)
        {
            // The attribute is read before the element is consumed, because ReadInnerXml and Skip
            // move the reader past it. It is null when the attribute is absent.
            requires = reader.XmlReader.GetAttribute("Requires");

            if (reader.XmlReader.IsEmptyElement)
            {
                innerXml = "";
                // An empty element has no inner XML to read, so Skip is what moves the reader past
                // it.
                reader.XmlReader.Skip();
            }
            else
            {
                innerXml = reader.XmlReader.ReadInnerXml();
            }

            images = AlternateContent.ExtractImages(innerXml, reader);
        }
        /// <summary>
        /// Creates a new copy of the alternate content choice.
        /// </summary>
		public AlternateContentChoice Clone()
		{
			// The clone shares the same images list object as this choice rather than a copy of
			// it.
			return new AlternateContentChoice{requires = requires, innerXml = innerXml, images = images};
		}
        /// <summary>
        /// Returns a copy of this instance converted to a string.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            // A null Requires writes no attribute at all; a non-null value is escaped before it is
            // quoted.
            if (requires != null)
            {
                attributes += " Requires=\"" + Util.EncodeEscapeCharacters(requires) + "\"";
            }

            // Embedding runs on every ToString call and re-adds the images through the shared
            // writer each time.
            string content = AlternateContent.EmbedImages(innerXml, images);

            return "<mc:Choice" + attributes + ">" + content + "</mc:Choice>";
        }
    }
    /// <summary>
    /// Specifies the choice for an AlternateContent element when the others are not supported.
    /// </summary>
    public class AlternateContentFallback
    {
        private string innerXml = "";
        /// <summary>
        /// Gets or sets the inner XML.
        /// </summary>
        public string InnerXml
        {
            get
            {
                return innerXml;
            }
            set
            {
                innerXml = value;
            }
        }

        /// <summary>
        /// Filled by Parse in the same way as on a Choice; it is empty for a Fallback created with
        /// the public constructor.
        /// </summary>
        private List<AlternateContent.ImageData> images = new List<AlternateContent.ImageData>();

        public AlternateContentFallback()
        {

        }

        internal AlternateContentFallback(InternalXmlReader reader)
        {
            Parse(reader);
        }
        /// <summary>
        /// Works like the Choice parser, except that a Fallback has no Requires attribute to read.
        /// </summary>
        void Parse(InternalXmlReader reader)
        {
            if (reader.XmlReader.IsEmptyElement)
            {
                innerXml = "";
                reader.XmlReader.Skip();
            }
            else
            {
                innerXml = reader.XmlReader.ReadInnerXml();
            }

            images = AlternateContent.ExtractImages(innerXml, reader);
        }
        /// <summary>
        /// Creates a new copy of the alternate content fallback.
        /// </summary>
		public AlternateContentFallback Clone()
		{
            // As with a Choice, the clone reuses the same images list object.
            return new AlternateContentFallback { innerXml = innerXml, images = images };
		}
        /// <summary>
        /// Returns a copy of this instance converted to a string.
        /// </summary>
        public override string ToString()
        {
            string content = AlternateContent.EmbedImages(innerXml, images);

            return "<mc:Fallback>" + content + "</mc:Fallback>";
        }
    }
}
