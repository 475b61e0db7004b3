/*
 * Reads a sampleData element into an optional DataModel and a useDef flag, deep-copies it with
 * Clone, and writes it back as markup with ToString; Parse must be entered with the reader on the
 * opening tag, since it reads useDef there before walking forward.
 */
namespace Independentsoft.Office.Diagrams
{
	public class SampleData
	{
		private DataModel dataModel;
		private bool useDefault;

		public SampleData()
		{
		}

		internal SampleData(ElementReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads useDef from the opening tag, then walks nodes until the matching end tag; for an
		/// empty tag such as &lt;sampleData useDef="1"/&gt; it sets the flag and stops on the first
		/// pass.
		/// </summary>
		private void Parse(ElementReader reader)
		{
			string endName = "sampleData";

			string attr = reader.Reader.GetAttribute("useDef");

			if (attr != null && attr.Length > 0)
			{
				useDefault = ValueParser.ParseBoolean(attr);
			}

			while (true)
			{
				if (reader.Reader.IsStartElement())
				{
					if (reader.Reader.LocalName == "dataModel" && reader.Reader.NamespaceURI == StringTable.GetString(7912))
					{
						dataModel = new DataModel(reader);
					}
				}

				if (reader.Reader.LocalName == endName && reader.Reader.NamespaceURI == StringTable.GetString(7912) && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}

				reader.Reader.Read();
			}
		}



		public SampleData Clone()
		{
			SampleData copy = new SampleData();

			if (dataModel != null)
			{
				copy.dataModel = dataModel.Clone();
			}

			copy.useDefault = useDefault;

			return copy;
		}

		public override string ToString()
		{
			string retval = "";
			retval += "<sampleData";

			// The flag is written only when true, so false and absent both come out as no
			// attribute.
			if (useDefault)
			{
				retval += StringTable.GetString(7301);
			}

			retval += ">";

			if (dataModel != null)
			{
				retval += dataModel.ToString();
			}

			retval += StringTable.GetString(784);

			return retval;
		}

		public DataModel DataModel
		{
			get
			{
				return dataModel;
			}
			set
			{
				dataModel = value;
			}
		}

		public bool UseDefault
		{
			get
			{
				return useDefault;
			}
			set
			{
				useDefault = value;
			}
		}

	}
}
