using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a protection rule action.
	/// </summary>
	public class ProtectionRuleAction
	{
		private string name;
		private IList<string> arguments = new List<string>();

		private ProtectionRuleAction()
		{
		}

		/// <summary>
		/// The reader must be on the RuleAction start element so the Name attribute is read first.
		/// </summary>
		internal ProtectionRuleAction(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			name = reader.GetAttribute("Name");

			while (true) 
			{
				if (reader.IsStartElement())
				{
					if( reader.LocalName == "Argument" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{
						// Each Argument's Value attribute is added in document order; a missing
						// attribute adds null.
						string argument = reader.GetAttribute("Value");
						arguments.Add(argument);
					}
				}

				// Ends at the RuleAction end tag, or at once when RuleAction is self-closing.
				if(reader.LocalName == "RuleAction" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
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
		/// Gets the name of protection rule action.
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
		}

		/// <summary>
		/// Gets the collection of protection rule action arguments.
		/// </summary>
		public IList<string> Arguments
		{
			get
			{
				return arguments;
			}
		}
	}
}
