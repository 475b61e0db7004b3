/*
 * Holds a smart tag property's namespace, name and value as plain strings and renders them through
 * ToString, which escapes each set field and wraps it in fragments looked up from StringTable.
 */
using System.Text;
using System.Xml.Serialization;

namespace Independentsoft.Office.Word.CustomMarkup
{
	public class SmartTagProperty
	{
		private string name;
		private string textNamespace;
		private string value;

		public SmartTagProperty()
		{
		}

		/// <summary>
		/// Copies the three string references into a new instance, so the clone and the original
		/// share no mutable state.
		/// </summary>
		public SmartTagProperty Clone()
		{
			SmartTagProperty clone = new SmartTagProperty();
			clone.name = name;
			clone.textNamespace = textNamespace;
			clone.value = value;

			return clone;
		}

		public override string ToString()
		{
			string text = "";
			// Fields are appended in a fixed order (namespace, then name, then value), and a null
			// field adds nothing.
			if (textNamespace != null)
			{
				text = text + StringTable.GetString(52041) + XmlEscaper.Escape(textNamespace) + StringTable.GetString(29922);
			}

			if (name != null)
			{
				text = text + StringTable.GetString(53788) + XmlEscaper.Escape(name) + StringTable.GetString(29922);
			}

			if (value != null)
			{
				text = text + StringTable.GetString(53807) + XmlEscaper.Escape(value) + StringTable.GetString(29922);
			}

			return StringTable.GetString(116466) + text + StringTable.GetString(29906);

		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public string Namespace
		{
			get { return textNamespace; }
			set { textNamespace = value; }
		}

		public string Value
		{
			get { return this.value; }
			set { this.value = value; }
		}
	}
}
