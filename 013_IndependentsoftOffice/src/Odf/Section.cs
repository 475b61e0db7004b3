/*
 * Models an OpenDocument text:section element: a named block, which can be protected or hidden,
 * that holds an ordered list of text content such as paragraphs, headings, tables, lists, indexes,
 * drawing shapes and change marks. The internal constructor reads one section from an XML reader.
 * It takes the attributes first, then walks the children, handing each recognised child to that
 * type's own reader constructor. ToString writes the section back as XML in list order, so the
 * order of Content is the document order. GetContentElements flattens the tree and sets parent
 * links as it goes, so GetParent returns a value only after an ancestor's walk has reached this
 * section.
 */
using Independentsoft.Office.Odf.Drawing;
using Independentsoft.Office.Odf.Styles;
using System.Collections.Generic;
using System.Xml;
using Frame = Independentsoft.Office.Odf.Drawing.Frame;


namespace Independentsoft.Office.Odf;

public class Section:ITextContent,IIndexContent,IContentElement,ICellContent,IHeaderFooterContent
{
	/// <summary>
	/// Ordered child content, exposed directly through Content and filled by the Add overloads, the
	/// reader constructor and Clone.
	/// </summary>
	private IList<ITextContent> content = new List<ITextContent>();

	private string name;

	private bool isProtected;

	private string protectionKey;

	private string style;

	private SectionDisplayType display;

	/// <summary>
	/// Records that Display was assigned, either by the setter or by a display attribute on read,
	/// so ToString writes text:display even when the value is None.
	/// </summary>
	private bool displaySet;

	private string condition;

	/// <summary>
	/// Assigned only through IContentElement.SetParent, which the containing element's
	/// GetContentElements calls; a new or cloned section keeps null here until then.
	/// </summary>
	private IContentElement parent;

