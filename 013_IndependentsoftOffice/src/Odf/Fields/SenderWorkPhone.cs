/*
 * Holds a sender work phone field as text plus a fixed flag and serialises it as a
 * text:sender-phone-work element. ToString adds the fixed attribute when set and the escaped text,
 * and Clone copies both fields for Clone_ to return as a Field.
 */
using System.Collections;



using System.Collections.Generic;




namespace Independentsoft.Office.Odf.Fields

{
    public class SenderWorkPhone : Field

    {

        private string value;

        private bool isFixed;



        public SenderWorkPhone() : base()

        {

        }



        public SenderWorkPhone(string phone) 

        {

            this.value = phone;

        }



        /// <summary>
        /// Returns a new, empty list on every call; there are no child elements to expose.
        /// </summary>
        public override IList<IContentElement> GetContentElements()

        {

            return new List<IContentElement>();

        }



        public SenderWorkPhone Clone()

        {

            SenderWorkPhone senderWorkPhone = new SenderWorkPhone();

            senderWorkPhone.isFixed = isFixed;

            senderWorkPhone.value = value;



            return senderWorkPhone;



        }



        internal override Field Clone_()

        {

            return Clone();

        }



        public override string ToString()

        {

            string attributesValue = "";



            // A false flag omits the attribute rather than writing text:fixed="false".
            if (isFixed)

            {

                attributesValue += " text:fixed=\"" + "true" + "\"";

            }



            // The element name here is sender-phone-work, which reverses the word order of the
            // class name.
            string returnValue = "<text:sender-phone-work" + attributesValue + ">";



            // Null gives an empty element; otherwise characters such as < and & become entities.
            if (value != null)

            {

                returnValue += System.Security.SecurityElement.Escape(value);

            }



            returnValue += "</text:sender-phone-work>";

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
