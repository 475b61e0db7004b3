/*
 * Holds the tracked-changes container of a text document: a list of changed regions plus a flag
 * for whether change tracking is on. Parse fills both from the reader, ToString writes them back,
 * and Clone copies them. GetContentElements flattens the regions and their descendants into one
 * list for tree walks, setting each region's parent to this container on the way.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
	/// <summary>Represents the tracked changes container element.</summary>
    public class TrackedChanges : IContentElement
    {	
		private IList<ChangedRegion> changedRegions = new List<ChangedRegion>();
		private bool trackChanges;
		/// <summary>
		/// Set from outside through IContentElement.SetParent and not copied by Clone, so a clone
		/// starts with no parent.
		/// </summary>
		private IContentElement parent;

		/// <summary>Initializes a new instance of the TrackedChanges class.</summary>
        public TrackedChanges()
		{
		}
		
		internal TrackedChanges(InternalXmlReader reader)
		{		
			Parse(reader);
		}
		
		private void Parse(InternalXmlReader reader)
        {
			string trackingValue = reader.Reader.GetAttribute("text:track-changes", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			
			// The flag stays false when the attribute is missing or empty; otherwise
			// Util.ParseBoolean decides its value.
			if(trackingValue != null && trackingValue.Length > 0)
			{
				trackChanges = Util.ParseBoolean(trackingValue);
			}
						
            // Starts on the tracked-changes element and reads a ChangedRegion from each
            // text:changed-region start element. It stops at the closing tag, or at once when the
            // element is self-closing.
            while(true)
			{
				if(reader.Reader.IsStartElement() && reader.Reader.LocalName == "changed-region" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					ChangedRegion changedRegion = new ChangedRegion(reader);
                    changedRegions.Add(changedRegion);	
				}

				if (reader.Reader.LocalName == "tracked-changes" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}

				reader.Reader.Read();
			}
        }

		/// <summary>
		/// Returns each region followed by all the elements that region reports, so two regions
		/// with one child each give [region1, child1, region2, child2]. A new list is built on
		/// every call, and the parent of each region is set to this container as a side effect.
		/// </summary>
		public IList<IContentElement> GetContentElements()
        {
			IList<IContentElement> list =  new List<IContentElement>();

			foreach(ChangedRegion changedRegion in changedRegions)
			{
				IContentElement content = changedRegion;
				content.SetParent(this);
				list.Add(content);
				foreach(IContentElement element in content.GetContentElements())
				{
					list.Add(element);
				}
			}

            return list;
        }

		public IContentElement GetParent()
        {
			return parent;
        }

		void IContentElement.SetParent(IContentElement parent)
        {
			this.parent = parent;
        }

		/// <summary>Creates a new object that is a copy of the current instance.</summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public TrackedChanges Clone()
		{                        
			TrackedChanges clone = new TrackedChanges();
			
			foreach(ChangedRegion changedRegion in changedRegions)
			{
				clone.changedRegions.Add(changedRegion.Clone());
			}
			
			clone.trackChanges = trackChanges;
                        
            return clone;
		}
		
		/// <summary>Returns a System.String that represents the current object.</summary>
		/// <returns>A System.String that represents the current object.</returns>
		public override string ToString()
        {
			string trackChangesString = "";
			
			// Only a true flag produces the attribute; false writes nothing.
			if(trackChanges)
			{
				trackChangesString += " " + "text:track-changes = \"true\"";
			}
			
			string xml = "<TrackedChanges" + trackChangesString + ">";
				
			for(int i = 0; i < changedRegions.Count; i++)
			{
				xml += changedRegions[i].ToString();
			}
			
			xml += "</TrackedChanges>";
			
			return xml;
		}
		
		/// <summary>List of changed region.</summary>
        public IList<ChangedRegion> ChangedRegions
        {
            get
            {
                return changedRegions;
            }
        }

		/// <summary>Specifies if tracking of changes is enabled.</summary>
        public bool TrackChanges
        {
            get
            {
                return trackChanges;
            }
            set
            {
                trackChanges = value;
            }
        }
	}
}
