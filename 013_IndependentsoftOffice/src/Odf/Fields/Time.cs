/*
 * Represents a time field element. Load pulls the style name, time value, adjustment and fixed
 * flag from the reader's attributes, takes the element text as the display value, then moves the
 * reader to the element's end. ToString writes the same data back as a text:time element string.
 * Clone and CloneField both return a separate copy, because every field is a string or a bool.
 */
namespace Independentsoft.Office.Odf.Fields
{
    public class Time : Field
	{
		private string timeValue;
		private bool isFixed;
		private string style;
		private string adjustment;
        private string displayDateTimeValue;

		public Time()
        {

        }

        internal Time(LoadContext context)
		{
            Load(context);
        }

        private void Load(LoadContext context)
        {
			style = context.reader.GetAttribute("name", odfNamespaceURN);
			timeValue = context.reader.GetAttribute("time-value", namespaceUri);
			adjustment = context.reader.GetAttribute("adjust", namespaceUri);

			// The fixed flag is parsed only from a non-empty attribute, so an absent or empty one
			// leaves it false; ToString mirrors this by writing text:fixed only when it is true.
			string attr = context.reader.GetAttribute("fixed", namespaceUri);
			if(attr != null && attr.Length > 0)
			{
				isFixed = Util.ParseBoolean(attr);
			}

			displayDateTimeValue = context.ReadContentAsString();

			// Advances the reader until it sits on this element's end tag, or on the element
			// itself when it is empty, so the caller's reader continues after the field.
			while(true)
			{
				if(context.reader.LocalName == "time" && context.reader.NamespaceURI == namespaceUri)
				{
					if(context.reader.NodeType == System.Xml.XmlNodeType.EndElement || context.reader.IsEmptyElement)
					{
						break;
					}
				}

                context.reader.Read();
			}
        }

        /// <summary>
        /// Time fields hold no child content, so each call returns a fresh empty list.
        /// </summary>
        public override System.Collections.Generic.IList<IContentElement> GetContentElements()
        {
            return new System.Collections.Generic.List<IContentElement>();
        }

        public Time Clone()
        {
            Time copy = new Time();
            copy.adjustment = adjustment;
            copy.isFixed = isFixed;
            copy.style = style;
            copy.timeValue = timeValue;
            copy.displayDateTimeValue = displayDateTimeValue;

            return copy;
        }

        internal override Field CloneField()
        {
            return Clone();
        }

        public override string ToString()
		{
			string xmlString = "";

			if(style != null)
			{
				xmlString += " style:name=\"" + Util.EscapeXml(style) + "\"";
			}
			if(timeValue != null)
			{
                xmlString += " text:time-value=\"" + Util.EscapeXml(timeValue) + "\"";
			}
			if(isFixed)
			{
                xmlString += " text:fixed=\"true\"";
			}
			if(adjustment != null)
			{
                xmlString += " text:adjust=\"" + Util.EscapeXml(adjustment) + "\"";
			}

			// The element always gets an explicit closing tag, even with no display text; for
			// example, style "T1" and a fixed flag give <text:time style:name="T1"
			// text:fixed="true"></text:time>.
			string value = "<text:time" + xmlString + ">";

			if(displayDateTimeValue != null)
			{
				value += Util.EscapeXml(displayDateTimeValue);
			}

			value += "</text:time>";

			return value;
		}

		public string TimeValue
		{
			get{return timeValue;}
			set{timeValue = value;}
		}

        public string Value
		{
			get{return displayDateTimeValue;}
			set{displayDateTimeValue = value;}
		}

		public bool IsFixed
		{
			get{return isFixed;}
			set{isFixed = value;}
		}

		public string Style
		{
			get{return style;}
			set{style = value;}
		}

		public string Adjustment
		{
			get{return adjustment;}
			set{adjustment = value;}
		}
	}
}
