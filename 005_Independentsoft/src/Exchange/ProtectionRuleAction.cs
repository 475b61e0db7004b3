/*
 * Reads one ProtectionRuleAction element: its Name attribute, then the Name attribute of each
 * Argument child in document order. It stops on the element's closing tag, so that ProtectionRule
 * can resume reading after it.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
    public class ProtectionRuleAction
    {
        private string name;
        private IList<string> argumentList = new List<string>();

        private ProtectionRuleAction()
        {
        }

        internal ProtectionRuleAction(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            ProtectionRuleAction response = this;
          
            response.name = reader.GetAttribute("Name");

            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "Argument" && reader.NamespaceURI == Ews.TYPE_NAMESPACE)
                {
                    // GetAttribute returns null when an Argument has no Name, and that null is
                    // still added to the list.
                    string argument = reader.GetAttribute("Name");
                    argumentList.Add(argument);
                }

                if (reader.LocalName == "ProtectionRuleAction" && reader.NamespaceURI == Ews.TYPE_NAMESPACE)
                {
                    // An empty ProtectionRuleAction element ends parsing at once with no
                    // arguments.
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

        public IList<string> Arguments
        {
            get { return argumentList; }
        }
    }
}
