using System;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// The RetentionSettings complex type specifies the retention policy that is enabled for an Exchange mailbox.
    /// </summary>
    public class RetentionSettings                   
	{	
        private bool enabled;
        private string comment;
        private string url;
        private bool fullCrawlRequired;
        private IList<RetentionPolicyTag> retentionPolicyTags = new List<RetentionPolicyTag>();
             
        /// <summary>
        /// Gets or sets a value that specifies whether a retention policy is enabled for the Exchange mailbox.
        /// </summary>
        public bool Enabled
        {
            get{ return enabled; }
            set{enabled = value;}
        }

        /// <summary>
        /// Gets or sets a value that specifies the policy comment.
        /// </summary>
        public string Comment
        {
            get{ return comment; }
            set{comment = value;}
        }

        /// <summary>
        /// Gets or sets a value that specifies the URL of the policy Web page.
        /// </summary>
        public string Url
        {
            get{ return url; }
            set{url = value;}
        }

        /// <summary>
        /// Gets or sets a value that specifies whether a full mailbox crawl is required for the policy to take effect.
        /// </summary>
        public bool FullCrawlRequired
        {
            get{ return fullCrawlRequired; }
            set{fullCrawlRequired = value;}
        }

        /// <summary>
        /// Gets or sets a value that specifies the retention policy tags contained by the retention policy.
        /// </summary>
        public IList<RetentionPolicyTag> RetentionPolicyTags
        {
            get{ return retentionPolicyTags; }            
        }

        /// <summary>
        /// Initializes a new instance of the RetentionSettings class.
        /// </summary>
        public RetentionSettings()
        {
        }

        /// <summary>
        /// Expects the reader on the RetentionSettings start element, because its attributes are
        /// read before any Read call.
        /// </summary>
        internal RetentionSettings(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            string isEnabledAttribute = reader.GetAttribute(Constants.IsEnabled);
            comment = reader.GetAttribute(Constants.Comment);
            url = reader.GetAttribute(Constants.Url);
           
            if (isEnabledAttribute != null && isEnabledAttribute.Length > 0)
            {
                // Only a case-insensitive "true" enables the policy, and a missing or empty
                // attribute leaves it false.
                enabled = isEnabledAttribute.ToLower() == true.ToString().ToLower() ? true : false;
            }

            if (reader.IsEmptyElement)
            {
                return;
            }

            // Reads up to the closing RetentionSettings, so later elements are left for the caller.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement && reader.LocalName == "RetentionSettings")
                {
                    break;
                }

                if (reader.IsStartElement() && (reader.LocalName == Constants.Tag))
                {
                    // Each tag constructor stops on its own end element, and the next Read moves
                    // past it. The container's local name is passed so the tag's flags record
                    // which kind it was.
                    RetentionPolicyTag retentionPolicyTag = new RetentionPolicyTag(reader,Constants.Tag);
                    retentionPolicyTags.Add(retentionPolicyTag);
                }
                else if (reader.IsStartElement() && (reader.LocalName == Constants.ArchiveRetentionPolicyTag))
                {
                    RetentionPolicyTag retentionPolicyTag = new RetentionPolicyTag(reader, Constants.ArchiveRetentionPolicyTag);
                    retentionPolicyTags.Add(retentionPolicyTag);
                }
                else if (reader.IsStartElement() && (reader.LocalName == Constants.DefaultRetentionPolicyTag))
                {
                    RetentionPolicyTag retentionPolicyTag = new RetentionPolicyTag(reader, Constants.DefaultRetentionPolicyTag);
                    retentionPolicyTags.Add(retentionPolicyTag);
                }
                else if (reader.IsStartElement() && (reader.LocalName == Constants.GetUserRetentionPolicyTagsResponsesUrl))
                {
                    string isFullCrawlRequiredString = reader.GetAttribute(Constants.IsFullCrawlRequired);

                    if (isFullCrawlRequiredString != null && isFullCrawlRequiredString.Length > 0)
                    {
                        fullCrawlRequired = isFullCrawlRequiredString.ToLower() == true.ToString().ToLower() ? true : false;
                    }
                }
            }
        }

        /// <summary>
        /// Attributes are built first and the opening tag wrapped around them afterwards, so
        /// IsEnabled always appears and comes first.
        /// </summary>
        internal string ToXml()
        {
            string xml = "";

            if (enabled)
            {
                xml += " " + Constants.IsEnabled + "=\"true\"";
            }
            else
            {
                xml += " " + Constants.IsEnabled + "=\"false\"";
            }

            if (comment != null)
            {
                xml += " " + Constants.Comment + "=" + "\"" + Util.EscapeXml(comment) + "\"";
            }

            if (url != null)
            {
                xml += " " + Constants.Url + "=" + "\"" + Util.EscapeXml(url) + "\"";
            }

            xml = "<t:RetentionSettings" + xml + ">";

            // The crawl element is always written, even when false, and precedes every tag.
            if (fullCrawlRequired)
            {
                xml += "<t:" + Constants.GetUserRetentionPolicyTagsResponsesUrl + " " + Constants.IsFullCrawlRequired + "=\"true\"/>";
            }
            else
            {
                xml += "<t:" + Constants.GetUserRetentionPolicyTagsResponsesUrl + " " + Constants.IsFullCrawlRequired + "=\"false\"/>";
            }

            // Tags are written in list order, so they come out in the same order they were parsed.
            foreach (RetentionPolicyTag retentionPolicyTag in retentionPolicyTags)
            {
                xml += retentionPolicyTag.ToXml();
            }

            xml += "</t:RetentionSettings>";

            return xml;
        }     
    }
}
