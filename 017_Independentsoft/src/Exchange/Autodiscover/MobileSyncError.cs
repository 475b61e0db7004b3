/*
 * Reads the Status, Message and DebugData children of an autodiscover Error element into read-only
 * strings; each stays null when its element is absent.
 */
using System.Xml;

namespace Independentsoft.Exchange.Autodiscover
{
	public class MobileSyncError
	{
		private string	status;
		private string	message;
		private string	debugData;

		public MobileSyncError()
		{
		}

		/// <summary>
		/// Read is called before the first check, so the current node, expected to be the Error
		/// start, is skipped. The loop ends at the Error end node, at a later self-closing Error,
		/// or at end of input, and a repeated child overwrites the earlier value.
		/// </summary>
		internal MobileSyncError(XmlTextReader reader)
		{
			while (reader.Read())
			{
				if (reader.IsStartElement() && (reader.LocalName == "Status" && reader.NamespaceURI == Constants.autodiscoverNamespace1))
				{
					status = reader.ReadString();
				}
				else if (reader.IsStartElement() && (reader.LocalName == "Message" && reader.NamespaceURI == Constants.autodiscoverNamespace1))
				{
					message = reader.ReadString();
				}
				else if (reader.IsStartElement() && (reader.LocalName == "DebugData" && reader.NamespaceURI == Constants.autodiscoverNamespace1))
				{
					debugData = reader.ReadString();
				}

				if (reader.LocalName == "Error" && reader.NamespaceURI == Constants.autodiscoverNamespace1)
				{
					if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
					{
						break;
					}
				}
			}
		}

		public string Status
		{
			get { return status; }
		}

		public string Message
		{
			get { return message; }
		}

		public string DebugData
		{
			get { return debugData; }
		}
	}
}
