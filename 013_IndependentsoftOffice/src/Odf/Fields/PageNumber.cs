/*
 * Represents a text:page-number field: the shown text plus optional style, format, continuation
 * string, page selection, adjustment and a fixed flag. Read fills these from the reader's
 * attributes and turns the typed ones into an enum, an int or a bool, and then moves the reader to
 * the element's closing node. Each optional member uses a sentinel (null, SelectPage.None, -1, or
 * a false isFixedSpecified) that tells ToString to leave its attribute out. Clone copies all eight
 * fields, and Clone_ hands the copy to the base Field type.
 */
using System.Collections.Generic;
using System.Xml;



namespace Independentsoft.Office.Odf.Fields
{
    public class PageNumber : Field
    {       
        private string val;
        private string pageContinuation;
        private string numberFormat;
        /// <summary>
        /// SelectPage.None marks "no attribute", so a field that never set this value writes no
        /// loext:select-page.
        /// </summary>
        private SelectPage selectPage = SelectPage.None;
        /// <summary>
        /// -1 means "not set". ToString writes the adjustment only when it is zero or more, so -1
        /// and any lower value leave text:page-adjust out.
        /// </summary>
        private int adjustment = -1;
        private bool isFixed = false;
        /// <summary>
        /// Tracks whether the fixed flag was given at all. This lets an explicit false be written
        /// back, while an unset flag writes nothing.
        /// </summary>
        private bool isFixedSpecified = false;
        private string style;

        public PageNumber()
        {
           
        }

        internal PageNumber(XmlReaderWrapper reader)
        {
            Read(reader);
        }

        private  void Read(XmlReaderWrapper reader)
        {
            const string numberLocalName = "page-number";

            Style = reader.Reader.GetAttribute("style-name", OdfName.TEXT_NAMESPACE);

            numberFormat = reader.Reader.GetAttribute("style:num-format", OdfName.TEXT_NAMESPACE);

            pageContinuation = reader.Reader.GetAttribute("text:page-continuation-string", OdfName.TEXT_NAMESPACE);

            string isFixedString = reader.Reader.GetAttribute("loext:is-fixed", OdfName.TEXT_NAMESPACE);
            string adjustmentString = reader.Reader.GetAttribute("text:page-adjust", OdfName.TEXT_NAMESPACE);
            string selectPageString = reader.Reader.GetAttribute("loext:select-page", OdfName.TEXT_NAMESPACE);

            // A missing or empty attribute leaves both isFixed and isFixedSpecified false. Any
            // non-empty string is passed to Util.ToBool and marks the flag as specified.
            if (isFixedString != null && isFixedString.Length > 0)
            {
                isFixed = Util.ToBool(isFixedString);
                isFixedSpecified = true;
            }

            // The adjustment stays at -1 unless a non-empty page-adjust string is present. In that
            // case, Util.ToInt parses the string; for example "2" gives 2.
            if (adjustmentString != null && adjustmentString.Length > 0)
            {
                adjustment = Util.ToInt(adjustmentString);
            }

            // The raw attribute text becomes an enum through EnumUtil.ParseSelectPage, and
            // ToString uses EnumUtil.ToString to turn it back into text.
            if(selectPageString != null && selectPageString.Length > 0)
            {
                selectPage = EnumUtil.ParseSelectPage(selectPageString);
            }

            Value = reader.ReadInnerXmlAsString();

            // Steps the reader until it rests on a text-namespace page-number node that is an end
            // tag or an empty element, and leaves it positioned there.
            while (true)
            {
                if (reader.Reader.LocalName == numberLocalName && reader.Reader.NamespaceURI == OdfName.TEXT_NAMESPACE)
                {
                    if (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Reader.Read();
            }
        }


        public override IList<IContentElement> GetContentElements()
        {            
            return new List<IContentElement>();
        }

        /// <summary>
        /// Copies every backing field, including isFixedSpecified, so the clone writes the same
        /// attributes that the source object writes.
        /// </summary>
        public PageNumber Clone()
        {
            PageNumber clone = new PageNumber();
            clone.adjustment = adjustment;
            clone.isFixed = isFixed;
            clone.isFixedSpecified = isFixedSpecified;
            clone.pageContinuation = pageContinuation;
            clone.numberFormat = numberFormat;
            clone.selectPage = selectPage;
            clone.val = val;
            clone.style = style;          

            return clone;
        }

        internal override Field Clone_()
        {
            return Clone();
        }

        public override string ToString()
        {
            string output = "";

            // The attributes are joined in a fixed order: style-name, page-adjust, select-page,
            // num-format, page-continuation-string, then is-fixed.
            if (style != null)
            {
                output += " text:style-name=\"" + Util.ToEscapeString(style) + "\"";
            }

            // With Adjustment 0, this writes text:page-adjust="0". With the default -1, nothing is
            // written.
            if (adjustment > -1)
            {
                output += " text:page-adjust=\"" + adjustment.ToString() + "\"";
            }

            if (selectPage != SelectPage.None)
            {
                output += " loext:select-page=\"" + EnumUtil.ToString(selectPage) + "\"";
            }

            if (numberFormat != null)
            {
                output += " style:num-format=\"" + Util.ToEscapeString(numberFormat) + "\"";
            }

            if (pageContinuation != null)
            {
                output += " text:page-continuation-string=\"" + Util.ToEscapeString(pageContinuation) + "\"";
            }

            // This test uses isFixedSpecified, not isFixed, so an IsFixed set to false still
            // produces loext:is-fixed="false".
            if (isFixedSpecified)
            {
                output += " loext:is-fixed=\"" + (isFixed ? "true": "false") + "\"";
            }

            string outputValue = "";

            if (val != null)
            {
                outputValue += Util.ToEscapeString(val);
            }

            outputValue += "</text:page-number>";

            return "<text:page-number" + output + ">" + outputValue;
        }


        public string Style
        {
            get
            {
                return style;
            }
            set
            {
                style = value;
            }
        }
   
        public SelectPage SelectPage
        {
            get
            {
                return selectPage;
            }
            set
            {
                selectPage = value;
            }
        }
   
        public int Adjustment
        {
            get
            {
                return adjustment;
            }
            set
            {
                adjustment = value;
            }
        }
   
        public bool IsFixed
        {
            get
            {
                return isFixed;
            }
            // Any assignment, true or false, marks the flag as specified, so the next ToString
            // writes it.
            set
            {
                isFixed = value;
                isFixedSpecified = true;
            }
        }
    

        public string Value
        {
            get
            {
                return val;
            }
            set
            {
                val = value;
            }
        }

        public string PageContinuation
        {
            get
            {
                return pageContinuation;
            }
            set
            {
                pageContinuation = value;
            }
        }
    }
}
