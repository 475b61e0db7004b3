/*
 * Holds the descriptive part of a color definition: titles, descriptions, categories and the
 * minVer, res and uniqueId attributes, but no style labels. The internal constructor expects the
 * reader to be on a colorsDef element. It reads the attributes there and consumes nodes until that
 * element's end tag, or until the element itself if it is self-closing, so several headers can be
 * read one after another from a single stream. ToString writes a bare colorsDef element with no
 * XML declaration.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Diagrams
{
    public class ColorTransformHeader
    {
        private IList<Category> categories = new List<Category>();
        private IList<Description> descriptions = new List<Description>();
        private IList<Title> titles = new List<Title>();
        private string version;
        private string resourceID;
        private string uniqueID;

        public IList<Category> Categories
        {
            get { return categories; }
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

        public string ResourceID
        {
            get { return resourceID; }
            set { resourceID = value; }
        }

        public string UniqueID
        {
            get { return uniqueID; }
            set { uniqueID = value; }
        }

        public ColorTransformHeader()
		{

		}

		internal ColorTransformHeader(OpenXmlReader reader)
		{
			ParseColorTransformHeader(reader);
		}

		private void ParseColorTransformHeader(OpenXmlReader reader)
		{
			version = reader.XmlReader.GetAttribute("minVer");
            resourceID = reader.XmlReader.GetAttribute("res");
            uniqueID = reader.XmlReader.GetAttribute("uniqueId");

			// Every node inside colorsDef passes through this loop; only catLst, desc and title
			// start tags are kept, and everything else is skipped.
			while(!(reader.XmlReader.LocalName == "colorsDef" && reader.XmlReader.NamespaceURI == Namespace.dgm && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true)))
			{			
				if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "catLst" && reader.XmlReader.NamespaceURI == Namespace.dgm)
				{
					// Runs to the catLst end tag (or a self-closing catLst). The outer Read below
					// then steps past it.
					while(!(reader.XmlReader.LocalName == "catLst" && reader.XmlReader.NamespaceURI == Namespace.dgm && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true)))
					{			
						// Each dgm cat becomes a Category, which consumes its own element before
						// the inner Read.
						if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cat" && reader.XmlReader.NamespaceURI == Namespace.dgm)
						{
							Category category = new Category(reader);
							categories.Add(category);	
						}

						// Advances inside catLst; without this the inner loop would never reach
						// its end tag.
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

				// One Read per outer pass. It also runs right after a child parser returns, which
				// moves the reader past that child.
				reader.XmlReader.Read();	
			}
		}

		public ColorTransformHeader Clone()
		{
			ColorTransformHeader colorTransformHeader = new ColorTransformHeader();

			foreach(Category category in categories)
			{
				colorTransformHeader.categories.Add(category.Clone());
			}

			foreach(Description description in descriptions)
			{
				colorTransformHeader.descriptions.Add(description.Clone());
			}

			foreach(Title title in titles)
			{
				colorTransformHeader.titles.Add(title.Clone());
			}

			colorTransformHeader.version = version;
            colorTransformHeader.resourceID = resourceID;
            colorTransformHeader.uniqueID = uniqueID;

            return colorTransformHeader;
		}

		public override string ToString()
		{
			string attributes = "";

            // Null attributes are omitted; order is uniqueId, minVer, res, each escaped.
            if (uniqueID != null)
            {
                attributes = attributes + " uniqueId=\"" + Escape.String(uniqueID) + "\"";
            }

            if (version != null)
            {
                attributes = attributes + " minVer=\"" + Escape.String(version) + "\"";
            }

            if (resourceID != null)
            {
                attributes = attributes + " res=\"" + Escape.String(resourceID) + "\"";
            }

            // Same namespace declarations as ColorTransform.ToString, but with no XML declaration
            // in front, so this text can be placed inside other XML.
            string value = "<dgm:colorsDef xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" xmlns:dgm=\"http://schemas.openxmlformats.org/drawingml/2006/diagram\"" + attributes + ">";
                                                           
            for (int i = 0; i < titles.Count; i++)
			{
				value = value + titles[i].ToString();
			}		

			for (int i = 0; i < descriptions.Count; i++)
			{
				value = value + descriptions[i].ToString();
			}		

			// A catLst wrapper appears only when there is at least one category; with zero
			// categories nothing is written for it.
			if(categories.Count > 0)
			{
				value = value + "<dgm:catLst>";

				for (int i = 0; i < categories.Count; i++)
				{
					value = value + categories[i].ToString();
				}		

				value = value + "</dgm:catLst>";
			}

			// Style labels are never written here, since this type does not store any.
			value = value + "</dgm:colorsDef>";

			return value;
		}
	}
}
