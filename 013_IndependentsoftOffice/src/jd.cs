/*
 * Holds an ordered list of VML and Office drawing elements, built by parsing an XML byte buffer or
 * by cloning another instance, and written back out as text. The byte constructor runs Parse,
 * which scans the XML and adds one element object for each recognised start element. ToString
 * concatenates the stored elements between a fixed prefix and suffix. vnb flattens each element
 * and its content elements into one list, and vnc deep-copies the list through each element's
 * Clone.
 */
using Independentsoft.Office;
using Independentsoft.Office.Vml;
using System.Collections.Generic;
using System.IO;
using System.Text;

internal class jd
{
	public override string ToString()
	{
		// Null entries are skipped, so a list holding only nulls yields just the prefix followed
		// by the suffix.
		string result = "" + jv.vtr(241114);
		int index = 0;
		while (index < elements.Count)
		{
			if (elements[index] != null)
			{
				result = result + elements[index].ToString();
			}
			index++;
		}
		return result + jv.vtr(240296);
	}

	/// <summary>
	/// Returns the live list itself, so callers that add or remove items change what ToString, vnb
	/// and vnc see.
	/// </summary>
	internal IList<IVmlElement> wni => elements;

	private IList<IVmlElement> elements = new List<IVmlElement>();

	/// <summary>
	/// All three checks must pass: both the local name and the namespace must match, and the node
	/// must be a start element.
	/// </summary>
	private static bool IsElement(af reader, string localName, string namespaceUri)
	{
		return reader.wat.LocalName == localName && reader.wat.NamespaceURI == namespaceUri && reader.wat.IsStartElement();
	}