	public IList<ITextContent> Content
	{
		get
		{
			return content;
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

	public string ProtectionKey
	{
		get
		{
			return protectionKey;
		}
		set
		{
			protectionKey = value;
		}
	}

	public bool IsProtected
	{
		get
		{
			return isProtected;
		}
		set
		{
			isProtected = value;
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

	public SectionDisplayType Display
	{
		get
		{
			return display;
		}
		set
		{
			// Any assignment, even of None, marks the value as set so that it is serialized.
			display = value;
			displaySet = true;
		}
	}

	public string Condition
	{
		get
		{
			return condition;
		}
		set
		{
			condition = value;
		}
	}

	public Section()
	{
	}

	/// <summary>
	/// Expects the reader on the text:section start element; returns with it on the matching end
	/// element, or still on the start element if that was self-closing, and leaves further
	/// advancing to the caller.
	/// </summary>
	internal Section(XmlReaderWrapper reader)
	{
		string localName = "section";
		string value = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";
		// The depth of the start tag picks out the matching end tag, so a nested section's end tag
		// does not stop this loop.
		int depth = reader.Reader.Depth;
		style = reader.Reader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
		name = reader.Reader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
		protectionKey = reader.Reader.GetAttribute("protection-key", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
		condition = reader.Reader.GetAttribute("condition", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
		string attribute = reader.Reader.GetAttribute("is-protected", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
		string attribute2 = reader.Reader.GetAttribute("display", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
		// A missing or empty is-protected attribute leaves isProtected false.
		if (attribute != null && attribute.Length > 0)
		{
			isProtected = StringHelper.ParseBoolean(attribute);
		}
		// Without a display attribute, display keeps the enum's default and displaySet stays
		// false, so ToString writes display only if that default is not None.
		if (attribute2 != null && attribute2.Length > 0)
		{
			display = SectionDisplayTypeConverter.Parse(attribute2);
			displaySet = true;
		}
		while (true)
		{
			// Only nodes below the section are dispatched; each branch needs a start element in
			// the exact namespace, so text and end nodes fall through.
			if (reader.Reader.Depth > depth)
			{
				if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "p" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					Paragraph item = new Paragraph(reader);
					content.Add(item);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "h" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					Heading item2 = new Heading(reader);
					content.Add(item2);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "table" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
				{
					Table item3 = new Table(reader);
					content.Add(item3);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "list" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					List item4 = new List(reader);
					content.Add(item4);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "table-of-content" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					TableOfContents item5 = new TableOfContents(reader);
					content.Add(item5);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "illustration-index" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					IndexOfIllustrations item6 = new IndexOfIllustrations(reader);
					content.Add(item6);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "section" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					// A nested section is read by this same constructor recursively; it returns on
					// its own end tag at a greater depth, so the end test below does not match it
					// and this loop carries on with the next sibling.
					Section item7 = new Section(reader);
					content.Add(item7);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "soft-page-break" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					// Built without the reader, so no attributes of the page break are kept; the
					// loop's Read moves past it.
					SoftPageBreak item8 = new SoftPageBreak();
					content.Add(item8);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "frame" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
				{
					Frame item9 = new Frame(reader);
					content.Add(item9);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "a" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
				{
					HyperlinkFrame item10 = new HyperlinkFrame(reader);
					content.Add(item10);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "rect" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
				{
					Rectangle item11 = new Rectangle(reader);
					content.Add(item11);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "line" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
				{
					Line item12 = new Line(reader);
					content.Add(item12);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "polyline" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
				{
					Polyline item13 = new Polyline(reader);
					content.Add(item13);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "polygon" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
				{
					Polygon item14 = new Polygon(reader);
					content.Add(item14);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "regular-polygon" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
				{
					RegularPolygon item15 = new RegularPolygon(reader);
					content.Add(item15);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "path" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
				{
					Path item16 = new Path(reader);
					content.Add(item16);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "circle" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
				{
					Circle item17 = new Circle(reader);
					content.Add(item17);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "ellipse" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
				{
					Ellipse item18 = new Ellipse(reader);
					content.Add(item18);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "connector" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
				{
					Connector item19 = new Connector(reader);
					content.Add(item19);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "caption" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
				{
					Caption item20 = new Caption(reader);
					content.Add(item20);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "measure" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
				{
					Measure item21 = new Measure(reader);
					content.Add(item21);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "control" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
				{
					Control item22 = new Control(reader);
					content.Add(item22);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "page-thumbnail" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
				{
					PageThumbnail item23 = new PageThumbnail(reader);
					content.Add(item23);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "g" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
				{
					Group item24 = new Group(reader);
					content.Add(item24);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "g" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
				{
					content.Add(new VerbatimContent(reader));
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "change" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					Change item25 = new Change(reader);
					content.Add(item25);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "change-start" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					ChangeStart item26 = new ChangeStart(reader);
					content.Add(item26);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "change-end" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					ChangeEnd item27 = new ChangeEnd(reader);
					content.Add(item27);
				}
				else if (reader.Reader.IsStartElement() && StringHelper.IsUnknownElement(reader.Reader.LocalName, reader.Reader.NamespaceURI))
				{
					VerbatimContent item28 = new VerbatimContent(reader);
					content.Add(item28);
				}
			}
			// The loop ends back at the starting depth on a text:section node: either its end
			// element, or a self-closing start element, which has no children to read.
			if (reader.Reader.Depth == depth && reader.Reader.LocalName == localName && reader.Reader.NamespaceURI == value)
			{
				if (reader.Reader.NodeType == XmlNodeType.EndElement)
				{
					break;
				}
				if (reader.Reader.IsEmptyElement)
				{
					break;
				}
			}
			// Advances one node per pass; child constructors have already moved the reader within
			// their own subtrees.
			reader.Reader.Read();
		}
	}

	/// <summary>
	/// Every Add overload appends to the end of the same list, so call order is output order;
	/// nothing checks for null or for an item added twice.
	/// </summary>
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

	public void Add(Shape shape)
	{
		content.Add(shape);
	}

	public void Add(IndexOfIllustrations index)
	{
		content.Add(index);
	}

	public void Add(Heading heading)
	{
		content.Add(heading);
	}

	public void Add(List list)
	{
		content.Add(list);
	}

	public void Add(Paragraph paragraph)
	{
		content.Add(paragraph);
	}

	public void Add(Section section)
	{
		content.Add(section);
	}

	public void Add(SoftPageBreak softPageBreak)
	{
		content.Add(softPageBreak);
	}

	public void Add(Table table)
	{
		content.Add(table);
	}

	public void Add(TableOfContents toc)
	{
		content.Add(toc);
	}

	/// <summary>
	/// General overload for any ITextContent that has no more specific overload.
	/// </summary>
	public void Add(ITextContent textContent)
	{
		content.Add(textContent);
	}

	/// <summary>
	/// Returns a depth-first, pre-order flattening that leaves out the section itself: each direct
	/// child, then all of that child's elements, before the next child. For content [paragraph P,
	/// section S holding heading H], the result is P, P's elements, S, H, then H's elements. Each
	/// direct child gets this section as its parent during the walk.
	/// </summary>
	public IList<IContentElement> GetContentElements()
	{
		IList<IContentElement> list = new List<IContentElement>();
		foreach (ITextContent item in content)
		{
			item.SetParent(this);
			list.Add(item);
			foreach (IContentElement contentElement in item.GetContentElements())
			{
				list.Add(contentElement);
			}
		}
		return list;
	}

	public IContentElement GetParent()
	{
		return parent;
	}

	/// <summary>
	/// Explicit interface implementation, so a parent can be assigned only through an
	/// IContentElement reference.
	/// </summary>
	void IContentElement.SetParent(IContentElement parent)
	{
		this.parent = parent;
	}

	/// <summary>
	/// Each child is replaced by the result of its own Clone. All fields are copied except parent,
	/// so the copy has no parent until a containing element walks it.
	/// </summary>
	public Section Clone()
	{
		Section section = new Section();
		section.condition = condition;
		foreach (ITextContent item in content)
		{
			section.content.Add(item.Clone());
		}
		section.display = display;
		section.displaySet = displaySet;
		section.isProtected = isProtected;
		section.name = name;
		section.protectionKey = protectionKey;
		section.style = style;
		return section;
	}

	/// <summary>
	/// The interface Clone methods all return the same Section copy, typed for the container that
	/// asks.
	/// </summary>
	ITextContent ITextContent.Clone()
	{
		return Clone();
	}

	ICellContent ICellContent.Clone()
	{
		return Clone();
	}

	IHeaderFooterContent IHeaderFooterContent.Clone()
	{
		return Clone();
	}

	IIndexContent IIndexContent.Clone()
	{
		return Clone();
	}

	/// <summary>
	/// Builds the element as a string, running each free-text attribute value through
	/// StringHelper.EncodeXml. For example, with Display at None and never set, Name "Intro",
	/// IsProtected true and one paragraph, the start tag is &lt;text:section text:name="Intro"
	/// text:is-protected="true"&gt;, followed by the paragraph's own string and the close tag.
	/// </summary>
	public override string ToString()
	{
		string text = "";
		if (displaySet || display != SectionDisplayType.None)
		{
			text = text + " text:display=\"" + SectionDisplayTypeConverter.Format(display) + "\"";
		}
		// The condition is written only when display is Condition; a condition held with any other
		// display stays in memory but is not output.
		if (display == SectionDisplayType.Condition && condition != null)
		{
			text = text + " text:condition=\"" + StringHelper.EncodeXml(condition) + "\"";
		}
		if (name != null)
		{
			text = text + " text:name=\"" + StringHelper.EncodeXml(name) + "\"";
		}
		if (style != null)
		{
			text = text + " text:style-name=\"" + StringHelper.EncodeXml(style) + "\"";
		}
		if (protectionKey != null)
		{
			text = text + " text:protection-key=\"" + StringHelper.EncodeXml(protectionKey) + "\"";
		}
		// is-protected is written only when true; false is left out.
		if (isProtected)
		{
			text += " text:is-protected=\"true\"";
		}
		string text2 = "<text:section" + text + ">";
		// Children are written in list order through their own ToString; an empty list still gives
		// an open tag and a close tag, never a self-closing element.
		for (int i = 0; i < content.Count; i++)
		{
			text2 += content[i].ToString();
		}
		return text2 + "</text:section>";
	}
}
