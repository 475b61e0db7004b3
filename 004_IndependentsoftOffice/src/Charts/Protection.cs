/*
 * Reads, copies and writes the five on/off switches of a chart protection element. Each switch is
 * stored as a nullable bool, so an element absent from the XML stays absent on output, while an
 * element present is written back with an explicit val of 1 or 0. The public properties hide that
 * three-way state behind plain bools.
 */
using System.Xml;

namespace Independentsoft.Office.Charts
{
	/// <summary>
	/// Container for the protection settings on the chart 
	/// </summary>
    public class Protection
    {
        /// <summary>
        /// null means the child element was not present and will not be written; true or false is
        /// written as val 1 or 0.
        /// </summary>
        private bool? chartObject = null;
		private bool? data = null;
		private bool? formatting = null;
		private bool? selection = null;
		private bool? userInterface = null;

        public Protection()
        {
        }

        internal Protection(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
            string localName = "protection";

            while (true)
            {
                // A child element with no val attribute, or an empty one, counts as true. For
                // example "<c:chartObject/>" sets chartObject to true, and ToString later writes
                // it with val 1. The same rule holds for the four branches below.
                if (reader.XmlReader.LocalName == "chartObject" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string value = reader.XmlReader.GetAttribute("val");

                    if (value != null && value.Length > 0)
                    {
                        chartObject = ChartsEnumUtil.ParseBoolean(value);
                    }
                    else
                    {
                        chartObject = true;
                    }
                }
                else if (reader.XmlReader.LocalName == "data" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string value = reader.XmlReader.GetAttribute("val");

                    if (value != null && value.Length > 0)
                    {
                        data = ChartsEnumUtil.ParseBoolean(value);
                    }
                    else
                    {
                        data = true;
                    }
                }
                else if (reader.XmlReader.LocalName == "formatting" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string value = reader.XmlReader.GetAttribute("val");

                    if (value != null && value.Length > 0)
                    {
                        formatting = ChartsEnumUtil.ParseBoolean(value);
                    }
                    else
                    {
                        formatting = true;
                    }
                }
                else if (reader.XmlReader.LocalName == "selection" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string value = reader.XmlReader.GetAttribute("val");

                    if (value != null && value.Length > 0)
                    {
                        selection = ChartsEnumUtil.ParseBoolean(value);
                    }
                    else
                    {
                        selection = true;
                    }
                }
                else if (reader.XmlReader.LocalName == "userInterface" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string value = reader.XmlReader.GetAttribute("val");

                    if (value != null && value.Length > 0)
                    {
                        userInterface = ChartsEnumUtil.ParseBoolean(value);
                    }
                    else
                    {
                        userInterface = true;
                    }
                }

                // Stops on the c:protection end tag, or on its start tag when it is self-closing,
                // and leaves the reader there for the caller.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Nullable bools are value types, so plain assignment gives the copy independent state,
        /// including which switches are unset.
        /// </summary>
        public Protection Clone()
        {
            Protection copy = new Protection();

			copy.chartObject = this.chartObject;
			copy.data = this.data;
			copy.formatting = this.formatting;
			copy.selection = this.selection;
			copy.userInterface = this.userInterface;
			
            return copy;
        }

        /// <summary>
        /// Writes only the switches that are set, always in the order chartObject, data,
        /// formatting, selection, userInterface, whatever order they were read in; a fresh object
        /// gives "&lt;c:protection&gt;&lt;/c:protection&gt;".
        /// </summary>
        public override string ToString()
        {
            string xml = "<c:protection>";

			if(chartObject != null)
			{
				xml += chartObject == true ? "<c:chartObject val=\"1\" />" : "<c:chartObject val=\"0\" />";
			}

			if(data != null)
			{
				xml += data == true ? "<c:data val=\"1\" />" : "<c:data val=\"0\" />";
			}

			if(formatting != null)
			{
				xml += formatting == true ? "<c:formatting val=\"1\" />" : "<c:formatting val=\"0\" />";
			}

			if(selection != null)
			{
				xml += selection == true ? "<c:selection val=\"1\" />" : "<c:selection val=\"0\" />";
			}

			if(userInterface != null)
			{
				xml += userInterface == true ? "<c:userInterface val=\"1\" />" : "<c:userInterface val=\"0\" />";
			}

			xml += "</c:protection>";

            return xml;
        }

		/// <summary>
		/// Reads null as false, so a caller cannot tell an absent element from an explicit false.
		/// Setting any value, even false, makes the element appear in ToString output.
		/// </summary>
		public bool ChartObject
		{
			get
			{
				if(chartObject == null)
				{
					return false;
				}

				return chartObject.Value;
			}
			set
			{
				chartObject = value;
			}
		}

		/// <summary>
		/// Same null-as-false reading and written-once-set behavior as ChartObject, as are the
		/// three properties below.
		/// </summary>
		public bool Data
		{
			get
			{
				if(data == null)
				{
					return false;
				}

				return data.Value;
			}
			set
			{
				data = value;
			}
		}

		public bool Formatting
		{
			get
			{
				if(formatting == null)
				{
					return false;
				}

				return formatting.Value;
			}
			set
			{
				formatting = value;
			}
		}

		public bool Selection
		{
			get
			{
				if(selection == null)
				{
					return false;
				}

				return selection.Value;
			}
			set
			{
				selection = value;
			}
		}

		public bool UserInterface
		{
			get
			{
				if(userInterface == null)
				{
					return false;
				}

				return userInterface.Value;
			}
			set
			{
				userInterface = value;
			}
		}
	}
}
