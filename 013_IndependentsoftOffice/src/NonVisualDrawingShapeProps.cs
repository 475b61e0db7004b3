/*
 * Holds a relative-resize flag, an optional ShapeLocking child and raw extension-list XML. It
 * parses them from the reader at b.wat with the same read loop as ShapeProperties and writes them
 * back in ToString.
 */
using Independentsoft.Office.Drawing;

internal class NonVisualDrawingShapeProps {
	private bool preferRelativeResize; // preferRelativeResize
	private ShapeLocking shapeLocking;
	private string extensionListXml; // extLst
	public NonVisualDrawingShapeProps() {
	}
	internal NonVisualDrawingShapeProps(af b){
		Parse(b);
	}
	/// <summary>
	/// The flag comes from an attribute read before the loop, so the reader must start on the
	/// element itself. The extLst branch uses continue because Skip and ReadInnerXml have already
	/// advanced the reader past that element.
	/// </summary>
	private void Parse(af b){
		string elementName = jv.vtr(112861);
		string attributeValue = b.wat.GetAttribute(jv.vtr(112853));
		if (attributeValue != null && attributeValue.Length > 0) {
			preferRelativeResize = hb.ljn (attributeValue);
		}
		while(true){
			if(b.wat.LocalName == jv.vtr(112815) && b.wat.NamespaceURI == jv.vtr(83999) && b.wat.IsStartElement()){
				shapeLocking = new ShapeLocking(b);
			}
			else if(b.wat.LocalName == "extLst" && b.wat.NamespaceURI == jv.vtr(83999) && b.wat.IsStartElement()){
				if(b.wat.IsEmptyElement){
					b.wat.Skip();
				}
				else{
					extensionListXml = b.wat.ReadInnerXml();
				}
				continue;
			}
			if(b.wat.LocalName == elementName && b.wat.NamespaceURI == jv.vtr(83999) && (b.wat.NodeType == System.Xml.XmlNodeType.EndElement || b.wat.IsEmptyElement)){
				break;
			}
			b.wat.Read();
		}
	}
	internal NonVisualDrawingShapeProps Clone() {
		NonVisualDrawingShapeProps copy = new NonVisualDrawingShapeProps ();
		if (shapeLocking != null) {
			copy.shapeLocking = shapeLocking.Clone ();
		}
		copy.extensionListXml = extensionListXml;
		return copy;
	}
	public override string ToString(){
		string v = "";
		v += jv.vtr(192040);
		// Only true is written, as 1; false produces no attribute, which matches the field's
		// default when nothing is parsed.
		if (preferRelativeResize) {
			v += " preferRelativeResize=\"" + "1" + "\"";
		}
		v += ">";
		if (shapeLocking != null) {
			v += shapeLocking.ToString ();
		}
		if (extensionListXml != null) {
			v += "<a:extLst>" + extensionListXml + "</a:extLst>";
		}
		v += jv.vtr(192037);
		return v;
	}
	internal static bool IsMatch(string value) {
		return (value == jv.vtr(192048)) ? true : false;
	}
	internal string ExtensionListXml {
		get {
			return extensionListXml;
		}
		set {
			extensionListXml = value;
		}
	}
	internal bool PreferRelativeResize {
		get {
			return preferRelativeResize;
		}
		set {
			preferRelativeResize = value;
		}
	}
	internal ShapeLocking ShapeLocking {
		get {
			return shapeLocking;
		}
		set {
			shapeLocking = value;
		}
	}
}
