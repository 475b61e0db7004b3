/*
 * Models a mailbox rule in the Exchange services types namespace, read from and written to XML.
 * The internal constructor gives an XmlTextReader to ParseRule, which walks forward node by node.
 * It fills the scalar fields from element text and hands the Conditions, Exceptions and Actions
 * elements to those classes' reader constructors. It stops at the Rule end tag or at an empty Rule
 * element. ToXml goes the other way, building a "t:"-prefixed Rule element from whichever fields
 * are set, and the public properties replace fields with no checks.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Exchange
{   
    public class Rule
    {
       private string id;
       private string displayName;
       /// <summary>
       /// Defaults to 1, and ToXml writes Priority unless the value is Int32.MinValue, so a new
       /// Rule emits &lt;t:Priority&gt;1&lt;/t:Priority&gt;.
       /// </summary>
       private int priority = 1;
       /// <summary>
       /// Defaults to true; ToXml always writes IsEnabled, as true or false.
       /// </summary>
       private bool isEnabled = true;
       /// <summary>
       /// This flag and isInError are written by ToXml only when true.
       /// </summary>
       private bool isNotSupported;
       private bool isInError;
       private RuleConditions conditions;
       private RuleExceptions exceptions;
       private RuleActions actions;

        public Rule()
        {
        }

        /// <summary>
        /// The reader should be at or before the Rule start; parsing ends with the reader on the
        /// Rule end element, or on the empty Rule element if it has no content.
        /// </summary>
        internal Rule(XmlTextReader reader)
        {
            ParseRule(reader);
        }

        private void ParseRule(XmlTextReader reader)
        {
            // Ends only through one of the two Rule checks below, so input lacking a closing Rule
            // leaves the reader to run past it.
            while (true) 
            {       
                if (reader.IsStartElement() && reader.LocalName == "Id" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // ReadString returns the element's text and leaves the reader on its end tag,
                    // which the Read at the bottom of the loop steps past.
                    id = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "DisplayName" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    displayName = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Priority" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string value = reader.ReadString();

                    // An empty Priority keeps the default of 1; text that is not an integer makes
                    // Int32.Parse throw a FormatException.
                    if (value != null && value.Length > 0)
                    {
                        priority = Int32.Parse(value, CultureInfo.InvariantCulture);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsEnabled" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        // Boolean.Parse accepts "true" or "false" in any letter case and throws a
                        // FormatException on anything else, such as "1".
                        isEnabled = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsNotSupported" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        isNotSupported = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsInError" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        isInError = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "Conditions" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // The nested class reads the Conditions contents from the shared reader, and
                    // the loop carries on from wherever that leaves it.
                    conditions = new RuleConditions(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "Exceptions" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    exceptions = new RuleExceptions(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "Actions" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    actions = new RuleActions(reader);
                }
                
                // Checked after the child dispatch on every pass, so the closing Rule tag ends
                // parsing once the last child has been read.
                if (reader.LocalName == "Rule" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && reader.NodeType == XmlNodeType.EndElement) 
                {
                    break;
                }

                // A self-closing <t:Rule/> has no end element, so it is detected here on the first
                // pass.
                if (reader.LocalName == "Rule" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && reader.IsEmptyElement)
                {
                    break;
                }

                // Moves one node at a time, so each element start comes under the checks above.
                reader.Read();
            }
        }

        internal string ToXml()
        {
            // Children are appended in a fixed order: Id, DisplayName, Priority, IsEnabled,
            // IsNotSupported, IsInError, Conditions, Exceptions, Actions.
            string xml = "<t:Rule>";

            if (id != null)
            {
                // Text values go through Util.EscapeXml before being embedded; a null Id or
                // DisplayName leaves out the element.
                xml = xml + "<t:Id>" + Util.EscapeXml(id) + "</t:Id>";
            }

            if (displayName != null)
            {
                xml = xml + "<t:DisplayName>" + Util.EscapeXml(displayName) + "</t:DisplayName>";
            }

            if (priority > Int32.MinValue)
            {
                xml = xml + "<t:Priority>" + priority + "</t:Priority>";
            }

            if (isEnabled)
            {
                xml = xml + "<t:IsEnabled>true</t:IsEnabled>";
            }
            else
            {
                xml = xml + "<t:IsEnabled>false</t:IsEnabled>";
            }
            
            if (isNotSupported)
            {
                xml = xml + "<t:IsNotSupported>true</t:IsNotSupported>";
            }

            if (isInError)
            {
                xml = xml + "<t:IsInError>true</t:IsInError>";
            }

            if (conditions != null)
            {
                // RuleConditions is serialized through Get(), while the exceptions and actions use
                // ToXml().
                xml = xml + conditions.Get();
            }

            if (exceptions != null)
            {
                xml = xml + exceptions.ToXml();
            }

            if (actions != null)
            {
                xml = xml + actions.ToXml();
            }

            xml = xml + "</t:Rule>";
            
            return xml;
        }

        public string Id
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

        public string DisplayName
        {
            get
            {
                return displayName;
            }
            set
            {
                displayName = value;
            }
        }

        /// <summary>
        /// The setter has no range check; Int32.MinValue makes ToXml leave out the Priority
        /// element.
        /// </summary>
        public int Priority
        {
            get
            {
                return priority;
            }
            set
            {
                priority = value;
            }
        }

        public bool IsEnabled
        {
            get
            {
                return isEnabled;
            }
            set
            {
                isEnabled = value;
            }
        }

        public bool IsNotSupported
        {
            get
            {
                return isNotSupported;
            }
            set
            {
                isNotSupported = value;
            }
        }

        public bool IsInError
        {
            get
            {
                return isInError;
            }
            set
            {
                isInError = value;
            }
        }

        /// <summary>
        /// A null value here, or for Exceptions or Actions, leaves that element out of ToXml.
        /// </summary>
        public RuleConditions Conditions
        {
            get
            {
                return conditions;
            }
            set
            {
                conditions = value;
            }
        }

        public RuleExceptions Exceptions
        {
            get
            {
                return exceptions;
            }
            set
            {
                exceptions = value;
            }
        }

        public RuleActions Actions
        {
            get
            {
                return actions;
            }
            set
            {
                actions = value;
            }
        }
    }
}
