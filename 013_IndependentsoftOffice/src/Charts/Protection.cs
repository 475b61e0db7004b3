/*
 * Holds the five chart protection flags, reads them from a c:protection element and writes them
 * back as chart XML. The reading constructor walks the reader forward and sets a flag for each
 * matching child with a non-empty val attribute. It stops on the closing or self-closing
 * protection element. Clone copies the flags into a new instance, and ToString emits only the
 * flags that are true, so a false flag leaves no child element.
 */
using System.Xml;
using Independentsoft.Office;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts
{
	public class Protection
	{
		/// <summary>
		/// Each flag starts false and stays false when its element is missing or its val attribute
		/// is empty.
		/// </summary>
		private bool chartObject;
		private bool data;
		private bool formatting;
		private bool selection;
		private bool userInterface;
		
		public Protection()
		{
		}
		
		internal Protection(XmlReader reader) 
		{			
		
			// The current node is tested before reading, so the protection start tag itself is
			// checked first; if it is self-closing, IsEmptyElement ends the loop at once and every
			// flag keeps its default.
			while (true)
			{
                if(reader.LocalName == "chartObject" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.IsStartElement())
                {
               string val = reader.GetAttribute("val");
               if(val != null && val.Length > 0)
               {
                 	  // OfficeConvert.ToBoolean turns the val text into the flag, and the same
                 	  // pattern repeats for the other four children.
                 	  chartObject = OfficeConvert.ToBoolean(val);
               }                        
                }
                else if(reader.LocalName == "data" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.IsStartElement())
                {
               string val = reader.GetAttribute("val");
               if(val != null && val.Length > 0)
               {
                 	  data = OfficeConvert.ToBoolean(val);
               }                        
                }
				else if(reader.LocalName == "formatting" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.IsStartElement())
				{
               string val = reader.GetAttribute("val");
               if(val != null && val.Length > 0)
               {
                 	  formatting = OfficeConvert.ToBoolean(val);
               }                        
                }
				else if(reader.LocalName == "selection" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.IsStartElement())
				{
               string val = reader.GetAttribute("val");
               if(val != null && val.Length > 0)
               {
                 	  selection = OfficeConvert.ToBoolean(val);
               }                        
                }
				else if(reader.LocalName == "userInterface" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.IsStartElement())
				{
               string val = reader.GetAttribute("val");
               if(val != null && val.Length > 0)
               {
                 	  userInterface = OfficeConvert.ToBoolean(val);
               }                        
                }
				
				// Only the end of the protection element stops the walk; end tags of its children
				// fall through to reader.Read.
				if (reader.LocalName == "protection" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}
				
				reader.Read();
			}			
		}	
		
		/// <summary>
		/// All fields are value types, so assigning them one by one gives a fully independent copy.
		/// </summary>
		public Protection Clone() 
		{
			Protection clone = new Protection();
						
			clone.chartObject = this.chartObject;
		
			clone.data = this.data;
		
			clone.formatting = this.formatting;
		
			clone.selection = this.selection;
		
			clone.userInterface = this.userInterface;
		
			return clone;			
		}
		
		public override string ToString()
		{
            // The c prefix is not declared here, so the string is only valid inside markup that
            // binds c to the chart namespace; with every flag false it is just an empty protection
            // pair.
            string retVal = "<c:protection>";
            if (chartObject)
            {
               retVal += "<c:chartObject val=\"1\"/>";				
			}
			if (data)
            {
               retVal += "<c:data val=\"1\"/>";				
			}
			if (formatting)
            {
               retVal += "<c:formatting val=\"1\"/>";				
			}
			if (selection)
            {
               retVal += "<c:selection val=\"1\"/>";				
			}
			if (userInterface)
            {
               retVal += "<c:userInterface val=\"1\"/>";				
			}
			retVal += "</c:protection>";			
	
            return retVal;
		}

        public bool ChartObject
        {
            get { return chartObject; }
            set { chartObject = value; }
        }
		
        public bool Data
        {
            get { return data; }
            set { data = value; }
        }
		
        public bool Formatting
        {
            get { return formatting; }
            set { formatting = value; }
        }
		
        public bool Selection
        {
            get { return selection; }
            set { selection = value; }
        }
		
        public bool UserInterface
        {
            get { return userInterface; }
            set { userInterface = value; }
        }		
	}
}
