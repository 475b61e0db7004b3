using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Word
{
    /// <summary>       
    /// Represents a custom tab setting for a paragraph.
    /// </summary>
    public class Tab : IRunContent, IContentElement
    {
        /// <summary>
        /// int.MinValue marks an unset position, because negative tab positions are valid; ToString
        /// leaves the position out only for this sentinel.
        /// </summary>
        private int position         = int.MinValue;
        private TabType type         = TabType.None;
        private TabLeaderCharacter leader  = TabLeaderCharacter.None;

        /// <summary>
        /// Initializes a new instance of the Tab class. 
        /// </summary>
        public Tab()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Tab class with the specified position.
        /// </summary>
        /// <param name="position">The position of the tab stop, in twentieths of a point from the left margin.</param>
        public Tab(int position)
        {
            this.position = position;
        }

        /// <summary>
        /// Initializes a new instance of the Tab class with the specified position and type.
        /// </summary>
        /// <param name="position">The position of the tab stop, in twentieths of a point from the left margin.</param>
        /// <param name="type">The way text is positioned relative to the tab.</param>
        public Tab(int position, TabType type)
        {
            this.position = position;
            this.type = type;
        }

        /// <summary>
        /// Initializes a new instance of the Tab class with the specifies position, type and leader.
        /// </summary>
        /// <param name="position">The position of the tab stop, in twentieths of a point from the left margin.</param>
        /// <param name="type">The way text is positioned relative to the tab.</param>
        /// <param name="leader">Any leader characters that are used to fill up the tab space.</param>
        public Tab(int position, TabType type, TabLeaderCharacter leader)
        {
            this.position = position;
            this.type = type;
            this.leader = leader;
        }

        internal Tab(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "tab";

            string typeValue = reader.XmlReader.GetAttribute("type", Namespace.W);

            if (typeValue != null && typeValue.Length > 0)
            {
                type = global::WordEnumConverter.ParseTabType(typeValue);
            }

            // Position is parsed by OfficeConvert.ToInt32; a missing or empty pos attribute keeps
            // the int.MinValue sentinel.
            string val = reader.XmlReader.GetAttribute("pos", Namespace.W);

            if (val != null && val.Length > 0)
            {
                position = Util.ParseInt(val);
            }

            string leaderValue = reader.XmlReader.GetAttribute("leader", Namespace.W);

            if (leaderValue != null && leaderValue.Length > 0)
            {
                leader = global::WordEnumConverter.ParseTabLeaderCharacter(leaderValue);
            }

            // Moves the reader to the end tag of this tab element, and breaks on a self-closing
            // element, which has no end tag.
            while (reader.XmlReader.LocalName != elementName || reader.XmlReader.NamespaceURI != Namespace.W || reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsEmptyElement)
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// A tab holds no child content, so this returns a new empty list on every call.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }
       
        /// <summary>
        /// Returns a deep copy of the Tab object.
        /// </summary>
        /// <returns></returns>
        public Tab Clone()
		{
			// Only enum and integer fields are copied, so the copy shares nothing with the
			// original.
			return new Tab(){ leader = this.leader, position = this.position, type = this.type};
		}

        IRunContent IRunContent.Clone()
        {
            return Clone();
        }

        /// <summary>        
        /// Convert to string representation for debugging.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
			string element = "";
			
			if (type != TabType.None)
			{
				element = element + "<type value=\"" + global::WordEnumConverter.FormatTabType(type) + "\"/>";
			}
			
			// Any set position is printed, including zero and negative values; only the
			// int.MinValue sentinel is left out.
			if (position > int.MinValue)
			{
				element = element + "<position value=\"" + position.ToString() + "\"/>";
			}
			
			if (leader != TabLeaderCharacter.None)
			{
				element = element + "<leader value=\"" + global::WordEnumConverter.FormatTabLeaderCharacter(leader) + "\"/>";
			}

			return "<tab>" + element + "</tab>";
        }

        /// <summary>
        /// Gets or sets The position of the tab stop, in twentieths of a point from the left margin.
        /// </summary>
        public int Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
            }
        }

        /// <summary>
        /// Gets or sets The way text is positioned relative to the tab.
        /// </summary>
        public TabType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        /// <summary>
        /// Gets or sets the any leader characters that are used to fill up the tab space.
        /// </summary>
        public TabLeaderCharacter Leader
        {
            get
            {
                return leader;
            }
            set
            {
                leader = value;
            }
        }
    }
}
