/*
 * Reads a spreadsheet content part from a byte buffer into a body, automatic styles, fonts and
 * scripts, and turns them back into XML text. ReadXmlContent scans the whole stream once,
 * replacing each default part when its element appears and collecting fonts from their container.
 * Clone copies each part through its own Clone, and ToString writes them in a fixed order.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Security.Cryptography;

using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf
{
	internal class SpreadsheetContent
	{
		/// <summary>
		/// The defaults are empty instances, so ToString and Clone work on content that was never
		/// read.
		/// </summary>
		private SpreadsheetBody spreadsheetBody = new SpreadsheetBody();
		private AutomaticStyles	AtomicsStyles = new AutomaticStyles();
		private IList<Independentsoft.Office.Odf.Styles.Font>	FontArray = new List<Independentsoft.Office.Odf.Styles.Font>();
		private OfficeScripts	officeScripts = new OfficeScripts();
	
	
		internal SpreadsheetContent()
		{
		}

		internal SpreadsheetContent(byte[] buffer, Document node ) 
		{
			ReadXmlContent(buffer,node); 
		}	
	
		internal void ReadXmlContent(byte[] buffer, Document document)
		{
			using (MemoryStream ray = new MemoryStream(buffer))
			{
				OdfReader reader = new OdfReader(ray);
				reader.document = document;

				// The version read here overwrites document.Version only when the attribute
				// exists; otherwise the document keeps its current value.
				string  version = reader.xr.GetAttribute(jv.vtr(178072), jv.vtr(173817));

				if(version != null)
				{
					document.Version = version;
				}

				while(reader.xr.Read())
				{
					// If the same element appears twice, the later parse replaces the earlier one
					// rather than merging with it.
					if(reader.xr.IsStartElement() != false && reader.xr.LocalName == jv.vtr(31242) && reader.xr.NamespaceURI == jv.vtr(173817))
					{
						spreadsheetBody = new SpreadsheetBody(reader);
					}
					else if(reader.xr.IsStartElement() != false && reader.xr.LocalName == jv.vtr(224344) && reader.xr.NamespaceURI == jv.vtr(173817))
					{
						AtomicsStyles = new AutomaticStyles(reader);
					}
					else if(reader.xr.IsStartElement() != false && reader.xr.LocalName ==jv.vtr(170264) && reader.xr.NamespaceURI == jv.vtr(173817))
					{
						officeScripts = new OfficeScripts(reader);
					}
					else if(reader.xr.IsStartElement() != false && reader.xr.LocalName == jv.vtr(224303) && reader.xr.NamespaceURI == jv.vtr(173817))
					{
						// Fonts, matched in a different namespace from their container, are
						// appended to FontArray. The loop ends on the container's end tag, or at
						// once when the container is empty.
						while (true)
						{
							if(reader.xr.IsStartElement() != false && reader.xr.LocalName == jv.vtr(224319) && reader.xr.NamespaceURI == jv.vtr(173633))
							{
								Independentsoft.Office.Odf.Styles.Font  font = new Independentsoft.Office.Odf.Styles.Font(reader);
								FontArray.Add(font);
							}
							
							if(reader.xr.LocalName == jv.vtr(224303) && reader.xr.NamespaceURI == jv.vtr(173817) && (reader.xr.NodeType == XmlNodeType.EndElement || reader.xr.IsEmptyElement == true))
							{
								break;
							}
							
							reader.xr.Read();
						}
					}
				}
			}
		}

		internal SpreadsheetContent Clone()
		{
			SpreadsheetContent  definition = new SpreadsheetContent();
			SpreadsheetContent  definitionTemp = definition;
			AutomaticStyles  atomicsStylesTemp = AtomicsStyles.Clone(); definitionTemp.AtomicsStyles = atomicsStylesTemp;
			// The body's Clone shares its table list, so tables are not independent between this
			// copy and the original.
			definition.spreadsheetBody = spreadsheetBody.Clone();

			foreach(Independentsoft.Office.Odf.Styles.Font  font in  FontArray)
			{
				definition.FontArray.Add(font.Clone());
			}

			definition.officeScripts = officeScripts.Clone();
			return definition;
		}

		
		public override string ToString()
		{		
			StringBuilder r = new StringBuilder(16384);
			r.Append(jv.vtr(171918));
			r.Append(jv.vtr(224309));

			// Scripts are written only when they hold at least one event listener or script, and
			// the font wrapper appears only when fonts are present.
			if(officeScripts.EventListeners.Count > 0 || officeScripts.Scripts.Count > 0)
			{
				r.Append(officeScripts.ToString());
			}

			if(FontArray.Count > 0)
			{
				r.Append(jv.vtr(223639));
					
				for(int i = 0; i < FontArray.Count; i++)
				{
					r.Append(FontArray[i].ToString());
				}
					
				r.Append(jv.vtr(223614));
			}
			
			// Styles come before the body, and the closing fragment is always appended last.
			if(AtomicsStyles != null)
			{
				r.Append(AtomicsStyles.ToString());
			}
	
			if(spreadsheetBody != null)
			{
				r.Append(spreadsheetBody.ToString());
			}
	
			r.Append(jv.vtr(223556));
			return r.ToString();
		}

		internal SpreadsheetBody Body
		{
			get 
			{
				return spreadsheetBody;
			}
		}

		internal AutomaticStyles Styles
		{
			get 
			{
				return AtomicsStyles;
			}
		}

		internal IList<Independentsoft.Office.Odf.Styles.Font> Fonts
		{
			get 
			{
				return FontArray;
			}
		}			

		internal OfficeScripts Scripts
		{
			get 
			{
				return officeScripts;
			}
		}
	}
}
