/*
 * Wraps a drawing fragment kept as raw XML. The constructor passes it through
 * Util.DeclareCompatibilityPrefixes, every Clone builds a new instance from the stored string, and
 * ToString returns that string unchanged.
 */
namespace Independentsoft.Office.Spreadsheet.Drawing
{
    class VerbatimDrawingElement : Anchor, IAnchorElement, IGroupElement
    {
        private string xml;

        internal VerbatimDrawingElement(string xml)
        {
			this.xml = Util.DeclareCompatibilityPrefixes(xml);
        }
		
		internal override Anchor CloneAnchor()
        {
            return new VerbatimDrawingElement(xml);
        }
		
		IAnchorElement IAnchorElement.Clone()
        {
            return new VerbatimDrawingElement(xml);
        }

		IGroupElement IGroupElement.Clone()
        {
            return new VerbatimDrawingElement(xml);
        }

		public override string ToString()
        {
            return xml;
        }
    }
}
