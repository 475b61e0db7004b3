/*
 * Holds one query parameter of a data connection and converts it between its parameter XML element
 * and typed fields. The internal constructor gives Parse a reader on a parameter element. Parse
 * reads every attribute, converts booleans and enum names through SpreadsheetEnumUtil and numbers
 * through double.Parse and int.Parse, then skips forward to the end of the element. Unset values
 * are marked by null strings, false flags, None enums and MinValue numbers. ToString writes only
 * the attributes that differ from these, as one self-closing element.
 */
using System;
using System.Globalization;

namespace Independentsoft.Office.Spreadsheet.Connections
{
    /// <summary>
    /// Represents a Spreadsheet Parameter.
    /// </summary>
    public class Parameter
    {
        /// <summary>
        /// False is the default and is never written, so only a true value survives a save.
        /// </summary>
        private bool booleanValue;
        private string cellReference;
        /// <summary>
        /// double.MinValue marks the value as unset; ToString writes double only when the value is
        /// above this, so MinValue itself cannot be stored.
        /// </summary>
        private double doubleValue = double.MinValue;
        /// <summary>
        /// int.MinValue marks the value as unset, in the same way as doubleValue.
        /// </summary>
        private int integerValue = int.MinValue;
        private string name;
        /// <summary>
        /// None leaves parameterType out of the output.
        /// </summary>
        private ParameterType type = ParameterType.None;
        private string prompt;
        private bool refreshOnChange;
        /// <summary>
        /// None leaves sqlType out of the output.
        /// </summary>
        private SqlDataType sqlDataType = SqlDataType.None;
        private string stringValue;

        /// <summary>
        /// Creates a new spreadsheet parameter.
        /// </summary>
        public Parameter()
        {
        }

