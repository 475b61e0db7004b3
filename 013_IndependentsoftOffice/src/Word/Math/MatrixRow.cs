/*
 * Represents one row of an OfficeMath matrix as an ordered list of base arguments. It reads them
 * from an m:mr element on an XML reader, writes them back as m:mr markup, and Clone copies every
 * argument through its own Clone.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Word.Math
{
    /// <summary>
    /// OfficeMath matrix row.
    /// </summary>
    public class MatrixRow
    {
        /// <summary>
        /// Keeps document order, and ToString writes the arguments in this order. An empty list
        /// still yields &lt;m:mr&gt;&lt;/m:mr&gt;.
        /// </summary>
        private IList<Base> baseArguments = new List<Base>();

        internal MatrixRow(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Initalizes new matrix row.
        /// </summary>
        public MatrixRow()
        {
        }

        /// <summary>
        /// Steps through the reader, handing each e start element to Base, which reads it from the
        /// same reader. It stops at the mr end tag or at an empty mr, and anything else inside the
        /// row is skipped.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            while (true)
            {
                if (reader.XmlReader.LocalName == "e" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    Base baseArgument = new Base(reader);
                    baseArguments.Add(baseArgument);
                }

                if (reader.XmlReader.LocalName == "mr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a copy of this object instance.
        /// </summary>
        public MatrixRow Clone()
        {
            MatrixRow copy = new MatrixRow();

            foreach (Base item in baseArguments)
            {
                copy.baseArguments.Add(item.Clone());
            }

            return copy;
        }

        /// <summary>
        /// Returns a string that represents this object instance.
        /// </summary>
        public override string ToString()
        {
            string str = "<m:mr>";

            for (int i = 0; i < baseArguments.Count; i++ )
            {
                str += baseArguments[i].ToString();
            }

            str += "</m:mr>";

            return str;
        }

        /// <summary>
        /// Math base arguments.
        /// </summary>
        public IList<Base> BaseArguments
        {
            // The live list: editing it changes what ToString writes.
            get {return baseArguments;}
        }
    }
}
