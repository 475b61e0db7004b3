/*
 * Holds the data of a chart val element, either as a literal list of numbers or as a reference,
 * and writes it back as markup. Parse fills whichever of the two children appear. Clone copies
 * each non-null one, and ToString emits at most one of them.
 */
using System.Xml;

namespace Independentsoft.Office.Charts
{
	public class Values
	{
		private NumberLiteral numberLiteral = null;
		private NumberReference numberReference = null;

		public Values()
		{
		}

		internal Values(XmlPartReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlPartReader reader)
		{
			// Stops at the closing val tag or a self-closing val, which leaves both members null.
			for (; !(reader.XmlReader.LocalName == "val" && reader.XmlReader.NamespaceURI == Namespace.C && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)); reader.XmlReader.Read())
			{
				if (reader.XmlReader.LocalName == "numLit" && reader.XmlReader.NamespaceURI == Namespace.C)
				{
					if (reader.XmlReader.IsStartElement())
					{
						numberLiteral = new NumberLiteral(reader);
						continue;
					}
				}
				if (reader.XmlReader.LocalName == "numRef" && reader.XmlReader.NamespaceURI == Namespace.C)
				{
					if (reader.XmlReader.IsStartElement())
					{
						numberReference = new NumberReference(reader);
					}
				}
			}
		}

		public Values Clone()
		{
			Values values = new Values();
			if (numberLiteral != null)
			{
				values.numberLiteral = numberLiteral.Clone();
			}

			if (numberReference != null)
			{
				values.numberReference = numberReference.Clone();
			}

			return values;
		}

		public override string ToString()
		{
			string text = "<c:val>";
			// When both are set, only the reference is written; when neither is, the output is an
			// empty <c:val></c:val>.
			if (numberReference != null)
			{
				text += numberReference.ToString();
			}
			else if (numberLiteral != null)
			{
				text += numberLiteral.ToString();
			}

			return text + "</c:val>";
		}

		/// <summary>
		/// Represents the NumberReference element.
		/// </summary>
		public NumberReference NumberReference
		{
			get
			{
				return numberReference;
			}
			set
			{
				numberReference = value;
			}
		}

		/// <summary>
		/// Represents the NumberLiteral element.
		/// </summary>
		public NumberLiteral NumberLiteral
		{
			get
			{
				return numberLiteral;
			}
			set
			{
				numberLiteral = value;
			}
		}
	}
}
