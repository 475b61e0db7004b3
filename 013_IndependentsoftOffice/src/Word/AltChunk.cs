/*
 * Models a block that embeds a separate part's raw bytes, along with its file name and content
 * type. The internal constructor resolves the element's relationship id against the reader's
 * relationship table. It then loads the part bytes from the shared document's input file table,
 * derives a content type, and reads the child properties up to the end tag. ToString registers the
 * bytes with the shared object store to get a new relationship id and emits the element, or
 * returns an empty string when there is no content.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Word
{
	public class AltChunk : IBlockElement,IContentElement
	{
        private byte[] content;
        private string fileName;
        private string contentType;
        private AltChunkProperties properties;
        
		public AltChunk()
		{
		}

        internal AltChunk(InternalXmlReader xmlReader)
        {
            Parse(xmlReader);
        }

        private void Parse(InternalXmlReader xmlReader)
        {
            // partId starts as the raw relationship id and is replaced by a package path only once
            // the relationship resolves.
            string relationshipIdValue = xmlReader.XmlReader.GetAttribute("id", Namespace.R);
            string partId = relationshipIdValue;

            if (relationshipIdValue != null && xmlReader.Relationship != null)
            {
                if (xmlReader.Relationship.Items[relationshipIdValue] != null)
                {
                    RelationshipItem relationship = xmlReader.Relationship.Items[relationshipIdValue];

                    if (relationship != null)
                    {
                        string uriString = relationship.Target;
                        // Trim removes characters only at the ends, so "../chunk.htm" becomes
                        // "/chunk.htm" after this line and "chunk.htm" after the next.
                        uriString = uriString.Trim(new char[]{'.'});
                        uriString = uriString.Trim(new char[]{'/'});

                        Uri uri = new Uri(uriString, UriKind.Relative);

                        // The part path is first tried under the main document folder, for example
                        // "<folder>/chunk.htm".
                        partId = SharedOfficeDocument.GetInstance().OfficeDocument.mainDocumentFolderName + "/" + uri.OriginalString;
                        content = SharedOfficeDocument.GetInstance().OfficeDocument.inputFileTable[partId];

                        if (content == null)
                        {
                            // If nothing is found there, the trimmed target is tried again as a
                            // path from the package root.
                            partId = uriString;
                            content = SharedOfficeDocument.GetInstance().OfficeDocument.inputFileTable[partId];
                        }

                        // A target with no '/' gives -1 here, so Substring(0) keeps the whole
                        // target as the file name.
                        int index = relationship.Target.LastIndexOf('/');

                        fileName = relationship.Target.Substring(index + 1);

                        if (SharedOfficeDocument.GetInstance().OfficeDocument.contentTypeTable != null)
                        {
                            // Override keys begin with '/'. partId is whichever path was tried
                            // last, which is the bare path if the fallback ran.
                            if (SharedOfficeDocument.GetInstance().OfficeDocument.contentTypeTable.OverrideContentTypes.ContainsKey("/" + partId))
                            {
                                contentType = SharedOfficeDocument.GetInstance().OfficeDocument.contentTypeTable.OverrideContentTypes["/" + partId];
                            }
                            else
                            {
                                // When there is no override, the lowercased extension selects the
                                // default type, so "Chunk.HTM" looks up "htm". A name without a
                                // dot leaves contentType null.
                                int index2 = fileName.LastIndexOf('.');

                                if (index2 > -1)
                                {
                                    string extension = fileName.Substring(index2 + 1).ToLower();

                                    if (SharedOfficeDocument.GetInstance().OfficeDocument.contentTypeTable.DefaultContentTypes.ContainsKey(extension))
                                    {
                                        contentType = SharedOfficeDocument.GetInstance().OfficeDocument.contentTypeTable.DefaultContentTypes[extension];
                                    }
                                }
                            }
                        }
                    }
                }
            }

            while (true)
            {
                if (xmlReader.XmlReader.IsStartElement())
                {
                    if (xmlReader.XmlReader.LocalName == "altChunkPr" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        properties = new AltChunkProperties(xmlReader);
                        // continue skips the Read below, so the node the properties parser leaves
                        // the reader on is checked next.
                        continue;
                    }
                }

                // The loop stops on the closing altChunk tag, or on a self-closing start tag,
                // which never produces an end element.
                if (xmlReader.XmlReader.LocalName == "altChunk" && xmlReader.XmlReader.NamespaceURI == Namespace.W && (xmlReader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                xmlReader.XmlReader.Read();
            }
        }

        public AltChunk Clone()
        {
            // The copy shares the same byte array reference, while properties are cloned
            // separately.
            AltChunk copy = new AltChunk();            
            
            if (content != null)
            {
                copy.content = content;
            }

            if (fileName != null)
            {
                copy.fileName = fileName;
            }

            copy.contentType = contentType;

            if (properties != null)
            {
                copy.properties = properties.Clone();
            }

            return copy;
        }

        IBlockElement IBlockElement.Clone()
        {
            return Clone();
        }

        public IList<IContentElement> GetContentElements()
        {
            // An alternative chunk exposes no nested content elements, so a new empty list is
            // returned on every call.
            return new List<IContentElement>();
        }

        public override string ToString()
        {
            string value = "";

            if (content != null)
            {
                string partName = "";

                if (fileName == null)
                {                      
                    // Without a file name, a name is built from the array's hash code, for example
                    // "altChunk12345.html". The relationship id below uses the same hash with an
                    // "htmlfile" prefix.
                    partName =  "altChunk" + content.GetHashCode().ToString() + ".html";
                }
                else
                {
                    partName = fileName;
                }

                string target = partName;

                RelationshipItem relationship = new RelationshipItem("file", target);
                relationship.ID = "htmlfile" + content.GetHashCode().ToString();                                                            

                // The shared store gives back the relationship id to write. A null result means
                // nothing was registered, and an empty string is emitted.
                string newRelationshipId = SharedObjects.GetInstance().AddAltChunk(relationship, content, contentType);

                if (newRelationshipId == null)
                {
                    return value;
                }

                value += " r:id=\"" + newRelationshipId + "\"";

                // Properties are written as child content only when they serialize to something;
                // otherwise the element is self-closing.
                string propertiesValue = ((properties != null) ? properties.ToString() : "");

                if (propertiesValue.Length > 0)
                {
                    return "<w:altChunk" + value + ">" + propertiesValue + "</w:altChunk>";
                }
                else
                {
                    return "<w:altChunk" + value + " />";
                }
            }

            // With no content, nothing is written for this element.
            return value;
        }

        public AltChunkProperties Properties
        {
            get
            {
                return properties;
            }
            set
            {
                properties = value;
            }
        }

        public byte[] Content
        {
            get
            {
                return content;
            }
            set
            {
                content = value;
            }
        }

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

        public string ContentType
        {
            get
            {
                return contentType;
            }
            set
            {
                contentType = value;
            }
        }
	}
}
