using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Specifies a cell formula for the cell.
    /// </summary>
    public class Formula
    {
        /// <summary>
        /// Only aca is nullable, so only aca can be written out as "0". The other flags are written
        /// only when they are true.
        /// </summary>
        private bool? aca;
        private bool calculateCell;
        private bool input1Deleted;
        private bool input2Deleted;
        private bool dataTable2D = false;
        private bool dataTableRow = false;
        private string inputCell1;
        private string inputCell2;
        private string rangeOfCells;
        /// <summary>
        /// The value -1 marks "not set"; si is written only when the index is above -1, so group 0
        /// is still written.
        /// </summary>
        private int sharedGroupIndex = -1;
        private FormulaType type = FormulaType.None;
        private string body;

        /// <summary>
        /// Initializes a new instance of the Formula class.
        /// </summary>
        public Formula()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Formula class with a specified body.
        /// </summary>
        /// <param name="body">formula text</param>
        public Formula(string body)
        {
            this.body = body;
        }

        internal Formula(ReadXmlFileHandler reader)
        {
            ParseElement(reader);
        }

        /// <summary>
        /// Attributes must be read before ReadString, which moves the reader off the start element.
        /// </summary>
        private void ParseElement(ReadXmlFileHandler reader)
        {
            string startElementLocalName = "f";

            string attributeValue = reader.XmlFileReader.GetAttribute("aca");

            if (attributeValue != null && attributeValue.Length > 0)
            {
                aca = Util.ParseBool(attributeValue);
            }

            string ca = reader.XmlFileReader.GetAttribute("ca");
            string del1 = reader.XmlFileReader.GetAttribute("del1");
            string del2 = reader.XmlFileReader.GetAttribute("del2");
            string dt2D = reader.XmlFileReader.GetAttribute("dt2D");
            string dtr = reader.XmlFileReader.GetAttribute("dtr");
            string r1 = reader.XmlFileReader.GetAttribute("r1");
            string r2 = reader.XmlFileReader.GetAttribute("r2");
            string @ref = reader.XmlFileReader.GetAttribute("ref");
            string si = reader.XmlFileReader.GetAttribute("si");
            string t = reader.XmlFileReader.GetAttribute("t");

            if (ca != null && ca.Length > 0)
            {
                calculateCell = Util.ParseBool(ca);
            }

            if (del1 != null && del1.Length > 0)
            {
                input1Deleted = Util.ParseBool(del1);
            }

            if (del2 != null && del2.Length > 0)
            {
                input2Deleted = Util.ParseBool(del2);
            }

            if (dt2D != null && dt2D.Length > 0)
            {
                dataTable2D = Util.ParseBool(dt2D);
            }

            if (dtr != null && dtr.Length > 0)
            {
                dataTableRow = Util.ParseBool(dtr);
            }

            if (r1 != null)
            {
                inputCell1 = r1;
            }

            if (r2 != null)
            {
                inputCell2 = r2;
            }

            if (@ref != null)
            {
                rangeOfCells = @ref;
            }

            // int.Parse uses the current culture and throws on text that is not numeric.
            if (si != null && si.Length > 0)
            {
                sharedGroupIndex = int.Parse(si);
            }

            if (t != null && t.Length > 0)
            {
                type = Util.ParseFormulaType(t);
            }

            // This takes the formula text; an empty f element gives the empty string rather than
            // null, so the element is written back with an empty body.
            body = reader.ReadString();

            // The loop skips forward to the closing f tag, or stops on an empty f element, so the
            // caller resumes after this element.
            while (!(reader.XmlFileReader.LocalName == startElementLocalName && reader.XmlFileReader.NamespaceURI == OpenXmlNamespaces.SpreadsheetmlMain && (reader.XmlFileReader.NodeType == XmlNodeType.EndElement || reader.XmlFileReader.IsEmptyElement)))
            {
                reader.XmlFileReader.Read();
            }
        }

        /// <summary>
        /// Returns a clone of Formula instance.
        /// </summary>
        /// <returns>Clone of Formula instance.</returns>
        public Formula Clone()
        {
            // All fields are strings, value types or nullables, so this shallow copy is a full
            // copy.
            return new Formula() { aca = aca, calculateCell = calculateCell, input1Deleted = input1Deleted, input2Deleted = input2Deleted, dataTable2D = dataTable2D, dataTableRow = dataTableRow, inputCell1 = inputCell1, inputCell2 = inputCell2, rangeOfCells = rangeOfCells, sharedGroupIndex = sharedGroupIndex, type = type, body = body };
        }

        /// <summary>
        /// Returns the XML representation.
        /// </summary>
        /// <returns>XML representation.</returns>
        public override string ToString()
        {
            // Attributes are collected with a trailing space each, so an f element with no
            // attributes is written as "<f >".
            string xml = "";

            if (aca != null)
            {
                xml += "aca=\"" + (aca.Value ? "1" : "0") + "\" ";
            }

            if (calculateCell == true)
            {
                xml += "ca=\"1\" ";
            }

            if (input1Deleted == true)
            {
                xml += "del1=\"1\" ";
            }

            if (input2Deleted == true)
            {
                xml += "del2=\"1\" ";
            }

            if (dataTable2D == true)
            {
                xml += "dt2D=\"1\" ";
            }

            if (dataTableRow == true)
            {
                xml += "dtr=\"1\" ";
            }

            if(inputCell1 != null)
            {
                xml += "r1=\"" + Util.ConvertToValidXml(inputCell1) + "\" ";
            }

            if (inputCell2 != null)
            {
                xml += "r2=\"" + Util.ConvertToValidXml(inputCell2) + "\" ";
            }

            if (rangeOfCells != null)
            {
                xml += "ref=\"" + Util.ConvertToValidXml(rangeOfCells) + "\" ";
            }

            if (sharedGroupIndex > -1)
            {
                xml += "si=\"" + sharedGroupIndex.ToString() + "\" ";
            }

            if(type != FormulaType.None)
            {
                xml += "t=\"" + Util.ConvertToString(type) + "\" ";
            }

            // Wrapping is done only after all attributes are known, because each attribute is
            // conditional.
            xml = "<f " + xml + ">";

            if (body != null)
            {
                xml += Util.ConvertToValidXml(body);
            }

            xml += "</f>";

            return xml;
        }

        /// <summary>
        /// Specifies that this cell formula is array formula or data table formula.
        /// </summary>
        public bool Aca
        {
            get
            {
                // Returns false when the value is unset, and setting it makes aca explicit so it
                // is written out.
                return aca.GetValueOrDefault();
            }
            set
            {
                aca = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies that this cell will be considered dirty by the application, and thus calculated 
        /// the next time the workbook is loaded and the entire calc chain is calculated. This condition is explicitly noted 
        /// in the calc chain data forcing this calculation behavior. 
        /// </summary>
        public bool CalculateCell
        {
            get
            {
                return calculateCell;
            }
            set
            {
                calculateCell = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies that the reference  of the first input cell has been deleted and that the 
        /// calculation of this cell's formula will not proceed until this cell has been edited by the user.
        /// </summary>
        public bool Input1Deleted
        {
            get
            {
                return input1Deleted;
            }
            set
            {
                input1Deleted = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies that the reference  of the second input cell has been deleted and that the 
        /// calculation of this cell's formula will not proceed until this cell has been edited by the user.
        /// </summary>
        public bool Input2Deleted
        {
            get
            {
                return input2Deleted;
            }
            set
            {
                input2Deleted = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies that this formula is that of a two-dimensional data table.
        /// </summary>
        public bool DataTable2D
        {
            get
            {
                return dataTable2D;
            }
            set
            {
                dataTable2D = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether this cell represents a row for a one-dimensional or two-dimensional 
        /// data table generated by the TABLE array function.
        /// </summary>
        public bool DataTableRow
        {
            get
            {
                return dataTableRow;
            }
            set
            {
                dataTableRow = value;
            }
        }

        /// <summary>
        /// Gets or sets the reference for the single or first (row) input cell (where changing formula references media values). 
        /// By default this attribute is set to A1, when using this attribute this value can be overridden by using oneVar = true. 
        /// </summary>
        public string InputCell1
        {
            get
            {
                return inputCell1;
            }
            set
            {
                inputCell1 = value;
            }
        }

        /// <summary>
        /// Gets or sets the reference for the second (column) input cell.
        /// </summary>
        public string InputCell2
        {
            get
            {
                return inputCell2;
            }
            set
            {
                inputCell2 = value;
            }
        }

        /// <summary>
        /// Gets or sets the range of cells that this formula is associated with. Only cells associated with an array formula 
        /// have the ref attribute written. Cells can only be assigned a single array formula. If an array formula is changed 
        /// over a set of cell then all cells in that set contain that array formula.  
        /// </summary>
        public string RangeOfCells
        {
            get
            {
                return rangeOfCells;
            }
            set
            {
                rangeOfCells = value;
            }
        }

        /// <summary>
        /// Gets or sets this formula is a 'shared formula' and its properties are stored in the appropriate cell's formula 
        /// element using this id. 
        /// </summary>
        public int SharedGroupIndex
        {
            get
            {
                // Returns -1 when the formula is not part of a shared group.
                return sharedGroupIndex;
            }
            set
            {
                sharedGroupIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of formula specified for this cell. If a type is not specified, then the default type is 
        /// assumed or normal.
        /// </summary>
        public FormulaType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        /// <summary>
        /// Gets or sets the body of formula.
        /// </summary>
        public string Body
        {
            get
            {
                return body;
            }
            set
            {
                body = value;
            }
        }
    }
}
