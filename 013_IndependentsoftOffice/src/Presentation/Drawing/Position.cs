/*
 * Represents the offset of a drawing, using the X and Y units inherited from Point2D, and is read
 * from and written as an a:off element. Coordinates are always written in English Metric Units,
 * whatever unit type they were set in. A missing coordinate stays null and is left out of the
 * output.
 */
using System.Xml;

 namespace Independentsoft.Office.Presentation.Drawing
{
        
		public class Position : Office.Drawing.Point2D
		{		 	
			public Position()
			{
	
			}

            public Position(Unit x, Unit y)
            {
                 this.X = x;
                 this.Y = y;
            }

            /// <summary>
            /// Plain numbers are taken as English Metric Units.
            /// </summary>
            public Position(long x, long y)
            {
                 this.X = new Unit(x, UnitType.EnglishMetricUnit);
                 this.Y = new Unit(y, UnitType.EnglishMetricUnit);
            }
            
            internal Position(InternalXmlReader reader)
            {
                 Parse(reader);
            }
            
            private void Parse(InternalXmlReader reader)
            {
                 string xString = reader.XmlReader.GetAttribute("x");
                 string yString = reader.XmlReader.GetAttribute("y");

                 if(xString != null && xString.Length > 0)
                 {
                      X = new Unit(xString);
                 }

                 if(yString != null && yString.Length > 0)
                 {
                      Y = new Unit(yString);
                 }

                 // Advances the reader to the a:off end tag, or leaves it in place when a:off is
                 // self-closing, so the caller resumes after this element.
                 while(!(reader.XmlReader.LocalName == "off" && reader.XmlReader.NamespaceURI == Namespace.A && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
                 {
                     reader.XmlReader.Read();
                 }
            }
            
			/// <summary>
			/// Each non-null unit is cloned, so the copy can be changed without touching this
			/// position. Null coordinates stay null.
			/// </summary>
			public Position Clone()
			{
			    Position position = new Position();
			    
			    if(X != null)
			    {
				    position.X = X.Clone();
				}
				
				if(Y != null)
				{
					position.Y = Y.Clone();
				}
				
				return position;
			}
			
			/// <summary>
			/// Lets code that holds a Point2D obtain a Position copy through the base type.
			/// </summary>
			internal override Office.Drawing.Point2D ClonePoint2D()
			{
			     return Clone();
			}

			public override string ToString()
			{
                string value = "";
                
                if(X != null)
                {
                    // The unit is converted before writing. With both coordinates null the result
                    // is <a:off/>.
                    value = value + " x=\"" + X.ToEnglishMetricUnit().ToString() + "\"";
                }
                
                if(Y != null)
                {
                    value = value + " y=\"" + Y.ToEnglishMetricUnit().ToString() + "\"";
                }
            
                value = "<a:off" + value + "/>";
				
				return value;   
			}
	}
}
