/*
 * Models the scaling settings of a chart axis: logarithmic base, orientation, minimum, maximum and
 * an optional extension list. Each setting has an unset value: 0 for the base, Orientation.None,
 * Double.MinValue for both bounds, and null for extensions. ToString writes a child element only
 * when its setting differs from that value, so a default instance produces an empty c:scaling
 * element. The reader constructor fills the same fields from a scaling element. Clone copies the
 * values and deep-copies only the extension list.
 */
using System;
using System.Globalization;
using Independentsoft.Office;
using Independentsoft.Office.Drawing;
using System.Xml;

namespace Independentsoft.Office.Charts
{    
    public class Scaling
    {
        /// <summary>
        /// 0 means not set; ToString only ever writes values from 2 to 1000.
        /// </summary>
        private int logarithmicBase = 0;
		private ExtensionList extensionList;
        private Orientation orientation = Orientation.None;
        /// <summary>
        /// Double.MinValue marks both bounds as not set. A bound actually equal to it can not be
        /// written, because ToString tests for a strictly greater value.
        /// </summary>
        private double minimum = Double.MinValue;
        private double maximum = Double.MinValue;

		public Scaling()
		{		
		}	

        /// <summary>
        /// Creates a new instance of the Scaling class as a copy of the current instance.
        /// </summary>
        /// <returns>A new Scaling as a copy of this Scaling class.</returns> 
        public Scaling Clone()
        {
            Scaling clone = new Scaling();

            clone.maximum = this.maximum;
            clone.minimum = this.minimum;
            clone.orientation = this.orientation;
            clone.logarithmicBase = this.logarithmicBase;
            
            if (extensionList != null)
            {
                clone.extensionList = extensionList.Clone();
            }

            return clone;
        }

		internal Scaling(InternalXmlReader reader)
		{
			this.Parse(reader);		
		}
		
        /// <summary>
        /// Reads from the current node up to the closing scaling tag in the chart namespace, or
        /// only that node if it is self-closing. An attribute that is missing or empty leaves its
        /// field at the default, so absent settings stay unset.
        /// </summary>
        private void Parse(InternalXmlReader reader)
		{												
            string endElement = "scaling";
                
            while (true)
            {    
                if (reader.XmlReader.LocalName == "orientation" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					string val = reader.XmlReader.GetAttribute("val");
					
                    if(val != null && val.Length > 0)
                    {
                        orientation = ChartsEnumUtil.ParseOrientation(val);
                    }
				}
                else if (reader.XmlReader.LocalName == "min" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        // Parsed with the invariant culture, so "0.5" reads the same whatever the
                        // thread culture is. A value that is not a number throws FormatException
                        // out of the constructor.
                        minimum = Double.Parse(val, CultureInfo.InvariantCulture);
                    }
				}
                else if (reader.XmlReader.LocalName == "max" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        maximum = Double.Parse(val, CultureInfo.InvariantCulture);
                    }
				}
				else if (reader.XmlReader.LocalName == "logBase" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        // The value goes through float and is then truncated, so "10" gives 10 and
                        // "2.9" gives 2.
                        logarithmicBase = (int)float.Parse(val, CultureInfo.InvariantCulture);
                    }
				}
				else if(reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					extensionList = new ExtensionList(reader);
				}
				
            
				if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))																			
				{
					break;
				}
				
				reader.XmlReader.Read();			
			}	
		}	
        
		public override string ToString()
		{
			string tmp = "<" + "c:scaling" + ">";
            
            // Bases outside 2 to 1000 are dropped: with the default 0, or with 1, no logBase
            // element is written, while 10 is written.
            if (logarithmicBase > 1 && logarithmicBase < 1001)
            {
                tmp += "<c:logBase val=\"" + logarithmicBase.ToString() + "\" />";
            }

            // Children come out as logBase, orientation, max, min, extLst, whatever order they
            // were parsed in.
            if (orientation != Orientation.None)
            {
                tmp += "<c:orientation val=\"" + ChartsEnumUtil.ParseOrientation(orientation) + "\" />";
            }

            if (maximum > Double.MinValue)
            {
                // Invariant culture gives a dot decimal separator, so 2.5 is written as 2.5 even
                // under a culture that uses a comma.
                tmp += "<c:max val=\"" + maximum.ToString(CultureInfo.InvariantCulture) + "\" />";
            }

            if (minimum > Double.MinValue)
            {
                tmp += "<c:min val=\"" + minimum.ToString(CultureInfo.InvariantCulture) + "\" />";
            }

            if(extensionList != null)
			{
				tmp += extensionList.ToXml("c:extLst");
			}
			
            tmp += "</" + "c:scaling" + ">";
            
            return tmp;
		}
		/// <summary>
		/// Gets or sets an extension list with future extensions.
		/// </summary>
		
		public ExtensionList ExtensionList
		{
			get
			{
				return this.extensionList;
			}
			set
			{				
				this.extensionList = value;
			}
		}

        /// <summary>
        /// Gets or sets axis orientation.
        /// </summary>
        public Orientation Orientation
        {
            get
            {
                return this.orientation;
            }
            set
            {
                orientation = value;
            }
        }

        /// <summary>
        /// Gets or sets axis minumum scaling.
        /// </summary>
        public double Minimum
        {
            get
            {
                return minimum;
            }
            set
            {
                // Assigning Double.MinValue clears the bound, since ToString then omits the min
                // element.
                minimum = value;
            }
        }

        /// <summary>
        /// Gets or sets axis maximum scaling.
        /// </summary>
        public double Maximum
        {
            get
            {
                return maximum;
            }
            set
            {
                maximum = value;
            }
        }

        /// <summary>
        /// Gets or sets axis logarithmic base.
        /// </summary>
        public int LogarithmicBase
        {
            get
            {
                return logarithmicBase;
            }
            set
            {
                // Any int is stored, but ToString writes only 2 through 1000.
                logarithmicBase = value;
            }
        }
    }
}
