/*
 * Models text:changed-region, which groups one or more recorded edits (insertions, deletions and
 * format changes) under a text:id. Parse builds the child objects from the shared reader and keeps
 * them in one ordered list. The Add overloads append to that same list. ToString serializes the
 * region by wrapping each child's own output in the region tags. GetContentElements flattens the
 * children and their descendants and makes this region their parent. Clone deep-copies each child
 * through its Clone method.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
	public class ChangedRegion : IContentElement
	{
		private string id;
		private IList<IChangedRegionContent> changes = new List<IChangedRegionContent>();
		private IContentElement parent;

		public ChangedRegion()
		{

		}

		internal ChangedRegion(XmlInteractor reader)
		{
			Parse(reader);
		}

        /// <summary>
        /// All Add overloads, typed and interface, append to the same list, so serialized order
        /// follows call order and no duplicate check is made.
        /// </summary>
        public void Add(Deletion deletion)                  
        {                                      
            changes.Add(deletion);               
        }

        public void Add(Insertion insertion)      
        {                                       
            changes.Add(insertion);
        }

        public void Add(FormatChange formatChange)                 
        {                                          
            changes.Add(formatChange);               
        }

        public void Add(IChangedRegionContent change)
        {
            changes.Add(change);
        }

        /// <summary>
        /// The id comes from the text:id attribute on the start tag. Each recognised child element
        /// is handed to its type's constructor together with the shared reader before the end
        /// checks run.
        /// </summary>
        private void Parse(XmlInteractor reader)
        {
            id = reader.Reader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            while (true)
            {
                if(reader.Reader.IsStartElement() && reader.Reader.LocalName == "insertion" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    Insertion insertion = new Insertion(reader);
                    changes.Add(insertion);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "deletion" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    Deletion deletion = new Deletion(reader);
                    changes.Add(deletion);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "format-change" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    FormatChange formatChange = new FormatChange(reader);
                    changes.Add(formatChange);
                }

                if (reader.Reader.LocalName == "changed-region" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement)
                {
                    break;
                }
                else if (reader.Reader.IsEmptyElement)
                {
                    break;
                }

                reader.Reader.Read();
            }
        }

        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> contentList = new List<IContentElement>();

            // Each change is listed before its own descendants, and its parent is set to this
            // region as it is visited.
            foreach (IContentElement content in changes)
            {
                content.SetParent(this);
                contentList.Add(content);

                foreach (IContentElement contentElement in content.GetContentElements())
                {
                    contentList.Add(contentElement);
                }
            }

            return contentList;
        }

        public IContentElement GetParent()
        {
            return parent;
        }

        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Children are copied through their own Clone methods rather than shared. The new region
        /// has no parent.
        /// </summary>
        public ChangedRegion Clone()
        {
            ChangedRegion changedRegion = new ChangedRegion();

            foreach (IChangedRegionContent change in changes)
            {
                changedRegion.changes.Add(change.Clone());
            }

            changedRegion.id = id;

            return changedRegion;
        }

        /// <summary>
        /// The output is the opening tag with an optional escaped text:id, then each change's
        /// ToString in list order, then the closing tag. With no changes it gives an empty
        /// "&lt;text:changed-region&gt;&lt;/text:changed-region&gt;" pair.
        /// </summary>
        public override string ToString()
        {
            string value = "";            

            if (id != null)
            {
                value += " text:id=\"" + Util.GetQuotedXmlAttribute(id) + "\"";
            }            

            value = "<text:changed-region" + value + ">";

            for (int i = 0; i < changes.Count; i++)
            {
                value += changes[i].ToString();
            }

            value += "</text:changed-region>";

            return value;
        }

        /// <summary>
        /// Exposes the live list, so changes made through it show up in ToString, Clone and
        /// GetContentElements.
        /// </summary>
        public IList<IChangedRegionContent> Content
        {
            get
            {
                return changes;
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
	}
}
