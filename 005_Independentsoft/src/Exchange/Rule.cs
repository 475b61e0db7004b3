/*
 * Holds one mail rule's settings and converts them to and from XML. The internal constructor walks
 * an XmlTextReader through a Rule element in the Messages namespace. It stores each recognised
 * child's text and passes Conditions, Exceptions and Actions to their own reader constructors.
 * ToXml reverses this, building a t:Rule string from the fields and appending the nested objects'
 * XML. The defaults, priority 1 and enabled true, remain whenever the input lacks those elements.
 */
using System;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Exchange
{
	public class Rule
	{
		public Rule()
		{
		}

		/// <summary>
		/// The caller must position the reader inside the Rule element. The loop runs until the
		/// reader reaches that element's end. Children are matched by local name and namespace in
		/// any order, and unrecognised nodes are stepped past with Read.
		/// </summary>
		internal Rule(XmlTextReader reader)
		{
			while (true)
			{
                if (reader.IsStartElement() && reader.LocalName == Constants.Id && reader.NamespaceURI == Constants.Messages)
                {
                    id = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.DisplayName && reader.NamespaceURI == Constants.Messages)
                {
                    displayName = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.Priority && reader.NamespaceURI == Constants.Messages)
                {
                    string priorityString = reader.ReadString();

                    // Null or empty text keeps the default priority of 1. Any other text must be
                    // an integer in invariant culture, otherwise Int32.Parse throws, e.g. "3"
                    // gives 3.
                    switch (priorityString)
                    {
                        case null:
                            break;
                        case "":
                            break;
                        default:
                            priority = Int32.Parse(priorityString, CultureInfo.InvariantCulture);                           
                            break;
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.IsEnabled && reader.NamespaceURI == Constants.Messages)
                {
                    string isEnabledString = reader.ReadString();

                    // Empty text keeps the default of true. Boolean.Parse accepts "true" or
                    // "false" regardless of case and throws on other text such as "1".
                    if (isEnabledString != null && isEnabledString.Length > 0)
                    {
                        isEnabled = Boolean.Parse(isEnabledString);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.IsNotSupported && reader.NamespaceURI == Constants.Messages)
                {
                    string isNotSupportedString = reader.ReadString();

                    if (isNotSupportedString != null && isNotSupportedString.Length > 0)
                    {
                        isNotSupported = Boolean.Parse(isNotSupportedString);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.IsInError && reader.NamespaceURI == Constants.Messages)
                {
                    string isInErrorString = reader.ReadString();

                    if (isInErrorString != null && isInErrorString.Length > 0)
                    {
                        isInError = Boolean.Parse(isInErrorString);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.Conditions && reader.NamespaceURI == Constants.Messages)
                {
                    // The same reader is shared, so the loop continues from wherever the nested
                    // constructor leaves it.
                    conditions = new RuleConditions(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.Exceptions && reader.NamespaceURI == Constants.Messages)
                {
                    exceptions = new RuleExceptions(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.Actions && reader.NamespaceURI == Constants.Messages)
                {
                    actions = new RuleActions(reader);
                }

                // This check runs after any child is handled, so the loop stops on the closing
                // Rule tag. The IsEmptyElement branch covers a self-closed Rule, which has no end
                // element.
                if (reader.LocalName == Constants.Rule && reader.NamespaceURI == Constants.Messages && reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                else if (reader.LocalName == Constants.Rule && reader.NamespaceURI == Constants.Messages && reader.IsEmptyElement)
                {
                    break;
                }

                reader.Read();
			}
		}

		private string id;
		public string Id
		{
			get { return id; }
			set { id = value; }
		}

		private string displayName;
		public string DisplayName
		{
			get { return displayName; }
			set { displayName = value; }
		}

        private int priority=1;
		public int Priority
		{
			get { return priority; }
			set { priority = value; }
		}

		private bool isEnabled=true;
		public bool IsEnabled
		{
			get { return isEnabled; }
			set { isEnabled = value; }
		}

		private bool isNotSupported;
		public bool IsNotSupported
		{
			get { return isNotSupported; }
			set { isNotSupported = value; }
		}

		private bool isInError;
		public bool IsInError
		{
			get { return isInError; }
			set { isInError = value; }
		}

		private RuleConditions conditions;
		public RuleConditions Conditions
		{
			get { return conditions; }
			set { conditions = value; }
		}

		private RuleExceptions exceptions;
		public RuleExceptions Exceptions
		{
			get { return exceptions; }
			set { exceptions = value; }
		}

		private RuleActions actions;
		public RuleActions Actions
		{
			get { return actions; }
			set { actions = value; }
		}

		/// <summary>
		/// The string uses the t: prefix, which must be declared wherever the result is inserted.
		/// Id and DisplayName are HTML-encoded, and null strings and null nested objects are left
		/// out.
		/// </summary>
		internal string ToXml()
		{
			string xml = "<t:Rule>";

			if (id != null)
			{
                xml += "<t:Id>" + HttpUtilityForSharePoint.HtmlEncode(id) + "</t:Id>";
			}

			if (displayName != null)
			{
                xml += "<t:DisplayName>" + HttpUtilityForSharePoint.HtmlEncode(displayName) + "</t:DisplayName>";
			}

			// Only Int32.MinValue suppresses the element, so the default of 1 is written, e.g.
			// priority 2 gives <t:Priority>2</t:Priority>.
			if (priority != Int32.MinValue)
			{
				xml += "<t:Priority>" + priority + "</t:Priority>";
			}

			// IsEnabled is always written as true or false, whereas the two flags below appear
			// only when true.
			if (isEnabled != true)
			{
				xml += "<t:IsEnabled>" + "false" + "</t:IsEnabled>";
			}
			else
			{
				xml += "<t:IsEnabled>" + "true" + "</t:IsEnabled>";
			}

			if (isNotSupported)
			{
				xml += "<t:IsNotSupported>true</t:IsNotSupported>";
			}

			if (isInError)
			{
				xml += "<t:IsInError>true</t:IsInError>";
			}

			if (conditions != null)
			{
				xml += conditions.ToXml();
			}

			if (exceptions != null)
			{
				xml += exceptions.ToXml();
			}

			if (actions != null)
			{
				xml += actions.ToXml();
			}

			xml += "</t:Rule>";

			return xml;
		}
	}
}
