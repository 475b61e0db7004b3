using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a protection rule for Rights Management Server (RMS).
	/// </summary>
	public class ProtectionRule
	{
		private string name;
		private bool isUserOverridable;
		private int priority;
		private ProtectionRuleAction action;

		private ProtectionRule()
		{
		}

		/// <summary>
		/// The reader must be positioned on the Rule start element so its attributes can be read
		/// before the loop moves on.
		/// </summary>
		internal ProtectionRule(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			string isUserOverridableString = null;
			string priorityString = null;

			name = reader.GetAttribute("Name");
			isUserOverridableString = reader.GetAttribute("IsUserOverridable");
			priorityString = reader.GetAttribute("Priority");

			// A missing or empty attribute leaves the default false; other text makes
			// Boolean.Parse throw.
			if (isUserOverridableString != null && isUserOverridableString.Length > 0)
			{
				isUserOverridable = Boolean.Parse(isUserOverridableString);
			}

			// A missing or empty priority stays 0; non-numeric text makes int.Parse throw.
			if (priorityString != null && priorityString.Length > 0)
			{
				priority = int.Parse(priorityString);
			}

			while (true) 
			{
				if (reader.IsStartElement())
				{
					if( reader.LocalName == "RuleAction" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{
						// If several RuleAction elements appear, only the last one is kept.
						action = new ProtectionRuleAction(reader);
					}
				}

				// Stops on the closing Rule tag, or right away on a self-closing Rule, which
				// leaves the reader on the Rule node for the caller.
				if(reader.LocalName == "Rule" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Read();
			}
		}

		/// <summary>
		/// Gets the name of protection rule.
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
		}

		/// <summary>
		/// Gets the value that specifies whether a user can override the protection rule.
		/// </summary>
		public bool IsUserOverridable
		{
			get
			{
				return isUserOverridable;
			}
		}

		/// <summary>
		/// Gets the priority of protection rule.
		/// </summary>
		public int Priority
		{
			get
			{
				return priority;
			}
		}

		/// <summary>
		/// Gets the protection rule action.
		/// </summary>
		public ProtectionRuleAction Action
		{
			get
			{
				return action;
			}
		}
	}
}
