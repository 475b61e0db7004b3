using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents the individual gaps and dashes that comprise a dashed outline. 
    /// A single dash and a single space represent the dashing pattern that shall be repeated for the entire stroke.
    /// </summary>
    public class DashStop
    {
		/// <summary>
		/// -1 marks the attribute as absent; ToString writes d and sp only when the value is above
		/// -1, so a value set back to -1 drops the attribute.
		/// </summary>
		private int dashLength = -1;
		private int spaceLength = -1;
  
		/// <summary>
        /// Default DashStop constructor
        /// </summary>
		public DashStop()
        {
        }

		internal DashStop(XmlReader xmlTextReader)
		{
			Parse(xmlTextReader);		
		}

		private void Parse(XmlReader xmlTextReader)
		{			
			// An empty d or sp attribute is treated like a missing one and leaves the -1 default;
			// a non-numeric value makes Int32.Parse throw.
			string dashLengthString = xmlTextReader.GetAttribute("d");

			if(dashLengthString != null && dashLengthString.Length > 0)
			{
				dashLength = Int32.Parse(dashLengthString);
			}	

			string spaceLengthString = xmlTextReader.GetAttribute("sp");

			if(spaceLengthString != null && spaceLengthString.Length > 0)
			{
				spaceLength = Int32.Parse(spaceLengthString);
			}

			// Leaves the reader on the closing ds tag, or on ds itself when it is self-closing, so
			// the caller resumes after this element.
			while(!(xmlTextReader.LocalName == "ds" && xmlTextReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (xmlTextReader.NodeType == XmlNodeType.EndElement || xmlTextReader.IsEmptyElement)))
			{
				xmlTextReader.Read();
			}	
		}

		/// <summary>
		/// Deep copy of Independentsoft.Office.Drawing.DashStop object.
		/// </summary>
		public DashStop Clone()
		{
			DashStop dashStop = new DashStop();
			dashStop.dashLength = dashLength;
			dashStop.spaceLength = spaceLength;

			return dashStop;
		}


		/// <summary>
        /// Returns the String representation of the DashStop with xml formatting.
        /// </summary>
		/// <returns>String representation of the DashStop</returns>
        public override string ToString()
		{			
			string xml = "";
			string attributes = "";

			if(dashLength > -1)
			{
				attributes += " d=\"" + dashLength.ToString() + "\"";
			}

			if(spaceLength > -1)
			{
				attributes += " sp=\"" + spaceLength.ToString() + "\"";
			}

			// Always self-closing, because a dash stop has no child content.
			xml += "<a:ds" + attributes + "/>";

			return xml;
		}


		/// <summary>
        /// Represents the length of the dash, relative to the width of the line.
        /// </summary>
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

		/// <summary>
        /// Represents the distance to the next dash, relative to the width of the line.
        /// </summary>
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
