/*
 * Represents a whole diagram color definition part: titles, descriptions, categories, style
 * labels, and the minVer and uniqueId attributes. The internal constructor parses the part from
 * raw bytes. It reads the root attributes, then scans every node to the end of the stream and
 * passes each dgm catLst/cat, desc, title and styleLbl start tag to that type's parser. Clone
 * deep-copies every list through each item's Clone. ToString rebuilds a complete XML document with
 * an XML declaration. Children are always written as titles, descriptions, category list, style
 * labels, whatever order they had in the input.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
    public class ColorTransform
	{
		private IList<Category> categories = new List<Category>();
		private IList<Description> descriptions = new List<Description>();
		private IList<Title> titles = new List<Title>();
		private IList<ColorTransformStyleLabel> styleLabels = new List<ColorTransformStyleLabel>();
		private string version;
        private string uniqueID;

		public IList<Category> Categories
		{
			get { return categories; }
		}

		public IList<ColorTransformStyleLabel> StyleLabels
		{
			get { return styleLabels; }
		}

		public IList<Description> Descriptions
		{
			get { return descriptions; }
		}

		public IList<Title> Titles
		{
			get { return titles; }
		}

		public string MinimumVersion
		{
			get { return version; }
            set { version = value; }
        }

        public string UniqueID
        {
            get { return uniqueID; }
            set { uniqueID = value; }
        }

        public ColorTransform()
		{

		}

		internal ColorTransform(byte[] data, OpenXmlMimePart part)
		{
			ParseColorTransform(data, part);
		}

		private void ParseColorTransform(byte[] data, OpenXmlMimePart part)
		{
			using (MemoryStream stream = new MemoryStream(data))
			{
                ColorTransform colorTransform = this;
                OpenXmlReader reader = new OpenXmlReader(stream, part);

                // These are read before the first Read call, so they come from whichever node the
                // OpenXmlReader constructor leaves current; GetAttribute gives null when an
                // attribute is absent.
                colorTransform.version = reader.XmlReader.GetAttribute("minVer");
                colorTransform.uniqueID = reader.XmlReader.GetAttribute("uniqueId");

				// Runs until the stream ends. Any node that matches no branch below is passed
				// over, so unknown elements are not kept.
				while(reader.XmlReader.Read())
				{
					if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "catLst" && reader.XmlReader.NamespaceURI == Namespace.dgm)
					{
						// Collects every dgm cat inside catLst and stops at the catLst end tag, or
						// right away when catLst is self-closing.
						while(!(reader.XmlReader.LocalName == "catLst" && reader.XmlReader.NamespaceURI == Namespace.dgm && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true)))
						{			
							if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cat" && reader.XmlReader.NamespaceURI == Namespace.dgm)
							{
								Category category = new Category(reader);
								categories.Add(category);				
							}

							// Same exit test as the loop condition, checked after a Category was
							// parsed so the loop ends without an extra Read.
							if(reader.XmlReader.LocalName == "catLst" && reader.XmlReader.NamespaceURI == Namespace.dgm && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true))
							{
								break;
							}
					
							reader.XmlReader.Read();	
						}
					}	
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "desc" && reader.XmlReader.NamespaceURI == Namespace.dgm)
					{
						Description desc = new Description(reader);
						descriptions.Add(desc);	
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "title" && reader.XmlReader.NamespaceURI == Namespace.dgm)
					{
						Title title = new Title(reader);
						titles.Add(title);							
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "styleLbl" && reader.XmlReader.NamespaceURI == Namespace.dgm)
					{
						ColorTransformStyleLabel x = new ColorTransformStyleLabel(reader);
                        styleLabels.Add(x);			
					}
				}
			}
		}

		public ColorTransform Clone()
		{
			ColorTransform colorTransform = new ColorTransform();

			foreach(Category category in categories)
			{
				colorTransform.categories.Add(category.Clone());
			}

			foreach(Description description in descriptions)
			{
				colorTransform.descriptions.Add(description.Clone());
			}

			foreach(Title title in titles)
			{
				colorTransform.titles.Add(title.Clone());
			}

			foreach(ColorTransformStyleLabel styleLabel in styleLabels)
			{
				colorTransform.styleLabels.Add(styleLabel.Clone());
			}

			colorTransform.version = this.version;
            colorTransform.uniqueID = this.uniqueID;
            
			return colorTransform;
		}

		public override string ToString()
		{
			string attributes = "";

            // Null attributes are left out; values are escaped and written in the order uniqueId,
            // then minVer.
            if (uniqueID != null)
            {
                attributes = attributes + " uniqueId=\"" + Escape.String(uniqueID) + "\"";
            }

            if (version != null)
            {
                attributes = attributes + " minVer=\"" + Escape.String(version) + "\"";
            }

            // Unlike ColorTransformHeader.ToString, this output starts with Xml.XmlHeader, so it
            // forms a complete part.
            string value = Xml.XmlHeader + "<dgm:colorsDef xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" xmlns:dgm=\"http://schemas.openxmlformats.org/drawingml/2006/diagram\"" + attributes + ">";
            
            for (int i = 0; i < titles.Count; i++)
			{
				value = value + titles[i].ToString();
			}		

			for (int i = 0; i < descriptions.Count; i++)
			{
				value = value + descriptions[i].ToString();
			}		

			// The catLst wrapper is written only when there is at least one category, so an empty
			// list produces no element.
			if(categories.Count > 0)
			{
				value = value + "<dgm:catLst>";

				for (int i = 0; i < categories.Count; i++)
				{
					value = value + categories[i].ToString();
				}		

				value = value + "</dgm:catLst>";
			}
			
			for (int i = 0; i < styleLabels.Count; i++)
			{
				value = value + styleLabels[i].ToString();
			}		

			value = value + "</dgm:colorsDef>";

            return value;
		}
	}
}
