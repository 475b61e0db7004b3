using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Word.FootnoteEndnote
{
	/// <summary>
	/// Represents footnote reference element.
	/// </summary>
	public class FootnoteReference : IRunContent
	{
		private ExtendedBoolean suppressReferenceMark = ExtendedBoolean.False;
		/// <summary>
		/// Minus one marks a missing ID; ToString then writes no w:id attribute.
		/// </summary>
		private long id = -1;

		/// <summary>
		/// Initializes a new instance of the FootnoteReference class.
		/// </summary>
		public FootnoteReference()
		{

		}

		/// <summary>
		/// Initializes a new instance of the FootnoteReference class.
		/// </summary>
		/// <param name="id">Footnote ID</param>
		public FootnoteReference(long id)
		{
			this.id = id;
		}

		internal FootnoteReference(InternalXmlReader context)
		{
			Parse(context);
		}

		private void Parse(InternalXmlReader context)
		{
			string root = "footnoteReference";

			// The attributes are read before the loop because the reader must still be on the
			// start element for GetAttribute to see them.
			string val = context.XmlReader.GetAttribute("id", Namespace.W);

			if (val != null && val.Length > 0)
			{
                // long.Parse throws on a non-numeric or overflowing id.
                id = long.Parse(val);
			}

            val = context.XmlReader.GetAttribute("customMarkFollows", Namespace.W);

			// A present customMarkFollows maps to True or Off according to its on/off value.
			if (val != null)
			{
				if (Util.ParseBoolean(val))
				{
					suppressReferenceMark = ExtendedBoolean.True;
				}
				else
				{
					suppressReferenceMark = ExtendedBoolean.Off;
				}
			}
			else
			{
				// When customMarkFollows is absent, the flag is False.
				suppressReferenceMark = ExtendedBoolean.False;
			}

			// The remaining content of the element is skipped until the reader rests on its end
			// tag, or stays on it when it is empty.
			while (!(context.XmlReader.LocalName == root && context.XmlReader.NamespaceURI == Namespace.W && (context.XmlReader.NodeType == XmlNodeType.EndElement || context.XmlReader.IsEmptyElement)))
			{
				context.XmlReader.Read();
			}
		}

        /// <summary>
        /// Returns collection of content elements. This collection is always empty.
        /// </summary>
        /// <returns>Collection of content elements</returns>
        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a new deep copy of an object.
        /// </summary>
        /// <returns>Cloned object</returns>
        public FootnoteReference Clone()
        {
            return new FootnoteReference { id = this.id, suppressReferenceMark = this.suppressReferenceMark };
        }

        IRunContent IRunContent.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object</returns>
        public override string ToString()
        {
            string idString = "";

            if (id > -1)
            {
                idString += " w:id=\"" + id.ToString() + "\"";
            }

            if (suppressReferenceMark == ExtendedBoolean.True)
            {
                idString += " w:customMarkFollows=\"1\"";
            }
            else if (suppressReferenceMark == ExtendedBoolean.Off)
            {
                idString += " w:customMarkFollows=\"0\"";
            }

            // The ID and the SuppressReferenceMark value are written as attributes.
            return "<w:footnoteReference" + idString + "/>";
		}

        /// <summary>
        /// Gets or sets footnote ID.
        /// </summary>
        public long ID
        {
            get { return id; }
            set { id = value; }
        }        

		/// <summary>
		/// Gets or sets if footnote mark is not show in document and only footnote content is shown.
		/// </summary>
		public ExtendedBoolean SuppressReferenceMark
		{
			get { return suppressReferenceMark; }
			set { suppressReferenceMark = value; }
		}
	}
}
