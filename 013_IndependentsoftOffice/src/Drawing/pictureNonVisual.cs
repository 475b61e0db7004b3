/*
 * Reads and writes the non-visual properties wrapper of a picture, which holds a NonVisual part
 * for cNvPr and a PictureLockingInfo part for cNvPicPr. Parse scans an XmlReader until the nvPr
 * end tag and passes each recognized child to that part's own parser. ToString writes the wrapper
 * back and leaves out the NonVisual part when NonVisualInfo.IsEmpty reports it empty. Id, Name,
 * Description and Hidden pass through to the NonVisual part, and PictureDrawingProperties passes
 * through to the lock flags.
 */
using Independentsoft.Office.Drawing;
using Independentsoft.Office;
using System.Xml;
using System.Xml.Serialization;

namespace Independentsoft.Office.Drawing
{
	internal class PictureNonVisual 	
	{
        /// <summary>
        /// Both parts start as fresh instances, so ToString and the pass-through properties work on
        /// an object that was never parsed.
        /// </summary>
        Independentsoft.Office.Drawing.NonVisual pictureProperties = new Independentsoft.Office.Drawing.NonVisual();
		Independentsoft.Office.Drawing.PictureLockingInfo pictureDrawingProperties = new Independentsoft.Office.Drawing.PictureLockingInfo();

        internal PictureNonVisual()
        {
            
        }

        internal PictureNonVisual(XmlReader reader)
        {
            Parse(reader);
        }

		private void Parse(XmlReader reader)
        {
	        while(true)
	        {
		        if(reader.LocalName == "cNvPr" && reader.NamespaceURI == Namespace.presentationMain && reader.IsStartElement())
		        {
                    pictureProperties = new Independentsoft.Office.Drawing.NonVisual(reader);
		        }
		        else if(reader.LocalName == "cNvPicPr" && reader.NamespaceURI == Namespace.presentationMain )
		        {
                    // PictureLockingInfo returns with the reader on the cNvPicPr end tag or on a
                    // self-closing cNvPicPr; the nvPr checks below fail for that node, so Read
                    // moves past it.
                    if(reader.IsStartElement())
                    {
                        pictureDrawingProperties = new Independentsoft.Office.Drawing.PictureLockingInfo(reader);
                    }
		        }
                
		        // Stops on the nvPr end tag or on a self-closing nvPr, leaving the reader there
		        // for the caller.
		        if(reader.LocalName == "nvPr" && reader.NamespaceURI == Namespace.presentationMain  && reader.NodeType == XmlNodeType.EndElement)
		        {
				        break;            
		        }
		        else if(reader.LocalName == "nvPr" && reader.NamespaceURI == Namespace.presentationMain && reader.IsEmptyElement)
		        {
				        break;
		        }
		        else
		        {
				        reader.Read(); 
		        }
	        }

        }

        internal PictureNonVisual Clone()
        {
	        PictureNonVisual pictureShapeProperties = new PictureNonVisual();

	        if(this.pictureProperties != null)
	        {
		        pictureShapeProperties.pictureProperties = this.pictureProperties.Clone();
	        }

	        // No null check is made here, because the field starts with an instance and Parse only
	        // replaces it with a newly built one.
	        pictureShapeProperties.pictureDrawingProperties = this.pictureDrawingProperties.Clone();

	        return pictureShapeProperties;
        }

		public override string ToString()
		{
			string shapeProperties = "<p:nvPr>";

			string properties = pictureProperties.ToString();

			if (!NonVisualInfo.IsEmpty(properties))
			{
				shapeProperties += properties;
			}

			// This part is written even when it holds nothing, giving <p:cNvPicPr></p:cNvPicPr>;
			// with an empty NonVisual part as well, the result is
			// <p:nvPr><p:cNvPicPr></p:cNvPicPr></p:nvPr>, which IsEmpty matches.
			shapeProperties += pictureDrawingProperties.ToString();

			shapeProperties +="</p:nvPr>";
			return shapeProperties;
		}

		internal static bool IsEmpty(string xml)
		{
			return xml == "<p:nvPr><p:cNvPicPr></p:cNvPicPr></p:nvPr>";
		}

		internal string Id 
		{ 
			get {return pictureProperties.Id;} 
			set {pictureProperties.Id = value;} 
		}

		internal string Name 
		{ 
			get {return pictureProperties.Name;} 
			set {pictureProperties.Name = value;} 
		}

		internal string Description 
		{ 
			get {return pictureProperties.Description;} 
			set {pictureProperties.Description = value;} 
		}

		internal bool Hidden 
		{ 
			get {return pictureProperties.Hidden;} 
			set {pictureProperties.Hidden = value;} 
		}

		/// <summary>
		/// Exposes only the PictureLocking inside the cNvPicPr part, so that part's extension list
		/// cannot be reached through this property.
		/// </summary>
		public Independentsoft.Office.Drawing.PictureLocking PictureDrawingProperties 
		{ 
			get {return pictureDrawingProperties.PictureLocking;} 
			set {pictureDrawingProperties.PictureLocking = value;} 
		}

    }
}
