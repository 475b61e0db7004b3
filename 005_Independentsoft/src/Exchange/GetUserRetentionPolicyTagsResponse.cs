/*
 * Turns an Exchange GetUserRetentionPolicyTags XML reply stream into a response object. The
 * internal constructor passes the stream to Load, which reads it forward once. That pass fills the
 * inherited status fields and the server version. When it reaches the RetentionPolicyTags
 * container, an inner loop builds one RetentionPolicyTag per matching child element and appends it
 * to the list in document order.
 */
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents the response of the GetUserRetentionPolicyTagsMethod.
	/// </summary>
	public class GetUserRetentionPolicyTagsResponse:Response
	{
		/// <summary>
		/// Because the list starts out empty, RetentionPolicyTags returns an empty list rather than
		/// null when the reply has no tags.
		/// </summary>
		private IList<RetentionPolicyTag> retentionPolicyTags = new List<RetentionPolicyTag>();

		private GetUserRetentionPolicyTagsResponse()
		{
			
		}

		internal GetUserRetentionPolicyTagsResponse(System.IO.Stream stream)
		{
			Load(stream);
		}

		private void Load(System.IO.Stream stream)
		{
			System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(stream);
		
			while(reader.Read())
			{
				if(reader.IsStartElement(Constants.ServerVersionInfoName, Constants.TypesNamespace))
				{
					serverVersionInfo = new ServerVersionInfo(reader);
				}
				else if(reader.IsStartElement(Constants.GetUserRetentionPolicyTagsResponseName, Constants.MessagesNamespace))
				{
					string responseClassValue = reader.GetAttribute(Constants.ResponseClassName);

					if(responseClassValue != null && responseClassValue.Length > 0)
					{
						responseClass = Enum.ParseResponseClass(responseClassValue);
					}
				}
				else if(reader.IsStartElement(Constants.MessageText, Constants.MessagesNamespace))
				{
					messageText = reader.ReadString();
				}
				else if(reader.IsStartElement(Constants.ResponseCode, Constants.MessagesNamespace))
				{
					responseCode = Enum.ParseResponseCodeType(reader.ReadString());
				}
				else if(reader.IsStartElement(Constants.DescriptiveLinkKey, Constants.MessagesNamespace))
				{
					descriptiveLinkKey = reader.ReadString();
				}
				else if(reader.IsStartElement(Constants.MessageXml, Constants.MessagesNamespace))
				{
					messageXml = reader.ReadInnerXml();
				}
				else if(reader.IsStartElement(Constants.RetentionPolicyTags, Constants.MessagesNamespace))
				{
					// The inner loop starts on the container's start element and walks forward
					// until the container closes, so the outer loop then resumes after it. For
					// example, a container with two RetentionPolicyTag children adds two items and
					// then stops at the closing tag.
					do
					{
						if(reader.IsStartElement(Constants.RetentionPolicyTag, Constants.TypesNamespace))
						{
							retentionPolicyTags.Add(new RetentionPolicyTag(reader));
						}

						// The IsEmptyElement test ends the loop at once for a self-closing
						// RetentionPolicyTags element, because no end element follows it to stop
						// the loop.
						if(reader.LocalName == Constants.RetentionPolicyTags && reader.NamespaceURI == Constants.MessagesNamespace && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}
						else
						{
							reader.Read();
						}
					}
					while(true);
				}
			}
		}

		/// <summary>
		/// List of retention policy tags.
		/// </summary>
		public IList<RetentionPolicyTag> RetentionPolicyTags
		{
			get
			{ 
				return retentionPolicyTags;
			}
		}
	}
}
