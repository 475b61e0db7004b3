/*
 * Wraps a p:audio element: Read takes the isNarration flag and a cMediaNode child, and ToString
 * writes them back, leaving out a false flag and a media node that IsEmpty rejects.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	public class Audio : TimeNode
	{
		/// <summary>
		/// Starts as a fresh instance and has no setter, so Clone and ToString call it without a
		/// null test; Read replaces it only when a cMediaNode child appears.
		/// </summary>
		private CommonMediaNodeProperties commonMediaNodeProperties = new CommonMediaNodeProperties();
		private bool isNarration;

		public Audio()
		{
		}

		internal Audio(InternalXmlReader reader)
		{
			Read(reader);
		}

		private void Read(InternalXmlReader reader)
		{
			String endElementAudio = "audio";			

			String isNarrationText = reader.XmlReader.GetAttribute("isNarration");

			if(isNarrationText != null && isNarrationText.Length >0)
			{
				isNarration = Independentsoft.Office.Util.ParseBoolean(isNarrationText);
			}

			while (true)
			{
				if (reader.XmlReader.LocalName == "cMediaNode" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
				{
					commonMediaNodeProperties = new CommonMediaNodeProperties(reader);
				}
				else if(reader.XmlReader.LocalName == endElementAudio && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public Audio Clone()
		{
			// The media properties are copied through their own Clone rather than shared with the
			// copy.
			return new Audio{commonMediaNodeProperties = commonMediaNodeProperties.Clone(), isNarration = isNarration};
		}

		public override TimeNode CloneTimeNode()
		{
			return Clone();
		}
		
		public override string ToString()
		{
			string text = "";
			
			if(isNarration == true)
			{
				text =  text + " isNarration=\"" + Independentsoft.Office.Drawing.StringHelper.ConvertToString(isNarration) + "\"";
			}

			String xml = "<p:audio" + text + ">";

			String commonMediaNodePropertiesText = commonMediaNodeProperties.ToString();

			// The media node text is appended only when CommonMediaNodeProperties.IsEmpty reports
			// it as not empty; otherwise the element holds just its tags and the optional flag.
			if(CommonMediaNodeProperties.IsEmpty(commonMediaNodePropertiesText) == false)
			{
				xml = xml + commonMediaNodePropertiesText;
			}

			xml = xml + "</p:audio>";
			
			return xml;
		}

		public CommonMediaNodeProperties CommonMediaNodeProperties
		{
			get
			{
				return commonMediaNodeProperties;
			}
		}

		public bool IsNarration
		{
			get
			{
				return isNarration;
			}
			set
			{
				isNarration = value;
			}
		}
	}
}
