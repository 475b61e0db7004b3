/*
 * Reads one Rule element from an XML reader into a read-only rule: its attributes give the name,
 * override flag and priority, and a nested ProtectionRuleAction element is parsed by
 * ProtectionRuleAction. Parsing starts with the reader on the Rule start tag and returns with it
 * on the matching closing tag, so the caller's loop can go on from there.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
    public class ProtectionRule
    {
        private string name;
        private bool isUserOverridable;
        private int priority;
        private ProtectionRuleAction action;

        private ProtectionRule()
        {
        }

        internal ProtectionRule(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            name = reader.GetAttribute("Name");

            string isUserOverridable = reader.GetAttribute("IsUserOverridable");

            string priority = reader.GetAttribute("Priority");

            // A missing or empty attribute leaves the default false; bool.Parse accepts "true" or
            // "false" in any letter case and throws FormatException for other text.
            if (isUserOverridable != null && isUserOverridable.Length > 0)
            {
                this.isUserOverridable = bool.Parse(isUserOverridable);
            }

            if (priority != null && priority.Length > 0)
            {
                this.priority = int.Parse(priority);
            }

            // Walks forward one node at a time; if more than one ProtectionRuleAction appears, the
            // last one read is kept.
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "ProtectionRuleAction" && reader.NamespaceURI == Ews.TYPE_NAMESPACE)
                {
                    action = new ProtectionRuleAction(reader);
                }

                if (reader.LocalName == "Rule" && reader.NamespaceURI == Ews.TYPE_NAMESPACE)
                {
                    // An empty Rule element stops on the first pass; otherwise only the closing
                    // Rule tag ends the loop, because the start tag is neither an end element nor
                    // empty.
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }
    
        public string Name 
        {
            get { return name; } 
        }

        public bool IsUserOverridable 
        {
            get { return isUserOverridable; } 
        }

        public int Priority 
        {
            get { return priority; } 
        }

        public ProtectionRuleAction Action 
        { 
            get { return action; } 
        }
    }
}
