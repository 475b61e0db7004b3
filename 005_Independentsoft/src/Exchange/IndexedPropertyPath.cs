using System;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents indexed property path such as SMTP address, fax, by or company indexed in the Contacts folder.
    /// </summary>              
    public class IndexedPropertyPath : PropertyPath
    {
        private string index;
        /// <summary>
        /// With the parameterless constructor, the field name defaults to Street until Uri is set.
        /// </summary>
        private IndexedPropertyPathUri uri = IndexedPropertyPathUri.Street;

        /// <summary>
        /// Creates new IndexedPropertyPath instance.
        /// </summary>
        public IndexedPropertyPath()
        {
        }

        /// <summary>
        /// The index selects which entry of the indexed field is meant. It is stored as given and
        /// only used when ToString builds the element.
        /// </summary>
        public IndexedPropertyPath(IndexedPropertyPathUri uri, string index)
        {
            this.uri = uri;
            this.index = index;
        }

        /// <summary>
        /// Converts IndexedPropertyPath to XML string.
        /// </summary>
        /// <returns>XML string</returns>
        public override string ToString()
        {
            // Both values are written straight into attributes. A null index produces
            // FieldIndex="" because string concatenation treats null as empty.
            return "<t:IndexedFieldURI FieldURI=\"" + EnumParser.ToString(uri) + "\" FieldIndex=\"" + index + "\" />";
        }

        /// <summary>
        /// Gets or sets name of indexed property.
        /// </summary>
        public IndexedPropertyPathUri Uri
        {
            get
            {
                return uri;
            }
            set
            {
                uri = value;
            }
        }

        /// <summary>
        /// Gets or sets index.
        /// </summary>
        public string Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
            }
        }
    }
}
