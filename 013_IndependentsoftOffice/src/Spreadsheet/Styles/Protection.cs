/*
 * Holds the hidden and locked settings of a cell protection element as "1", "0" or null, so an
 * attribute that was absent stays absent when written back.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Styles
{
	public class Protection
	{
		/// <summary>
		/// Null means unset. Assigning IsHidden or IsLocked fills the matching field with "1" or
		/// "0", after which ToString writes it.
		/// </summary>
		private string hidden;
		private string locked;

		public Protection()
		{
		}

		internal Protection(XmlReaderWrapper reader)
		{
			this.Parse(reader);
		}

		private void Parse(XmlReaderWrapper reader)
		{
			string localName = "protection";
			string attribute = reader.WrappedReader.GetAttribute("hidden");
			string attribute2 = reader.WrappedReader.GetAttribute("locked");
			if (attribute != null && attribute.Length > 0)
			{
				// Whatever text Util.ParseBoolean accepts is stored as "1" or "0", so the output
				// may differ in spelling from the input.
				bool value = Util.ParseBoolean(attribute);
				this.hidden = ((!value) ? "0" : "1");
			}
			if (attribute2 != null && attribute2.Length > 0)
			{
				bool value2 = Util.ParseBoolean(attribute2);
				this.locked = ((!value2) ? "0" : "1");
			}
			// Advances to the end of the protection element so the caller's loop resumes after it.
			while (!(reader.WrappedReader.LocalName == localName && reader.WrappedReader.NamespaceURI == Namespaces.Main && (reader.WrappedReader.NodeType == XmlNodeType.EndElement || reader.WrappedReader.IsEmptyElement)))
			{
				reader.WrappedReader.Read();
			}
		}

		public Protection Clone()
		{
			return new Protection
			{
				hidden = this.hidden,
				locked = this.locked
			};
		}

		public override string ToString()
		{
			string attributes = "";
			if (this.hidden != null)
			{
				attributes = attributes + " hidden=\"" + this.hidden + "\"";
			}
			if (this.locked != null)
			{
				attributes = attributes + " locked=\"" + this.locked + "\"";
			}
			return "<protection" + attributes + "/>";
		}

		public bool IsHidden
		{
			get
			{
				// Null and "0" both read as false.
				if (this.hidden != null && this.hidden == "1")
				{
					return true;
				}
				return false;
			}
			set
			{
				if (value)
				{
					this.hidden = "1";
				}
				else
				{
					this.hidden = "0";
				}
			}
		}

		public bool IsLocked
		{
			get
			{
				if (this.locked != null && this.locked == "1")
				{
					return true;
				}
				return false;
			}
			set
			{
				if (value)
				{
					this.locked = "1";
				}
				else
				{
					this.locked = "0";
				}
			}
		}
	}
}