        /// <summary>
        /// The reader must be on the parameter start element, because Parse reads its attributes
        /// before it moves.
        /// </summary>
        internal Parameter(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            String END_ELEMENT = "parameter";

            // String attributes keep their raw text. Absent ones stay null and are omitted on
            // output, while an empty one is kept and written back as an empty attribute.
            cellReference = reader.XmlReader.GetAttribute("cell");
            name = reader.XmlReader.GetAttribute("name");
            prompt = reader.XmlReader.GetAttribute("prompt");
            stringValue = reader.XmlReader.GetAttribute("string");

            string boolean = reader.XmlReader.GetAttribute("boolean");
            string parDouble = reader.XmlReader.GetAttribute("double");
            string integer = reader.XmlReader.GetAttribute("integer");
            string parType = reader.XmlReader.GetAttribute("parameterType");
            string refresh = reader.XmlReader.GetAttribute("refreshOnChange");
            string sqlType = reader.XmlReader.GetAttribute("sqlType");

            // Each typed attribute is converted only when it is present and non-empty; otherwise
            // the field keeps its default.
            if (boolean != null && boolean.Length > 0)
            {
                booleanValue = SpreadsheetEnumUtil.ParseBoolean(boolean);
            }

            if (parDouble != null && parDouble.Length > 0)
            {
                // The invariant culture makes 1.5 parse as one and a half whatever the thread
                // culture is; non-numeric text throws.
                doubleValue = double.Parse(parDouble, CultureInfo.InvariantCulture);
            }

            if (integer != null && integer.Length > 0)
            {
                // int.Parse throws on non-numeric text and on values outside the int range.
                integerValue = int.Parse(integer);
            }

            if (parType != null && parType.Length > 0)
            {
                type = SpreadsheetEnumUtil.ParseParameterType(parType);
            }

            if (refresh != null && refresh.Length > 0)
            {
                refreshOnChange = SpreadsheetEnumUtil.ParseBoolean(refresh);
            }

            if (sqlType != null && sqlType.Length > 0)
            {
                sqlDataType = SpreadsheetEnumUtil.ParseSqlDataType(sqlType);
            }

            // No child elements are read. The loop steps forward until the closing parameter node,
            // and a self-closing parameter ends without any Read.
            while (true)
            {
                if (reader.XmlReader.LocalName == END_ELEMENT && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new spreadsheet parameter that is a copy of the current instance.
        /// </summary>
        /// <returns>A new spreadsheet parameter that is a copy of this instance.</returns>
        public Parameter Clone()
        {
            // Every field is a value type, an enum or a string, so copying the fields gives a
            // fully independent parameter.
            Parameter parameter = new Parameter();

            parameter.booleanValue = booleanValue;
            parameter.cellReference = cellReference;
            parameter.doubleValue = doubleValue;
            parameter.integerValue = integerValue;
            parameter.name = name;
            parameter.type = type;
            parameter.prompt = prompt;
            parameter.refreshOnChange = refreshOnChange;
            parameter.sqlDataType = sqlDataType;
            parameter.stringValue = stringValue;

            return parameter;
        }

        /// <summary>
        /// Gets a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // Attributes go in the fixed order name, sqlType, parameterType, refreshOnChange,
            // prompt, boolean, double, integer, string, cell. Example: name p1, integer 5 and cell
            // A1, with everything else unset, give a parameter element carrying name="p1"
            // integer="5" cell="A1" and nothing more.
            string attributes = "";

            if (name != null)
            {
                attributes = attributes + " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (sqlDataType != SqlDataType.None)
            {
                // The enum is turned back into attribute text by the ParseSqlDataType overload
                // that takes the enum.
                attributes = attributes + " sqlType=\"" + SpreadsheetEnumUtil.ParseSqlDataType(sqlDataType) + "\"";
            }

            if (type != ParameterType.None)
            {
                attributes = attributes + " parameterType=\"" + SpreadsheetEnumUtil.ParseParameterType(type) + "\"";
            }

            // True flags are written as 1; false flags are omitted.
            if (refreshOnChange)
            {
                attributes = attributes + " refreshOnChange=\"1\"";
            }

            if (prompt != null)
            {
                attributes = attributes + " prompt=\"" + Util.EncodeEscapeCharacters(prompt) + "\"";
            }

            if (booleanValue)
            {
                attributes = attributes + " boolean=\"1\"";
            }

            if (doubleValue > double.MinValue)
            {
                // The invariant culture writes one half as 0.5, never with a comma.
                attributes = attributes + " double=\"" + doubleValue.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (integerValue > int.MinValue)
            {
                attributes = attributes + " integer=\"" + integerValue + "\"";
            }

            if (stringValue != null)
            {
                attributes = attributes + " string=\"" + Util.EncodeEscapeCharacters(stringValue) + "\"";
            }

            if (cellReference != null)
            {
                attributes = attributes + " cell=\"" + Util.EncodeEscapeCharacters(cellReference) + "\"";
            }

            // The element is always self-closing, because no children are written.
            return "<parameter" + attributes + "/>";
        }

        /// <summary>
        /// Gets or sets a value indicates that the parameter is a Boolean.
        /// </summary>
        public bool BooleanValue
        {
            get
            {
                return booleanValue;
            }
            // Setting false removes the boolean attribute from the output.
            set
            {
                booleanValue = value;
            }
        }

        /// <summary>
        /// Gets or sets a cell reference that contains the parameter value.
        /// </summary>        
        public string CellReference
        {
            get
            {
                return cellReference;
            }
            // Null omits the cell attribute.
            set
            {
                cellReference = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of parameter, numeric.
        /// </summary>
        public double DoubleValue
        {
            get
            {
                return doubleValue;
            }
            // Set double.MinValue to leave the double attribute out.
            set
            {
                doubleValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of parameter, numeric.
        /// </summary>
        public int IntegerValue
        {
            get
            {
                return integerValue;
            }
            // Set int.MinValue to leave the integer attribute out.
            set
            {
                integerValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the parameter name.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Gets or sets the parameter type.
        /// </summary>
        public ParameterType Type
        {
            get
            {
                return type;
            }
            // ParameterType.None leaves parameterType out.
            set
            {
                type = value;
            }
        }

        /// <summary>
        /// Gets or sets a prompt string.
        /// </summary>
        public string Prompt
        {
            get
            {
                return prompt;
            }
            // Null omits prompt; the text is escaped on output.
            set
            {
                prompt = value;
            }
        }

        /// <summary>
        /// Gets or sets a Boolean to determine whether cause the refresh on change
        /// </summary>
        public bool RefreshOnChange
        {
            get
            {
                return refreshOnChange;
            }
            // Written as refreshOnChange="1" only when true.
            set
            {
                refreshOnChange = value;
            }
        }

        /// <summary>
        /// Gets or sets a SQL data type.
        /// </summary>
        public SqlDataType SqlDataType
        {
            get
            {
                return sqlDataType;
            }
            // SqlDataType.None leaves sqlType out.
            set
            {
                sqlDataType = value;
            }
        }

        /// <summary>
        /// Gets or sets string value.
        /// </summary>
        public string StringValue
        {
            get
            {
                return stringValue;
            }
            // Null omits the string attribute; Util.EncodeEscapeCharacters escapes it on output.
            set
            {
                stringValue = value;
            }
        }
    }
}
