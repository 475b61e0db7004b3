using System;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
	/// <summary>
	/// Fraction number format. For example, with MinIntegerDigits 1 and DenominatorValue 4,
	/// ToString gives number:min-integer-digits="1" number:denominator-value="4".
	/// </summary>
	public class Fraction : Number
	{
		/// <summary>
		/// -1 means "unset" and keeps the attribute out of ToString. 0 is a real value and is
		/// written.
		/// </summary>
		private int minNumeratorDigits = -1;
		private int minDenominatorDigits = -1;
		private int denominatorValue = -1;
		private int minIntegerDigits = -1;
		private bool grouping;

		/// <summary>
		/// Constructs a new Fraction.
		/// </summary>
		public Fraction()
		{
		}

		internal Fraction(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			const string cTag = "number:fraction";
			const string cNamespace = "urn:oasis:names:tc:opendocument:xmlns:number:1.0";
			const string cAttrMinNum = "number:min-numerator-digits";
			const string cAttrMinDen = "number:min-denominator-digits";
			const string cAttrDenVal = "number:denominator-value";
			const string cAttrMinInt = "number:min-integer-digits";
			const string cAttrGrouping = "number:grouping";

			string tag = cTag;
			string ns = cNamespace;

			string attrMinNum = reader.XmlReader.GetAttribute(cAttrMinNum, cNamespace);
			string attrMinDen = reader.XmlReader.GetAttribute(cAttrMinDen, cNamespace);
			string attrDenVal = reader.XmlReader.GetAttribute(cAttrDenVal, cNamespace);
			string attrMinInt = reader.XmlReader.GetAttribute(cAttrMinInt, cNamespace);
			string attrGrouping = reader.XmlReader.GetAttribute(cAttrGrouping, cNamespace);

			// Int32.Parse throws FormatException or OverflowException on bad or out-of-range
			// digits, so a single bad attribute stops the whole parse.
			if (attrMinNum != null && attrMinNum.Length > 0) minNumeratorDigits = Int32.Parse(attrMinNum);
			if (attrMinDen != null && attrMinDen.Length > 0) minDenominatorDigits = Int32.Parse(attrMinDen);
			if (attrDenVal != null && attrDenVal.Length > 0) denominatorValue = Int32.Parse(attrDenVal);
			if (attrMinInt != null && attrMinInt.Length > 0) minIntegerDigits = Int32.Parse(attrMinInt);
			// Grouping has no unset state: false and a missing attribute both lead to the
			// attribute being left out of the output.
			if (attrGrouping != null && attrGrouping.Length > 0) grouping = Common.ParseBoolean(attrGrouping);

			while (true)
			{
				// Only attributes are read. The reader is moved to this element's end, or left on
				// it when it is self-closing, and any children are skipped.
				if (reader.XmlReader.LocalName == tag && reader.XmlReader.NamespaceURI == ns && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Creates a new copy of Fraction.
		/// </summary>
		public Fraction Clone()
		{
			Fraction clone = new Fraction();

			clone.denominatorValue = denominatorValue;
			clone.grouping = grouping;
			clone.minDenominatorDigits = minDenominatorDigits;
			clone.minIntegerDigits = minIntegerDigits;
			clone.minNumeratorDigits = minNumeratorDigits;

			return clone;
		}

		/// <summary>
		/// Lets code that holds the Number base type copy a Fraction without knowing its concrete
		/// type.
		/// </summary>
		internal override Number InternalClone()
		{
			return Clone();
		}

		public override string ToString()
		{
			string attrs = "";

			if (minNumeratorDigits > -1) attrs = attrs + "number:min-numerator-digits=\"" + minNumeratorDigits.ToString() + "\" ";
			if (minDenominatorDigits > -1) attrs = attrs + "number:min-denominator-digits=\"" + minDenominatorDigits.ToString() + "\" ";
			if (denominatorValue > -1) attrs = attrs + "number:denominator-value=\"" + denominatorValue.ToString() + "\" ";
			if (minIntegerDigits > -1) attrs = attrs + "number:min-integer-digits=\"" + minIntegerDigits.ToString() + "\" ";
			if (grouping) attrs = attrs + "number:grouping=\"true\" ";

			return "<number:fraction " + attrs + "/>";
		}

		/// <summary>
		/// Gets or sets the minimum number of digits to be displayed for the numerator.
		/// </summary>
		public int MinNumeratorDigits
		{
			get { return minNumeratorDigits; }
			set { minNumeratorDigits = value; }
		}

		/// <summary>
		/// Gets or sets the minimum number of digits to be displayed for the denominator.
		/// </summary>
		public int MinDenominatorDigits
		{
			get { return minDenominatorDigits; }
			set { minDenominatorDigits = value; }
		}

		/// <summary>
		/// Gets or sets the value of the denominator.
		/// </summary>
		public int DenominatorValue
		{
			get { return denominatorValue; }
			set { denominatorValue = value; }
		}

		/// <summary>
		/// Gets or sets the minimum number of integer digits to be displayed.
		/// </summary>
		public int MinIntegerDigits
		{
			get { return minIntegerDigits; }
			set { minIntegerDigits = value; }
		}

		/// <summary>
		/// Gets or sets whether grouping separators are to be used.
		/// </summary>
		public bool Grouping
		{
			get { return grouping; }
			set { grouping = value; }
		}
	}
}
