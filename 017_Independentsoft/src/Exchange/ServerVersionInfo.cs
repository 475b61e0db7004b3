/*
 * Reads the version attributes of a ServerVersionInfo element and exposes them as read-only
 * values. The reader constructor calls Parse, which reads every attribute first and then advances
 * the reader to the end of the element.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	public class ServerVersionInfo
	{
		private int majorVersion;
		private int minorVersion;
		private int majorBuildNumber;
		private int minorBuildNumber;
		private string version;

		internal ServerVersionInfo()
		{
		}

		internal ServerVersionInfo(int majorVersion, int minorVersion, int majorBuildNumber, int minorBuildNumber, string version)
		{
			this.majorVersion = majorVersion;
			this.minorVersion = minorVersion;
			this.majorBuildNumber = majorBuildNumber;
			this.minorBuildNumber = minorBuildNumber;
			this.version = version;
		}

		internal ServerVersionInfo(XmlTextReader reader)
		{
			Parse(reader);
		}
		
		private void Parse(XmlTextReader reader)
		{
			// The attributes are read while the reader still sits on the element, before the loop
			// below moves it away. Version stays null if its attribute is absent.
			version = reader.GetAttribute("Version");
			// A missing or empty number attribute leaves its field at 0, and non-integer text
			// makes Int32.Parse throw a FormatException.
			string elementValue = reader.GetAttribute("MajorVersion");
						
			if(elementValue != null && elementValue.Length > 0)
			{
				majorVersion = Int32.Parse(elementValue);
			}
			
			elementValue = reader.GetAttribute("MinorVersion");
						
			if(elementValue != null && elementValue.Length > 0)
			{
				minorVersion = Int32.Parse(elementValue);
			}
			
			elementValue = reader.GetAttribute("MajorBuildNumber");
						
			if(elementValue != null && elementValue.Length > 0)
			{
				majorBuildNumber = Int32.Parse(elementValue);
			}
			
			elementValue = reader.GetAttribute("MinorBuildNumber");
						
			if(elementValue != null && elementValue.Length > 0)
			{
				minorBuildNumber = Int32.Parse(elementValue);
			}
			
			// Advances until the closing or self-closing ServerVersionInfo element in the types
			// namespace.
			while(true) 
			{
				// A self-closing element ends the loop on the first pass with the reader still on
				// it. Otherwise the loop stops on the end tag and leaves the next read to the
				// caller.
				if(reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					if(reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
				
					else if(reader.IsEmptyElement)
					{
						break;
					}
				}
				
				reader.Read();
			}
		}

		public int MajorVersion
		{
			get{return majorVersion;}
		}

		public int MinorVersion
		{
			get{return minorVersion;}
		}

		public int MajorBuildNumber
		{
			get{return majorBuildNumber;}
		}

		public int MinorBuildNumber
		{
			get{return minorBuildNumber;}
		}

		public string Version
		{
			get{return version;}
		}
	}
}
