/*
 * Models a hyperlink inside paragraph content: optional string attributes, an ordered list of
 * inline items and a list of event listeners. Items are added by the Add overloads and the
 * AddSpace, AddTab and AddLineBreak helpers, which append in call order, or by Parse. Parse reads
 * the current XML element's attributes and passes the reader to Paragraph.ParseContent for the
 * children. GetContentElements flattens the items into one list and sets each direct item's parent
 * to this hyperlink. Clone copies the fields and clones every item and listener, and ToString
 * writes the element back as XML text with escaped attribute values.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
	public class Hyperlink : IParagraphContent, IContentElement
	{
		private string name;

		private string title;

		private string actuate;

		private string targetFrame;

		private string location;

		private string show;

		private string style;

		private string visitedStyle;

		/// <summary>
		/// Items are kept in document order, and ToString writes them in this order.
		/// </summary>
		private System.Collections.Generic.IList<IParagraphContent> content = new System.Collections.Generic.List<IParagraphContent>();

		/// <summary>
		/// Parse does not fill this list, so a hyperlink read from a document starts with no
		/// listeners.
		/// </summary>
		private System.Collections.Generic.IList<IEventListener> eventListeners = new System.Collections.Generic.List<IEventListener>();

		/// <summary>
		/// Set only through the explicit IContentElement.SetParent, and stays null until a
		/// container assigns it.
		/// </summary>
		private IContentElement parent;

		public System.Collections.Generic.IList<IParagraphContent> Content
		{
			get
			{
				return content;
			}
		}

		public System.Collections.Generic.IList<IEventListener> EventListeners
		{
			get
			{
				return eventListeners;
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public string Title
		{
			get
			{
				return title;
			}
			set
			{
				title = value;
			}
		}

		public string Actuate
		{
			get
			{
				return actuate;
			}
			set
			{
				actuate = value;
			}
		}

		public string Location
		{
			get
			{
				return location;
			}
			set
			{
				location = value;
			}
		}

		public string Show
		{
			get
			{
				return show;
			}
			set
			{
				show = value;
			}
		}

		public string TargetFrame
		{
			get
			{
				return targetFrame;
			}
			set
			{
				targetFrame = value;
			}
		}

		public string Style
		{
			get
			{
				return style;
			}
			set
			{
				style = value;
			}
		}

		public string VisitedStyle
		{
			get
			{
				return visitedStyle;
			}
			set
			{
				visitedStyle = value;
			}
		}

		public Hyperlink()
			: base()
		{
		}

		internal Hyperlink(DocumentReader reader)
			: base()
		{
			Parse(reader);
		}

		public void AddSpace()
		{
			AddSpace(1);
		}

		/// <summary>
		/// A zero or negative count adds nothing. A count of 3 adds one Space item built with 3,
		/// not three separate items.
		/// </summary>
		public void AddSpace(int spaceCount)
		{
			if (spaceCount > 0)
			{
				Space space = new Space(spaceCount);
				content.Add(space);
			}
		}

		public void AddTab()
		{
			Tab tab = new Tab();
			content.Add(tab);
		}

		public void AddLineBreak()
		{
			LineBreak lineBreak = new LineBreak();
			content.Add(lineBreak);
		}

		public void Add(string text)
		{
			Text text2 = new Text(text);
			content.Add(text2);
		}

		public void Add(Text text)
		{
			content.Add(text);
		}

		public void Add(Annotation annotation)
		{
			content.Add(annotation);
		}

		public void Add(AttributedText attributedText)
		{
			content.Add(attributedText);
		}

		public void Add(Hyperlink hyperlink)
		{
			content.Add(hyperlink);
		}

		public void Add(Independentsoft.Office.Odf.Fields.Field @field)
		{
			content.Add(@field);
		}

		public void Add(Bookmark bookmark)
		{
			content.Add(bookmark);
		}

		public void Add(BookmarkStart bookmarkStart)
		{
			content.Add(bookmarkStart);
		}

		public void Add(BookmarkEnd bookmarkEnd)
		{
			content.Add(bookmarkEnd);
		}

		public void Add(Change change)
		{
			content.Add(change);
		}

		public void Add(ChangeEnd changeEnd)
		{
			content.Add(changeEnd);
		}

		public void Add(ChangeStart changeStart)
		{
			content.Add(changeStart);
		}

		public void Add(Independentsoft.Office.Odf.Drawing.Shape shape)
		{
			content.Add(shape);
		}

		public void Add(Note note)
		{
			content.Add(note);
		}

		public void Add(Ruby ruby)
		{
			content.Add(ruby);
		}

		public void Add(PointReference pointReference)
		{
			content.Add(pointReference);
		}

		public void Add(RangeReference rangeReference)
		{
			content.Add(rangeReference);
		}

		/// <summary>
		/// This general overload takes any IParagraphContent. GetContentElements casts every item
		/// to IContentElement, so an item that lacks that interface causes an InvalidCastException
		/// there.
		/// </summary>
		public void Add(IParagraphContent paragraphContent)
		{
			content.Add(paragraphContent);
		}

		private void Parse(DocumentReader reader)
		{
			// Attributes come from three different namespaces. GetAttribute returns null for a
			// missing attribute, and ToString then leaves that attribute out.
			name = reader.Reader.GetAttribute(StringTable.Get(28655), StringTable.Get(173817));
			title = reader.Reader.GetAttribute(StringTable.Get(26743), StringTable.Get(173817));
			actuate = reader.Reader.GetAttribute(StringTable.Get(166704), StringTable.Get(166664));
			targetFrame = reader.Reader.GetAttribute(StringTable.Get(166123), StringTable.Get(173817));
			location = reader.Reader.GetAttribute(StringTable.Get(4489), StringTable.Get(166664));
			show = reader.Reader.GetAttribute(StringTable.Get(38060), StringTable.Get(166664));
			style = reader.Reader.GetAttribute(StringTable.Get(173712), StringTable.Get(174000));
			visitedStyle = reader.Reader.GetAttribute(StringTable.Get(166137), StringTable.Get(174000));
			// The empty list created at construction is replaced by the list ParseContent returns.
			content = Paragraph.ParseContent(reader, StringTable.Get(88402), StringTable.Get(174000));
		}

		public System.Collections.Generic.IList<IContentElement> GetContentElements()
		{
			System.Collections.Generic.IList<IContentElement> list = new System.Collections.Generic.List<IContentElement>();

			// Each item is followed by its own descendants before the next sibling is added. For
			// example, content [A, B] where A has a child a1 gives [A, a1, B].
			foreach (IParagraphContent current in content)
			{
				IContentElement contentElement = (IContentElement)current;
				// This call sets the parent only on the direct items of this hyperlink.
				contentElement.SetParent(this);
				list.Add(contentElement);

				foreach (IContentElement child in contentElement.GetContentElements())
				{
					list.Add(child);
				}
			}

			return list;
		}

		public IContentElement GetParent()
		{
			return parent;
		}

		/// <summary>
		/// Because it is implemented explicitly, SetParent is reachable only through an
		/// IContentElement reference, not on Hyperlink itself.
		/// </summary>
		void IContentElement.SetParent(IContentElement parent)
		{
			this.parent = parent;
		}

		/// <summary>
		/// The copy's parent is not copied and stays null until a container assigns it.
		/// </summary>
		public Hyperlink Clone()
		{
			Hyperlink hyperlink = new Hyperlink();

			foreach (IParagraphContent current in content)
			{
				hyperlink.content.Add(current.Clone());
			}

			foreach (IEventListener eventListener in eventListeners)
			{
				hyperlink.eventListeners.Add(eventListener.Clone());
			}

			hyperlink.location = location;
			hyperlink.show = show;
			hyperlink.name = name;
			hyperlink.title = title;
			hyperlink.actuate = actuate;
			hyperlink.style = style;
			hyperlink.targetFrame = targetFrame;
			hyperlink.visitedStyle = visitedStyle;
			return hyperlink;
		}

		/// <summary>
		/// The interface Clone forwards to the typed Clone, so both return the same kind of copy.
		/// </summary>
		IParagraphContent IParagraphContent.Clone()
		{
			return Clone();
		}

		public override string ToString()
		{
			string attributes = "";

			// Each null field leaves its attribute out, while an empty string still writes the
			// attribute.
			if (name != null)
			{
				attributes = attributes + StringTable.Get(166094) + Util.EncodeEscapeCharacters(name) + StringTable.Get(24950);
			}

			if (title != null)
			{
				attributes = attributes + StringTable.Get(166111) + Util.EncodeEscapeCharacters(title) + StringTable.Get(24950);
			}

			if (actuate != null)
			{
				attributes = attributes + StringTable.Get(166063) + Util.EncodeEscapeCharacters(actuate) + StringTable.Get(24950);
			}

			if (targetFrame != null)
			{
				attributes = attributes + StringTable.Get(166078) + Util.EncodeEscapeCharacters(targetFrame) + StringTable.Get(24950);
			}

			// This piece is appended every time, between targetFrame and location, whatever the
			// field values are.
			attributes += StringTable.Get(166042);

			if (location != null)
			{
				attributes = attributes + StringTable.Get(165997) + Util.EncodeEscapeCharacters(location) + StringTable.Get(24950);
			}

			if (show != null)
			{
				attributes = attributes + StringTable.Get(166015) + Util.EncodeEscapeCharacters(show) + StringTable.Get(24950);
			}

			if (style != null)
			{
				attributes = attributes + StringTable.Get(173490) + Util.EncodeEscapeCharacters(style) + StringTable.Get(24950);
			}

			if (visitedStyle != null)
			{
				attributes = attributes + StringTable.Get(165961) + Util.EncodeEscapeCharacters(visitedStyle) + StringTable.Get(24950);
			}

			// Each item's ToString output goes between the opening and closing parts, in list
			// order.
			string result = StringTable.Get(165974) + attributes + StringTable.Get(32431);

			for (int i = 0; i < content.Count; i++)
			{
				result += content[i].ToString();
			}

			result += StringTable.Get(165934);
			return result;
		}
	}
}
