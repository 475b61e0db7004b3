/// <summary>
/// Wraps two non-visual property objects for a shape, filling them from the reader when a matching
/// child element is found and emitting them in ToString. Both members start as fresh default
/// instances and are replaced only by parsed children, so Clone and ToString never meet a null
/// member.
/// </summary>
internal class NonVisualShapeProps {
	private NonVisualDrawingShapeProps shapeDrawingProperties = new NonVisualDrawingShapeProps();
	private hi nonVisualDrawingProperties = new hi();
	internal NonVisualShapeProps() {
	}
	internal NonVisualShapeProps(af b){
		Parse(b);
	}
	/// <summary>
	/// No branch here uses continue, so after a child is built, the end check and Read always
	/// follow.
	/// </summary>
	private void Parse(af b){
		string elementName = jv.vtr(113434);
		while(true){
			if(b.wat.LocalName == jv.vtr(112861) && b.wat.NamespaceURI == jv.vtr(83999) && b.wat.IsStartElement()){
				shapeDrawingProperties = new NonVisualDrawingShapeProps(b);
			}
			else if(b.wat.LocalName == jv.vtr(114410) && b.wat.NamespaceURI == jv.vtr(83999) && b.wat.IsStartElement()){
				nonVisualDrawingProperties = new hi(b);
			}
			if(b.wat.LocalName == elementName && b.wat.NamespaceURI == jv.vtr(83999) && (b.wat.NodeType == System.Xml.XmlNodeType.EndElement || b.wat.IsEmptyElement)){
				break;
			}
			b.wat.Read();
		}
	}
	internal NonVisualShapeProps Clone() {
		NonVisualShapeProps newValue = new NonVisualShapeProps ();
		newValue.shapeDrawingProperties = shapeDrawingProperties.Clone ();
		newValue.nonVisualDrawingProperties = nonVisualDrawingProperties.map ();
		return newValue;
	}
	/// <summary>
	/// The hi member is written before the shape drawing properties regardless of parse order. The
	/// hi part is left out when hi.maq returns true for its text, while the other part is always
	/// written.
	/// </summary>
	public override string ToString(){
		string v = jv.vtr(192024);
		string v2;
		v2 = nonVisualDrawingProperties.ToString ();
		if (!hi.maq (v2)) {
			v += v2;
		}
		v2 = shapeDrawingProperties.ToString ();
		v += v2;
		v += jv.vtr(192021);
		return v;
	}
	internal static bool IsMatch(string value) {
		return (value == jv.vtr(192481)) ? true : false;
	}
	internal NonVisualDrawingShapeProps ShapeDrawingProperties {
		get {
			return shapeDrawingProperties;
		}
	}
	internal hi NonVisualDrawingProperties {
		get {
			return nonVisualDrawingProperties;
		}
	}
}
