/*
 * Models a math matrix as an ordered list of rows plus one properties object, read from and
 * written back to m:m markup. Parsing passes the shared reader to a MatrixRow for each m:mr child
 * and to MatrixProperties for m:mPr, then advances until the closing m:m. ToString writes the
 * properties first, unless MatrixProperties.IsEmpty rejects them, then each row in order. Most
 * public properties forward straight to the properties object, so the matrix keeps no copy of
 * those settings.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.Collections.Generic;
using Independentsoft.Office.Word.Fields;

namespace Independentsoft.Office.Word.Math
{
    public class Matrix : IMathMathElement, IMathElement, IContentElement, IRunTrackChangeContent
    {
        IList<MatrixRow> rows = new List<MatrixRow>();
        MatrixProperties properties = new MatrixProperties();

        public Matrix()
        {
        }
        
        internal Matrix(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Starts on the m:m start tag; each m:mr child becomes a row in document order, and a
        /// later m:mPr replaces an earlier one.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            while (!(reader.XmlReader.LocalName == "m" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.NodeType == XmlNodeType.EndElement))
            {
                if (reader.XmlReader.LocalName == "mr" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    MatrixRow matrixRow = new MatrixRow(reader);
                    rows.Add(matrixRow);
                }
                else if (reader.XmlReader.LocalName == "mPr" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    properties = new MatrixProperties(reader);
                }

                // Stops on the closing tag, or at once for a self-closing <m:m/>, which leaves the
                // matrix with no rows and default properties.
                if (reader.XmlReader.LocalName == "m" && reader.XmlReader.NamespaceURI == Namespace.M &&
                    (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a new empty list on each call, so the rows are not reported as content elements.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Makes a deep copy: the properties and every row are cloned into a new list, so adding,
        /// removing or editing rows on the copy does not touch this matrix.
        /// </summary>
        public Matrix Clone()
        {
            Matrix matrix = new Matrix();
            matrix.properties = properties.Clone();

            foreach (MatrixRow item in rows)
            {
                matrix.rows.Add(item.Clone());
            }

            return matrix;
        }
        
        IMathElement IMathElement.Clone()
        {
            return Clone();
        }

        #region IRunTrackChangeContent Members

        IRunTrackChangeContent IRunTrackChangeContent.Clone()
        {
            return Clone();
        }

        #endregion

        public override string ToString()
        {
            string stringValue = "<m:m>";

            string temp = properties.ToString();

            // The properties markup is skipped when it matches what an unset properties object
            // produces, which keeps default matrices as short as possible.
            if (!MatrixProperties.IsEmpty(temp))
            {
                stringValue += temp;
            }

            for (int i = 0; i < rows.Count; i++)
            {
                stringValue += rows[i].ToString();
            }

            stringValue += "</m:m>";

            return stringValue;
        }

        public IList<MatrixRow> Rows
        {
            get{return rows;}
        }

        /// <summary>
        /// Column settings come from the properties object and have no link to the rows list, so
        /// the two can disagree in length.
        /// </summary>
        public IList<MatrixColumn> Columns
        {
            get { return properties.Columns; }
        }

        public ExtendedBoolean HidePlaceholders
        {
            get { return properties.HidePlaceholders; }
            set { properties.HidePlaceholders = value; }
        }

        public VerticalJustification MatrixBaseJustification
        {
            get { return properties.MatrixBaseJustification; }
            set { properties.MatrixBaseJustification = value; }
        }

        public SpacingRule MatrixColumnGapRule
        {
            get { return properties.MatrixColumnGapRule; }
            set { properties.MatrixColumnGapRule = value; }
        }

        public SpacingRule SpacingRule
        {
            get { return properties.SpacingRule; }
            set { properties.SpacingRule = value; }
        }

        public int MatrixColumnGap
        {
            get { return properties.MatrixColumnGap; }
            set { properties.MatrixColumnGap = value; }
        }

        public int MatrixColumnSpacing
        {
            get { return properties.MatrixColumnSpacing; }
            set { properties.MatrixColumnSpacing = value; }
        }

        public int RowSpacing
        {
            get { return properties.RowSpacing; }
            set { properties.RowSpacing = value; }
        }

        public ControlProperties ControlProperties
        {
            get { return properties.ControlProperties; }
        }
    }
}
