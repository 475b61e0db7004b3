using System.Collections.Generic;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// The tags of a slide, written as its p:tagLst part when there are any.
    /// </summary>
    internal class TagList
    {
        private IDictionary<string, string> tags = new Dictionary<string, string>();

        internal IDictionary<string, string> Tags
        {
            get
            {
                return tags;
            }
        }

        public override string ToString()
        {
            string xml = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>";
            xml += "<p:tagLst xmlns:p=\"" + Namespace.P + "\">";

            foreach (KeyValuePair<string, string> tag in tags)
            {
                xml += "<p:tag name=\"" + Util.EncodeEscapeCharacters(tag.Key) + "\" val=\"" + Util.EncodeEscapeCharacters(tag.Value) + "\"/>";
            }

            xml += "</p:tagLst>";

            return xml;
        }
    }
}
