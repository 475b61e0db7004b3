/*
 * Reads a dataBinding element's attributes and inner XML from an OpenXmlReader, keeps them in
 * fields exposed by the public properties, and writes them back out as a dataBinding element
 * string. Parse fills the fields from a reader positioned on the element. Clone copies every
 * field. ToString writes only the attributes whose values differ from their defaults, and appends
 * the inner XML unchanged.
 */
namespace Independentsoft.Office.Spreadsheet
{
	public class DataBinding
	{
		private string name;
		private bool isFileBinding = false;
		private string fileBindingName;

		private string innerXml;

		/// <summary>
		/// -1 means no connection, because ToString writes connectionId only when the value is
		/// above -1, so a value of 0 is still written.
		/// </summary>
		private int connectionID = -1;
		private DataBindingLoadMode loadMode = DataBindingLoadMode.None;

		public DataBinding()
		{
		}

		internal DataBinding(OpenXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(OpenXmlReader reader)
		{
			name = reader.XmlReader.GetAttribute("name");
			fileBindingName = reader.XmlReader.GetAttribute("fileBinding");
			string loadModeAttribute = reader.XmlReader.GetAttribute("loadMode");
			string connectionIDAttribute = reader.XmlReader.GetAttribute("connectionId");
			string isFileBindingAttribute = reader.XmlReader.GetAttribute("isFileBinding");

			// A missing or empty attribute keeps its field default, while int.Parse throws on
			// non-numeric text such as "x1".
			if (connectionIDAttribute != null && connectionIDAttribute.Length > 0)
			{
				connectionID = int.Parse(connectionIDAttribute);
			}

			if (loadModeAttribute != null && loadModeAttribute.Length > 0)
			{
				loadMode = Util.SpreadsheetMapper.ToDataBindingLoadMode(loadModeAttribute);
			}
			
			if (isFileBindingAttribute != null && isFileBindingAttribute.Length > 0)
			{
				isFileBinding = Util.SpreadsheetMapper.ToBool(isFileBindingAttribute);
			}

			// ReadInnerXml advances the reader past the element, and for a self-closing element
			// innerXml stays null.
			if (!reader.XmlReader.IsEmptyElement)
			{
				innerXml = reader.XmlReader.ReadInnerXml();
			}
		}

		public DataBinding Clone()
		{
			return new DataBinding { connectionID = this.connectionID, loadMode = this.loadMode, name = this.name, isFileBinding = this.isFileBinding, fileBindingName = this.fileBindingName, innerXml = this.innerXml };
		}

		public override string ToString()
		{
			string xml = "";

			if (name != null)
			{
				xml = xml + " name=\"" + SpreadsheetTextEncoder.EncodeText(name) + "\"";
			}

			// Only true is written, as "1", because false is the default and is left out.
			if (isFileBinding)
			{
				xml += " isFileBinding=\"1\"";
			}

			if (connectionID > -1)
			{
				xml = xml + " connectionId=\"" + connectionID.ToString() + "\"";
			}

			if (fileBindingName != null)
			{
				xml = xml + " fileBinding=\"" + SpreadsheetTextEncoder.EncodeText(fileBindingName) + "\"";
			}

			if (loadMode != DataBindingLoadMode.None)
			{
				xml = xml + " loadMode=\"" + Util.SpreadsheetMapper.ToString(loadMode) + "\"";
			}

			// An explicit closing tag is written even when innerXml is null, so an empty binding
			// gives "<dataBinding></dataBinding>".
			string val = "<dataBinding" + xml + ">";

			// The inner XML is appended without encoding, so it must already be well-formed
			// markup.
			if (innerXml != null)
			{
				val += innerXml;
			}

			val += "</dataBinding>";

			return val;
		}

		public int ConnectionID
		{
			get { return connectionID; }
			set { connectionID = value; }
		}

		public DataBindingLoadMode LoadMode
		{
			get { return loadMode; }
			set { loadMode = value; }
		}
		
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public bool IsFileBinding
		{
			get { return isFileBinding; }
			set { isFileBinding = value; }
		}

		public string FileBindingName
		{
			get { return fileBindingName; }
			set { fileBindingName = value; }
		}

		public string InnerXml
		{
			get { return innerXml; }
			set { innerXml = value; }
		}		
	}
}
