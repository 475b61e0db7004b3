/*
 * Models a drawing anchor's client data: two flags saying whether the object is locked and printed
 * with its sheet. The internal constructor reads both flags from the reader's current element,
 * then advances the reader to that element's end. Clone copies both flags, and ToString writes
 * them back as a self-closing element.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
    public class ClientData
    {
        /// <summary>
        /// Both flags start false, so a missing attribute and a new instance both read as false.
        /// </summary>
        private bool lockWithSheet = false;
        private bool printWithSheet = false;

        /// <summary>
        /// An attribute that specifies whether to lock an object with a sheet.
        /// </summary>
        public bool LockWithSheetFlag
        {
            get { return lockWithSheet; }
            set { lockWithSheet = value; }
        }

        /// <summary>
        /// An attribute that specifies whether to print an object with a sheet.
        /// </summary>
        public bool PrintWithSheetFlag
        {
            get { return printWithSheet; }
            set { printWithSheet = value; }
        }

        public ClientData()
        {

        }

        internal ClientData(OpenXmlReader reader)
        {
            ParseClientData(reader);
        }

        private void ParseClientData(OpenXmlReader reader)
        {
            string name = OpenXmlConstants.ClientData;

            // The attributes are read before the loop because once Read is called the reader has
            // left the start element and its attributes.
            string lockWithSheetString = reader.XmlReader.GetAttribute(OpenXmlConstants.FLocksWithSheet);
            string printWithSheetString = reader.XmlReader.GetAttribute(OpenXmlConstants.FPrintsWithSheet);

            // A missing or empty attribute keeps the default false.
            if (lockWithSheetString != null && lockWithSheetString.Length > 0)
            {
                lockWithSheet = StringHelper.ToBoolean(lockWithSheetString);
            }

            if (printWithSheetString != null && printWithSheetString.Length > 0)
            {
                printWithSheet = StringHelper.ToBoolean(printWithSheetString);
            }

            // Skips any child content until the matching clientData end in the drawing namespace.
            while (true)
            {
                if (reader.XmlReader.LocalName == name && reader.XmlReader.NamespaceURI == OpenXmlConstants.Office2006Drawing)
                {
                    // An empty element breaks at once without a Read, so the reader is left on
                    // that element.
                    if ((reader.XmlReader.NodeType == XmlNodeType.EndElement) || (reader.XmlReader.IsEmptyElement == true))
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        public ClientData Clone()
        {
            return new ClientData() { lockWithSheet = this.lockWithSheet, printWithSheet = this.printWithSheet };
        }

        /// <summary>
        /// The flags are written as attributes with value 1, as they are read, and a false flag
        /// is omitted.
        /// </summary>
        public override string ToString()
        {
            string str = "";

            if (lockWithSheet == true)
            {
                str += " fLocksWithSheet=\"1\"";
            }

            if (printWithSheet == true)
            {
                str += " fPrintsWithSheet=\"1\"";
            }

            // For example, with only the print flag set the result is <xdr:clientData
            // fPrintsWithSheet="1"/>.
            return "<xdr:clientData" + str + "/>";
        }
    }
}
