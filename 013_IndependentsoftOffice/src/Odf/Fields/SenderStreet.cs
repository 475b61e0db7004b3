/*
 * Keeps a sender street field as text and a fixed flag and serialises it as a text:sender-street
 * element. ToString writes the optional fixed attribute and the escaped text, and Clone copies
 * both fields so Clone_ can hand the copy back as a Field.
 */
using System.Collections;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
    public class SenderStreet : Field
    {
        private string value;
        private bool isFixed;

        public SenderStreet() : base()
        {
        }

        public SenderStreet(string street) 
        {
            this.value = street;
        }

        /// <summary>
        /// Returns a fresh empty list per call, since this field holds no child elements.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        public SenderStreet Clone()
        {
            SenderStreet senderStreet = new SenderStreet();
            senderStreet.isFixed = isFixed;
            senderStreet.value = value;

            return senderStreet;

        }

        internal override Field Clone_()
        {
            return Clone();
        }

        public override string ToString()
        {
            string attributesValue = "";

            // When the flag is false the attribute is left out entirely.
            if (isFixed)
            {
                attributesValue += " text:fixed=\"" + "true" + "\"";
            }

            string returnValue = "<text:sender-street" + attributesValue + ">";

            // For example, a street value of A&B is written as A&amp;B, and a null value leaves
            // the element empty.
            if (value != null)
            {
                returnValue += System.Security.SecurityElement.Escape(value);
            }

            returnValue += "</text:sender-street>";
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
