using Independentsoft.Office;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
    /// <summary>
    /// Provides a base class for all anchor types.
    /// </summary>
    public abstract class Anchor
    {
        /// <summary>
        /// Shared by all anchor types so that subclasses parse and clone these fields directly.
        /// </summary>
        internal IAnchorElement element;
        internal ClientData clientData;

        /// <summary>
        /// Gets or sets the DrawingML element of the anchor.
        /// </summary>
        public IAnchorElement Element
        {
            get { return element; }
            set { element = value; }
        }

        /// <summary>
        /// Gets or sets the client data of the anchor.
        /// </summary>
        public ClientData ClientData
        {
            get { return clientData; }
            set { clientData = value; }
        }
                
        /// <summary>
        /// Each anchor type returns a copy of itself as its own subclass.
        /// </summary>
        abstract internal Anchor Clone2();
    }
}
