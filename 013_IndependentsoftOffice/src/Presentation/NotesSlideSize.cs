/*
 * Holds a width and height pair as Unit values and moves it between XML and objects. The reader
 * constructor reads two attributes from the node the reader is on, then advances until the end of
 * that element, so the caller must position the reader on the element's start tag. Clone copies
 * each side through Unit.Clone, and ToString writes each side that is set, converted to English
 * metric units, between fixed opening and closing text. A side left unset stays null in both.
 */
using Independentsoft.Office.Drawing;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
    public class NotesSlideSize
    {
        /// <summary>
        /// Both sides stay null until a constructor, Parse or a property setter assigns them; Clone
        /// and ToString skip a null side.
        /// </summary>
        private Unit width;
        private Unit height;

        public NotesSlideSize()
        {
        }

        /// <summary>
        /// Keeps the passed Unit references as given; either may be null, which leaves that side
        /// out of ToString and Clone.
        /// </summary>
        public NotesSlideSize(Unit width, Unit height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Raw numbers are taken as English metric unit counts: new NotesSlideSize(100, 200) stores
        /// Unit(100, EnglishMetricUnit) and Unit(200, EnglishMetricUnit).
        /// </summary>
        public NotesSlideSize(long width, long height)
        {
            this.width = new Unit((double)width, UnitType.EnglishMetricUnit);
            this.height = new Unit((double)height, UnitType.EnglishMetricUnit);
        }

        internal NotesSlideSize(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = jv.vtr(104496);

            string widthValue = reader.XmlReader.GetAttribute(jv.vtr(82487));
            string heightValue = reader.XmlReader.GetAttribute(jv.vtr(82484));

            // A missing or empty attribute leaves that side null instead of building a Unit from
            // empty text.
            if (widthValue != null && widthValue.Length > 0)
            {
                width = new Unit(widthValue);
            }

            if (heightValue != null && heightValue.Length > 0)
            {
                height = new Unit(heightValue);
            }

            // Skips nodes up to this element's end tag in Namespace.P; for a self-closing tag the
            // IsEmptyElement check stops on the start node itself, and in both cases the loop
            // exits without calling Read, leaving the reader on that node.
            while (reader.XmlReader != null)
            {
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.P)
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new deep copy of this notes slide size object.
        /// </summary>
        /// <returns>A new deep copy of this notes slide size object.</returns>
        public NotesSlideSize Clone()
        {
            NotesSlideSize size = new NotesSlideSize();

            if (height != null)
            {
                size.height = height.Clone();
            }

            if (width != null)
            {
                size.width = width.Clone();
            }

            return size;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            string str = "";

            if (width != null)
            {
                // Each side is converted with ToEnglishMetricUnit before formatting, so a Unit
                // built with another unit type is still written in English metric units.
                str = str + jv.vtr(82441) + width.ToEnglishMetricUnit().ToString() + jv.vtr(24950);
            }

            if (height != null)
            {
                str = str + jv.vtr(82435) + height.ToEnglishMetricUnit().ToString() + jv.vtr(24950);
            }

            return jv.vtr(104456) + str + jv.vtr(24870);
        }

        /// <summary>
        /// Gets or sets the width of the notes slide.
        /// </summary>
        public Unit Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }

        /// <summary>
        /// Gets or sets the height of the notes slide.
        /// </summary>
        public Unit Height
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
            }
        }
    }
}
