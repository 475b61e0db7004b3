using System;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Specifies a path to identify an unnamed extended property in an Extended MAPI named properties collection.
    /// </summary>
    public class IndexedPropertyPath : PropertyPath   
    {
        /// <summary>
        /// Street is the default URI used when the parameterless constructor is chosen.
        /// </summary>
        private IndexedPropertyPathUri uri = IndexedPropertyPathUri.Street;
        private string index;

        /// <summary>
        /// Creates a new indexed property path object.
        /// </summary>
        public IndexedPropertyPath()
        {
        }

        /// <summary>
        /// Creates a new indexed property path object with specified indexed property path URI and index.
        /// </summary>
        /// <param name="uri">The indexed property path URI enumeration value.</param>
        /// <param name="index">A string value used to identify a specific property in an Extended MAPI named properties collection.</param>
        public IndexedPropertyPath(IndexedPropertyPathUri uri, string index)
        {
            this.uri = uri;
            this.index = index;
        }

        /// <summary>
        /// Get a string that represents the IndexedPropertyPath object.
        /// </summary>
        /// <returns>Returns a string representation of the IndexedPropertyPath object in the form <t:IndexedExtendedProperty URI="?" Index="?"/>.</returns>
        public override string ToString()
        {
            return "<t:IndexedExtendedProperty URI=\"" + global::EnumUtil.IndexedPropertyPathUriToString(uri) + "\" Index=\"" + index + "\" />";
        }

        /// <summary>
        /// Gets or sets a property path URI enumeration value.
        /// </summary>
        public IndexedPropertyPathUri Uri
        {
            get { return uri; }
            set { uri = value; }
        }

        /// <summary>
        /// Gets or sets a string value used to identify a specific property in an Extended MAPI named properties collection.
        /// </summary>
        public string Index
        {
            get { return index; }
            set { index = value; }
        }       
    }
}
