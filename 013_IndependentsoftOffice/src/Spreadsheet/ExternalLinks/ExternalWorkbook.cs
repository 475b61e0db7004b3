/*
 * Represents a referenced external workbook: a link target found through a relationship id, plus
 * three ordered lists of defined names, cached sheet data and sheet names. Parse begins on the
 * workbook element, resolves the link, then walks the nodes one at a time. When it meets one of
 * the three container elements, it runs an inner loop that builds child objects until that
 * container's end tag, so the containers may come in any order. Clone copies every list item
 * through its own Clone, and ToString writes the containers back in a fixed order, leaving out
 * empty ones.
 */
using System.Collections.Generic;
using System.Xml;
using System.Text;

namespace Independentsoft.Office.Spreadsheet.ExternalLinks
{
	public class ExternalWorkbook
	{
		/// <summary>
		/// Null when the element has no relationship id, when reader.wau is null or when the lookup
		/// gives null. ToString then leaves out its attribute.
		/// </summary>
		private string link;
		private IList<ExternalDefinedName> definedNames = new List<ExternalDefinedName>();
		private IList<ExternalSheetData> sheetDataSet = new List<ExternalSheetData>();
		private IList<ExternalSheetName> sheetNames = new List<ExternalSheetName>();

		public ExternalWorkbook()
		{
		}

		internal ExternalWorkbook(af reader)
		{			
			Parse(reader);
		}

