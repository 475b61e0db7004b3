/*
 * Holds the multiLine setting of a text content control and writes it as a w:multiLine attribute
 * fragment for the caller to place inside an element.
 */
namespace Independentsoft.Office.Word.CustomMarkup
{
	public class StructuredDocumentTagText
	{
		private ExtendedBoolean multiLine = ExtendedBoolean.False;

		public ExtendedBoolean MultiLine
		{
			get
			{
				return multiLine;
			}
			set
			{
				multiLine = value;
			}
		}

		public StructuredDocumentTagText()
		{
		}

		public StructuredDocumentTagText Clone()
		{
			return new StructuredDocumentTagText
			{
				multiLine = multiLine
			};
		}

		public override string ToString()
		{
			string text = "";
			// False, the default, writes nothing; True writes 1 and any other value writes 0.
			if (multiLine != ExtendedBoolean.False)
			{
				if (multiLine == ExtendedBoolean.True)
				{
					text += " w:multiLine=\"1\"";
				}
				else
				{
					text += " w:multiLine=\"0\"";
				}
			}
			return text;
		}
	}
}
