namespace Independentsoft.Office.Spreadsheet
{
		/// <summary>
		/// Specifies the PivotTable cache's data source connection.
		/// </summary>
	public class DataBinding
	{
		private string name;
		private bool isFileBinding;
		private string fileBindingName;
		private string innerXml;
		private int connectionID = -1;
		private DataBindingLoadMode loadMode = DataBindingLoadMode.None;
		/// <summary>
		/// Initializes a new instance of the DataBinding class.
		/// </summary>
		public DataBinding()
		{

		}

		/// <summary>
		/// Expects the reader on the DataBinding start element. ReadInnerXml in Parse then moves
		/// the reader past the end tag; an empty element leaves it on the element.
		/// </summary>
		internal DataBinding(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Unlike the other types, the name attributes are taken as-is, so an empty DataBindingName
		/// is kept and written back as an empty attribute.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			name = reader.XmlReader.GetAttribute("DataBindingName");
			fileBindingName = reader.XmlReader.GetAttribute("FileBindingName");

			string connectionIDValue = reader.XmlReader.GetAttribute("ConnectionID");
			string loadModeValue = reader.XmlReader.GetAttribute("DataBindingLoadMode");
			string isFileBindingValue = reader.XmlReader.GetAttribute("FileBinding");

			if (connectionIDValue != null && connectionIDValue.Length > 0)
			{
				connectionID = int.Parse(connectionIDValue);
			}

			if (loadModeValue != null && loadModeValue.Length > 0)
			{
				loadMode = SpreadsheetEnumUtil.ParseDataBindingLoadMode(loadModeValue);
			}

			if (isFileBindingValue != null && isFileBindingValue.Length > 0)
			{
				isFileBinding = SpreadsheetEnumUtil.ParseBoolean(isFileBindingValue);
			}

			if (!reader.XmlReader.IsEmptyElement)
			{
				// The child content is kept as raw XML and written back unchanged, not parsed into
				// objects.
				innerXml = reader.XmlReader.ReadInnerXml();
			}
		}

		/// <summary>
		/// Gets a deep copy of this instance.
		/// </summary>
		public DataBinding Clone()
		{
			// innerXml is a string, so copying the reference keeps the DataBinding element body.
			return new DataBinding() { connectionID = connectionID, loadMode = loadMode, name = name, isFileBinding = isFileBinding, fileBindingName = fileBindingName, innerXml = innerXml };
		}


		public override string ToString()
		{
			string attributes = "";

			if (name != null)
			{
				attributes = attributes + " DataBindingName=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}

			if (isFileBinding)
			{
				// This element uses "true" rather than "1" for FileBinding, unlike the other types
				// here.
				attributes = attributes + " FileBinding=\"true\"";
			}

			if (connectionID > -1)
			{
				attributes = attributes + " ConnectionID=\"" + connectionID.ToString() + "\"";
			}

			if (fileBindingName != null)
			{
				attributes = attributes + " FileBindingName=\"" + Util.EncodeEscapeCharacters(fileBindingName) + "\"";
			}

			if (loadMode != DataBindingLoadMode.None)
			{
				attributes = attributes + " DataBindingLoadMode=\"" + SpreadsheetEnumUtil.ParseDataBindingLoadMode(loadMode) + "\"";
			}

			string s = "<DataBinding" + attributes + ">";

			if (innerXml != null)
			{
				// innerXml is inserted without escaping, so it must already be well-formed XML.
				s = s + innerXml;
			}
				
			s = s + "</DataBinding>";

			return s;
		}



		/// <summary>
		/// Gets or sets the connection ID in the connections file.
		/// </summary>
		public int ConnectionID
		{
			get
			{
				return connectionID;
			}
			set
			{
				connectionID = value;
			}
		}

		/// <summary>
		/// Gets or sets the load mode parameter which specifies the load options for the saved data.
		/// </summary>
		public DataBindingLoadMode LoadMode
		{
			get
			{
				return loadMode;
			}
			set
			{
				loadMode = value;
			}
		}

		/// <summary>
		/// Gets or sets the name of the cache data binding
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
		/// Gets or sets whether the cache comes from an external file.
		/// </summary>
		public bool IsFileBinding
		{
			get
			{
				return isFileBinding;
			}
			set
			{
				isFileBinding = value;
			}
		}

		/// <summary>
		/// Gets or sets the name of the external file.
		/// </summary>
		public string FileBindingName
		{
			get
			{
				return fileBindingName;
			}
			set
			{
				fileBindingName = value;
			}
		}

		/// <summary>
		/// Gets or sets the xml content of the element.
		/// </summary>
		public string InnerXml
		{
			get
			{
				return innerXml;
			}
			set
			{
				innerXml = value;
			}
		}
	}
}
