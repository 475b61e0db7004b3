/*
 * Represents a tint colour transform holding one integer value, parsed from and written to the val
 * attribute of a tint element. InternalClone lets code holding a ColorTransform get a Tint copy.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class Tint : ColorTransform
	{
		/// <summary>
		/// int.MinValue means no value; ToString leaves val out in that case and writes a bare tint
		/// element.
		/// </summary>
		private int val = int.MinValue;

		public Tint()
		{

		}

		internal Tint(OoxmlReader reader)
		{
			Read(reader);
		}

        private void Read(OoxmlReader reader)
        {
            while (true)
            {
                string strVal = reader.GetAttribute("val");

                if (strVal != null && strVal.Length > 0)
                {
                    val = int.Parse(strVal);
                }


                if ((reader.LocalName == "tint" && reader.NamespaceURI == OoxmlNamespace.drawing) &&
                    (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        }

		public new Tint Clone()
		{
			return new Tint() { val = val };
		}

		internal override ColorTransform InternalClone()
		{
			return Clone();
		}

		public override string ToString()
		{
			string xml = "";

			if (val > int.MinValue)
			{
				xml = xml + " val=" + "\"" + val.ToString() + "\"";
			}

			return "<a:tint " + xml + "/>";
		}

		public int Value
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
	}
}
