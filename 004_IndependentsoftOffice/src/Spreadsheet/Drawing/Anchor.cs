/*
 * Shared base for drawing anchors that holds the anchored element and its client data; each
 * subclass supplies CloneAnchor to copy itself.
 */
namespace Independentsoft.Office.Spreadsheet.Drawing
{
    public abstract class Anchor
    {
        internal IAnchorElement element;
        internal ClientData clientData;

        internal abstract Anchor CloneAnchor();

        public IAnchorElement Element
        {
            get { return this.element; }
            set { this.element = value; }
        }

        public ClientData ClientData
        {
            get { return this.clientData; }
            set { this.clientData = value; }
        }
    }
}
