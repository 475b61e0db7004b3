/*
 * Builds the protection rules configuration from a reader placed on its start element: the
 * RefreshInterval attribute, each Rule inside Rules as a ProtectionRule, and each Domain inside
 * InternalDomains as an SmtpDomain. Each nested parser leaves the reader on its own closing tag,
 * and the loops here then step past it, so the reader must not be moved between these calls.
 * Parsing stops at the closing ProtectionRulesConfiguration tag in the messages namespace, while
 * the child elements are matched in the types namespace.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
    public class ProtectionRulesConfiguration
    {
        private int refreshInterval;
        private IList<ProtectionRule> ruleList = new List<ProtectionRule>();
        private IList<SmtpDomain> internalDomainList = new List<SmtpDomain>();

        private ProtectionRulesConfiguration()
        {

        }

        internal ProtectionRulesConfiguration(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            string refreshInterval = reader.GetAttribute("RefreshInterval");

            // A missing or empty attribute leaves 0; int.Parse throws on text that is not an
            // integer.
            if (refreshInterval != null && refreshInterval.Length > 0)
            {
                this.refreshInterval = int.Parse(refreshInterval);
            }
            
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "Rules" && reader.NamespaceURI == Ews.TYPE_NAMESPACE)
                {
                    // The inner loop starts on the Rules start tag itself; an empty Rules element
                    // ends it at once and yields no rules.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "Rule" && reader.NamespaceURI == Ews.TYPE_NAMESPACE)
                        {
                            ProtectionRule rule = new ProtectionRule(reader);
                            ruleList.Add(rule);
                        }

                        // The exact name comparison keeps a closing Rule tag, on which
                        // ProtectionRule returns, from ending this loop; only the closing Rules
                        // tag does.
                        if (reader.LocalName == "Rules" && reader.NamespaceURI == Ews.TYPE_NAMESPACE)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                            {
                                break;
                            }
                        }
                        
                        reader.Read();
                    }
                }
                
                if (reader.IsStartElement() && reader.LocalName == "InternalDomains" && reader.NamespaceURI == Ews.TYPE_NAMESPACE)
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "Domain" && reader.NamespaceURI == Ews.TYPE_NAMESPACE)
                        {
                            SmtpDomain smtpDomain = new SmtpDomain(reader);
                            internalDomainList.Add(smtpDomain);
                        }

                        if (reader.LocalName == "InternalDomains" && reader.NamespaceURI == Ews.TYPE_NAMESPACE)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                            {
                                break;
                            }
                        }
                        
                        reader.Read();
                    }
                }

                // Rules and InternalDomains can be read in either order, since each outer pass
                // checks for both before reading on.
                if (reader.LocalName == "ProtectionRulesConfiguration" && reader.NamespaceURI == Ews.MESSAGE_NAMESPACE)
                {
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }
                
                reader.Read();
            }
        }

        public int RefreshInterval 
        {
            get { return refreshInterval; }
        }

        public IList<ProtectionRule> Rules
        {
            get { return ruleList; }
        }

        public IList<SmtpDomain> InternalDomains
        {
            get { return internalDomainList; }
        }
    }
}
