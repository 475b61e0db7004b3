/*
 * Stores a sender state field as text plus a fixed flag and renders it as a text:sender-state
 * element. ToString assembles the markup from both fields, and Clone duplicates them for Clone_ to
 * return through the Field type.
 */
using System.Collections;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
    public class SenderState : Field
    {
        private string value;
        private bool isFixed;

        public SenderState() : base()
        {
        }

        public SenderState(string state) 
        {
            this.value = state;
        }

        /// <summary>
        /// A new empty list is returned every time; the field has no child content elements.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Strings are immutable, so sharing the value reference still gives a copy independent of
        /// this instance.
        /// </summary>
        public SenderState Clone()
        {
            SenderState senderState = new SenderState();
            senderState.isFixed = isFixed;
            senderState.value = value;

            return senderState;

        }

        internal override Field Clone_()
        {
            return Clone();
        }

        public override string ToString()
        {
            string attributesValue = "";

            // Only a true flag writes text:fixed="true"; otherwise no attribute appears.
            if (isFixed)
            {
                attributesValue += " text:fixed=\"" + "true" + "\"";
            }

            string returnValue = "<text:sender-state" + attributesValue + ">";

            // A null value gives <text:sender-state></text:sender-state>; any other value is
            // escaped first.
            if (value != null)
            {
                returnValue += System.Security.SecurityElement.Escape(value);
            }

            returnValue += "</text:sender-state>";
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
