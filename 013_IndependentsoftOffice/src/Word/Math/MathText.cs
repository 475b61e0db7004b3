/*
 * Holds one piece of math text and writes it as an m:t element, escaping the text and by default
 * adding xml:space="preserve". It has no child content elements, and it clones by copying its two
 * fields.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Word.Math
{
	public class MathText : IRunContent, IContentElement
	{
		string text;
		/// <summary>
		/// Defaults to true, so both the parameterless and the text-only constructors keep spaces.
		/// </summary>
		bool preserveSpace = true;

		public MathText()
		{		
		}

        public MathText(string text)
		{
			this.text = text;
		}

        public MathText(string text, bool preserveSpace)
		{
			this.text = text;
			this.preserveSpace = preserveSpace;
		}

        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

		public MathText Clone()
		{
			MathText mathText = new MathText();
			mathText.preserveSpace = this.preserveSpace;
			mathText.text = this.text;
			return mathText;
		}

		IRunContent IRunContent.Clone()
		{
			return Clone();
		}

		public override string ToString()
		{
			// A null text yields an empty string rather than an empty m:t element.
			if (text != null)
			{
				string stringValue = "<m:t ";

                if (preserveSpace)
                {
                    stringValue += "xml:space=\"preserve\"";
                }

				stringValue = stringValue + ">" + Util.EncodeEscapeCharacters(text) + "</m:t>";

				return stringValue;
			}

			return "";
		}

		public string Value
		{
			get{return text;}
			set{text = value;}
		}

		public bool PreserveSpace
		{
			get{return preserveSpace;}
			set{preserveSpace = value;}
		}
	}
}
