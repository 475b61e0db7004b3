/*
 * Holds a list of retention policy tags with list-level settings and converts them to and from
 * XML. Parse takes Enabled, Comment and Url from the current element's attributes. It then reads
 * every later node until the reader reports no more input. Each RetentionPolicyTag, Body or Tag
 * start element becomes a RetentionPolicyTag, and the RetentionPolicy element's IsDefaultArchive
 * attribute is stored as fullCrawlRequired. ToXml writes the same pieces back in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// A retention policy is a collection of Retention policy tag (RPT) that you can apply to user mailboxes and folders.
	/// </summary>
	public class RetentionSettings
	{
		private bool enabled;
		private string comment;
		private string url;
		private bool fullCrawlRequired;
		/// <summary>
		/// Exposed only through a getter, so callers change the list in place rather than replace
		/// it; ToXml writes the tags in list order.
		/// </summary>
		private IList<RetentionPolicyTag> retentionPolicyTags = new List<RetentionPolicyTag>();

		public RetentionSettings()
		{		
		}
        
		internal RetentionSettings(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			comment = reader.GetAttribute("Comment");
			url = reader.GetAttribute("Url");

			string enabledText = reader.GetAttribute("Enabled");
							
			if(enabledText != null)
			{
				if(enabledText.Length > 0)
				{
					enabled = enabledText.ToLower() == Constants.TrueString;
				}
			}

			while (reader.Read())
			{
				if (reader.IsStartElement())
				{
					// Matched by local name only; the name passed on tells the tag which end tag
					// to stop at and sets its archive flags.
					switch (reader.LocalName)
					{
                        case "RetentionPolicyTag":

							RetentionPolicyTag retentionPolicyTag = new RetentionPolicyTag(reader, "RetentionPolicyTag");
							retentionPolicyTags.Add(retentionPolicyTag);
							break;
                        case "Body":

							RetentionPolicyTag body = new RetentionPolicyTag(reader, "Body");
							retentionPolicyTags.Add(body);
							break;
                        case "Tag":

							RetentionPolicyTag tag = new RetentionPolicyTag(reader, "Tag");
							retentionPolicyTags.Add(tag);
							break;
                        case "RetentionPolicy":

							string isDefaultArchive = reader.GetAttribute("IsDefaultArchive");
							
							if(isDefaultArchive != null)
							{
								if(isDefaultArchive.Length > 0)
								{
									// Lowercased and compared with Constants.TrueString; a missing
									// or empty attribute leaves the field false.
									fullCrawlRequired = isDefaultArchive.ToLower() == Constants.TrueString;
								}
							}
							break;
					}
				}
			}
		}

		internal string ToXml()
		{
			string attributes = "";
			
			if(enabled)
			{
				attributes += " Enabled=\"true\"";
			}
			else
			{
				attributes += " Enabled=\"false\"";
			}		
			
			if(comment != null)
			{
				attributes += " Comment=\"" + XmlUtil.Encode(comment) + "\"";
			}	
						
			if(url != null)
			{
				attributes += " Url=\"" + XmlUtil.Encode(url) + "\"";
			}

			// Output starts with an XML declaration and uses the t: prefix for the list and
			// RetentionPolicy elements, while each tag's own ToXml writes its element without a
			// prefix.
			string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>";
			xml += "<t:RetentionPolicyTagList" + attributes + ">";
			
			if(fullCrawlRequired)
			{
				xml += "<t:RetentionPolicy IsDefaultArchive=\"true\" />";
			}
			else
			{
				xml += "<t:RetentionPolicy IsDefaultArchive=\"false\" />";
			}

			foreach (RetentionPolicyTag tag in retentionPolicyTags)
			{
				xml += tag.ToXml();
			}

			xml += "</t:RetentionPolicyTagList>";
			
			return xml;
		}

		/// <summary>
		/// Gets or set a value indicating whether the retention policy is in effect.
		/// </summary>
		public bool Enabled
		{
			get{ return enabled;}
			set{ enabled = value;}			
		}

		/// <summary>
		/// Gets or sets a description about the policy.
		/// </summary>
		public string Comment
		{
			get{ return comment;}
			set{ comment = value;}			
		}

		public string Url
		{
			get{ return url;}
			set{ url = value;}			
		}

		public bool FullCrawlRequired
		{
			get{ return fullCrawlRequired;}
			set{ fullCrawlRequired = value;}			
		}

        public IList<RetentionPolicyTag> RetentionPolicyTags
		{
			get{ return retentionPolicyTags;}			
		}
	}
}
