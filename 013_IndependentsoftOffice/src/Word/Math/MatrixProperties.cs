/*
 * Holds the settings of an OfficeMath matrix (the m:mPr element), reads them from an XML reader,
 * deep-copies them and writes them back as markup. Parse walks the reader forward from its current
 * node, matching known child elements in the math namespace, until it reaches the end of mPr.
 * Sentinel values (-1 for the integers, None for the enums, False for hidePlaceholders) mean "not
 * set", and ToString writes only settings that differ from them. IsEmpty relies on this by
 * comparing markup against what a default instance writes.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Word.Math
{
    /// <summary>
    /// OfficeMath matrix properties.
    /// </summary>
    public class MatrixProperties
    {
        /// <summary>
        /// True when the markup is what an instance with no settings writes, so callers can leave it out.
        /// </summary>
        internal static bool IsEmpty(string xml)
        {
            // A default instance writes only the m:mPr wrapper plus whatever a new
            // ControlProperties writes, so markup equal to that output carries no settings.
            return xml == null || xml.Length == 0 || xml == new MatrixProperties().ToString();
        }

        /// <summary>
        /// Each sentinel below marks a setting as unset; ToString skips fields that still hold it.
        /// </summary>
        private VerticalJustification matrixBaseJustification = VerticalJustification.None;
        /// <summary>
        /// Any value of -1 or below is treated as unset, because ToString writes only values
        /// greater than -1.
        /// </summary>
        private int             matrixColumnGap                 = -1;
        private SpacingRule     matrixColumnGapRule = SpacingRule.None;
        private int             matrixColumnSpacing             = -1;
        private IList<MatrixColumn> columns = new List<MatrixColumn>();
        /// <summary>
        /// Three states: False means no plcHide element, True writes a bare plcHide, and Off writes
        /// plcHide with val="0".
        /// </summary>
        private ExtendedBoolean hidePlaceholders = ExtendedBoolean.False;
        private int             rowSpacing                      = -1;
        private SpacingRule spacingRule = SpacingRule.None;
        /// <summary>
        /// Starts as a new instance and is replaced only by parsing or cloning, so ToString and
        /// Clone can call it without a null check.
        /// </summary>
        private ControlProperties controlProperties = new ControlProperties();

        /// <summary>
        /// The reader is expected to be on or inside m:mPr. Parsing consumes nodes up to the mPr
        /// end.
        /// </summary>
        internal MatrixProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Initalizes new matrix properties.
        /// </summary>
        public MatrixProperties()
        {
        }

        private void Parse(InternalXmlReader reader)
        {
            // Each pass tests the current node against the known children, then checks for the end
            // of mPr, then advances one node. A self-closing m:mPr meets the end check on the
            // first pass and leaves every field at its default.
            while (true)
            {
                if (reader.XmlReader.LocalName == "baseJc" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    string attribute = reader.XmlReader.GetAttribute("val", "http://schemas.openxmlformats.org/officeDocument/2006/math");

                    if (attribute != null)
                    {
                        matrixBaseJustification = global::WordEnumConverter.ParseVerticalJustification(attribute);
                    }
                }
                else if (reader.XmlReader.LocalName == "cGp" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    string attribute = reader.XmlReader.GetAttribute("val", "http://schemas.openxmlformats.org/officeDocument/2006/math");

                    if (attribute != null)
                    {
                        // Int32.Parse throws on non-numeric or out-of-range text, and that
                        // exception propagates out of the constructor.
                        matrixColumnGap = Int32.Parse(attribute);
                    }
                }
                else if (reader.XmlReader.LocalName == "cGpRule" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    string attribute = reader.XmlReader.GetAttribute("val", "http://schemas.openxmlformats.org/officeDocument/2006/math");

                    if (attribute != null)
                    {
                        matrixColumnGapRule = global::WordEnumConverter.ParseSpacingRule(attribute);
                    }
                }
                else if ((reader.XmlReader.LocalName == "cSp" || reader.XmlReader.LocalName == "csp") && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    string attribute = reader.XmlReader.GetAttribute("val", "http://schemas.openxmlformats.org/officeDocument/2006/math");

                    if (attribute != null)
                    {
                        matrixColumnSpacing = Int32.Parse(attribute);
                    }
                }
                else if (reader.XmlReader.LocalName == "plcHide" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    string attribute = reader.XmlReader.GetAttribute("val", "http://schemas.openxmlformats.org/officeDocument/2006/math");

                    if (attribute != null)
                    {
                        // A false value is stored as Off rather than False, so it is written back
                        // as val="0" instead of being dropped.
                        if (Util.ParseBoolean(attribute))
                        {
                            hidePlaceholders = ExtendedBoolean.True;
                        }
                        else
                        {
                            hidePlaceholders = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        // A plcHide with no val attribute counts as on.
                        hidePlaceholders = ExtendedBoolean.True;
                    }
                }
                else if (reader.XmlReader.LocalName == "rSpRule" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    string attribute = reader.XmlReader.GetAttribute("val", "http://schemas.openxmlformats.org/officeDocument/2006/math");

                    if (attribute != null)
                    {
                        spacingRule = global::WordEnumConverter.ParseSpacingRule(attribute);
                    }
                }
                else if (reader.XmlReader.LocalName == "rSp" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    string attribute = reader.XmlReader.GetAttribute("val", "http://schemas.openxmlformats.org/officeDocument/2006/math");

                    if (attribute != null)
                    {
                        rowSpacing = Int32.Parse(attribute);
                    }
                }
                else if (reader.XmlReader.LocalName == "mcs" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    // Inner loop through mcs. Each mc start element is handed to the MatrixColumn
                    // constructor, which reads its content. The loop stops at the mcs end or at a
                    // self-closing mcs, which adds no columns.
                    while (true)
                    {
                        if (reader.XmlReader.LocalName == "mc" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                        {
                            MatrixColumn column = new MatrixColumn(reader);
                            columns.Add(column);
                        }

                        if (reader.XmlReader.LocalName == "mcs" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.LocalName == "ctrlPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    controlProperties = new ControlProperties(reader);
                }

                // The loop stops on the mPr end tag or a self-closing mPr. The reader is left on
                // that node, not past it.
                if (reader.XmlReader.LocalName == "mPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Advancing here also steps over unrecognised elements, text and the inner nodes
                // of skipped children.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a copy of this object instance.
        /// </summary>
        public MatrixProperties Clone()
        {
            // The copy gets its own column list with each column cloned, so edits to the copy's
            // columns or control properties do not reach this instance.
            MatrixProperties copy = new MatrixProperties();
            
            foreach(MatrixColumn item in columns)
            {
                copy.columns.Add(item.Clone());
            }

            copy.controlProperties = controlProperties.Clone();
            copy.hidePlaceholders = hidePlaceholders;
            copy.matrixBaseJustification = matrixBaseJustification;
            copy.matrixColumnGap = matrixColumnGap;
            copy.matrixColumnGapRule = matrixColumnGapRule;
            copy.matrixColumnSpacing = matrixColumnSpacing;
            copy.rowSpacing = rowSpacing;
            copy.spacingRule = spacingRule;

            return copy;
        }

        /// <summary>
        /// Returns a string that represents this object instance.
        /// </summary>
        public override string ToString()
        {
            // Children are written in a fixed order: baseJc, plcHide, rSpRule, cGpRule, rSp, cSp,
            // cGp, mcs, ctrlPr. The m: prefix must be bound to the math namespace by the
            // surrounding markup.
            string str = "<m:mPr>";

            if (matrixBaseJustification != VerticalJustification.None)
            {
                str += "<m:baseJc m:val=\"" + global::WordEnumConverter.VerticalJustificationToString(matrixBaseJustification) + "\"/>";
            }

            if (hidePlaceholders != ExtendedBoolean.False)
            {
                // Any state other than False and Off (True) writes the bare element.
                if (hidePlaceholders != ExtendedBoolean.Off)
                {
                    str += "<m:plcHide/>";
                }
                else
                {
                    str += "<m:plcHide m:val=\"0\"/>";
                }
            }

            if (spacingRule != SpacingRule.None)
            {
                str += "<m:rSpRule m:val=\"" + global::WordEnumConverter.SpacingRuleToString(spacingRule) + "\"/>";
            }
            
            if (matrixColumnGapRule != SpacingRule.None)
            {
                str += "<m:cGpRule m:val=\"" + global::WordEnumConverter.SpacingRuleToString(matrixColumnGapRule) + "\"/>";
            }

            // Zero is written: rowSpacing = 0 gives <m:rSp m:val="0"/>, while -1 writes nothing.
            if (rowSpacing > -1)
            {
                str += "<m:rSp m:val=\"" + rowSpacing.ToString() + "\"/>";
            }

            if (matrixColumnSpacing > -1)
            {
                str += "<m:cSp m:val=\"" + matrixColumnSpacing.ToString() + "\"/>";
            }

            if (matrixColumnGap > -1)
            {
                str += "<m:cGp m:val=\"" + matrixColumnGap.ToString() + "\"/>";
            }

            // The mcs wrapper is written only when at least one column exists, so an empty list
            // leaves no trace.
            if (columns.Count > 0)
            {
                str += "<m:mcs>";

                for (int i = 0; i < columns.Count; i++)
                {
                    str += columns[i].ToString();
                }

                str += "</m:mcs>";
            }

            string ctrlProperties = controlProperties.ToString();

            // Control properties are appended only when they produce non-empty markup.
            if (!String.IsNullOrEmpty(ctrlProperties))
            {
                str += ctrlProperties;
            }

            str += "</m:mPr>";

            return str;
        }

        /// <summary>
        /// Returns true only for the exact string "0". Any other value, including null, gives
        /// false.
        /// </summary>
        internal static bool IsValidSpacingRule(string attribute)
        {
            if (attribute == "0")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Array of matrix columns.
        /// </summary>
        public IList<MatrixColumn> Columns
        {
            // Returns the live list with no setter. Adding or removing columns changes what
            // ToString writes and what Clone copies.
            get {return columns;}
        }

        /// <summary>
        /// Specifies whether to hide the placeholder that is used when no input or selection is made in the matrix. Actual hiding of placeholders is implementation dependent.
        /// </summary>
        public ExtendedBoolean HidePlaceholders
        {
            get {return hidePlaceholders;}
            // No validation. Setting False removes plcHide from the output.
            set {hidePlaceholders = value;}
        }

        /// <summary>
        /// Vertical justification of the matrix.
        /// </summary>
        public VerticalJustification MatrixBaseJustification
        {
            get {return matrixBaseJustification;}
            // None suppresses baseJc in the output.
            set {matrixBaseJustification = value;}
        }

        /// <summary>
        /// Specifies desirable spacing between matrix columns.
        /// </summary>
        public SpacingRule MatrixColumnGapRule
        {
            get {return matrixColumnGapRule;}
            // None suppresses cGpRule in the output.
            set {matrixColumnGapRule = value;}
        }

        /// <summary>
        /// Specifies desirable spacing between matrix rows.
        /// </summary>
        public SpacingRule SpacingRule
        {
            get {return spacingRule;}
            // This is the row spacing rule, written as rSpRule. None suppresses it.
            set {spacingRule = value;}
        }

        /// <summary>
        /// Matrix column gap in 36ths of an em.
        /// </summary>
        public int MatrixColumnGap
        {
            // A negative value means unset and leaves cGp out of the output.
            get {return matrixColumnGap;}
            set {matrixColumnGap = value;}
        }

        /// <summary>
        /// Matrix column spacing in 36ths of an em.
        /// </summary>
        public int MatrixColumnSpacing
        {
            // A negative value means unset and leaves cSp out of the output.
            get {return matrixColumnSpacing;}
            set {matrixColumnSpacing = value;}
        }

        /// <summary>
        /// Matrix row spacing in 36ths of an em.
        /// </summary>
        public int RowSpacing
        {
            // A negative value means unset and leaves rSp out of the output.
            get {return rowSpacing;}
            set {rowSpacing = value;}
        }

        /// <summary>
        /// Control properties.
        /// </summary>
        public ControlProperties ControlProperties
        {
            // No setter. Callers change the returned instance in place, and ToString writes its
            // current state.
            get {return controlProperties;}
        }
    }
}
