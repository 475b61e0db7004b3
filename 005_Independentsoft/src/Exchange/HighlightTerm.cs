/*
 * Holds one highlight term, a scope and a text value, read from XML. Both are filled only by the
 * internal reader constructor, which walks nodes until the highlight-terms element closes or turns
 * out to be self-closing. Objects made with the public constructor keep both values null, and
 * ToString then falls back to the default type name.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents a highlight term.
    /// </summary>
    public class HighlightTerm
    {
        private string scope;
        private string text;

        /// <summary>
        /// Represents a highlight term.
        /// </summary>
        public HighlightTerm()
        { 
        }

        /// <summary>
        /// The reader is shared with the caller; parsing stops on the node that ended the loop and
        /// leaves the reader there for the caller to continue from.
        /// </summary>
        internal HighlightTerm(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            // The first check runs before any Read call, so the node the reader is on when Parse
            // starts is examined as well.
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == Constants.Scope && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    scope = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.Text && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    text = reader.ReadString();
                }

                // A self-closing element with this name also ends the loop, so an empty element
                // stops parsing at once instead of reading past it.
                if ((reader.NodeType == XmlNodeType.EndElement && reader.LocalName == Constants.HighlightTermsT && reader.NamespaceURI == Constants.TypesNamespace) || (reader.IsEmptyElement && reader.LocalName == Constants.HighlightTermsT && reader.NamespaceURI == Constants.TypesNamespace))
                {
                    break;
                }

                reader.Read();
            }
        }
 
        /// <summary>
        /// Converts this HighlightTerm to a string.
        /// </summary>
        /// <returns>This HighlightTerm as a string.</returns>
        public override string ToString()
        {
            // A term parsed with text "budget" prints as budget. A term with no parsed text prints
            // as the default object string.
            if (text != null)
            {
                return text;
            }

            return base.ToString();
        }

        /// <summary>
        /// Gets the scope.
        /// </summary>
        public string Scope
        {
            get { return scope; }
        }

        /// <summary>
        /// Gets the text.
        /// </summary>
        public string Value
        {
            get { return text; }
        }
    }
}
