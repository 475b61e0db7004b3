/*
 * Models a sender's private phone field in an ODF text document as a phone string plus a fixed
 * flag. ToString serializes it as one text:sender-phone-private element, and Clone duplicates it,
 * which Clone_ exposes to the Field base.
 */
using System.Collections;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
    public class SenderPrivatePhone : Field
    {
        private string value;
        private bool isFixed;

        public SenderPrivatePhone() : base()
        {
        }

        public SenderPrivatePhone(string phone) 
        {
            this.value = phone;
        }

        /// <summary>
        /// Returns a new empty list on each call, because the phone text lives in Value rather than
        /// in child elements.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        public SenderPrivatePhone Clone()
        {
            SenderPrivatePhone senderPrivatePhone = new SenderPrivatePhone();
            senderPrivatePhone.isFixed = isFixed;
            senderPrivatePhone.value = value;

            return senderPrivatePhone;

        }

        internal override Field Clone_()
        {
            return Clone();
        }

        public override string ToString()
        {
            string attributesValue = "";

            // The fixed attribute is written only when true; false is expressed by leaving the
            // attribute out.
            if (isFixed)
            {
                attributesValue += " text:fixed=\"" + "true" + "\"";
            }

            string returnValue = "<text:sender-phone-private" + attributesValue + ">";

            // A null value yields an empty element, and escaping turns characters such as < and &
            // into entities.
            if (value != null)
            {
                returnValue += System.Security.SecurityElement.Escape(value);
            }

            returnValue += "</text:sender-phone-private>";
            return returnValue;
        }

        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public bool IsFixed
        {
            get { return isFixed; }
            set { isFixed = value; }
        }
    }
}
