namespace Independentsoft.Office.Odf.Forms;


using Independentsoft.Office.Odf;
using System.Collections.Generic;


/// <summary>
/// This class represents the XForms Model used by the document.
/// </summary>
public class XFormsModel : IOfficeFormsContent, IContentElement
{
	private IContentElement parent;

	public XFormsModel()
	{
	}

	internal XFormsModel(Reader reader)
	{
		// The model's content is not kept; parsing only moves the reader past it.
		Parse(reader);
	}

	private void Parse(Reader reader)
	{
		string namespaceUri = reader.XmlReader.NamespaceURI;

		while (true)
		{
			// The end check looks for a model element in the same namespace as the start tag, and
			// the whole subtree up to that tag is skipped.
			if (reader.XmlReader.LocalName == "model" && reader.XmlReader.NamespaceURI == namespaceUri && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
			{
				break;
			}

			reader.XmlReader.Read();
		}
	}

	public IList<IContentElement> GetContentElements()
	{
		return new List<IContentElement>();
	}

	public IContentElement GetParent()
	{
		return parent;
	}

	void IContentElement.SetParent(IContentElement parent)
	{
		this.parent = parent;
	}

	/// <summary>
	/// Creates a deep copy of the XForms model.
	/// </summary>
	/// <returns>Cloned XForms model.</returns>
	public XFormsModel Clone()
	{
		// Nothing is stored apart from the parent link, and that link is not copied, so a fresh
		// empty model is the whole copy.
		return new XFormsModel();
	}

	IOfficeFormsContent IOfficeFormsContent.Clone()
	{
		return Clone();
	}

	/// <summary>
	/// Returns the XML representation of the XForms model.
	/// </summary>
	/// <returns>The XML string of this instance.</returns>
	public override string ToString()
	{
		string attributes = "";
		// Always written as an empty xforms:model element, whatever it was read from.
		return "<xforms:model" + attributes + ">" + "</xforms:model>";
	}
}
