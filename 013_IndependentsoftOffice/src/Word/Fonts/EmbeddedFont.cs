using System;

namespace Independentsoft.Office.Word.Fonts
{
	/// <summary>
	/// Represents an embedded font.
	/// </summary>
	abstract public class EmbeddedFont
	{
		internal string key;
		internal string relationshipID;
		/// <summary>
		/// Subsetted starts as False instead of the default enum value.
		/// </summary>
		internal ExtendedBoolean subsetted = ExtendedBoolean.False;
		/// <summary>
		/// The array is stored and returned as given, so changes made through either reference are
		/// shared.
		/// </summary>
		internal byte[] buffer;
		/// <summary>
		/// FileName has no public setter, so this field is set only from inside the library.
		/// </summary>
		internal string fileName;

		/// <summary>
		/// The constructor is protected, so only derived font types can create instances.
		/// </summary>
		protected EmbeddedFont()
		{

		}

		/// <summary>
		/// Gets or sets font encryption key.
		/// </summary>
		public string Key
		{
			get { return key; }
			set { key = value; }
		}

		/// <summary>
		/// Gets or sets font relationship ID.
		/// </summary>
		public string RelationshipID
		{
			get { return relationshipID; }
			set { relationshipID = value; }
		}

		/// <summary>
		/// Gets or sets font subset flag.
		/// </summary>
		public ExtendedBoolean Subsetted
		{
			get { return subsetted; }
			set { subsetted = value; }
		}

		/// <summary>
		/// Gets file name of embedded font.
		/// </summary>
		public string FileName
		{
			get { return fileName; }
		}

		/// <summary>
		/// Gets or sets embedded font raw data.
		/// </summary>
		public byte[] Buffer
		{
			get { return buffer; }
			set { buffer = value; }
		}
	}
}
