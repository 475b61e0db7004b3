namespace Independentsoft.Office
{
    /// <summary>
    /// One mc:Choice branch of an alternate-content block: the space-separated prefixes it
    /// requires, the namespace bindings those prefixes resolved to when parsed, and its body kept
    /// as raw XML.
    /// </summary>
    public class AlternateContentChoice
    {
        private string requires;
        private System.Collections.Generic.IList<System.Collections.Generic.KeyValuePair<string, string>> requiredNamespaces = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>();
        private string innerXml = "";

        public string Requires
        {
            get
            {
                return requires;
            }
            set
            {
                requires = value;
            }
        }

        public System.Collections.Generic.IList<System.Collections.Generic.KeyValuePair<string, string>> RequiredNamespaces
        {
            get
            {
                return requiredNamespaces;
            }
        }

        public string InnerXml
        {
            get
            {
                return innerXml;
            }
            set
            {
                innerXml = value;
            }
        }

        public AlternateContentChoice()
        {

        }

        internal AlternateContentChoice(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Null when the attribute is absent; ToString then writes no Requires attribute at
            // all.
            requires = reader.XmlReader.GetAttribute("Requires");

            if (requires != null)
            {
                // Splitting on spaces and tabs with empty entries dropped means "a  b" yields two
                // prefixes, not three.
                string[] namespaces = requires.Split(new char[] { ' ', '\t'}, System.StringSplitOptions.RemoveEmptyEntries);

                foreach(string name in namespaces)
                {
                    // A prefix with no binding in scope is left out of RequiredNamespaces, so it
                    // is still written in Requires but gets no xmlns declaration on output.
                    string uri = reader.XmlReader.LookupNamespace(name);

                    if(uri != null)
                    {
                        requiredNamespaces.Add(new System.Collections.Generic.KeyValuePair<string, string>(name, uri));
                    }
                }
            }

            // An empty element has no inner XML to read; Skip moves past it so the caller's reader
            // is left after the element in both branches.
            if(reader.XmlReader.IsEmptyElement)
            {
                innerXml = "";
                reader.XmlReader.Skip();
                return;
            }
            else
            {
                innerXml = reader.XmlReader.ReadInnerXml();
            }
        }

        public AlternateContentChoice Clone()
        {
            AlternateContentChoice clone = new AlternateContentChoice();
            clone.requires = requires;

            // KeyValuePair is a struct holding two strings, so copying the entries gives the clone
            // its own list.
            foreach(System.Collections.Generic.KeyValuePair<string, string> keyValue in requiredNamespaces)
            {
                clone.requiredNamespaces.Add(keyValue);
            }

            clone.innerXml = innerXml;
            return clone;
        }

        public override string ToString()
        {
            string namespaces = "";

            foreach (System.Collections.Generic.KeyValuePair<string, string> keyValue in requiredNamespaces)
            {
                // Namespace URIs are written without escaping, unlike the Requires value below.
                namespaces += " xmlns:" + keyValue.Key + "=\"" + keyValue.Value + "\"";
            }

            string part1 = "";

            if (requires != null)
            {
                part1 += " Requires=\"" + Util.EncodeEscapeCharacters(requires) + "\"";
            }

            // InnerXml is inserted verbatim, so it must already be well-formed XML that uses
            // prefixes bound in the surrounding output.
            return "<mc:Choice" + namespaces + part1 + ">" + innerXml + "</mc:Choice>";
        }
    }
}
