/*
 * Reads and writes the x14 dataValidations container, which holds three optional settings and a
 * list of X14DataValidation entries. Parse takes the reader on the start tag and reads the
 * settings with GetAttribute. It then passes each dataValidation child to X14DataValidation and
 * stops on its own end tag. ToString writes the container with the x14 and xm declarations the
 * entries rely on, plus a count computed from the list. Clone deep-copies the list, and the
 * explicit CloneContent lets callers copy the object through IExtensionContent.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Extensions
{
    public class X14DataValidations : IExtensionContent
    {
        /// <summary>
        /// Each nullable field is null when its attribute was absent, and ToString then leaves that
        /// attribute out.
        /// </summary>
        private bool? disablePrompts;
        private int? xWindow;
        private int? yWindow;
        private IList<X14DataValidation> dataValidations = new List<X14DataValidation>();

        public X14DataValidations()
        {

        }

		internal X14DataValidations(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // The count attribute is not read; ToString recomputes it from the list.
            string strDisablePrompts = reader.XmlReader.GetAttribute("disablePrompts");
            string strXWindow = reader.XmlReader.GetAttribute("xWindow");
            string strYWindow = reader.XmlReader.GetAttribute("yWindow");

            // A missing attribute and an empty attribute both leave the field null.
            if (strDisablePrompts != null && strDisablePrompts.Length > 0)
            {
                disablePrompts = SpreadsheetEnumUtil.ParseBoolean(strDisablePrompts);
            }

            if (strXWindow != null && strXWindow.Length > 0)
            {
                // Parsed with the invariant culture. Text that is not a whole number throws
                // FormatException, and a value outside the int range throws OverflowException,
                // which ends the parse.
                xWindow = int.Parse(strXWindow, System.Globalization.CultureInfo.InvariantCulture);
            }

            if (strYWindow != null && strYWindow.Length > 0)
            {
                yWindow = int.Parse(strYWindow, System.Globalization.CultureInfo.InvariantCulture);
            }

            if (reader.XmlReader.IsEmptyElement)
            {
                return;
            }
            
            while (true)
            {
                // The child constructor leaves the reader on the dataValidation end tag. The end
                // check below does not match that tag because the local name differs, so Read
                // moves to the next sibling.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "dataValidation" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main")
                {
                    dataValidations.Add(new X14DataValidation(reader));
                }

                if (reader.XmlReader.LocalName == "dataValidations" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main" && reader.XmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Each entry is cloned with X14DataValidation.Clone, so editing the copy's entries does
        /// not affect the original.
        /// </summary>
        public X14DataValidations Clone()
        {
            X14DataValidations clone = new X14DataValidations();
            clone.disablePrompts = disablePrompts;
            clone.xWindow = xWindow;
            clone.yWindow = yWindow;

            foreach (X14DataValidation item in dataValidations)
            {
                clone.dataValidations.Add(item.Clone());
            }

            return clone;
        }

        IExtensionContent IExtensionContent.CloneContent()
        {
            return Clone();
        }

        public override string ToString()
        {
            string attribute = "";

            if (disablePrompts != null)
            {
                attribute += " disablePrompts=\"" + ((disablePrompts.Value) ? "1" : "0") + "\"";
            }

            if (xWindow != null)
            {
                attribute += " xWindow=\"" + xWindow.Value.ToString() + "\"";
            }

            if (yWindow != null)
            {
                attribute += " yWindow=\"" + yWindow.Value.ToString() + "\"";
            }

            // count is always written, as "0" for an empty list, and it always equals the number
            // of entries written below.
            attribute += " count=\"" + dataValidations.Count.ToString() + "\"";

            // Declaring x14 and xm here is what makes the prefixes in each child's output resolve.
            string value = "<x14:dataValidations xmlns:x14=\"http://schemas.microsoft.com/office/spreadsheetml/2009/9/main\" xmlns:xm=\"http://schemas.microsoft.com/office/excel/2006/main\"" + attribute + ">";

            foreach (X14DataValidation item in dataValidations)
            {
                value += item.ToString();
            }

            value += "</x14:dataValidations>";
            
            return value;
        }

        /// <summary>
        /// Gets or sets whether or not prompts are disabled.
        /// </summary>
        public bool? DisablePrompts
        {
            get
            {
                return disablePrompts;
            }
            set
            {
                disablePrompts = value;
            }
        }

        /// <summary>
        /// Gets or sets the window x-coordinate. 
        /// </summary>
        public int? XWindow
        {
            get
            {
                return xWindow;
            }
            set
            {
                xWindow = value;
            }
        }

        /// <summary>
        /// Gets or sets the window y-coordinate. 
        /// </summary>
        public int? YWindow
        {
            get
            {
                return yWindow;
            }
            set
            {
                yWindow = value;
            }
        }

        /// <summary>
        /// Gets a list of data validation objects.
        /// </summary>
        public IList<X14DataValidation> DataValidations
        {
            // Returns the live list, so adding or removing entries changes what ToString writes
            // and the count it reports.
            get { return dataValidations; }
        }
    }
}
