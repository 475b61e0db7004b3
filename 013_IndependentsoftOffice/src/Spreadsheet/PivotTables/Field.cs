using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
	/// <summary>
	/// Represents a field used for rows and columns.
	/// </summary>
	public class Field
	{
        /// <summary>
        /// Int32.MinValue marks "no index", so negative indexes above that are still written out.
        /// </summary>
        private int index = Int32.MinValue;

        /// <summary>
        /// Initializes a new instance of the Field class.
        /// </summary>
        public Field()
		{
		}

        /// <summary>
        /// Initializes a new instance of the Field class with the specified parameters.
        /// </summary>
        /// <param name="index">Index</param>
		public Field(int index)
		{
			this.index = index;
		}
		
		internal Field(Reader reader)
		{
			Read(reader);
		}

		/// <summary>
		/// Expects the reader to be on the field start element; a missing or empty x attribute
		/// keeps the index unset.
		/// </summary>
		private void Read(Reader reader)
		{
			string attributeValue = reader.XmlReader.GetAttribute(X.X.Name);
			
			if(attributeValue != null && attributeValue.Length > 0)
			{
				index = int.Parse(attributeValue);
			}

			// Advances to this element's end, or stops at once if it is self-closing, so the
			// caller continues after it.
			while(true)	
			{
                if (reader.XmlReader.LocalName == X.Field.Name && reader.XmlReader.NamespaceURI == Namespace.Main)
				{
					if((reader.XmlReader.NodeType == XmlNodeType.EndElement) || (reader.XmlReader.IsEmptyElement))
					{
						break;
					}
				}

				reader.XmlReader.Read();
			}
		}

        /// <summary>
		/// Creates a new Field as a copy of the current Field.
		/// </summary>
		public Field Clone()
		{
			return new Field{  index = this.index };
		}

		public override string ToString()
		{
			string text = "";

			if(index > Int32.MinValue)			
			{
                text = text + X.X.Name + "=\"" + index.ToString() + "\"";
            }

            // Emits "<field />" when no index is set.
            return "<" + X.Field.Name + " " + text + "/>";
		}

		/// <summary>
		/// Gets or sets the X attribute. An index value that specifies a field, as a zero-based index.
		/// </summary>
		public int Index
		{
			get{ return index;}
			set{ this.index = value;}
		}
	}
}
