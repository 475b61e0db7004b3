namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Represents a named expresssion in a spreadsheet document
	/// </summary>
	public class NamedExpression : NamedElement
	{
		private string name;
		private string expression;
		private string baseCellAddress;

		/// <summary>
		/// Initializes a new instance of the <see cref="Independentsoft.Office.Odf.NamedExpression"/> class.
		/// </summary>
		public NamedExpression()
		{
		}

		/// <summary>
		/// Creates a new copy of this instance.
		/// </summary>
		/// <returns>A duplicate of this instance.</returns>
		public NamedExpression Clone()
		{
			// All fields are strings, so this member-wise copy is fully independent of the
			// original.
			return new NamedExpression { name = this.name, expression = this.expression, baseCellAddress = this.baseCellAddress };
		}

		/// <summary>
		/// Creates a new copy of this instance.
		/// </summary>
		/// <returns>A duplicate of this instance.</returns>
		public override NamedElement CloneNamedElement()
		{
			return Clone();
		}

		/// <summary>
		/// Returns the named expression as a string.
		/// </summary>
		/// <returns> A string representing the named expression.</returns>
		public override string ToString()
		{
			// Null members are omitted, so an unset named expression serializes as a bare
			// table:named-expression element.
			string attributes = "";

			if (name != null)
			{
				attributes += " table:name='" + Util.EncodeEscapeCharacters(name) + "'";
			}

			if (expression != null)
			{
				// The expression text is escaped only for XML; it is not checked as a formula.
				attributes += " table:expression='" + Util.EncodeEscapeCharacters(expression) + "'";
			}

			if (baseCellAddress != null)
			{
				attributes += " table:base-cell-address='" + Util.EncodeEscapeCharacters(baseCellAddress) + "'";
			}

			return "<table:named-expression" + attributes + "/>";
		}

		/// <summary>
		/// Gets or sets the identifier of a named expression.
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Gets or sets the Open Formula representation of an expression.
		/// </summary>
		public string Expression
		{
			get { return expression; }
			set { expression = value; }
		}

		/// <summary>
		/// Gets or sets a address where an expression is evaluated.
		/// </summary>
		public string BaseCellAddress
		{
			get { return baseCellAddress; }
			set { baseCellAddress = value; }
		}
	}
}
