/*
 * Holds the picture fill settings for a chart element, read from and written back to a chart XML
 * pictureOptions element. An instance is either built empty or built from an InternalXmlReader
 * positioned inside that element. In the second case Parse walks forward to the closing tag and
 * stores each recognized child's val attribute. ToString turns the set values back into markup,
 * and Clone copies all five fields. Unset state is kept as null for the three flags,
 * PictureFormat.None for the format and -1 for the stack unit, so the writer can leave those out.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Globalization;

namespace Independentsoft.Office.Charts
{
    public class PictureOptions
    {
        /// <summary>
        /// Null means the element was absent. The public property reads null as false, but ToString
        /// writes nothing for it.
        /// </summary>
        private bool? applyToEnd;
        private bool? applyToFront;
        private bool? applyToSides;
        private PictureFormat format = PictureFormat.None;
        /// <summary>
        /// -1 marks the value as unset, and ToString writes the stack unit only when the value is
        /// greater than -1.
        /// </summary>
        private double pictureStackUnit = -1;

        public PictureOptions()
        { 
        }

        internal PictureOptions(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Consumes the reader, advancing one node per pass starting from the current node. On
        /// return the reader sits on the pictureOptions end tag, or on the self-closing element
        /// itself, and the caller continues from there. Children may come in any order, and
        /// unrecognized nodes are passed over.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string end = "pictureOptions";

            while (true)
            {
                if (reader.XmlReader.LocalName == "applyToEnd" && reader.XmlReader.NamespaceURI == Namespace.Chart && reader.XmlReader.IsStartElement())
                {
                    string applyToEndString = reader.XmlReader.GetAttribute("val");
                    // A missing or empty val counts as true, so a bare <c:applyToEnd/> sets the
                    // flag to true rather than leaving it null.
                    applyToEnd = applyToEndString != null && applyToEndString.Length > 0 ? ChartsEnumUtil.ParseBoolean(applyToEndString) : (bool?)true;
                }
                else if (reader.XmlReader.LocalName == "applyToFront" && reader.XmlReader.NamespaceURI == Namespace.Chart && reader.XmlReader.IsStartElement())
                {
                    string applyToFrontString = reader.XmlReader.GetAttribute("val");
                    applyToFront = applyToFrontString != null && applyToFrontString.Length > 0 ? ChartsEnumUtil.ParseBoolean(applyToFrontString) : (bool?)true;
                }
                else if (reader.XmlReader.LocalName == "applyToSides" && reader.XmlReader.NamespaceURI == Namespace.Chart && reader.XmlReader.IsStartElement())
                {
                    string applyToSidesString = reader.XmlReader.GetAttribute("val");
                    applyToSides = applyToSidesString != null && applyToSidesString.Length > 0 ? ChartsEnumUtil.ParseBoolean(applyToSidesString) : (bool?)true;
                }
                else if (reader.XmlReader.LocalName == "pictureFormat" && reader.XmlReader.NamespaceURI == Namespace.Chart && reader.XmlReader.IsStartElement())
                {
                    string formatString = reader.XmlReader.GetAttribute("val");

                    if (formatString != null && formatString.Length > 0)
                    {
                        // A missing or empty val leaves format at PictureFormat.None, which
                        // ToString then omits.
                        format = ChartsEnumUtil.ParsePictureFormat(formatString);
                    }
                }
                else if (reader.XmlReader.LocalName == "pictureStackUnit" && reader.XmlReader.NamespaceURI == Namespace.Chart && reader.XmlReader.IsStartElement())
                {
                    string stackUnitString = reader.XmlReader.GetAttribute("val");

                    if (stackUnitString != null && stackUnitString.Length > 0)
                    {
                        // Parsing with the invariant culture means "0.5" reads the same whatever
                        // the thread's locale. A malformed value throws from Double.Parse.
                        pictureStackUnit = Double.Parse(stackUnitString, CultureInfo.InvariantCulture);
                    }
                }

                // This check comes after the child tests, so a self-closing <c:pictureOptions/>
                // with no children still ends the loop on its first pass.
                if (reader.XmlReader.LocalName == end && reader.XmlReader.NamespaceURI == Namespace.Chart &&
                   (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Every field is a value type or a nullable value type, so the clone shares no state with
        /// the original.
        /// </summary>
        public PictureOptions Clone()
        {
            PictureOptions clone = new PictureOptions();

            clone.applyToEnd = applyToEnd;
            clone.applyToFront = applyToFront;
            clone.applyToSides = applyToSides;
            clone.format = format;
            clone.pictureStackUnit = pictureStackUnit;

            return clone;
        }

        /// <summary>
        /// Children are written in a fixed order: front, sides, end, format, stack unit. Only the
        /// values that are set are emitted.
        /// </summary>
        public override string ToString()
        {
            string str = "<c:pictureOptions>";

            if (applyToFront != null)
            {
                // Flags are written as "1" or "0". A flag that was explicitly set to false is
                // still written, unlike one left null.
                str += applyToFront.Value == true ? "<c:applyToFront val=\"1\" />" : "<c:applyToFront val=\"0\" />";
            }

            if (applyToSides != null)
            {
                str += applyToSides.Value == true ? "<c:applyToSides val=\"1\" />" : "<c:applyToSides val=\"0\" />";
            }

            if (applyToEnd != null)
            {
                str += applyToEnd.Value == true ? "<c:applyToEnd val=\"1\" />" : "<c:applyToEnd val=\"0\" />";
            }

            if(format != PictureFormat.None)
            {
                str += "<c:pictureFormat val=\"" + ChartsEnumUtil.ParsePictureFormat(format) + "\" />";
            }

            // Any value of -1 or less is treated as unset and dropped. For example, -0.5 is
            // written but -1 and -2 are not.
            if (pictureStackUnit > -1)
            {
                str += "<c:pictureStackUnit val=\"" + pictureStackUnit.ToString(CultureInfo.InvariantCulture) + "\" />";
            }

            str += "</c:pictureOptions>";

            return str;
        }

        /// <summary>
        /// Assigning this property stores a non-null value, so after any assignment, even false,
        /// ToString writes the element with val "0" or "1".
        /// </summary>
        public bool ApplyToEnd
        {
            get 
            {
                if (applyToEnd == null)
                {
                    return false;
                }
                return (bool)applyToEnd; 
            }
            set 
            {
                applyToEnd = value; 
            }
        }

        public bool ApplyToFront
        {
            get 
            {
                if (applyToFront == null)
                {
                    return false;
                }
                return (bool)applyToFront; 
            }
            set 
            {
                 applyToFront = value;  
            }
        }

        public bool ApplyToSides
        {
            get 
            {
                if (applyToSides == null)
                {
                    return false;
                }
                return (bool)applyToSides; 
            }
            set 
            {
                applyToSides = value;  
            }
        }

        public PictureFormat Format
        {
            get 
            {
                return format; 
            }
            set 
            {
                 format = value; 
            }
        }

        /// <summary>
        /// There is no range check here. ToString silently drops values of -1 or less.
        /// </summary>
        public double PictureStackUnit
        {
            get 
            {
                return pictureStackUnit; 
            }
            set 
            {
                pictureStackUnit = value;  
            }
        }
    }
}
