/*
 * Wraps the p:cNvGrpSpPr element, which holds at most one a:grpSpLocks object from the shared
 * drawing namespace. A null lock object means the group has no locks. In that case Clone leaves
 * the copy null and ToString writes an empty <p:cNvGrpSpPr></p:cNvGrpSpPr>.
 */
namespace Independentsoft.Office.Presentation.Drawing
{
	internal class GroupShapeLocking
	{
        Independentsoft.Office.Drawing.GroupShapeLocking groupShapeLocking;

        public GroupShapeLocking()
        {           
        }
        
        internal GroupShapeLocking(InternalXmlReader parameters)
        {
            ParseElement(parameters);
		}		

        /// <summary>
        /// Like the other part parsers, this loop reads until its own end tag or an empty start
        /// tag, matching children by name and namespace only.
        /// </summary>
        private void ParseElement(InternalXmlReader parameters)
        {
            while (true)
            {
                if (parameters.XmlReader.LocalName == "grpSpLocks" && parameters.XmlReader.NamespaceURI == Namespace.A && parameters.XmlReader.IsStartElement())
                {
                    groupShapeLocking = new Independentsoft.Office.Drawing.GroupShapeLocking(parameters.XmlReader);
                }
                else if (parameters.XmlReader.LocalName == "extLst" && parameters.XmlReader.NamespaceURI == Namespace.A && parameters.XmlReader.IsStartElement())
                {
                    // ReadInnerXml consumes and discards the whole extension list, moving the
                    // reader past it so its children are never matched.
                    parameters.XmlReader.ReadInnerXml();
                }

                if (parameters.XmlReader.LocalName == "cNvGrpSpPr" && parameters.XmlReader.NamespaceURI == Namespace.P && (parameters.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || parameters.XmlReader.IsEmptyElement))
                {
                    break;
                }

                parameters.XmlReader.Read();
            }
        }

        internal GroupShapeLocking Clone()
        {
            GroupShapeLocking clone = new GroupShapeLocking();

            if (groupShapeLocking != null)
            {
				clone.groupShapeLocking = groupShapeLocking.Clone();
            }

            return clone;
        }

        public override string ToString()
        {
            string retVal = "<p:cNvGrpSpPr>";

            if(groupShapeLocking != null)
            {
				retVal = retVal + groupShapeLocking.ToString();
			}
            
            retVal = retVal + "</p:cNvGrpSpPr>";
            
            return retVal;
        }
        
        internal static bool IsNull(string source)
        {
            return source == "nvPr";
        }

		/// <summary>
		/// Setting null removes the locks from later output and from clones.
		/// </summary>
		internal Independentsoft.Office.Drawing.GroupShapeLocking Locking
        {
            get
            {
				return groupShapeLocking;
            }
            set
            {
				groupShapeLocking = value;
            }
        }
	}
}
