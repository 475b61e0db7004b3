using System;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// This type is a simple wrapper around the simple type ST_TLAnimVariantIntegerVal.
    /// </summary>
	public class IntegerValue : ITimeAnimationValue
	{
		/// <summary>
		/// Int32.MinValue marks "no value", so that integer itself can never be written out as a
		/// real value.
		/// </summary>
		private int value = Int32.MinValue;

		/// <summary>
		/// Initializes a new instance of the IntegerValue class.
		/// </summary>
		public IntegerValue()
		{
			
		}

		internal IntegerValue(InternalXmlReader reader)
		{
			Parse(reader);
		}

        private void Parse(InternalXmlReader reader)
        {
            string val = reader.XmlReader.GetAttribute("val");

            if (val != null && val.Length > 0)
            {
                // int.Parse throws on text that is not a decimal integer in range; no fallback
                // value is kept.
                value = int.Parse(val);
            }

            // Advances until the closing intVal or a self-closing intVal, leaving the reader on
            // this element's end so the caller's loop continues after it.
            while ((!(reader.XmlReader.LocalName == "intVal" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.NodeType == XmlNodeType.EndElement)) && (!(reader.XmlReader.LocalName == "intVal" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsEmptyElement)))
            {
                reader.XmlReader.Read();
            }
        }

        public IntegerValue Clone()
		{
            return new IntegerValue() { value = this.value };
        }

		public ITimeAnimationValue CloneITimeAnimationValue()
		{			
			return Clone();
		}

		public override string ToString()
		{	   
			string stringValue = "";

            // Skips the attribute only for the sentinel; every other value, including negatives,
            // is written.
            if (value > Int32.MinValue)
            {
                stringValue += " val=\"" + value.ToString() + "\"";
            }

            return "<p:intVal" + stringValue + "/>";
	    }

		/// <summary>
		/// Gets or sets the integer. Int32.MinValue value means absence of value.
		/// </summary>
        public int Value
		{
            get { return value; }
            set { this.value = value; }
        }
	}
}
