/*
 * Models a ds dash stop with a dash length and a space length, read from the d and sp attributes
 * and written back as a self-closing element.
 */
using System.Xml; 

namespace Independentsoft.Office.Drawing
{			
	public class DashStop
	{
		/// <summary>
		/// -1 means absent. Only values above -1 are written, so d="0" survives a round trip while
		/// a negative value is dropped.
		/// </summary>
		private int dashLength = -1;
		private int spaceLength = -1;
		
		public DashStop()
		{
		}

        internal DashStop(InternalXmlReader reader)
		{
			Parse( reader );
		}

        /// <summary>
        /// After reading the attributes, the loop only advances to the closing or self-closing ds.
        /// int.Parse throws if either attribute is not an integer.
        /// </summary>
        void Parse(InternalXmlReader reader)
		{
			string endElementName = "ds";

			string dashString = reader.XmlReader.GetAttribute("d");
			string spaceString = reader.XmlReader.GetAttribute("sp");
			
			if(dashString != null && dashString.Length > 0)
			{
				dashLength = int.Parse(dashString);
			}
			
			if(spaceString != null && spaceString.Length > 0)
			{
				spaceLength = int.Parse(spaceString);
			}

			while(true)
			{
				if(reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public DashStop Clone()
		{			
			DashStop clone = new DashStop();
			clone.dashLength = this.dashLength;
			clone.spaceLength = this.spaceLength;
			return clone;
		}

		public override string ToString()
		{
			string attributesString = "";

			if(dashLength > -1)
			{
				attributesString += (" d=\"" + dashLength.ToString() + "\"");
			}

			if(spaceLength > -1)
			{
				attributesString += (" sp=\"" + spaceLength.ToString() + "\"");
			}

			// For d=800 and sp=400 the result is a ds element with d="800" sp="400".
			return "<a:ds" + attributesString + "/>";
		}

		public int DashLength
		{
			get
			{
				return dashLength;
			}
			set
			{
				dashLength = value;
			}
		}

		public int SpaceLength
		{
			get
			{
				return spaceLength;
			}
			set
			{
				spaceLength = value;
			}
		}
	}
}
