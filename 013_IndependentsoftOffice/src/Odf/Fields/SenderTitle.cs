/*
 * Represents a sender title field holding text and a fixed flag, written out as a
 * text:sender-title element. ToString builds the tag from the flag and the escaped text. Clone
 * copies both fields into a new instance, and Clone_ exposes that copy through the base Field
 * type.
 */
using System.Collections;



using System.Collections.Generic;




namespace Independentsoft.Office.Odf.Fields

{
    public class SenderTitle : Field

    {

        private string value;

        private bool isFixed;



        public SenderTitle() : base()

        {

        }



        public SenderTitle(string title) 

        {

            this.value = title;

        }



        /// <summary>
        /// Each call creates a new empty list, so the field never reports child content.
        /// </summary>
        public override IList<IContentElement> GetContentElements()

        {

            return new List<IContentElement>();

        }



        /// <summary>
        /// Both fields are copied; the string is immutable, so the shared reference cannot be
        /// changed through either instance.
        /// </summary>
        public SenderTitle Clone()

        {

            SenderTitle senderTitle = new SenderTitle();

            senderTitle.isFixed = isFixed;

            senderTitle.value = value;



            return senderTitle;



        }



        internal override Field Clone_()

        {

            return Clone();

        }



        public override string ToString()

        {

            string attributesValue = "";



            // text:fixed is written only for true, never as "false".
            if (isFixed)

            {

                attributesValue += " text:fixed=\"" + "true" + "\"";

            }



            string returnValue = "<text:sender-title" + attributesValue + ">";



            // Null text produces an empty element; other text is escaped before it is appended.
            if (value != null)

            {

                returnValue += System.Security.SecurityElement.Escape(value);

            }



            returnValue += "</text:sender-title>";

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
