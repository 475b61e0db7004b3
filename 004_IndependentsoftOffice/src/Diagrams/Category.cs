using System;
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
    /// <summary>
    /// Specifies a category that can be applied to the color transform. Color categories are sets of color transforms that all apply the same color to one particular portion of a diagram’s data model when the diagram’s colors are modified.
    /// </summary>
    public class Category
    {
        /// <summary>
        /// Null means no type attribute was read or set, and ToString then leaves the attribute
        /// out.
        /// </summary>
        private string type;
        /// <summary>
        /// -1 marks the priority as unset, so ToString omits pri; a value read from the file is
        /// never negative in that sense.
        /// </summary>
        private long priority = -1;

        /// <summary>
        /// Initializes a new instance of the Category class.
        /// </summary>
        public Category()
        {
        }

        internal Category(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads the attributes of the current cat element, then moves the reader to that element's
        /// end without reading any child content.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            const string CAT_ELEMENT = "cat";

            type = reader.XmlReader.GetAttribute("type");

            string priorityString = reader.XmlReader.GetAttribute("pri");

            // A missing or empty pri keeps the -1 default. Any other value must parse as a long,
            // or long.Parse throws FormatException or OverflowException.
            if (priorityString != null && priorityString.Length > 0)
            {
                priority = long.Parse(priorityString);
            }           

            while (true)
            {
                // Stops on the closing cat tag, or at once when the element is self-closing. The
                // reader is left on that node so the caller's next Read moves past it.
                if (reader.XmlReader.LocalName == CAT_ELEMENT && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" &&
                    (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new Category that is a copy of the current instance.
        /// </summary>
        /// <returns>A new Category that is a copy of this instance.</returns>
        public Category Clone()
        {
            // Both fields are a string and a long, so copying them gives an independent copy.
            Category category = new Category();
            category.type = type;
            category.priority = priority;

            return category;
        }

        public override string ToString()
        {
            string attributes = "";

            if (type != null)
            {
                attributes += " type=\"" + Util.EncodeEscapeCharacters(type) + "\"";
            }

            // Only zero and above are written, so setting Priority to any negative value drops pri
            // from the output.
            if (priority > -1)
            {
                attributes += " pri=\"" + priority.ToString() + "\"";
            }

            // Always written as a self-closing element because no child content is kept.
            return "<dgm:cat" + attributes + "/>";
        }

        /// <summary>
        /// Gets or sets the category a set of color transforms is a part of.
        /// </summary>
        public string Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        /// <summary>
        /// Gets or sets the priority value for a specific category of color transforms (when those categories are compared with each other when creating a list of all categories). When priority values are compared amongst the color categories, a lower value is considered to be higher priority, so a category with a priority of ‘1’ is considered higher priority than a category with a priority of ‘2’, which is higher than a color category with a priority of ‘3’, etc. The highest priority category will be the default color transform applied to the diagram data.
        /// </summary>
        public long Priority
        {
            get
            {
                return priority;
            }
            set
            {
                priority = value;
            }
        }
    }
}
