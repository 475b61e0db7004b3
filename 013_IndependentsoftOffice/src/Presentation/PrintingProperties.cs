/*
 * Holds the five print settings of a presentation, read from a p:prnPr element and written back as
 * text. The internal constructor takes each attribute from the reader's current start element,
 * where a missing or empty attribute leaves the field's default, and then advances the reader to
 * the element's end. ToString emits only values that differ from the defaults, IsEmpty recognises
 * the output that has none, and Clone copies every field.
 */
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	public class PrintingProperties
	{
		/// <summary>
		/// None marks an unset value, and ToString leaves such a field out, so an absent prnWhat
		/// stays absent on output.
		/// </summary>
		private DefaultPrintOutput defaultPrintOutputField = DefaultPrintOutput.None;
		private PrintColorMode colorModeField = PrintColorMode.None;
		private bool printHiddenSlidesField;
		private bool scaleToFitPaperField;
		private bool frameSlidesField;

		public PrintingProperties()
		{

		}

		internal PrintingProperties(InternalXmlReader b)
		{
			Parse(b);
		}
		
		/// <summary>
		/// All attributes are read first, while the reader still sits on the start element, because
		/// once the loop below moves it on, GetAttribute no longer sees them.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string value = reader.XmlReader.GetAttribute("prnWhat");
			string str2 = reader.XmlReader.GetAttribute("clrMode");
			string str3 = reader.XmlReader.GetAttribute("printHiddenSlides");
			string str4 = reader.XmlReader.GetAttribute("scaleToFitPaper");
			string str5 = reader.XmlReader.GetAttribute("frameSlides");
			if ((value != null) && (value.Length > 0))
			{
				this.defaultPrintOutputField = global::EnumConverter.ParseDefaultPrintOutput(value);
			}
			if ((str2 != null) && (str2.Length > 0))
			{
				this.colorModeField = Independentsoft.Office.EnumConverter.ParsePrintColorMode(str2);
			}
			if ((str3 != null) && (str3.Length > 0))
			{
				this.printHiddenSlidesField = Independentsoft.Office.Util.ParseBoolean(str3);
			}
			if ((str4 != null) && (str4.Length > 0))
			{
				this.scaleToFitPaperField = Independentsoft.Office.Util.ParseBoolean(str4);
			}
			if ((str5 != null) && (str5.Length > 0))
			{
				this.frameSlidesField = Independentsoft.Office.Util.ParseBoolean(str5);
			}
			// Stops on the p:prnPr end tag, or at once if the start tag is self-closing, since
			// IsEmptyElement is then already true; in both cases the reader is left on that node.
			while(!(reader.XmlReader.LocalName == "prnPr" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Every field is a value type, so the copy shares nothing with this instance.
		/// </summary>
		public PrintingProperties Clone()
		{
			return new PrintingProperties
			{
				defaultPrintOutputField = this.defaultPrintOutputField,
				colorModeField = this.colorModeField,
				printHiddenSlidesField = this.printHiddenSlidesField,
				scaleToFitPaperField = this.scaleToFitPaperField,
				frameSlidesField = this.frameSlidesField
			};
		}

		public override string ToString()
		{
			// A default instance gives "<PrintingProperties" + "" + " />", that is
			// "<PrintingProperties />", which IsEmpty accepts.
			string str = "";
			if (this.defaultPrintOutputField != DefaultPrintOutput.None)
			{
				str = str + " prnWhat=\"" + global::EnumConverter.FormatDefaultPrintOutput(this.defaultPrintOutputField) + "\"";
			}
			if (this.colorModeField != PrintColorMode.None)
			{
				str = str + " clrMode=\"" + Independentsoft.Office.EnumConverter.FormatPrintColorMode(this.colorModeField) + "\"";
			}
			// Booleans appear only when true, as "1", so a parsed "0" and a missing attribute
			// produce the same output.
			if (this.printHiddenSlidesField)
			{
				str = str + " printHiddenSlides=\"1\"";
			}
			if (this.scaleToFitPaperField)
			{
				str = str + " scaleToFitPaper=\"1\"";
			}
			if (this.frameSlidesField)
			{
				str = str + " frameSlides=\"1\"";
			}
			return ("<PrintingProperties" + str + " />");
		}

		internal static bool IsValid(string str)
		{
			// The comparison is exact and case-sensitive, so "printingproperties" or a padded name
			// returns false.
			if (str != "PrintingProperties")
			{
				return false;
			}
			return true;
		}

		public DefaultPrintOutput DefaultPrintOutput
		{
			get
			{
				return this.defaultPrintOutputField;
			}
			set
			{
				this.defaultPrintOutputField = value;
			}
		}

		public PrintColorMode ColorMode
		{
			get
			{
				return this.colorModeField;
			}
			set
			{
				this.colorModeField = value;
			}
		}

		public bool PrintHiddenSlides
		{
			get
			{
				return this.printHiddenSlidesField;
			}
			set
			{
				this.printHiddenSlidesField = value;
			}
		}

		public bool ScaleToFitPaper
		{
			get
			{
				return this.scaleToFitPaperField;
			}
			set
			{
				this.scaleToFitPaperField = value;
			}
		}

		public bool FrameSlides
		{
			get
			{
				return this.frameSlidesField;
			}
			set
			{
				this.frameSlidesField = value;
			}
		}

		/// <summary>
		/// True when the serialised text is a bare PrintingProperties element with no attributes and no content.
		/// </summary>
		internal static bool IsEmpty(string xml)
		{
			return xml == null || System.Text.RegularExpressions.Regex.IsMatch(xml, "^\\s*<PrintingProperties\\s*(/>|></PrintingProperties>)\\s*$");
		}
	}
}
