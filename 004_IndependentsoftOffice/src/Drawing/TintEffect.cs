/*
 * Holds a tint effect with a hue and an amount, read from the hue and amt attributes of a
 * drawingml tint element and written back as <a:tint/>. Tint also reads and writes an element with
 * this name, but that class uses val instead of these two attributes. Each field has its own
 * "unset" sentinel, and ToString writes only the fields that differ from it.
 */
using System;

namespace Independentsoft.Office.Drawing
{
    public class TintEffect
    {
        /// <summary>
        /// Hue uses -1 as unset and amount uses int.MinValue. A negative amount can therefore be
        /// written, but a negative hue never is.
        /// </summary>
        int hue = -1;
        int amount = int.MinValue;

        public TintEffect()
        {
        }

        internal TintEffect(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // The end check looks for the drawingml tint end tag or a self-closing tint element.
            String startName = "tint";

            String hueAttributeValue = reader.XmlReader.GetAttribute("hue");
            String amountAttributeValue = reader.XmlReader.GetAttribute("amt");

            if (hueAttributeValue != null && hueAttributeValue.Length > 0)
            {
                hue = int.Parse(hueAttributeValue);
            }
            if (amountAttributeValue != null && amountAttributeValue.Length > 0)
            {
                amount = int.Parse(amountAttributeValue);
            }

            while (true)
            {
                if (reader.XmlReader.LocalName == startName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main"
                    && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public TintEffect Clone()
        {
            TintEffect tint = new TintEffect();

            tint.hue = this.hue;
            tint.amount = this.amount;

            return tint;
        }

        public int Hue
        {
            get { return hue; }
            set { hue = value; }
        }

        public int Amount
        {
            get { return amount; }
            set { amount = value; }
        }

        public override string ToString()
        {
            String returnValue = "";

            // Example: Hue = 0 and Amount = -20000 give <a:tint hue="0" amt="-20000"/>. Hue = -1
            // with amount unset gives <a:tint/>.
            if (hue > -1)
            {
                returnValue += " hue=\"" + hue.ToString() + "\"";
            }
            if (amount > Int32.MinValue)
            {
                returnValue += " amt=\"" + amount.ToString() + "\"";
            }

            return "<a:tint" + returnValue + "/>";
        }
    }
}
