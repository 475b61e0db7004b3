using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Represents a hyperlink.
	/// </summary>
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
		private IContentElement parent;

		private IList<IParagraphContent> content = new List<IParagraphContent>();
		private IList<IEventListener> eventListeners = new List<IEventListener>();



		/// <summary>
		/// Initializes a new instance of the Hyperlink class.
		/// </summary>
		public Hyperlink()
		{
		}



		internal Hyperlink(InternalXmlReader reader)
		{
			Parse(reader);
		}


		/// <summary>
		/// Adds a space.
		/// </summary>
		public void AddSpace()
		{
			// Same as AddSpace(1): a single Space item.
			AddSpace(1);
		}


		/// <summary>
		/// Adds a number of spaces.
		/// </summary>
		public void AddSpace(int spaceCount)
		{
			// Counts of zero or less add nothing.
			if (spaceCount > 0)
			{
				Space space = new Space(spaceCount);
				content.Add(space);
			}
		}


		/// <summary>
		/// Adds a tab character.
		/// </summary>
		public void AddTab()
		{
			Tab tab = new Tab();
			content.Add(tab);
		}


		/// <summary>
		/// Adds a line break character.
		/// </summary>
		public void AddLineBreak()
		{
			LineBreak lineBreak = new LineBreak();
			content.Add(lineBreak);
		}


		/// <summary>
		/// Adds a text.
		/// </summary>
		/// <param name="text">Text to add</param>
		public void Add(string text)
		{
			Text t = new Text(text);
			content.Add(t);
		}

		/// <summary>
		/// Adds a text.
		/// </summary>
		/// <param name="text">Text to add</param>
		public void Add(Text text)
		{
			content.Add(text);
		}

		/// <summary>
		/// Adds an annotation.
		/// </summary>
		/// <param name="annotation">Text to add</param>
		public void Add(Annotation annotation)
		{
			content.Add(annotation);
		}

		/// <summary>
		/// Adds an attributed text.
		/// </summary>
		/// <param name="attributedText">Attributed text to add</param>
		public void Add(AttributedText attributedText)
		{
			content.Add(attributedText);
		}

		/// <summary>
		/// Adds a hyperlink.
		/// </summary>
		/// <param name="hyperlink">Hyperlink to add</param>
		public void Add(Hyperlink hyperlink)
		{
			content.Add(hyperlink);
		}


		/// <summary>
		/// Adds a field.
		/// </summary>
		/// <param name="field">Field to add</param>
		public void Add(Fields.Field field)
		{
			content.Add(field);
		}

		/// <summary>
		/// Adds a bookmark.
		/// </summary>
		/// <param name="bookmark">Bookmark to add</param>
		public void Add(Bookmark bookmark)
		{
			content.Add(bookmark);
		}


		/// <summary>
		/// Adds a bookmark start.
		/// </summary>
		/// <param name="bookmarkStart">Bookmark start to add</param>
		public void Add(BookmarkStart bookmarkStart)
		{
			content.Add(bookmarkStart);
		}

		/// <summary>
		/// Adds a bookmark end.
		/// </summary>
		/// <param name="bookmarkEnd">Bookmark end to add</param>
		public void Add(BookmarkEnd bookmarkEnd)
		{
			content.Add(bookmarkEnd);
		}



		/// <summary>
		/// Adds a change start representing track change starting.
		/// </summary>
		/// <param name="change">Change to add</param>
		public void Add(Change change)
		{
			content.Add(change);
		}

		/// <summary>
		/// Adds a change end representing track change end.
		/// </summary>
		/// <param name="changeEnd">Change end to add</param>
		public void Add(ChangeEnd changeEnd)
		{
			content.Add(changeEnd);
		}

		/// <summary>
		/// Adds a change start representing track change start.
		/// </summary>
		/// <param name="changeStart">Change start to add</param>
		public void Add(ChangeStart changeStart)
		{
			content.Add(changeStart);
		}


		/// <summary>
		/// Adds a shape.
		/// </summary>
		/// <param name="shape">Shape to add</param>
		public void Add(Drawing.Shape shape)
		{
			content.Add(shape);
		}

		/// <summary>
		/// Adds a footnote/endnote
		/// </summary>
		/// <param name="note">Footnote/endnote to add</param>
		public void Add(Note note)
		{
			content.Add(note);
		}

		/// <summary>
		/// Adds a ruby.
		/// </summary>
		/// <param name="ruby">Ruby to add</param>
		public void Add(Ruby ruby)
		{
			content.Add(ruby);
		}

		/// <summary>
		/// Adds a point reference.
		/// </summary>
		/// <param name="pointReference">Point reference to add</param>
		public void Add(PointReference pointReference)
		{
			content.Add(pointReference);
		}

		/// <summary>
		/// Adds a range reference.
		/// </summary>
		/// <param name="rangeReference">Range reference to add</param>
		public void Add(RangeReference rangeReference)
		{
			content.Add(rangeReference);
		}

		/// <summary>
		/// Adds a system content.
		/// </summary>
		/// <param name="paragraphContent">systen content to add</param>
		public void Add(IParagraphContent paragraphContent)
		{
			content.Add(paragraphContent);
		}



		/// <summary>
		/// The attributes come from three namespaces: office for name, title and target frame;
		/// xlink for actuate, href and show; text for the two style names. A missing attribute
		/// stays null and is left out on output, except href.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			title = reader.XmlReader.GetAttribute("title", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			actuate = reader.XmlReader.GetAttribute("actuate", "http://www.w3.org/1999/xlink");
			targetFrame = reader.XmlReader.GetAttribute("target-frame-name", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			location = reader.XmlReader.GetAttribute("href", "http://www.w3.org/1999/xlink");
			show = reader.XmlReader.GetAttribute("show", "http://www.w3.org/1999/xlink");
			style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			visitedStyle = reader.XmlReader.GetAttribute("visited-style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			// Content goes through the shared paragraph parser, with text:a as the closing
			// element. The result may itself hold nested hyperlinks.
			content = Paragraph.Parse(reader, "a", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
		}


		/// <summary>
		/// Gets list of elements of the object content.
		/// </summary>
		/// <returns></returns>
		public IList<IContentElement> GetContentElements()
		{
			IList<IContentElement> content = new List<IContentElement>();

			foreach (IContentElement child in this.content)
			{
				// Listing the content also sets each direct child's parent to this hyperlink. Each
				// child's descendants follow it in depth-first order.
				child.SetParent(this);
				content.Add(child);

				IList<IContentElement> list = child.GetContentElements();

				foreach (IContentElement element in list)
				{
					content.Add(element);
				}
			}

			return content;
		}


		/// <summary>
		/// Gets the object that represents the parent of this object.
		/// </summary>
		/// <returns></returns>
		public IContentElement GetParent()
		{
			return parent;
		}


		void IContentElement.SetParent(IContentElement parent)
		{
			this.parent = parent;
		}



		/// <summary>
		/// Creates a new copy of this object.
		/// </summary>
		/// <returns></returns>
		public Hyperlink Clone()
		{
			// The parent link is not copied, so the clone starts detached.
			Hyperlink hyperlink = new Hyperlink();

			foreach (IParagraphContent paragraphContent in this.content)
			{
				hyperlink.content.Add(paragraphContent.Clone());
			}

			// Event listeners are deep-copied too, so the original and the clone never share a
			// listener object.
			foreach (IEventListener eventListener in eventListeners)
			{
				hyperlink.eventListeners.Add(eventListener.Clone());
			}

			hyperlink.location = this.location;
			hyperlink.show = this.show;
			hyperlink.name = this.name;
			hyperlink.title = this.title;
			hyperlink.actuate = this.actuate;
			hyperlink.style = this.style;
			hyperlink.targetFrame = this.targetFrame;
			hyperlink.visitedStyle = this.visitedStyle;

			return hyperlink;
		}

		IParagraphContent IParagraphContent.Clone()
		{
			return Clone();
		}



		/// <summary>
		/// Converts the object to string.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			string attributes = "";

			if (name != null)
			{
				attributes += " office:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}

			if (title != null)
			{
				attributes += " office:title=\"" + Util.EncodeEscapeCharacters(title) + "\"";
			}

			if (actuate != null)
			{
				attributes += " xlink:actuate=\"" + Util.EncodeEscapeCharacters(actuate) + "\"";
			}

			if (targetFrame != null)
			{
				attributes += " office:target-frame-name=\"" + Util.EncodeEscapeCharacters(targetFrame) + "\"";
			}

			// xlink:type and xlink:href are always written, and href is empty when Location is
			// null. A new Hyperlink serializes as <text:a xlink:type="simple"
			// xlink:href=""></text:a>.
			attributes += " xlink:type=\"simple\"";
			attributes += " xlink:href=\"" + (location != null ? Util.EncodeEscapeCharacters(location) : "") + "\"";


			if (show != null)
			{
				attributes += " xlink:show=\"" + Util.EncodeEscapeCharacters(show) + "\"";
			}

			if (style != null)
			{
				attributes += " text:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
			}

			if (visitedStyle != null)
			{
				attributes += " text:visited-style-name=\"" + Util.EncodeEscapeCharacters(visitedStyle) + "\"";
			}

			// Attributes appear in a fixed order whatever order they were parsed in.
			string xml = "<text:a" + attributes + ">";

			for (int i = 0; i < content.Count; i++)
			{
				xml += content[i].ToString();
			}

			xml += "</text:a>";

			return xml;
		}


		/// <summary>
		/// Gets child content.
		/// </summary>
		public IList<IParagraphContent> Content
		{
			get { return content; }
		}


		/// <summary>
		/// Gets event listeners.
		/// </summary>
		public IList<IEventListener> EventListeners
		{
			get { return eventListeners; }
		}



		/// <summary>
		/// Gets or sets an object name. This name can be used for example in a cross reference field.
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}


		/// <summary>
		/// Gets or sets a title of the hyperlink.
		/// </summary>
		public string Title
		{
			get { return title; }
			set { title = value; }
		}


		/// <summary>
		/// Gets or sets the actuate value that describes when linked resource is read and shown.
		/// </summary>
		public string Actuate
		{
			get { return actuate; }
			set { actuate = value; }
		}


		/// <summary>
		/// Gets or sets the destination of the link.
		/// </summary>
		public string Location
		{
			// Null is written as an empty xlink:href, not omitted, so a round trip turns null into
			// "".
			get { return location; }
			set { location = value; }
		}


		/// <summary>
		/// Gets or sets the description of how the linking element is presented.
		/// </summary>
		public string Show
		{
			get { return show; }
			set { show = value; }
		}


		/// <summary>
		/// Gets or sets a name of the target frame for this hyperlink.
		/// </summary>
		public string TargetFrame
		{
			get { return targetFrame; }
			set { targetFrame = value; }
		}

		/// <summary>
		/// Gets or sets a text style that should be used in case link is not visited.
		/// </summary>
		public string Style
		{
			get { return style; }
			set { style = value; }
		}


		/// <summary>
		/// Gets or sets a text style that should be used in case link is visited.
		/// </summary>
		public string VisitedStyle
		{
			get { return visitedStyle; }
			set { visitedStyle = value; }
		}
	}
}
