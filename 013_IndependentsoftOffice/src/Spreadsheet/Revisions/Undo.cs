/*
 * Holds the attributes of a spreadsheetML undo element and carries them between XML and objects.
 * The reader-based constructor calls Parse, which copies each present attribute into a field.
 * Parse then advances the shared reader to the end of the undo element, so the caller can continue
 * after it. Clone copies all fields into a new instance, and ToString writes a self-closing undo
 * element in its own fixed attribute order. The integers use -1 and the enum uses None to mean
 * "not set". False flags, null strings and those markers are left out of the output.
 */
using System;
using System.Xml;
using Independentsoft.Office;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
    /// <summary>
    /// Represents spreadsheetML undo.
    /// </summary>
    public class Undo
    {
        /// <summary>
        /// Booleans default to false and are emitted only when true, so an explicit "0" in the
        /// input is dropped on output.
        /// </summary>
        private bool arrayEntered;
        private bool crossSheetMove;
        /// <summary>
        /// definedName, range and referenceTo come from the name, ref and sqref attributes. Each
        /// stays null when absent and is then omitted, but an empty attribute is kept and written
        /// as an empty value.
        /// </summary>
        private string definedName;
        private string range;
        private FormulaExpressionType expression = FormulaExpressionType.None;
        /// <summary>
        /// Holds the numFmtId attribute. -1 means absent, and ToString writes it only for values
        /// above -1, so numFmtId="0" is preserved.
        /// </summary>
        private int index = -1;
        private bool isDefinedNameFormula;
        private string referenceTo;
        private bool is3D;
        /// <summary>
        /// -1 means no sheetId, with the same above -1 rule when writing.
        /// </summary>
        private int sheetID = -1;
        private bool valueNeeded;

        public Undo()
        {
        }

        internal Undo(XmlStreamReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlStreamReader reader)
        {
            // Attributes are read from the reader's current node before any Read call. Each one is
            // applied only when present and non-empty.
            string attribute = reader.Reader.GetAttribute("arrayEnter");
            if (attribute != null && attribute.Length > 0)
            {
                arrayEntered = Util.ToBoolean(attribute);
            }

            attribute = reader.Reader.GetAttribute("crossSheetMove");
            if (attribute != null && attribute.Length > 0)
            {
                crossSheetMove = Util.ToBoolean(attribute);
            }

            definedName = reader.Reader.GetAttribute("name");

            range = reader.Reader.GetAttribute("ref");

            string expressionAttribute = reader.Reader.GetAttribute("type");
            if (expressionAttribute != null && expressionAttribute.Length > 0)
            {
                expression = Util.ToFormulaExpressionType(expressionAttribute);
            }

            string indexAttribute = reader.Reader.GetAttribute("numFmtId");
            if (indexAttribute != null && indexAttribute.Length > 0)
            {
                // int.Parse throws on non-numeric or out-of-range text, so one bad numFmtId or
                // sheetId aborts the whole Parse. For example, numFmtId="14" gives index 14 and
                // writes numFmtId="14" back.
                index = int.Parse(indexAttribute);
            }

            string isDefinedNameFormulaAttribute = reader.Reader.GetAttribute("definedNameFormula");
            if (isDefinedNameFormulaAttribute != null && isDefinedNameFormulaAttribute.Length > 0)
            {
                isDefinedNameFormula = Util.ToBoolean(isDefinedNameFormulaAttribute);
            }

            referenceTo = reader.Reader.GetAttribute("sqref");

            // The attribute name begins with a digit and is matched literally as 3D.
            string is3DAttribute = reader.Reader.GetAttribute("3D");
            if (is3DAttribute != null && is3DAttribute.Length > 0)
            {
                is3D = Util.ToBoolean(is3DAttribute);
            }

            string attributeSheetId = reader.Reader.GetAttribute("sheetId");
            if (attributeSheetId != null && attributeSheetId.Length > 0)
            {
                sheetID = int.Parse(attributeSheetId);
            }

            string valueNeededAttribute = reader.Reader.GetAttribute("val");
            if (valueNeededAttribute != null && valueNeededAttribute.Length > 0)
            {
                valueNeeded = Util.ToBoolean(valueNeededAttribute);
            }

            // Reads forward until the reader rests on an undo element in S that is either the
            // closing tag or self-closing, and any children are skipped unread. For a self-closing
            // <undo .../> the condition is already false and no Read happens.
            while (reader.Reader.LocalName != "undo" || reader.Reader.NamespaceURI != Namespace.S ||
                (reader.Reader.NodeType != XmlNodeType.EndElement && !reader.Reader.IsEmptyElement))
            {
                reader.Reader.Read();
            }
        }

        public Undo Clone()
        {
            // A member-by-member copy. The string fields are shared, which is harmless because
            // strings are immutable.
            return new Undo()
            {
                arrayEntered = this.arrayEntered,
                crossSheetMove = this.crossSheetMove,
                definedName = this.definedName,
                range = this.range,
                expression = this.expression,
                index = this.index,
                isDefinedNameFormula = this.isDefinedNameFormula,
                referenceTo = this.referenceTo,
                is3D = this.is3D,
                sheetID = this.sheetID,
                valueNeeded = this.valueNeeded,
            };
        }

        /// <summary>
        /// Concatenates attributes in a fixed order unlike the order Parse uses. String values pass
        /// through Util.ToXmlEscape and the enum through Util.ToString. No namespace is declared,
        /// so the output relies on an enclosing element to supply it.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (index > -1)
            {
                attributes = attributes + " numFmtId=\"" + this.index.ToString() + "\"";
            }

            if (expression != FormulaExpressionType.None)
            {
                attributes = attributes + " type=\"" + Util.ToString(expression) + "\"";
            }

            if (is3D)
            {
                attributes = attributes + " 3D=\"1\"";
            }

            if (arrayEntered)
            {
                attributes = attributes + " arrayEnter=\"1\"";
            }

            if (valueNeeded)
            {
                attributes = attributes + " val=\"1\"";
            }

            if (isDefinedNameFormula)
            {
                attributes = attributes + " definedNameFormula=\"1\"";
            }

            if (crossSheetMove)
            {
                attributes = attributes + " crossSheetMove=\"1\"";
            }

            if (referenceTo != null)
            {
                attributes = attributes + " sqref=\"" + Util.ToXmlEscape(referenceTo) + "\"";
            }

            if (definedName != null)
            {
                attributes = attributes + " name=\"" + Util.ToXmlEscape(definedName) + "\"";
            }

            if (range != null)
            {
                attributes = attributes + " ref=\"" + Util.ToXmlEscape(range) + "\"";
            }

            if (sheetID > -1)
            {
                attributes = attributes + " sheetId=\"" + this.sheetID.ToString() + "\"";
            }

            return "<undo" + attributes + "/>";
        }

        public bool IsArrayEntered
        {
            get
            {
                return arrayEntered;
            }
            set
            {
                arrayEntered = value;
            }
        }

        public bool IsCrossSheetMove
        {
            get
            {
                return crossSheetMove;
            }
            set
            {
                crossSheetMove = value;
            }
        }

        public string DefinedName
        {
            get
            {
                return definedName;
            }
            set
            {
                definedName = value;
            }
        }

        public string Range
        {
            get
            {
                return range;
            }
            set
            {
                range = value;
            }
        }

        public FormulaExpressionType Expression
        {
            get
            {
                return expression;
            }
            set
            {
                expression = value;
            }
        }

        /// <summary>
        /// Reads and writes the numFmtId attribute; -1 or lower omits it.
        /// </summary>
        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
            }
        }

        public bool IsDefinedNameFormula
        {
            get
            {
                return isDefinedNameFormula;
            }
            set
            {
                isDefinedNameFormula = value;
            }
        }

        /// <summary>
        /// Backed by the sqref attribute, while Range is backed by ref.
        /// </summary>
        public string CellReference
        {
            get
            {
                return referenceTo;
            }
            set
            {
                referenceTo = value;
            }
        }

        public bool IsReference3D
        {
            get
            {
                return is3D;
            }
            set
            {
                is3D = value;
            }
        }

        public int SheetID
        {
            get
            {
                return sheetID;
            }
            set
            {
                sheetID = value;
            }
        }

        /// <summary>
        /// Backed by the val attribute.
        /// </summary>
        public bool ValueNeeded
        {
            get
            {
                return valueNeeded;
            }
            set
            {
                valueNeeded = value;
            }
        }
    }
}
