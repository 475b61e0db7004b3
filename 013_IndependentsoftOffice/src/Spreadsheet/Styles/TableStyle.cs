/*
 * Models one named table style: a name, pivot and table flags, and an ordered list of
 * TableStyleElement entries. Parsing reads the three attributes, then walks the children and
 * builds an element for each tableStyleElement in the main namespace. The style sheet is passed
 * along so that each element can resolve its dxfId. ToString writes a count equal to the current
 * list size, followed by each element's XML in list order, and Clone copies every element through
 * its own Clone.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Spreadsheet.Styles
{
    public class TableStyle
    {
        private string name;
        private bool pivot;
        private bool table;
        /// <summary>
        /// Exposed only through a getter and never reassigned, so callers add or remove entries in
        /// place and the count written by ToString always follows them.
        /// </summary>
        private IList<TableStyleElement> elements = new List<TableStyleElement>();

        public TableStyle()
        {

        }

		internal TableStyle(EventReader reader, StyleSheet workbook)
        {
            Parse(reader, workbook);
        }

		private void Parse(EventReader reader, StyleSheet workbook)
        {
            string nameString = reader.WpxlReader.GetAttribute("name");

            // Unlike the flags, an empty name is kept, so name="" is written back as an empty
            // attribute.
            if (nameString != null)
            {
                name = nameString;
            }

            string pivotString = reader.WpxlReader.GetAttribute("pivot");

            if (pivotString != null && pivotString.Length > 0)
            {
                pivot = Util.ParseBool(pivotString);
            }

            string tableString = reader.WpxlReader.GetAttribute("table");

            if (tableString != null && tableString.Length > 0)
            {
                table = Util.ParseBool(tableString);
            }

            // Stops on the closing tableStyle tag, or on the first pass for a self-closing one.
            // Element parsing returns on the tableStyleElement end tag, whose name differs, so
            // this check does not fire early.
            while (true)
            {
                if (reader.WpxlReader.IsStartElement() && reader.WpxlReader.LocalName == "tableStyleElement")
                {
                    if (reader.WpxlReader.NamespaceURI == Constants.schemaMain)
                    {
                        TableStyleElement element = new TableStyleElement(reader, workbook);
                        elements.Add(element);
                    }
                }

                if (reader.WpxlReader.LocalName == "tableStyle" && reader.WpxlReader.NamespaceURI == Constants.schemaMain && (reader.WpxlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.WpxlReader.IsEmptyElement))
                {
                    break;
                }

				reader.WpxlReader.Read();
			}
		}

		public TableStyle Clone()
        {
			TableStyle copy = new TableStyle();

            foreach (TableStyleElement item in elements)
            {
                copy.Elements.Add(item.Clone());
            }

            copy.name = name;
            copy.pivot = pivot;
            copy.table = table;

			return copy;
		}

		public override string ToString()
        {
			string attributes = " count=\"" + elements.Count + "\"";

			if (name != null)
			{
				attributes += " name=\"" + Util.EncodeToXmlAttributeValue(name) + "\"";
			}

			// pivot and table are written only when true, so false is never emitted explicitly.
			if (pivot)
			{
				attributes += " pivot=\"1\"";
			}

			if (table)
			{
				attributes += " table=\"1\"";
			}						

            string xml = "<x:tableStyle" + attributes + ">";

            for (int i=0; i<elements.Count; i++)
            {
                xml += elements[i].ToString();
            }

			xml += "</x:tableStyle>";

            return xml;
		}

        public IList<TableStyleElement> Elements
        {
            get
            {
                return elements;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public bool Pivot
        {
            get
            {
                return pivot;
            }
            set
            {
                pivot = value;
            }
        }

        public bool Table
        {
            get
            {
                return table;
            }
            set
            {
                table = value;
            }
        }
    }
}
