/*
 * Represents the size of a drawing as width and height units, read from and written as an a:ext
 * element with cx and cy attributes. It follows the same pattern as Position. Numbers given as
 * long are taken as English Metric Units, and output is always converted to English Metric Units.
 * A missing value stays null and is omitted.
 */
using System.Xml;

 namespace Independentsoft.Office.Presentation.Drawing
{
        
		public class ShapeExtent
		{		 	
			private Unit width;
			private Unit height;		 	
			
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

			public ShapeExtent()
			{
	
			}

            public ShapeExtent(Unit width, Unit height)
            {
                 this.width = width;
                 this.height = height;
            }

            /// <summary>
            /// Plain numbers are taken as English Metric Units, the same unit that ToString writes.
            /// </summary>
            public ShapeExtent(long width, long height)
            {
                 this.width = new Unit(width, UnitType.EnglishMetricUnit);
                 this.height = new Unit(height, UnitType.EnglishMetricUnit);
            }
            
            internal ShapeExtent(InternalXmlReader reader)
            {
                 Parse(reader);
            }
            
            private void Parse(InternalXmlReader reader)
            {
                 string widthString = reader.XmlReader.GetAttribute("cx");
                 string heightString = reader.XmlReader.GetAttribute("cy");

                 // An empty or missing attribute leaves the value null rather than creating a
                 // Unit.
                 if(widthString != null && widthString.Length > 0)
                 {
                      width = new Unit(widthString);
                 }

                 if(heightString != null && heightString.Length > 0)
                 {
                      height = new Unit(heightString);
                 }

                 // Moves the reader to the a:ext end tag, or leaves it on a self-closing a:ext, so
                 // the caller resumes after this element.
                 while(!(reader.XmlReader.LocalName == "ext" && reader.XmlReader.NamespaceURI == Namespace.A && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
                 {
                     reader.XmlReader.Read();
                 }
            }
            
			/// <summary>
			/// Units are cloned rather than shared, so resizing the copy does not change this
			/// extent. Null values stay null.
			/// </summary>
			public ShapeExtent Clone()
			{
			    ShapeExtent extent = new ShapeExtent();
			    
			    if(width != null)
			    {
				    extent.width = width.Clone();
				}
				
				if(height != null)
				{
					extent.height = height.Clone();
				}
				
				return extent;
			}

			public override string ToString()
			{
                string value = "";
                
                if(width != null)
                {
                    // A value set in another unit type is converted before writing. With both
                    // values null the result is <a:ext/>.
                    value = value + " cx=\"" + width.ToEnglishMetricUnit().ToString() + "\"";
                }
                
                if(height != null)
                {
                    value = value + " cy=\"" + height.ToEnglishMetricUnit().ToString() + "\"";
                }
            
                value = "<a:ext" + value + "/>";
				
				return value;   
			}
	}
}
