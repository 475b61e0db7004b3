/*
 * Models a rules container in the office namespace that holds rule elements and an optional ext
 * value. Parse reads ext and then hands each child rule to the Rule reader constructor until the
 * container closes. Clone copies the rules deeply through Rule.Clone, and ToString nests each
 * rule's markup inside the container tags.
 */
namespace Independentsoft.Office.Vml
{
    public class RuleSet
    {
        /// <summary>
        /// Live list returned by Rules; source order is kept and reused on output.
        /// </summary>
        private System.Collections.Generic.IList<Rule> rules = new System.Collections.Generic.List<Rule>();
        private ExtensionHandlingBehavior extensionHandlingBehavior = Independentsoft.Office.Vml.ExtensionHandlingBehavior.None;

        public RuleSet()
        {
        }
        internal RuleSet(InternalXmlReader reader)
        {
            this.Parse(reader);
        }
        private void Parse(InternalXmlReader reader)
        {
            string tagName = "rules";
            
            // ext is looked up by local name in the VML namespace, so an unqualified ext is not
            // read; an empty value leaves None.
            string extensionHandlingBehavior = reader.XmlReader.GetAttribute("ext", "urn:schemas-microsoft-com:vml");

            if (extensionHandlingBehavior != null && extensionHandlingBehavior.Length > 0)
            {
                this.extensionHandlingBehavior = VmlEnumUtil.ParseExtensionHandlingBehavior(extensionHandlingBehavior);
            }
           
            // A self-closing container exits on the first pass; otherwise nodes are read until the
            // matching end tag.
            while (true)
            {
                if (reader.XmlReader.IsStartElement())
                {
                    if (reader.XmlReader.LocalName == "r" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                    {
                        // Rule's parser stops on the rule's own end tag, and the Read below then
                        // moves past it to the next node.
                        Rule rule = new Rule(reader);
                        rules.Add(rule);
                    }
                }

                if (reader.XmlReader.LocalName == tagName && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }
        public RuleSet Clone()
        {
            RuleSet ruleSet = new RuleSet();

            foreach (Rule item in this.rules)
            {
                ruleSet.rules.Add(item.Clone());
            }
                        
            ruleSet.extensionHandlingBehavior = this.extensionHandlingBehavior;
            
            return ruleSet;
        }

        public override string ToString()
        {
            string attributes = "";

            // None suppresses the attribute; with no rules and no ext the result is
            // <o:rules></o:rules>.
            if (extensionHandlingBehavior != Independentsoft.Office.Vml.ExtensionHandlingBehavior.None)
            {
                attributes = attributes + " v:ext=\"" + VmlEnumUtil.ParseExtensionHandlingBehavior(extensionHandlingBehavior) + "\"";
            }

            string outerXml = "<o:rules" + attributes + ">";

            for (int i = 0; i < rules.Count; i++)
            {
                outerXml += rules[i].ToString();
            }

            outerXml += "</o:rules>";

            return outerXml;
        }
       
        public System.Collections.Generic.IList<Rule> Rules
        {
            get
            {
                return rules;
            }	           
        }

        public ExtensionHandlingBehavior ExtensionHandlingBehavior
        {
            get
            {
                return extensionHandlingBehavior; 
            }
            set
            {
                extensionHandlingBehavior = value; 
            }
        }
    }
}
