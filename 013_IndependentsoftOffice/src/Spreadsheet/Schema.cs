namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// This class represents a custom schema associated or to be associated with a workbook.
	/// </summary>
	public class Schema
	{
		/// <summary>
		/// Each field stays null when its attribute is absent, and ToString then omits that
		/// attribute.
		/// </summary>
		private string id;
		private string name;
		private string reference;
		private string innerXml;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public Schema()
		{
		}

		internal Schema(XmlReader reader)
		{
			ParseSchema(reader);
		}

		private void ParseSchema(XmlReader reader)
		{
			string iD = reader.Reader.GetAttribute("ID");
			string nm = reader.Reader.GetAttribute("Namespace");
			string @ref = reader.Reader.GetAttribute("SchemaRef");

			if (iD != null)
			{
				id = iD;
			}

			if (nm != null)
			{
				name = nm;
			}

			if (@ref != null)
			{
				reference = @ref;
			}

			// ReadInnerXml moves the reader past the end of this element, so the caller must not
			// read past it again. A self-closing element leaves innerXml null.
			if (!reader.Reader.IsEmptyElement)
			{
				innerXml = reader.Reader.ReadInnerXml();
			}
		}

		/// <summary>
		/// Returns a copy of the object.
		/// </summary>
		/// <returns>A copy of the object.</returns>
		public Schema Clone()
		{				
			// Strings are immutable, so copying the references gives an independent clone.
			Schema schema = new Schema();
			schema.id = this.id;
			schema.name = this.name;
			schema.reference = this.reference;
			schema.innerXml = this.innerXml;

			return schema;
		}

		/// <summary>
		/// Returns a string represenation of the object.
		/// </summary>
		/// <returns>A string representation of the object.</returns>
		public override string ToString()
		{
			string result = ""; 

			result = "<x:Schema";

			if (id != null)
			{
				result = result + " ID=\"" + Utils.EncodeXml(id) + "\"";
			}

			if (reference != null)
			{
				result = result + " SchemaRef=\"" + Utils.EncodeXml(reference) + "\"";
			}

			if (name != null)
			{
				result = result + " Namespace=\"" + Utils.EncodeXml(name) + "\"";
			}

			// The inner XML is written back verbatim without encoding, so it must already be
			// well-formed markup. Attribute order differs from the parse order, which XML does not
			// treat as significant.
			result += ">";

			if (innerXml != null)
			{
				result += innerXml;
			}

			result += "</x:Schema>";
			
			return result;
		}

		/// <summary>
		/// Specifies the unique ID of the XML Schema, where the ordering is the same as the order in which each schema is defined.
		/// </summary>
		public string ID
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

		/// <summary>
		/// Specifies the namespace for the XML Schema represented by the element.
		/// </summary>
		public string Namespace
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
		/// Specifies the XML Schema URL or location where the XML Document, containing the schema rules defining the elements being detected, can be found.
		/// </summary>
		public string Reference
		{
			get
			{
				return reference;
			}
			set
			{
				reference = value;
			}
		}

		/// <summary>
		/// Specifies the inner XML for the custom schema.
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