	private void Parse(byte[] data, ag context)
	{
		// The bytes are decoded as UTF-8 and one substring is replaced before reading, so the
		// reader only ever sees the rewritten text.
		string xml = Encoding.UTF8.GetString(data, 0, data.Length).Replace(jv.vtr(221775), jv.vtr(16850));
		byte[] bytes = new byte[Encoding.UTF8.GetByteCount(xml)];
		Encoding.UTF8.GetBytes(xml, 0, xml.Length, bytes, 0);
		using (MemoryStream stream = new MemoryStream(bytes))
		{
			af reader = new af(stream, context);
			string vmlNamespace = jv.vtr(31779);
			string officeNamespace = jv.vtr(32152);
			// Checks run in order and the first match wins; start elements that match no branch
			// are skipped and add nothing.
			while (reader.wat.Read())
			{
				if (IsElement(reader, jv.vtr(31868), vmlNamespace))
				{
					elements.Add(new Background(reader));
				}
				else if (IsElement(reader, jv.vtr(31757), vmlNamespace))
				{
					elements.Add(new Arc(reader));
				}
				else if (IsElement(reader, jv.vtr(31745), vmlNamespace))
				{
					elements.Add(new Curve(reader));
				}
				else if (IsElement(reader, jv.vtr(31771), vmlNamespace))
				{
					elements.Add(new Fill(reader));
				}
				else if (IsElement(reader, jv.vtr(31774), vmlNamespace))
				{
					elements.Add(new FormulaSet(reader));
				}
				else if (IsElement(reader, jv.vtr(31765), vmlNamespace))
				{
					elements.Add(new HandleSet(reader));
				}
				else if (IsElement(reader, jv.vtr(32237), vmlNamespace))
				{
					elements.Add(new ShapePath(reader));
				}
				else if (IsElement(reader, jv.vtr(32224), vmlNamespace))
				{
					elements.Add(new ImageFile(reader));
				}
				else if (IsElement(reader, jv.vtr(32250), vmlNamespace))
				{
					elements.Add(new Line(reader));
				}
				else if (IsElement(reader, jv.vtr(32253), vmlNamespace))
				{
					elements.Add(new PolyLine(reader));
				}
				else if (IsElement(reader, jv.vtr(32244), vmlNamespace))
				{
					elements.Add(new Oval(reader));
				}
				else if (IsElement(reader, jv.vtr(32207), vmlNamespace))
				{
					elements.Add(new Rectangle(reader));
				}
				else if (IsElement(reader, jv.vtr(32194), vmlNamespace))
				{
					elements.Add(new RoundedRectangle(reader));
				}
				else if (IsElement(reader, jv.vtr(32216), vmlNamespace))
				{
					elements.Add(new Shadow(reader));
				}
				else if (IsElement(reader, jv.vtr(32209), vmlNamespace))
				{
					elements.Add(new Shape(reader));
				}
				else if (IsElement(reader, jv.vtr(32171), vmlNamespace))
				{
					elements.Add(new ShapeTemplate(reader));
				}
				else if (IsElement(reader, jv.vtr(251009), officeNamespace))
				{
					elements.Add(new ShapeLayout(reader));
				}
				else if (IsElement(reader, jv.vtr(32161), vmlNamespace))
				{
					elements.Add(new Stroke(reader));
				}
				else if (IsElement(reader, jv.vtr(32186), vmlNamespace))
				{
					elements.Add(new TextBox(reader));
				}
				else if (IsElement(reader, jv.vtr(32178), vmlNamespace))
				{
					elements.Add(new Shape(reader));
				}
				else if (IsElement(reader, jv.vtr(32137), vmlNamespace))
				{
					elements.Add(new Image(reader));
				}
				else if (IsElement(reader, jv.vtr(32135), officeNamespace))
				{
					elements.Add(new TextBoxBottomStroke(reader));
				}
				else if (IsElement(reader, jv.vtr(32112), officeNamespace))
				{
					elements.Add(new Callout(reader));
				}
				else if (IsElement(reader, jv.vtr(32062), officeNamespace))
				{
					elements.Add(new Lock(reader));
				}
				else if (IsElement(reader, jv.vtr(32049), officeNamespace))
				{
					elements.Add(new TextBoxInteriorStroke(reader));
				}
				else if (IsElement(reader, jv.vtr(32010), officeNamespace))
				{
					elements.Add(new Extrusion(reader));
				}
				else if (IsElement(reader, jv.vtr(31771), officeNamespace))
				{
					elements.Add(new FillExtendedProperties(reader));
				}
				else if (IsElement(reader, jv.vtr(32000), officeNamespace))
				{
					elements.Add(new TextBoxLeftStroke(reader));
				}
				else if (IsElement(reader, jv.vtr(32027), officeNamespace))
				{
					elements.Add(new TextBoxRightStroke(reader));
				}
				else if (IsElement(reader, jv.vtr(32029), officeNamespace))
				{
					elements.Add(new Skew(reader));
				}
				else if (IsElement(reader, jv.vtr(32016), officeNamespace))
				{
					elements.Add(new TextBoxTopStroke(reader));
				}
				else if (IsElement(reader, jv.vtr(32020), officeNamespace))
				{
					elements.Add(new EmbeddedOleObject(reader));
				}
				else if (IsElement(reader, jv.vtr(31458), vmlNamespace))
				{
					elements.Add(new Group(reader));
				}
			}
		}
	}

	/// <summary>
	/// For each element, the result holds the element itself followed by the items its
	/// GetContentElements returns. For example, two elements with one and zero content items give a
	/// list of three.
	/// </summary>
	internal IList<IContentElement> vnb()
	{
		IList<IContentElement> list = new List<IContentElement>();
		foreach (IVmlElement current in elements)
		{
			IContentElement contentElement = current;
			list.Add(contentElement);
			foreach (IContentElement child in contentElement.GetContentElements())
			{
				list.Add(child);
			}
		}
		return list;
	}

	/// <summary>
	/// Each element is cloned into a new list, so adding to or removing from the copy's list leaves
	/// this instance's list unchanged.
	/// </summary>
	internal jd vnc()
	{
		jd copy = new jd();
		foreach (IVmlElement current in elements)
		{
			copy.elements.Add(current.Clone());
		}
		return copy;
	}

	internal jd()
	{
	}

	/// <summary>
	/// Parsing finishes inside the constructor, so the list is filled before the object is
	/// returned.
	/// </summary>
	internal jd(byte[] data, ag context)
	{
		Parse(data, context);
	}
}