        private void Parse(af reader)
        {
            string elementName = jv.vtr(107225);

            // Read with both a local name and a namespace URI, so an attribute with the same local
            // name in no namespace would not match.
            string relationshipId = reader.wat.GetAttribute(jv.vtr(31210), jv.vtr(24139));

            ag context = reader.wau;

            // Both checks guard the indexer. With a null reader.wau the access to reader.wau.wav
            // would throw, and an empty or missing id is never looked up.
            if (context != null)
            {
                if (relationshipId != null && relationshipId.Length > 0)
                {
                    ah relationship = reader.wau.wav[relationshipId];

                    if (relationship != null)
                    {
                        link = relationship.way;
                    }
                }
            }

            do
            {
                if (reader.wat.IsStartElement())
                {
                    if (reader.wat.LocalName == jv.vtr(124917) && reader.wat.NamespaceURI == al.ake)
                    {
                        // Inner loop for the container holding defined names. It starts on the
                        // container's own start tag, which is not a child, and builds an
                        // ExternalDefinedName for each matching child. It breaks on the
                        // container's end tag, or at once if the container is empty.
                        while (true)
                        {
                            if (reader.wat.IsStartElement())
                            {
                                if (reader.wat.LocalName == jv.vtr(74481) && reader.wat.NamespaceURI == al.ake)
                                {
                                    ExternalDefinedName definedName = new ExternalDefinedName(reader);
                                    definedNames.Add(definedName);
                                }
                            }

                            if (reader.wat.LocalName == jv.vtr(124917) && reader.wat.NamespaceURI == al.ake)
                            {
                                if (reader.wat.NodeType == XmlNodeType.EndElement || reader.wat.IsEmptyElement)
                                {
                                    break;
                                }
                            }

                            reader.wat.Read();
                        }
                    }
                }

                // After an inner loop breaks, the reader sits on an end tag, so the later
                // IsStartElement tests are false and control reaches the Read at the bottom. At
                // most one container is handled per outer pass.
                if (reader.wat.IsStartElement())
                {
                    if (reader.wat.LocalName == jv.vtr(107020) && reader.wat.NamespaceURI == al.ake)
                    {
                        while (true)
                        {
                            if (reader.wat.IsStartElement())
                            {
                                if (reader.wat.LocalName == jv.vtr(130586) && reader.wat.NamespaceURI == al.ake)
                                {
                                    // ExternalSheetData's parser returns on that sheet's end tag,
                                    // so this inner loop's Read moves on to the next sibling.
                                    ExternalSheetData sheetData = new ExternalSheetData(reader);
                                    sheetDataSet.Add(sheetData);
                                }
                            }

                            if (reader.wat.LocalName == jv.vtr(107020) && reader.wat.NamespaceURI == al.ake)
                            {
                                if (reader.wat.NodeType == XmlNodeType.EndElement || reader.wat.IsEmptyElement)
                                {
                                    break;
                                }
                            }

                            reader.wat.Read();
                        }
                    }
                }

                if (reader.wat.IsStartElement())
                {
                    if (reader.wat.LocalName == jv.vtr(107039) && reader.wat.NamespaceURI == al.ake)
                    {
                        while (true)
                        {
                            if (reader.wat.IsStartElement())
                            {
                                if (reader.wat.LocalName == jv.vtr(107065) && reader.wat.NamespaceURI == al.ake)
                                {
                                    ExternalSheetName sheetName = new ExternalSheetName(reader);
                                    sheetNames.Add(sheetName);
                                }
                            }

                            if (reader.wat.LocalName == jv.vtr(107039) && reader.wat.NamespaceURI == al.ake)
                            {
                                if (reader.wat.NodeType == XmlNodeType.EndElement || reader.wat.IsEmptyElement)
                                {
                                    break;
                                }
                            }

                            reader.wat.Read();
                        }
                    }
                }

                // Checked after the containers, so an empty workbook element, or the end tag
                // reached after the last container, ends the parse with the reader on that node
                // for the caller's loop.
                if (reader.wat.LocalName == elementName && reader.wat.NamespaceURI == al.ake)
                {
                    if (reader.wat.NodeType == XmlNodeType.EndElement || reader.wat.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.wat.Read();
            }
            while (true);
        }

        /// <summary>
        /// Returns a new ExternalWorkbook instance that is a copy of the current instance.
        /// </summary>
        /// <returns>A new ExternalWorkbook instance that is a copy of this instance.</returns>
        public ExternalWorkbook Clone()
        {
            ExternalWorkbook workbook = new ExternalWorkbook();
            workbook.link = link;

            foreach (ExternalDefinedName name in definedNames)
            {
                workbook.definedNames.Add(name.Clone());
            }

            // Each item of the three lists is cloned rather than shared, so edits to the copy's
            // lists leave this instance's lists unchanged. link is a string and is shared as it
            // is.
            foreach(ExternalSheetData row in sheetDataSet)
            {
                workbook.sheetDataSet.Add(row.Clone());
            }

            foreach(ExternalSheetName name in sheetNames)
            {
                workbook.sheetNames.Add(name.Clone());
            }

            return workbook;
        }

        public override string ToString()
         {
            string attributes = "";

            if(link != null)
            {
                attributes += jv.vtr(79191) + link.GetHashCode().ToString() + jv.vtr(24950);   
            }

            StringBuilder stringBuilder = new StringBuilder(16384); 
            stringBuilder.Append(jv.vtr(107028) + attributes + jv.vtr(32431));

            // Output order is fixed as sheet names, defined names, then sheet data, whatever order
            // the containers had in the source. A container with no items is left out entirely,
            // while the closing text is always added.
            if (sheetNames.Count > 0)
            {
                stringBuilder.Append(jv.vtr(107440));

                for(int i = 0; i < sheetNames.Count; i++)
                {
                    stringBuilder.Append(sheetNames[i].ToString());
                }

                stringBuilder.Append(jv.vtr(107395));
            }

            if (definedNames.Count > 0)
            {
                stringBuilder.Append(jv.vtr(123642));

                for (int i = 0; i < definedNames.Count; i++)
                {
                    stringBuilder.Append(definedNames[i].ToString());
                }

                stringBuilder.Append(jv.vtr(123595));
            }
           
            if(sheetDataSet.Count > 0)
            {
                stringBuilder.Append(jv.vtr(107421));

                for(int i = 0; i < sheetDataSet.Count; i++)
                {
                    stringBuilder.Append(sheetDataSet[i].ToString());
                }

                stringBuilder.Append(jv.vtr(107374));
            }

            stringBuilder.Append(jv.vtr(107390));
            return stringBuilder.ToString();
         }
		
		public IList<ExternalDefinedName> DefinedNames 
		{
			get 
			{ 
				return definedNames;
			}
		}

		public IList<ExternalSheetData> SheetDataSet
		{
			get 
			{ 
				return sheetDataSet;	
			}
		}

		public IList<ExternalSheetName> SheetNames 
		{
			get 
			{ 
				return sheetNames;
			}
		}

		public string Link 
		{
			get 
			{ 
				return link;
			}
			set
			{
				link = value;
			}
		}
	}
}
