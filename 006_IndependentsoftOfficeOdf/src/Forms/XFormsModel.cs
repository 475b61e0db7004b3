/*
 * Represents an xforms:model element without keeping any of its content. Parsing only moves the
 * reader to the model's end tag, Clone returns a fresh empty model, and ToString always writes an
 * empty xforms:model element.
 */
namespace Independentsoft.Office.Odf.Forms
{
	
	public class XFormsModel : IOfficeFormsContent, IContentElement
	{
		private IContentElement parent;
		
		public XFormsModel	()
		{
		}
		
		internal XFormsModel(InternalXmlReader reader)
		{
			this.Parse(reader);
		}
		
		
		private void Parse (InternalXmlReader reader)
		{
			string localNameStart = "model";
			string nsUri = "http://www.w3.org/2002/xforms";
			
			while (true)
			{
				// Stops on the closing xforms:model tag or on an empty model element; every node
				// in between is read and discarded.
				if (reader.XmlReader.LocalName == localNameStart && reader.XmlReader.NamespaceURI == nsUri && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				
				reader.XmlReader.Read();
			}
		}
		
		public System.Collections.Generic.IList<IContentElement> GetContentElements ()
		{
			return new System.Collections.Generic.List<IContentElement>();
		}
		
		public IContentElement GetParent ()
		{
			return parent;
		}
		
		void IContentElement.SetParent (IContentElement parent)
		{
			this.parent = parent;
		}
		
		public XFormsModel	Clone ()
		{
			// The parent is not carried over, so the copy has none until SetParent is called.
			return new XFormsModel();
		}
		
		IOfficeFormsContent IOfficeFormsContent.Clone ()
		{
			return this.Clone ();
		}
		
		public override string ToString()
		{
			string attributeString = "";
			return "<xforms:model" + attributeString + ">" + "</xforms:model>";
		}
	}
}
