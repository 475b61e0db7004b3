/*
 * Models one col entry of a worksheet: a run of columns from firstColumn to lastColumn that share
 * width, style, visibility and outline settings. The internal constructor reads the attributes of
 * the reader's current col element and leaves the reader at that element's end. ToString writes a
 * self-closing col tag back, and Clone copies every field. Three flags are nullable, so an
 * attribute absent on input stays absent on output, while the int and double fields use -1 or 0 as
 * their not-set marks.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Independentsoft.Office.Spreadsheet
{
	public class Column
	{
		/// <summary>
		/// Null means the attribute was neither read nor set: the getters then return false and
		/// ToString writes nothing, but once set, false is written as "0".
		/// </summary>
		private bool? bestFit;
		private bool? collapsed;
		private bool? customWidth;
		private bool hidden;
		private int firstColumn;
		private int lastColumn;
		/// <summary>
		/// -1 marks not set; outlineLevel is written only above 0, so a level of 0 is dropped too,
		/// while style is written for any value of 0 and up.
		/// </summary>
		private int outlineLevel = -1;
		private bool showPhonetic;
		private int styleId = -1;
		/// <summary>
		/// Width is parsed and written with the invariant culture, so a value such as 8.43 keeps
		/// its dot separator whatever the current culture is.
		/// </summary>
		private double width = -1;
			
		public Column()
		{
		}

		/// <summary>
		/// Stores the bounds as given; they become the min and max attributes in ToString.
		/// </summary>
		public Column(int firstColumn, int lastColumn)
		{
			this.firstColumn = firstColumn;
			this.lastColumn = lastColumn;
		}

		internal Column(XmlStreamReader reader)
		{	
			Parse(reader);
		}

		private void Parse(XmlStreamReader reader)
		{
			string bestFitAttributeValue =  reader.XmlTextReader.GetAttribute("bestFit");
			string collapsedAttributeValue =  reader.XmlTextReader.GetAttribute("collapsed");
			string customWidthAttributeValue =  reader.XmlTextReader.GetAttribute("customWidth");
			string hiddenAttributeValue =  reader.XmlTextReader.GetAttribute("hidden");
			string maxAttributeValue =  reader.XmlTextReader.GetAttribute("max");
			string minAttributeValue =  reader.XmlTextReader.GetAttribute("min");
			string outlineLevelAttributeValue =  reader.XmlTextReader.GetAttribute("outlineLevel");
			string showPhoneticAttributeValue =  reader.XmlTextReader.GetAttribute("showPhonetic");
			string styleAttributeValue =  reader.XmlTextReader.GetAttribute("style");
			string widthAttributeValue =  reader.XmlTextReader.GetAttribute("width");
					
			if (bestFitAttributeValue != null && bestFitAttributeValue.Length > 0)
			{
				bestFit = Utils.ParseBoolean(bestFitAttributeValue);
			}
			if(collapsedAttributeValue != null && collapsedAttributeValue.Length > 0)
			{
				collapsed = Utils.ParseBoolean(collapsedAttributeValue);
			}
			if(customWidthAttributeValue != null && customWidthAttributeValue.Length > 0)
			{
				customWidth = Utils.ParseBoolean(customWidthAttributeValue);
			}
			if(hiddenAttributeValue != null && hiddenAttributeValue.Length > 0)
			{
				hidden = Utils.ParseBoolean(hiddenAttributeValue);
			}
			// max fills lastColumn and min fills firstColumn; int.Parse throws a FormatException
			// on non-numeric text, and the exception leaves Parse.
			if(maxAttributeValue != null && maxAttributeValue.Length > 0)
			{
				lastColumn = int.Parse(maxAttributeValue);
			}
			if(minAttributeValue != null && minAttributeValue.Length > 0)
			{
				firstColumn = int.Parse(minAttributeValue);
			}
			if(outlineLevelAttributeValue != null && outlineLevelAttributeValue.Length > 0)
			{
				outlineLevel = int.Parse(outlineLevelAttributeValue);
			}
			if(showPhoneticAttributeValue != null && showPhoneticAttributeValue.Length > 0)
			{
				showPhonetic = Utils.ParseBoolean(showPhoneticAttributeValue);
			}
			if(styleAttributeValue != null && styleAttributeValue.Length > 0)
			{
				styleId = int.Parse(styleAttributeValue);
			}
			if(widthAttributeValue != null && widthAttributeValue.Length > 0)
			{
				width = double.Parse(widthAttributeValue, CultureInfo.InvariantCulture);
			}

			// The loop stops on the col tag itself, so the reader is left at the end of this
			// column and a caller can go on to read its sibling cols.
			while(true)
			{
				if(reader.XmlTextReader.LocalName == "col" && reader.XmlTextReader.NamespaceURI == Namespace.Main)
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

		public Column Clone()
		{
			return new Column()
				{
					bestFit = bestFit,
					collapsed = collapsed,
					customWidth = customWidth,
					hidden = hidden,
					firstColumn = firstColumn,
					lastColumn = lastColumn,
					outlineLevel = outlineLevel,
					showPhonetic = showPhonetic,
					styleId = styleId,
					width = width
				};
		}

		public override string ToString()
		{
			string attributes = "";
			
			if(bestFit.HasValue)
			{
				attributes += " bestFit=\"" + (bestFit.Value == true ? "1" : "0") + "\""; 
			}
			
			if(collapsed.HasValue)
			{
				attributes += " collapsed=\"" + (collapsed.Value == true ? "1" : "0") + "\""; 
			}
			
			if(customWidth.HasValue)
			{
				attributes += " customWidth=\"" + (customWidth.Value == true ? "1" : "0") + "\""; 
			}
			
			if(hidden)
			{
				attributes += " hidden=\"1\"";
			}
			
			// min and max are left out when 0 or less, so a Column made with the parameterless
			// constructor writes neither bound, while new Column(2, 5) gives min="2" max="5".
			if(firstColumn > 0)
			{
				attributes += " min=\"" + firstColumn.ToString() + "\"";
			}
			
			if(lastColumn > 0)
			{
				attributes += " max=\"" + lastColumn.ToString() + "\"";
			}
			
			if(outlineLevel > 0)
			{
				attributes += " outlineLevel=\"" + outlineLevel.ToString() + "\"";
			}
			
			// When true this writes showPhonetic="1".
			if(showPhonetic)
			{
				attributes += " showPhonetic=\"1\"";
			}
			
			if(styleId > -1)
			{
				attributes += " style=\"" + styleId.ToString() + "\"";
			}
			
			// Any width above -1 is written, including 0.
			if(width > -1)
			{
				attributes += " width=\"" + width.ToString(CultureInfo.InvariantCulture) + "\"";
			}
			
			return "<col" + attributes + "/>";
		}

		public bool BestFit
		{
			get
			{
				// Returns false when bestFit was never read or set, even though ToString then
				// leaves the attribute out.
				return bestFit.GetValueOrDefault(); 
			}
			set
			{
				bestFit = value; 
			}
		}

		public bool IsCollapsed
		{
			get
			{
				return collapsed.GetValueOrDefault(); 
			}
			set
			{
				collapsed = value; 
			}
		}

		public bool HasCustomWidth
		{
			get
			{
				return customWidth.GetValueOrDefault(); 
			}
			set
			{
				customWidth = value; 
			}
		}

		public bool IsHidden
		{
			get
			{
				return hidden;
			}
			set
			{
				hidden = value;
			}
		}
		
		public int LastColumn
		{
			get
			{
				return lastColumn;
			}
			set
			{
				lastColumn = value;
			}
		}
		
		public int FirstColumn
		{
			get
			{
				return firstColumn;
			}
			set
			{
				firstColumn = value;
			}
		}
		
		public int OutlineLevel
		{
			get
			{
				return outlineLevel;
			}
			set
			{
				outlineLevel = value;
			}
		}
		
		public bool ShowPhonetic
		{
			get
			{
				return showPhonetic;
			}
			set
			{
				showPhonetic = value;
			}
		}
		
		public int StyleID
		{
			get
			{
				return styleId;
			}
			set
			{
				styleId = value;
			}
		}
		
		public double Width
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
	}
}
