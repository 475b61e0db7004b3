/*
 * Models the w:zoom element: a named zoom mode and an optional percentage. Parse reads the val and
 * percent attributes and advances the reader to the element's end. ToString writes them back as
 * one self-closing element, with -1 and ZoomType.None meaning unset.
 */
using System;

namespace Independentsoft.Office.Word
{
	public class Zoom
	{
        private int percentage = -1;
        private ZoomType type = ZoomType.None;

		public Zoom()
		{
		}

        internal Zoom(InternalXmlReader xmlReader)
        {
            Parse(xmlReader);
        }

        private void Parse(InternalXmlReader xmlReader)
        {
            string percentageValue = xmlReader.XmlReader.GetAttribute("percent", Namespace.W);
            string typeValue = xmlReader.XmlReader.GetAttribute("val", Namespace.W);

            if (percentageValue != null && percentageValue.Length > 0)
            {
                // Int32.Parse throws for non-numeric text; an absent or empty attribute keeps -1.
                percentage = Int32.Parse(percentageValue);
            }

            if (typeValue != null && typeValue.Length > 0)
            {
                type = Utils.GetZoomType(typeValue);
            }

            // Stops on the zoom end tag, or at once when the element is empty, so the caller
            // resumes after it.
            while (!(xmlReader.XmlReader.LocalName == "zoom" && xmlReader.XmlReader.NamespaceURI == Namespace.W && (xmlReader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement)))
            {
                xmlReader.XmlReader.Read();
            }
        }

        public Zoom Clone()
        {
            return new Zoom(){percentage = percentage, type = type};
        }

        public override string ToString()
        {
            string value = "";
            
            // Only BestFit, FullPage and TextFit produce a val attribute; None and any other
            // ZoomType value leave it out. For example, BestFit with Percentage 100 gives a val
            // attribute followed by w:percent="100".
            switch (type)
            {
                case ZoomType.BestFit:
                    value += " w:val=\"" + Utils.GetZoomTypeString(type) + "\"";
                    break;
                case ZoomType.FullPage:
                    value += " w:val=\"" + Utils.GetZoomTypeString(type) + "\"";
                    break;
                case ZoomType.TextFit:
                    value += " w:val=\"" + Utils.GetZoomTypeString(type) + "\"";
                    break;
            }

            // Zero is written; only negative values omit percent.
            if (percentage > -1)
            {
                value += " w:percent=\"" + percentage.ToString() + "\"";
            }

            return "<w:zoom" + value + " />";
        }

        public ZoomType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        public int Percentage
        {
            get
            {
                return percentage;
            }
            set
            {
                percentage = value;
            }
        }
	}
}
