/*
 * Builds an RMS protection rules configuration from an XmlTextReader positioned on its element.
 * Parse reads the RefreshInterval attribute, then steps the same reader forward node by node. Each
 * Rule inside RulesList is handed to ProtectionRule, and each InternalDomain inside
 * InternalDomainsList is handed to SmtpDomain. Both advance the shared reader themselves. Parsing
 * stops at the ProtectionRulesConfiguration end tag or when that element is empty.
 */
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a configuration for Rights Management Server (RMS) protection rules.
	/// </summary>
	public class ProtectionRulesConfiguration
	{
		/// <summary>
		/// Stays 0 when the RefreshInterval attribute is absent or empty.
		/// </summary>
		private int refreshInterval;
		private IList<ProtectionRule> rules = new List<ProtectionRule>();
		private IList<SmtpDomain> internalDomains = new List<SmtpDomain>();

		private ProtectionRulesConfiguration()
		{
		}

		internal ProtectionRulesConfiguration(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			string refreshIntervalString = reader.GetAttribute("RefreshInterval");

			if (refreshIntervalString != null)
			{
				if(refreshIntervalString.Length > 0)
				{
					// int.Parse throws a FormatException on non-numeric text such as "abc" and an
					// OverflowException beyond the int range.
					refreshInterval = int.Parse(refreshIntervalString);
				}
			}

			while (true)
			{
				if (reader.IsStartElement())
				{
					if( reader.LocalName == "RulesList" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{
						// Consumes nodes until RulesList closes; an empty RulesList element breaks
						// on the first pass with no rules added.
						while (true) 
						{
							if (reader.IsStartElement())
							{
								if( reader.LocalName == "Rule" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
								{
									// The rule's constructor reads up to its own Rule end tag, so
									// this loop resumes from that node.
									ProtectionRule rule = new ProtectionRule(reader);
									rules.Add(rule);
								}
							}

							if(reader.LocalName == "RulesList" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
							{
								if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
								{
									break;
								}
							}

							reader.Read();
						}
					}
				}

				// The rules loop leaves the reader on the RulesList end tag, so this check only
				// matches once later reads reach InternalDomainsList.
				if (reader.IsStartElement())
				{
					if( reader.LocalName == "InternalDomainsList" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{
						while (true) 
						{
							if (reader.IsStartElement())
							{
								if( reader.LocalName == "InternalDomain" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
								{
									SmtpDomain domain = new SmtpDomain(reader);
									internalDomains.Add(domain);
								}
							}

							if(reader.LocalName == "InternalDomainsList" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
							{
								if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
								{
									break;
								}
							}

							reader.Read();
						}
					}
				}

				// The outer element is matched in the messages namespace, while its children use
				// the types namespace.
				if (reader.LocalName == "ProtectionRulesConfiguration" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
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
		/// Gets the collection of RMS protection rules.
		/// </summary>
		public IList<ProtectionRule> Rules
		{
			get
			{
				return rules;
			}
		}

		/// <summary>
		/// Gets the refresh interval.
		/// </summary>
		public int RefreshInterval
		{
			get
			{
				return refreshInterval;
			}
		}

		/// <summary>
		/// Gets the collection of domain name to be considered internal. 
		/// An empty list indicates no internal domains names are defined for this configuration.
		/// </summary>
		public IList<SmtpDomain> InternalDomains
		{
			get
			{
				return internalDomains;
			}
		}
	}
}
