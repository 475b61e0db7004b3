/*
 * Holds one XML map's settings from a spreadsheet MapInfo part. The internal constructor reads its
 * settings from the attributes of a map element, then moves the shared reader through the
 * element's children until the map closes, building a DataBinding if one appears. Clone copies
 * every setting and asks the DataBinding for its own copy. ToString writes the settings back as a
 * map element: ID only when non-negative, showErrorMessage and append always, and the other
 * true/false settings only when true.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
	public class Map
	{
		internal bool append;

		internal bool autoFit;

		/// <summary>
		/// -1 means no ID; ToString leaves out the ID attribute for any value below 0, so a map
		/// built with the public constructor and no ID set is written without one.
		/// </summary>
		internal int id = -1;

		internal string name;

		internal bool preserveFormat;

		internal bool preserveAutoFilterState;

		internal string rootElementName;

		internal string schemaID;

		internal bool showValidationErrors;

		private DataBinding dataBinding;

		public DataBinding DataBinding
		{
			get
			{
				return dataBinding;
			}
			set
			{
				dataBinding = value;
			}
		}

		public bool Append
		{
			get
			{
				return append;
			}
			set
			{
				append = value;
			}
		}

		public bool AutoFit
		{
			get
			{
				return autoFit;
			}
			set
			{
				autoFit = value;
			}
		}

		public int ID
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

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

		public bool PreserveFormat
		{
			get
			{
				return preserveFormat;
			}
			set
			{
				preserveFormat = value;
			}
		}

		public bool PreserveAutoFilterState
		{
			get
			{
				return preserveAutoFilterState;
			}
			set
			{
				preserveAutoFilterState = value;
			}
		}

		public string RootElementName
		{
			get
			{
				return rootElementName;
			}
			set
			{
				rootElementName = value;
			}
		}

		public string SchemaID
		{
			get
			{
				return schemaID;
			}
			set
			{
				schemaID = value;
			}
		}

		public bool ShowValidationErrors
		{
			get
			{
				return showValidationErrors;
			}
			set
			{
				showValidationErrors = value;
			}
		}

		public Map()
		{
		}

		/// <summary>
		/// GetAttribute reads the attributes of the reader's current node, so the reader must
		/// already be on the map start element when this runs.
		/// </summary>
		internal Map(XmlLoader reader)
		{
			name = reader.reader.GetAttribute("name");
			rootElementName = reader.reader.GetAttribute("rootElement");
			// The attribute is read and written as "SchemaID", so a value under another casing is
			// not read back.
			schemaID = reader.reader.GetAttribute("SchemaID");
			string attribute = reader.reader.GetAttribute("append");
			string attribute2 = reader.reader.GetAttribute("adjustColumnWidth");
			string attribute3 = reader.reader.GetAttribute("ID");
			string attribute6 = reader.reader.GetAttribute("preserveFormatting");
			string attribute7 = reader.reader.GetAttribute("preserveSortAFLayout");
			string attribute8 = reader.reader.GetAttribute("showErrorMessage");
			// Each setting changes only when its attribute is present and non-empty; a missing or
			// empty attribute leaves the field at its default (false, or -1 for ID).
			if (attribute != null && attribute.Length > 0)
			{
				append = Util.ParseBoolean(attribute);
			}
			if (attribute2 != null && attribute2.Length > 0)
			{
				autoFit = Util.ParseBoolean(attribute2);
			}
			if (attribute3 != null && attribute3.Length > 0)
			{
				id = int.Parse(attribute3);
			}
			if (attribute6 != null && attribute6.Length > 0)
			{
				preserveFormat = Util.ParseBoolean(attribute6);
			}
			if (attribute7 != null && attribute7.Length > 0)
			{
				preserveAutoFilterState = Util.ParseBoolean(attribute7);
			}
			if (attribute8 != null && attribute8.Length > 0)
			{
				showValidationErrors = Util.ParseBoolean(attribute8);
			}
			// The loop stops on the map's end tag, or at once on a self-closing map, and leaves
			// the reader on that node, so the caller must step past it.
			while (true)
			{
				if (reader.reader.IsStartElement() && reader.reader.LocalName == "dataBinding" && reader.reader.NamespaceURI == Namespaces.spreadsheetml)
				{
					// The same loader goes to DataBinding, which reads from the current position;
					// if a second dataBinding appears, it replaces the first.
					dataBinding = new DataBinding(reader);
				}
				if (reader.reader.LocalName == "map" && reader.reader.NamespaceURI == Namespaces.spreadsheetml && (reader.reader.NodeType == XmlNodeType.EndElement || reader.reader.IsEmptyElement))
				{
					break;
				}
				reader.reader.Read();
			}
		}

		public Map Clone()
		{
			Map result = new Map();
			result.append = append;
			result.autoFit = autoFit;
			result.id = id;
			result.name = name;
			result.preserveFormat = preserveFormat;
			result.preserveAutoFilterState = preserveAutoFilterState;
			result.rootElementName = rootElementName;
			result.schemaID = schemaID;
			result.showValidationErrors = showValidationErrors;
			if (dataBinding != null)
			{
				// The copy gets the object returned by DataBinding.Clone instead of sharing this
				// map's dataBinding reference.
				result.dataBinding = dataBinding.Clone();
			}
			return result;
		}

		public override string ToString()
		{
			// Attributes are added in a fixed order, with string values passed through
			// Util.EncodeToXmlValue; for example, id 3 with every flag false and no other values
			// gives <map ID="3" showErrorMessage="0" append="0"></map>.
			string text = "";
			if (id > -1)
			{
				text = text + " ID=\"" + id + "\"";
			}
			if (name != null)
			{
				text = text + " name=\"" + Util.EncodeToXmlValue(name) + "\"";
			}
			if (rootElementName != null)
			{
				text = text + " rootElement=\"" + Util.EncodeToXmlValue(rootElementName) + "\"";
			}
			if (schemaID != null)
			{
				text = text + " SchemaID=\"" + Util.EncodeToXmlValue(schemaID) + "\"";
			}
			// showErrorMessage and append are always written as 1 or 0, but adjustColumnWidth and
			// the two preserve flags are written only when true, so false is shown by leaving them
			// out.
			if (showValidationErrors)
			{
				text += " showErrorMessage=\"1\"";
			}
			else
			{
				text += " showErrorMessage=\"0\"";
			}
			if (autoFit)
			{
				text += " adjustColumnWidth=\"1\"";
			}
			if (append)
			{
				text += " append=\"1\"";
			}
			else
			{
				text += " append=\"0\"";
			}
			if (preserveAutoFilterState)
			{
				text += " preserveSortAFLayout=\"1\"";
			}
			if (preserveFormat)
			{
				text += " preserveFormatting=\"1\"";
			}
			// The element always gets a separate closing tag, even when there is no dataBinding.
			string result = "<map" + text + ">";
			if (dataBinding != null)
			{
				result += dataBinding.ToString();
			}
			return result + "</map>";
		}
	}
}
