using System;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Reference point for paged views of a folder on the server.
    /// </summary>
    public class SeekToConditionPageItemView : PageView
    {
        private Restriction restriction;
        private IndexBasePoint basePoint;

        /// <summary>
        /// Creates a new SeekToConditionPageItemView object.
        /// </summary>
        public SeekToConditionPageItemView()
        {
        }

        /// <summary>
        /// Creates a new SeekToConditionPageItemView object.
        /// <para>description="Identifies which point in the query results to start the view at. If this attribute does not exist and the BasePoint attribute exists, the query results will start from the BasePoint attribute. "</para>
        /// </summary>
        /// <param name="restriction"></param>
        public SeekToConditionPageItemView(Restriction restriction)
        {
            this.restriction = restriction;
        }

        /// <summary>
        /// Creates a new SeekToConditionPageItemView object.
        /// <para>description="Identifies which point in the query results to start the view at. If this attribute does not exist and the BasePoint attribute exists, the query results will start from the BasePoint attribute. "</para>
        /// <para>description="Identifies which part of the matching items in the requested items to be the starting point of this page view. "</para>
        /// </summary>
        /// <param name="restriction"></param>
        /// <param name="basePoint"></param>
        public SeekToConditionPageItemView(Restriction restriction, IndexBasePoint basePoint)
        {
            this.restriction = restriction;
            this.basePoint = basePoint;
        }

        internal override string ToXml(string localName)
        {
            // BasePoint is always written, even when no value was set, as the name of the enum's
            // default member; Enum.GetName returns null for an undefined value, which adds nothing
            // between the quotes.
            string attributes = " BasePoint=\"" + Enum.GetName(typeof(IndexBasePoint), basePoint) + "\"";

            // Zero or a negative value leaves the attribute out, which leaves the page size up to
            // the server.
            if (maxEntriesReturned > 0)
            {
                attributes = attributes + " MaxEntriesReturned=\"" + maxEntriesReturned + "\"";
            }

            // The t: prefix assumes the enclosing request already declares the types namespace
            // under that prefix.
            string xml = "<t:" + localName + attributes + ">";

            // With no restriction the element holds only its attributes and no Condition child.
            if (restriction != null)
            {
                // The restriction's ToString output goes in unescaped, so it has to be well-formed
                // XML in the t: namespace already.
                xml = xml + "<t:Condition>" + restriction.ToString() + "</t:Condition>";
            }

            xml = xml + "</t:" + localName + ">";

            return xml;
        }

        /// <summary>
        /// Gets or sets identifies which point in the query results to start the view at. If this attribute does not exist and the BasePoint attribute exists, the query results will start from the BasePoint attribute. If this attribute does not exist and the BasePoint attribute does not exist, the query results will start from the beginning.
        /// </summary>
        public Restriction Restriction
        {
            get { return restriction; }
            set { restriction = value; }
        }

        /// <summary>
        /// Gets or sets identifies which part of the matching items in the requested items to be the starting point of this page view. If this attribute does not exist, the query results will start from the beginning.
        /// </summary>
        public IndexBasePoint BasePoint
        {
            get { return basePoint; }
            set { basePoint = value; }
        }
    }
}
