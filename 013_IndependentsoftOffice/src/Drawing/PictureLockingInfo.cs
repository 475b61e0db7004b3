/*
 * Reads and writes a picture's cNvPicPr element. Parse walks an XmlReader from that element and
 * hands a picLocks child to PictureLocking. It keeps the inner XML of an extLst child as raw text.
 * ToString rebuilds the element from those two parts, and IsEmpty recognizes the text produced
 * when neither part is set.
 */
using Independentsoft.Office.Drawing;
using Independentsoft.Office;
using System.Xml;
using System.Xml.Serialization;

namespace Independentsoft.Office.Drawing
{
	internal class PictureLockingInfo 	
	{
        /// <summary>
        /// Null until a picLocks child is parsed or the property is set; while null, ToString
        /// writes nothing for it.
        /// </summary>
        Independentsoft.Office.Drawing.PictureLocking pictureLocking;
        /// <summary>
        /// Inner XML of extLst, stored unparsed; ToString writes it back inside a new a:extLst
        /// wrapper.
        /// </summary>
        string extensionListXml;

        internal PictureLockingInfo()
        {
            
        }

        internal PictureLockingInfo(XmlReader reader)
        {
            Parse(reader);
        }

		private void Parse(XmlReader reader)
        {
	        while(true)
	        {
		        // PictureLocking reads the attributes and scans to the picLocks end tag itself.
		        if(reader.LocalName == "picLocks" && reader.NamespaceURI == Namespace.drawingMain && reader.IsStartElement())
		        {
                    pictureLocking = new Independentsoft.Office.Drawing.PictureLocking(reader);
		        }
		        else if(reader.LocalName == "extLst" && reader.NamespaceURI == Namespace.drawingMain)
                {
                    if(reader.IsStartElement())
                    {
                        // A self-closing extLst has no inner XML, so it is skipped and the field
                        // stays null; continue re-tests the node Skip moved to instead of reading
                        // past it.
                        if(reader.IsEmptyElement)
                        {
                            reader.Skip();
                            continue;
                        }

                        // ReadInnerXml already leaves the reader past the extLst end tag, so the
                        // loop continues without another Read.
                        extensionListXml = reader.ReadInnerXml();
                        continue;
                    }
		        }
                
		        // The reader is left on the cNvPicPr end tag, or on a self-closing cNvPicPr, so
		        // the caller's loop sees that node next.
		        if(reader.LocalName == "cNvPicPr" && reader.NamespaceURI == Namespace.presentationMain && reader.NodeType == XmlNodeType.EndElement)
		        {
				        break;            
		        }
		        else if(reader.LocalName == "cNvPicPr" && reader.NamespaceURI == Namespace.presentationMain && reader.IsEmptyElement)
		        {
				        break;
		        }
		        else
		        {
				        reader.Read(); 
		        }
	        }
        }
  
        internal PictureLockingInfo Clone()
        {
	        PictureLockingInfo pictureDrawingPropertiesInfo = new PictureLockingInfo();
	        if(pictureLocking != null)
	        {
		        pictureDrawingPropertiesInfo.pictureLocking = this.pictureLocking.Clone();	
	        }

            pictureDrawingPropertiesInfo.extensionListXml = this.extensionListXml;

	        return pictureDrawingPropertiesInfo;
        }

        public override string ToString()
        {
            string drawingProperties = "<p:cNvPicPr>";

	        if(pictureLocking != null)
	        {
		        drawingProperties += pictureLocking.ToString();
	        }

            if(this.extensionListXml != null)
            {
                drawingProperties += "<a:extLst>" + this.extensionListXml + "</a:extLst>";	
            }

            drawingProperties += "</p:cNvPicPr>";

	        return drawingProperties;
        }

        /// <summary>
        /// This is an exact text match: with both parts null, ToString returns
        /// &lt;p:cNvPicPr&gt;&lt;/p:cNvPicPr&gt;, which gives true here, and any other text gives
        /// false.
        /// </summary>
        internal static bool IsEmpty(string xml)
        {
            return xml == "<p:cNvPicPr></p:cNvPicPr>";
        }

		public Independentsoft.Office.Drawing.PictureLocking PictureLocking
		{ 
            get {return pictureLocking;}
            set {pictureLocking = value;} 
		}

		public string ExtensionListXml
		{ 
            get {return extensionListXml;}
            set {extensionListXml = value;} 
		}
	}
}
