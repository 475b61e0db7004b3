namespace Independentsoft.Office.Odf.Fields;


using Independentsoft.Office.Odf;
using System.Collections.Generic;


/// <summary>
/// This class represents an author initials field type. An author initials field contains the initials of the person who made the most recent change of the content in the document.
/// </summary>
public class AuthorInitials : Field
{
	/// <summary>
	/// When true, ToString adds text:fixed="true"; when false, the attribute is left out.
	/// </summary>
	private bool isFixed = false;
	private string initials;

	public AuthorInitials() : base()
	{
	}

	/// <summary>
	/// Initializes a new instance of the class.
	/// </summary>
	/// <param name="initials">The author initials.</param>
	public AuthorInitials(string initials) : base()
	{
		this.initials = initials;
	}

	public override IList<IContentElement> GetContentElements()
	{
		return new List<IContentElement>();
	}

	/// <summary>
	/// Creates a deep copy of the author initials field.
	/// </summary>
	/// <returns>Cloned author initials field.</returns>
	public AuthorInitials Clone()
	{
		// The two fields are the only state copied; the clone starts with no parent.
		AuthorInitials clone = new AuthorInitials();
		clone.isFixed = isFixed;
		clone.initials = initials;

		return clone;
	}

	internal override Field CloneField()
	{
		return Clone();
	}

	/// <summary>
	/// Returns the XML representation of the author initials field.
	/// </summary>
	/// <returns>The XML string of this instance.</returns>
	public override string ToString()
	{
		string attributes = "";

		if (isFixed)
		{
			attributes += " text:fixed=\"true\"";
		}

		string result = "<text:author-initials" + attributes + ">";

		// The initials become element text but are escaped with the attribute encoder. A null
		// value yields an empty element, while the fixed attribute is still written.
		if (initials != null)
		{
			result += XmlHelper.EncodeAttribute(initials);
		}

		result += "</text:author-initials>";

		return result;
	}

	/// <summary>
	/// Gets or sets the author initials.
	/// </summary>
	public string Value
	{
		get
		{
			return initials;
		}
		set
		{
			initials = value;
		}
	}


	public bool IsFixed
	{
		get
		{
			return isFixed;
		}
		set
		{
			isFixed = value;
		}
	}
}
