/*
 * Represents the to point of a chart-drawing anchor as x and y doubles, with -1 meaning not set.
 * Parse reads the text of the x and y children using the invariant culture, and ToString writes
 * back only the coordinates that are above -1.
 */
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Charts.Drawing
{
	public class EndAnchorPoint
	{
		/// <summary>
		/// -1 marks a coordinate as unset: ToString omits any coordinate not greater than -1, so a
		/// value of -1 or below is never written.
		/// </summary>
		private double x = -1;
		private double y = -1;
	
		public EndAnchorPoint()
		{

		}
	
		internal EndAnchorPoint(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// An x or y with empty text keeps its -1, and non-numeric text makes double.Parse throw
		/// FormatException. With the invariant culture the decimal separator is always a dot, so
		/// 0.5 reads as 0.5 under any machine locale.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{	
			string endElementName = "to";

			while(true)
			{	
                if (reader.XmlReader.LocalName == "x" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && reader.XmlReader.IsStartElement())
				{
					string valueString = reader.ReadString();

					if(valueString != null && valueString.Length > 0)
					{
						this.x = double.Parse(valueString, System.Globalization.CultureInfo.InvariantCulture);
					}
                }
                else if (reader.XmlReader.LocalName == "y" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && reader.XmlReader.IsStartElement())
				{
					string valueString = reader.ReadString();

					if(valueString != null && valueString.Length > 0)
					{
						this.y = double.Parse(valueString, System.Globalization.CultureInfo.InvariantCulture);
					}
                }

				if(reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && (reader.XmlReader.NodeType == XmlNodeType.EndElement ||reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				reader.XmlReader.Read();
			}//end of while
		}//end of Parse

		public EndAnchorPoint Clone()
		{
			EndAnchorPoint clone = new EndAnchorPoint();
			clone.x = this.x;
			clone.y = this.y;
			return clone;
		}

		/// <summary>
		/// Example: x set to 0.25 and y left at -1 yield
		/// &lt;cdr:to&gt;&lt;cdr:x&gt;0.25&lt;/cdr:x&gt;&lt;/cdr:to&gt;.
		/// </summary>
		public override string ToString() 
		{	
			string valueString = "<cdr:to>";

			if (x > -1)
			{
				valueString += "<cdr:x>" + this.x.ToString(System.Globalization.CultureInfo.InvariantCulture) + "</cdr:x>";
			}

			if (y > -1)
			{
				valueString += "<cdr:y>" + this.y.ToString(System.Globalization.CultureInfo.InvariantCulture) + "</cdr:y>";
			}

			valueString += "</cdr:to>";

			return valueString;
		}//end of ToString

		public double X
		{
			get
			{ 
				return this.x;
			} 
			set
			{
				this.x = value;
			}
		}

		public double Y
		{
			get
			{ 
				return this.y;
			} 
			set
			{
				this.y = value;
			}
		}
	}//end of EndAnchorPoint
}//end of namespace Independentsoft.Office.Charts.Drawing
