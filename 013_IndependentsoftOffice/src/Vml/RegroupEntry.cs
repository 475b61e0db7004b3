using System.Xml;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Specifies a regrouping entry with the new group ID and the old group ID.
    /// </summary>
    public class RegroupEntry
    {
        private int newGroupID = 0;
        private int oldGroupID = 0;

        /// <summary>
        /// Gets or sets new group ID.
        /// </summary>
        public int NewGroupID
        {
            get { return newGroupID; }
            set { newGroupID = value; }
        }

        /// <summary>
        /// Gets or sets old group ID.
        /// </summary>
        public int OldGroupID
        {
            get { return oldGroupID; }
            set { oldGroupID = value; }
        }

        /// <summary>
        /// Initializes a new instance of the RegroupEntry class.
        /// </summary>
        public RegroupEntry()
        {
        }

        /// <summary>
        /// The reader must be positioned on the entry element, since attributes are read before the
        /// loop moves it. The loop then advances until the end of an element named "entry"
        /// in the Office namespace, or the same element when it is empty, or until the input ends.
        /// </summary>
        internal RegroupEntry(XmlReader reader)
        {
            const string LOCAL_NAME = "entry";

            string id = reader.GetAttribute("newgroupid");
            string elementValue = reader.GetAttribute("oldgroupid");

            if (id != null && id.Length > 0)
            {
                // int.Parse throws on a non-numeric value; a missing or empty attribute leaves the
                // ID at 0.
                newGroupID = int.Parse(id);
            }

            if (elementValue != null && elementValue.Length > 0)
            {
                oldGroupID = int.Parse(elementValue);
            }  

            do
            {
                if (reader.LocalName == LOCAL_NAME && reader.NamespaceURI == "urn:schemas-microsoft-com:office:office" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
            while (!reader.EOF);
        }

        /// <summary>
        /// Returns a copy of an element.
        /// </summary>
        public RegroupEntry Clone()
        {
            RegroupEntry copy = new RegroupEntry();
            copy.newGroupID = newGroupID;
            copy.oldGroupID = oldGroupID;

            return copy;
        }

        public override string ToString() 
        {
            string attributes = "";

            // Only negative IDs drop the attribute, so the default of 0 is still written out.
            if (NewGroupID > -1)
            {
                attributes = attributes + " newgroupid=\"" + newGroupID.ToString() + "\"";
            }

            if (OldGroupID > -1)
            {
                attributes = attributes + " oldgroupid=\"" + oldGroupID.ToString() + "\"";
            }

            return "<o:entry" + attributes + " />";
        }
    }
}
