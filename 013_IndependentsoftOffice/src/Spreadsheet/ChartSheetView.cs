/*
 * Models one chart-sheet view. Parse copies four attributes from the current element and moves the
 * reader to that element's end, and ToString rebuilds a self-closing element from whatever fields
 * are set. The two integer fields use -1 to mean "not set", so an unset value is left out of the
 * output.
 */
namespace Independentsoft.Office.Spreadsheet
{
	public class ChartSheetView
	{
		private bool tabSelected;
		/// <summary>
		/// -1 marks "absent". ToString writes the attribute only for values above -1, so 0 is still
		/// emitted.
		/// </summary>
		private int workbookViewId = -1;
		private int zoomScale = -1;
		private bool zoomToFit;
			
		public ChartSheetView()
		{
		}
		
		internal ChartSheetView(XmlStreamReader reader)
		{	
			Parse(reader);
		}

		private void Parse(XmlStreamReader reader)
		{
			string tabSelectedAttributeValue =  reader.XmlTextReader.GetAttribute("tabSelected");
			string workbookViewIdAttributeValue =  reader.XmlTextReader.GetAttribute("workbookViewId");
			string zoomScaleAttributeValue = reader.XmlTextReader.GetAttribute("zoomScale");
			string zoomToFitAttributeValue = reader.XmlTextReader.GetAttribute("zoomToFit");
					
			if(tabSelectedAttributeValue != null && tabSelectedAttributeValue.Length > 0)
			{
				tabSelected = Utils.ParseBoolean(tabSelectedAttributeValue);
			}

			// int.Parse throws on non-numeric or out-of-range text, so a malformed attribute
			// aborts the parse.
			if(workbookViewIdAttributeValue != null && workbookViewIdAttributeValue.Length > 0)
			{
				workbookViewId = int.Parse(workbookViewIdAttributeValue);
			}

			if (zoomScaleAttributeValue != null && zoomScaleAttributeValue.Length > 0)
			{
				zoomScale = int.Parse(zoomScaleAttributeValue);
			}

			if (zoomToFitAttributeValue != null && zoomToFitAttributeValue.Length > 0)
			{
				zoomToFit = Utils.ParseBoolean(zoomToFitAttributeValue);
			}

			// Moves forward until the reader sits on the closing sheetView tag, or stays on the
			// start tag when the element is self-closing. This leaves the caller positioned at the
			// element's end.
			while(true)
			{
				if(reader.XmlTextReader.LocalName == "sheetView" && reader.XmlTextReader.NamespaceURI == Namespace.Main)
				{
					if(reader.XmlTextReader.NodeType == System.Xml.XmlNodeType.EndElement)
					{
						break;
					}

					if(reader.XmlTextReader.IsEmptyElement)
					{
						break;
					}
				}

				reader.XmlTextReader.Read();
			}
		}

		public ChartSheetView Clone()
		{
			return new ChartSheetView(){tabSelected = tabSelected, workbookViewId = workbookViewId, zoomScale = zoomScale, zoomToFit = zoomToFit};
		}

		/// <summary>
		/// Booleans appear only when true, as "1". For example, tab selected, view 0 and zoom 150
		/// give &lt;sheetView tabSelected="1" workbookViewId="0" zoomScale="150"/&gt;.
		/// </summary>
		public override string ToString()
		{
			string attributes = "";
			
			if(tabSelected)
			{
				attributes += " tabSelected=\"1\"";
			}

			if(workbookViewId > -1)
			{
				attributes += " workbookViewId=\"" + workbookViewId.ToString() + "\""; 
			}

            if (zoomScale > -1)
            {
                attributes += " zoomScale=\"" + zoomScale.ToString() + "\"";
            }

            if (zoomToFit)
            {
                attributes += " zoomToFit=\"1\"";
            }

            return "<sheetView" + attributes + "/>";
		}
	

		public bool IsTabSelected
		{
			get
			{
				return tabSelected;
			}
			set
			{
				tabSelected = value;
			}
		}

		public int WorkbookViewID
		{
			get
			{
				return workbookViewId;
			}
			set
			{
				workbookViewId = value;
			}
		}

        public int ZoomScale
        {
            get
            {
                return zoomScale;
            }
            set
            {
                zoomScale = value;
            }
        }

        public bool ZoomToFit
        {
            get
            {
                return zoomToFit;
            }
            set
            {
                zoomToFit = value;
            }
        }
    }
}
