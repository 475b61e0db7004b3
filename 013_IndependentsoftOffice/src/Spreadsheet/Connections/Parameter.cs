using System;
using System.Text;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Connections
{
    /// <summary>
    /// Connection parameters represent query string parameters so they must be included in the query in order to execute properly. 
    /// </summary>
    public class Parameter
    {
        private bool booleanValue;
        private string cellReference;
        /// <summary>
        /// MinValue sentinels mean "no value". ToString skips a value equal to the sentinel, so
        /// double.MinValue and int.MinValue cannot be stored and shown as real values.
        /// </summary>
        private double doubleValue = double.MinValue;
        private int integerValue = int.MinValue;
        private string name;
        /// <summary>
        /// None means the parameterType attribute was absent or empty. ToString relies on it to
        /// omit Type.
        /// </summary>
        private ParameterType type = ParameterType.None;
        private string prompt;
        private bool refreshOnChange;
        private SqlDataType sqlDataType = SqlDataType.None;
        private string stringValue;

        /// <summary>
        /// Constructor.
        /// </summary>
        public Parameter()
        {

        }

        /// <summary>
        /// Expects the reader on a parameter start element and leaves it on that element's end tag,
        /// or on the element itself if it is self-closing.
        /// </summary>
        internal Parameter(XmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlReader reader)
        {
            // All attributes are captured before the skip loop moves the reader off this element.
            string booleanValueStr = reader.GetAttribute("boolean");
            cellReference = reader.GetAttribute("cell");
            string doubleValueStr = reader.GetAttribute("double");
            string integerValueStr = reader.GetAttribute("integer");
            name = reader.GetAttribute("name");
            string typeStr = reader.GetAttribute("parameterType");
            prompt = reader.GetAttribute("prompt");
            string refreshOnChangeStr = reader.GetAttribute("refreshOnChange");
            string sqlDataTypeStr = reader.GetAttribute("sqlType");
            stringValue = reader.GetAttribute("string");


            if (booleanValueStr != null && booleanValueStr.Length > 0)
            {
                booleanValue = Utility.ParseBoolean(booleanValueStr);
            }

            if (doubleValueStr != null && doubleValueStr.Length > 0)
            {
                // The invariant culture makes "1.5" parse the same on every machine. A
                // comma-decimal locale would otherwise read it differently or throw.
                doubleValue = double.Parse(doubleValueStr, CultureInfo.InvariantCulture);
            }

            if (integerValueStr != null && integerValueStr.Length > 0)
            {
                // Unlike the double, this parse uses the current culture. Malformed or overflowing
                // text throws FormatException or OverflowException.
                integerValue = int.Parse(integerValueStr);
            }

            if (typeStr != null && typeStr.Length > 0)
            {
                type = Utility.ParseParameterType(typeStr);
            }

            if (refreshOnChangeStr != null && refreshOnChangeStr.Length > 0)
            {
                refreshOnChange = Utility.ParseBoolean(refreshOnChangeStr);
            }

            if (sqlDataTypeStr != null && sqlDataTypeStr.Length > 0)
            {
                sqlDataType = Utility.ParseSqlDataType(sqlDataTypeStr);
            }

            // Consumes everything up to the closing parameter tag so that the caller resumes after
            // this element.
            while (true)
            {
                if ((reader.LocalName == "parameter" && reader.NamespaceURI == Namespace.Spreadsheet) &&
                    (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }
                else
                {
                    reader.Read();
                }
            }
        }

        /// <summary>
		/// Returns a copy of the current instance.
		/// </summary>
		/// <returns>A Parameter instance.</returns>
		public Parameter Clone()
        {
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
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>String that represents the current object.</returns>
        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.Append("<Parameter");

            if (name != null)
            {
                stringBuilder.Append(" Name=\"" + Utility.EncodeXmlValue(name) + "\"");
            }

            if (sqlDataType != SqlDataType.None)
            {
                stringBuilder.Append(" SqlDataType=\"" + Utility.ToString(sqlDataType) + "\"");
            }

            if (type != ParameterType.None)
            {
                stringBuilder.Append(" Type=\"" + Utility.ToString(type) + "\"");
            }

            if (refreshOnChange)
            {
                stringBuilder.Append(" RefreshOnChange=\"" + refreshOnChange.ToString() + "\"");
            }

            if (prompt != null)
            {
                stringBuilder.Append(" Prompt=\"" + Utility.EncodeXmlValue(prompt) + "\"");
            }

            if (booleanValue)
            {
                stringBuilder.Append(" BooleanValue=\"" + booleanValue.ToString() + "\"");
            }

            // Strict greater-than excludes only the sentinel; every other double, including
            // negative values, is printed.
            if (doubleValue > double.MinValue)
            {
                // Formatted with the invariant culture to mirror the parse, so 1.5 always prints
                // as "1.5".
                stringBuilder.Append(" DoubleValue=\"" + doubleValue.ToString(CultureInfo.InvariantCulture) + "\"");
            }

            if (integerValue > int.MinValue)
            {
                stringBuilder.Append(" IntegerValue=\"" + integerValue.ToString() + "\"");
            }

            if (stringValue != null)
            {
                stringBuilder.Append(" StringValue=\"" + Utility.EncodeXmlValue(stringValue) + "\"");
            }

            if (cellReference != null)
            {
                stringBuilder.Append(" CellReference=\"" + Utility.EncodeXmlValue(cellReference) + "\"");
            }

            stringBuilder.Append("/>");

            return stringBuilder.ToString();
        }

        /// <summary>
		/// Gets or sets a value indicating whether the value is in a Boolean format.
		/// </summary>
		public bool BooleanValue
        {
            get { return booleanValue; }
            set { booleanValue = value; }
        }

        /// <summary>
        /// Gets or sets the cell reference indicating where the value will be pulled.
        /// </summary>
        public string CellReference
        {
            get { return cellReference; }
            set { cellReference = value; }
        }

        /// <summary>
		/// Gets or sets the double value indicating the parsed value of the string.
		/// </summary>
		public double DoubleValue
        {
            get { return doubleValue; }
            set { doubleValue = value; }
        }

        /// <summary>
        /// Gets or sets  integer value indicating the parsed value of the string
        /// </summary>
        public int IntegerValue
        {
            get { return integerValue; }
            set { integerValue = value; }
        }

        /// <summary>
		/// Gets or sets the name of the parameter.
		/// </summary>
		public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
		/// Gets or sets the parameter data type for this query.
		/// </summary>
		public ParameterType Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
		/// Gets or sets a value indicating whether the value is a prompt that should be displayed to the user when it is requested.
		/// </summary>
		public string Prompt
        {
            get { return prompt; }
            set { prompt = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the query should refresh when the parameters are modified.
        /// </summary>
        public bool RefreshOnChange
        {
            get { return refreshOnChange; }
            set { refreshOnChange = value; }
        }

        /// <summary>
		/// Gets or sets the parameter data type expected by the underlying ODBC provider.
		/// </summary>
		public SqlDataType SqlDataType
        {
            get { return sqlDataType; }
            set { sqlDataType = value; }
        }

        /// <summary>
        /// Gets or sets a representation of the string.
        /// </summary>
        public string StringValue
        {
            get { return stringValue; }
            set { stringValue = value; }
        }
    }
}
