/*
 * Models a rule element in the office namespace with an alignment, a type, an id, an idref and a
 * list of proxy children. The internal constructor reads these from a reader, Clone builds a copy
 * with cloned proxies, and ToString writes the element back as XML text with each proxy's markup
 * nested inside.
 */
namespace Independentsoft.Office.Vml
{
    public class Rule
    {
        /// <summary>
        /// Filled by Parse in document order and returned as-is by Proxies, so callers edit this
        /// same list.
        /// </summary>
        private System.Collections.Generic.IList<Proxy> proxies = new System.Collections.Generic.List<Proxy>();
        private AlignmentType alignment = AlignmentType.None;
        private string id;
        private string reference;
        private RuleType type = RuleType.None;

        public Rule()
        {
        }
        /// <summary>
        /// Attributes are read from the reader's current node before it moves, so the reader must
        /// sit on the rule's start tag.
        /// </summary>
        internal Rule(InternalXmlReader reader)
        {
            this.Parse(reader);
        }
        private void Parse(InternalXmlReader reader)
        {
            string tagName = "r";

            id = reader.XmlReader.GetAttribute("id");
            reference = reader.XmlReader.GetAttribute("idref");

            string alignment = reader.XmlReader.GetAttribute("how");
            string type = reader.XmlReader.GetAttribute("type");

            // An empty how or type leaves the field at None, but id and idref are kept even when
            // empty and are later written back as empty attributes.
            if (alignment != null && alignment.Length > 0)
            {
                this.alignment = VmlEnumUtil.ParseAlignmentType(alignment);
            }

            if (type != null && type.Length > 0)
            {
                this.type = VmlEnumUtil.ParseRuleType(type);
            }

            // For a self-closing rule the first pass already meets the exit test, so no child is
            // read; otherwise nodes are read until the matching end tag.
            while (true)
            {
                if (reader.XmlReader.IsStartElement())
                {
                    if (reader.XmlReader.LocalName == "proxy" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                    {
                        Proxy proxy = new Proxy(reader);
                        proxies.Add(proxy);
                    }
                }

                // Both the local name and the office namespace must match, so an end tag of
                // another element named r does not stop the loop.
                if (reader.XmlReader.LocalName == tagName && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }
        public Rule Clone()
        {
            Rule rule = new Rule();
           
            // Proxies are cloned one by one, so changing the copy's list leaves this rule's
            // proxies untouched.
            foreach (Proxy item in this.proxies)
            {
                rule.proxies.Add(item.Clone());
            }

            rule.alignment = this.alignment;
            rule.id = this.id;
            rule.reference = this.reference;
            rule.type = this.type;
                                
            return rule;
        }

        /// <summary>
        /// Attributes appear only when set, in the order id, type, how, idref, and the element
        /// always gets a separate closing tag; an empty rule yields &lt;o:r&gt;&lt;/o:r&gt;.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";
            
            if (id != null)
            {
                attributes = attributes + " id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }

            if (type != RuleType.None)
            {
                // The enum value is turned back into its attribute text by the VmlEnumUtil
                // overload that takes a RuleType.
                attributes = attributes + " type=\"" + VmlEnumUtil.ParseRuleType(type) + "\"";
            }

            if (alignment != AlignmentType.None)
            {
                attributes = attributes + " how=\"" + VmlEnumUtil.ParseAlignmentType(alignment) + "\"";
            }

            if (reference != null)
            {
                attributes = attributes + " idref=\"" + Util.EncodeEscapeCharacters(reference) + "\"";
            }

            string outerXml = "<o:r" + attributes + ">";

            for (int i = 0; i < proxies.Count; i++)
            {
                outerXml += proxies[i].ToString();
            }
            
            outerXml += "</o:r>";

            return outerXml;
        }
        
        public System.Collections.Generic.IList<Proxy> Proxies
        {
            get
            {
                return proxies;
            }	           
        }

        public AlignmentType Alignment
        {
            get
            {
                return alignment; 
            }
            set
            {
                alignment = value; 
            }
        }

        public string ID
        {
            get
            {
                return id; 
            }
            set
            {
                id = value; 
            }
        }

        public string Reference
        {
            get
            {
                return reference; 
            }
            set
            {
                reference = value; 
            }
        }

        public RuleType Type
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
    }
}
