/*
 * Holds the alpha color transform: a single integer val read from the element's attribute and
 * written back as a self-closing a:alpha tag.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class Alpha : ColorTransform
	{
        /// <summary>
        /// Int32.MinValue marks the value as unset, and ToString drops the attribute only in that
        /// case.
        /// </summary>
        private int val = int.MinValue;

		public Alpha()
		{

		}

		internal Alpha(XmlReader reader)
		{			
            // The attribute is read before the loop because once Read moves on, GetAttribute reads
            // the current node instead. A missing or empty val keeps the sentinel, while
            // non-numeric text makes Int32.Parse throw.
            string tempAttribute = reader.GetAttribute("val");
                
            if (tempAttribute != null)
		    {
                     
			    if (tempAttribute.Length > 0)
			    {
				    this.val = Int32.Parse(tempAttribute);
				}
			}

            while (true)
            { 
                if (reader.LocalName == "alpha" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    if (reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
		}

		public Alpha Clone()
		{
			Alpha clone = new Alpha();

			clone.val = this.val;

			return clone;
		}

		/// <summary>
		/// Lets code holding a ColorTransform copy it without knowing the concrete type.
		/// </summary>
		internal override ColorTransform Clone_()
		{            
			return Clone();
		}

		public override string ToString()
		{
			string output = "";

			if (this.val > Int32.MinValue)
			{
				output += " val=\"" + this.val.ToString() + "\"";
			}

			return "<a:alpha" + output + "/>";
		}

		public Int32 Value
		{
			get
			{
				return this.val;
			}
			set
			{
				this.val = value;
			}
		}
	}
}
