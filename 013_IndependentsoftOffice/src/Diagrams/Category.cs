/*
 * Holds one diagram category, a type string and a numeric priority, read from a dgm "cat" element
 * and written back as one. The internal constructor reads both attributes and then moves the
 * reader to the end of that same element. ToString emits a self-closing dgm:cat tag and leaves out
 * any attribute that is unset.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
	public class Category
	{
        private string type;
        /// <summary>
        /// -1 means "no priority"; ToString writes pri only when priority is above -1, so 0 is
        /// written but negative values are not.
        /// </summary>
        private long priority = -1;

		public string Type
		{
			get { return type; }
            set { type = value; }
		}

        public long Priority
        {
            get { return priority; }
            set { priority = value; }
        }

        public Category()
		{

		}

		internal Category(OpenXmlReader reader)
		{
			ParseCategory(reader);
		}

		private void ParseCategory(OpenXmlReader reader)
		{
            type = reader.XmlReader.GetAttribute("type");

            string priorityString = reader.XmlReader.GetAttribute("pri");

            // A missing or empty pri attribute keeps the -1 default; any other text goes to
            // long.Parse, which throws a FormatException if the text is not a whole number.
            if (priorityString != null && priorityString.Length > 0)
            {
                priority = long.Parse(priorityString);
            }

            // Stops on the cat end tag, or at once when cat is self-closing, leaving the reader on
            // this element for the caller to step past.
            while (!(reader.XmlReader.LocalName == "cat" && reader.XmlReader.NamespaceURI == Namespace.dgm && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true)))
            {
                reader.XmlReader.Read();
            }
        }

		public Category Clone()
		{
			return new Category() { type = this.type, priority = this.priority };
		}

		public override string ToString()
		{
            string value = "";
            
            if (type != null)
            {
                value = value + " type=\"" + Escape.String(type) + "\"";
            }

            if (priority > -1)
            {
                value = value + " pri=\"" + priority.ToString() + "\"";
            }

            return "<dgm:cat " + value + "/>";
        }
	}
}
