/*
 * Reads an o:rules element into a list of Rule objects plus an optional v:ext value, and writes it
 * back out as markup through ToString. Parse reads the attribute while the reader still sits on
 * the start tag, then walks forward and hands each o:rule start element to the Rule constructor
 * until it reaches the rules element's end. Clone builds a deep copy by cloning every Rule.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Specifies all rules for a legacy connector.
    /// </summary>
    public class RuleSet
    {
        /// <summary>
        /// Stays None when the ext attribute is absent or empty, and ToString leaves v:ext out
        /// while it is None.
        /// </summary>
        private ExtensionHandlingBehavior extensionHandlingBehavior = ExtensionHandlingBehavior.None;
        private IList<Rule> rules = new List<Rule>();

        public RuleSet()
        {

        }

        internal RuleSet(XmlParser parser)
        {
            Parse(parser);
        }

        private void Parse(XmlParser parser)
        {
            // GetAttribute reads the node the reader is on, so this must run before the loop below
            // advances past the start tag.
            string extensionHandlingBehaviorValue = parser.Reader.GetAttribute("ext", "urn:schemas-microsoft-com:vml");                           
                            
            if (extensionHandlingBehaviorValue != null && extensionHandlingBehaviorValue.Length > 0)
            {
                extensionHandlingBehavior = EnumParser.ParseExtensionHandlingBehavior(extensionHandlingBehaviorValue);
            }

            do
            {
                // Elements named rule in any namespace other than the office one are skipped
                // without being parsed.
                if (parser.Reader.IsStartElement() && parser.Reader.LocalName == "rule")
                {
                    if (parser.Reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                    {
                        Rule rule = new Rule(parser);
                        rules.Add(rule);
                    }                           
                }
                
                // On the first pass the reader is on the rules start tag, so a self-closing rules
                // element ends the loop at once with no rules; otherwise the loop ends at the
                // matching end tag.
                if((parser.Reader.LocalName == "rules" && parser.Reader.NamespaceURI == "urn:schemas-microsoft-com:office:office"))
                {
                    if (parser.Reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (parser.Reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                parser.Reader.Read();
            }while(true);
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public RuleSet Clone()
        {
            RuleSet ruleSet = new RuleSet();
     
            foreach(Rule rule in this.rules)
            {
                // Each Rule is cloned, so later edits to the copy's rules do not change this
                // instance.
                ruleSet.rules.Add(rule.Clone());
            }

            ruleSet.extensionHandlingBehavior = extensionHandlingBehavior;
            
            return ruleSet;
        }

        public override string ToString()
        {
            string outerXml = "";

            if (extensionHandlingBehavior != ExtensionHandlingBehavior.None)
            {
                outerXml = outerXml + " v:ext=\"" + EnumParser.ToString(extensionHandlingBehavior) + "\"";
            }

            // With ext set and two rules, the result is the start tag with v:ext, both rules'
            // markup, then the end tag; an empty list still gives an open and a close tag.
            string innerXml = "<o:rules" + outerXml + ">";

            for (int i = 0; i < rules.Count; i++)
            {
                innerXml += rules[i].ToString();
            }

            innerXml += "</o:rules>";           

            return innerXml;			
        }

        /// <summary>
        /// Returns the live list, so adding or removing items here changes what ToString writes;
        /// there is no setter.
        /// </summary>
        public IList<Rule> Rules
        {
            get
            {
                return rules;
            }
        }       

        public ExtensionHandlingBehavior ExtensionHandlingBehavior
        {
            get { return extensionHandlingBehavior; }
            set { extensionHandlingBehavior = value; }
        }
    }
}
