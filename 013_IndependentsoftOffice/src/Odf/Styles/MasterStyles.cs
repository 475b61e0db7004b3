/*
 * Reads the office:master-styles element into a list of MasterPage objects, copies that list page
 * by page, and writes it back out as XML. Parsing starts with the reader on the master-styles
 * element. It then hands each master-page start element to the MasterPage constructor, stopping at
 * the closing master-styles tag. SetNotesStyle forwards the same style and name to every page in
 * list order.
 */
using System.Collections;
using System.Collections.Generic ;
using System.Xml ;

namespace Independentsoft.Office.Odf.Styles
{
	public class MasterStyles
	{
		/// <summary>
		/// Starts as an empty list, so ToString and Clone work on an instance built with the public
		/// constructor.
		/// </summary>
		private IList<MasterPage> masterPages = new List<MasterPage>();
	
		public MasterStyles()
		{
		}
		
		internal MasterStyles(XmlReader xmlReader) 
		{			
			Parse(xmlReader);
		}	
	
		private void Parse(XmlReader xmlReader)
		{
			while(true)
			{
				// MasterPage is handed the reader on its start element and reads from there; the
				// end check below then runs on wherever that leaves the reader.
				if (xmlReader.IsStartElement() && xmlReader.LocalName == "master-page" && xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
				{
					MasterPage masterPage = new MasterPage(xmlReader);
					masterPages.Add(masterPage);
				}
				
				// IsEmptyElement covers a self-closing <office:master-styles/>, which has no
				// separate end tag to wait for.
				if (xmlReader.LocalName == "master-styles" && xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0" && (xmlReader.NodeType == XmlNodeType.EndElement || xmlReader.IsEmptyElement))
				{
					break;
				}
				else
				{
					xmlReader.Read();		
				}
			}
		}
		
		internal void SetNotesStyle(Style style, string name)
		{
			for (int i=0;i<masterPages.Count;i++)
			{
				masterPages[i].SetNotesStyle(style, name);
			}
		}
		
		/// <summary>Creates a new object that is a copy of the current instance.</summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public MasterStyles Clone()
		{
			MasterStyles styles = new MasterStyles();

			foreach(MasterPage masterPage in masterPages)
			{
				styles.masterPages.Add(masterPage.Clone());
			}
		
			return styles;
		}
		
		public override string ToString()
		{
			// With no pages this yields <office:master-styles></office:master-styles>.
			string xml = "<office:master-styles>";
			
			for (int i=0;i<masterPages.Count;i++)
			{
				xml += masterPages[i].ToString();
			}	
			
			xml += "</office:master-styles>";
			
			return xml;		
		}
		
		/// <summary>
		/// Returns the live list, so pages added or removed through it are what ToString writes and
		/// Clone copies.
		/// </summary>
		public IList<MasterPage> MasterPages
		{
			get
			{
				return masterPages;
			}
		}
	}
}
