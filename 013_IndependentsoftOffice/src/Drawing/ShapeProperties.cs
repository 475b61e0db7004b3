/*
 * Reads and writes a shape-properties element. The internal constructor walks the reader at b.wat
 * through the element, turning each recognized child in the shared namespace into a typed member,
 * keeping the bwMode attribute and storing any extLst content as raw inner XML. ToString then
 * rebuilds the markup from whichever members are set, in a fixed order, and Clone builds a copy
 * from each member's own Clone. Members are independent nullable slots exposed through plain
 * properties, so a null member is simply left out of the output.
 */
namespace Independentsoft.Office.Drawing
{
	public class ShapeProperties {
		/// <summary>
		/// Stays None unless a non-empty bwMode attribute is parsed or the property is set; None
		/// also suppresses the attribute in ToString.
		/// </summary>
		private BlackWhiteMode blackWhiteMode = Independentsoft.Office.Drawing.BlackWhiteMode.None; //bwMode
		private PictureFill pictureFill;
		private EffectList effectList;
		private GradientFill gradientFill;
		private GroupFill groupFill;
		private Outline outline;
		private NoFill noFill;
		private PatternFill patternFill;
		private PresetGeometry presetGeometry;
		private Scene3D scene3D;
		private SolidFill solidFill;
		private Shape3D shape3D;
		private Transform2D transform2D;
		/// <summary>
		/// Holds the extension list's inner XML verbatim, without its wrapping element; ToString
		/// adds an a:extLst wrapper around it.
		/// </summary>
		private string extensionListXml; //extLst
		/// <summary>
		/// Initializes a new instance of the ShapeProperties class.
		/// </summary>
		public ShapeProperties(){ 
		}
		internal ShapeProperties(af b){
			Parse(b);
		}
		/// <summary>
		/// Expects the reader on the element itself, since the attribute is read before any Read
		/// call. Each pass inspects the current node: a recognized child start element goes to its
		/// type's constructor, a repeated child overwrites the earlier one, and other nodes are
		/// stepped over. The loop stops on the end tag of the name held in elementName, or on that
		/// element itself when it is self-closing.
		/// </summary>
		private void Parse(af b){
			string elementName = jv.vtr(106930);
			string attributeValue = b.wat.GetAttribute("bwMode");
			// A missing or empty attribute keeps the None default.
			if (attributeValue != null && attributeValue.Length > 0) {
				blackWhiteMode = hb.lkc (attributeValue);
			}
			while(true){
				if(b.wat.LocalName == "blipFill" && b.wat.NamespaceURI == jv.vtr(83999) && b.wat.IsStartElement()){
					pictureFill = new PictureFill(b);
				}
				else if(b.wat.LocalName == "effectLst" && b.wat.NamespaceURI == jv.vtr(83999) && b.wat.IsStartElement()){
					effectList = new EffectList(b);
				}
				else if(b.wat.LocalName == "gradFill" && b.wat.NamespaceURI == jv.vtr(83999) && b.wat.IsStartElement()){
					gradientFill = new GradientFill(b);
				}
				else if(b.wat.LocalName == "grpFill" && b.wat.NamespaceURI == jv.vtr(83999) && b.wat.IsStartElement()){
					groupFill = new GroupFill();
				}
				else if(b.wat.LocalName == "ln" && b.wat.NamespaceURI == jv.vtr(83999) && b.wat.IsStartElement()){
					outline = new Outline(b);
				}
				else if(b.wat.LocalName == "noFill" && b.wat.NamespaceURI == jv.vtr(83999) && b.wat.IsStartElement()){
					noFill = new NoFill();
				}
				else if(b.wat.LocalName == "pattFill" && b.wat.NamespaceURI == jv.vtr(83999) && b.wat.IsStartElement()){
					patternFill = new PatternFill(b);
				}
				else if(b.wat.LocalName == "prstGeom" && b.wat.NamespaceURI == jv.vtr(83999) && b.wat.IsStartElement()){
					presetGeometry = new PresetGeometry(b);
				}
				else if(b.wat.LocalName == "scene3d" && b.wat.NamespaceURI == jv.vtr(83999) && b.wat.IsStartElement()){
					scene3D = new Scene3D(b);
				}
				else if(b.wat.LocalName == "solidFill" && b.wat.NamespaceURI == jv.vtr(83999) && b.wat.IsStartElement()){
					solidFill = new SolidFill(b);
				}
				else if(b.wat.LocalName == "sp3d" && b.wat.NamespaceURI == jv.vtr(83999) && b.wat.IsStartElement()){
					shape3D = new Shape3D(b);
				}
				else if(b.wat.LocalName == "xfrm" && b.wat.NamespaceURI == jv.vtr(83999) && b.wat.IsStartElement()){
					transform2D = new Transform2D(b);
				}
				else if(b.wat.LocalName == "extLst" && b.wat.NamespaceURI == jv.vtr(83999) && b.wat.IsStartElement()){
					// Skip and ReadInnerXml both move the reader past the whole extLst element, so
					// continue re-examines the node now current; falling through to the Read at
					// the bottom would step over a sibling that directly follows.
					if(b.wat.IsEmptyElement){
						b.wat.Skip();
					}
					else{
						extensionListXml = b.wat.ReadInnerXml();
					}
					continue;
				}
				// Checked after the child branches too, so a self-closing element ends parsing on
				// the first pass with no children read.
				if(b.wat.LocalName == elementName && b.wat.NamespaceURI == jv.vtr(83999) && (b.wat.NodeType == System.Xml.XmlNodeType.EndElement || b.wat.IsEmptyElement)){
					break;
				}
				b.wat.Read();
			}
		}
		/// <summary>
		/// Creates a new ShapeProperties instance that is a copy of the current ShapeProperties instance.
		/// </summary>
		public ShapeProperties Clone (){ 
			// Each non-null child is copied through its own Clone, so the copy shares no child
			// objects with this instance; the extension XML is assigned directly, which is
			// harmless because strings are immutable.
			ShapeProperties copy = new ShapeProperties();
			copy.BlackWhiteMode = blackWhiteMode;
			if (pictureFill != null) {
				copy.pictureFill = pictureFill.Clone ();
			}
			if (effectList != null) {
				copy.effectList = effectList.Clone ();
			}
			if (gradientFill != null) {
				copy.gradientFill = gradientFill.Clone ();
			}
			if (groupFill != null) {
				copy.groupFill = groupFill.Clone ();
			}
			if (outline != null) {
				copy.outline = outline.Clone ();
			}
			if (noFill != null) {
				copy.noFill = noFill.Clone ();
			}
			if (patternFill != null) {
				copy.patternFill = patternFill.Clone ();
			}
			if (presetGeometry != null) {
				copy.presetGeometry = presetGeometry.Clone ();
			}
			if (scene3D != null) {
				copy.scene3D = scene3D.Clone ();
			}
			if (solidFill != null) {
				copy.solidFill = solidFill.Clone ();
			}
			if (shape3D != null) {
				copy.shape3D = shape3D.Clone ();
			}
			if (transform2D != null) {
				copy.transform2D = transform2D.Clone ();
			}
			copy.extensionListXml = extensionListXml;
			return copy;
		}
		/// <summary>
		/// Builds the element by string concatenation. Children are emitted in a fixed order
		/// (transform, geometry, the fill members, outline, effects, scene, 3D shape, extension
		/// list) regardless of the order they were parsed or set, and every non-null fill is
		/// written even if several are set. For example, with only Transform2D and SolidFill set
		/// and BlackWhiteMode None, the result is &lt;a:spPr&gt;, the transform markup, the solid
		/// fill markup, then &lt;/a:spPr&gt;.
		/// </summary>
		public override string ToString(){
			string v = "";
			v += "<a:spPr";
			BlackWhiteMode o = blackWhiteMode;
			if (o != BlackWhiteMode.None) {
				v += " bwMode=\"" + hb.lkd (blackWhiteMode) + "\"";
			}
			v += ">";
			if (transform2D != null) {
				v += transform2D.ToString ();
			}
			if (presetGeometry != null) {
				v += presetGeometry.ToString ();
			}
			if (noFill != null) {
				v += noFill.ToString ();
			}
			if (solidFill != null) {
				v += solidFill.ToString ();
			}
			if (gradientFill != null) {
				v += gradientFill.ToString ();
			}
			if (pictureFill != null) {
				v += pictureFill.ToString ();
			}
			if (patternFill != null) {
				v += patternFill.ToString ();
			}
			if (groupFill != null) {
				v += groupFill.ToString ();
			}
			if (outline != null) {
				v += outline.ToString ();
			}
			if (effectList != null) {
				v += effectList.ToString ();
			}
			if (scene3D != null) {
				v += scene3D.ToString ();
			}
			if (shape3D != null) {
				v += shape3D.ToString ();
			}
			if (extensionListXml != null) {
				v += "<a:extLst>" + extensionListXml + "</a:extLst>";
			}
			v += "</a:spPr>";
			return v;
		}
		/// <summary>
		/// Compares value against a single fixed name and returns true only on an exact,
		/// case-sensitive match.
		/// </summary>
		internal static bool IsMatch(string value) {
			return (value == jv.vtr(192473)) ? true : false;
		}
		/// <summary>
		/// Setting null removes the extension list from ToString output; a non-null value is
		/// inserted unchanged, so it has to be well-formed inner XML for the output to stay
		/// well-formed.
		/// </summary>
		public string ExtensionListXml {
			get {
				return extensionListXml;
			}
			set {
				extensionListXml = value;
			}
		}
		public BlackWhiteMode BlackWhiteMode {
			get {
				return blackWhiteMode;
			}
			set {
				blackWhiteMode = value;
			}
		}
		/// <summary>
		/// Specifies a JPEG, PNG, TIFF, BMP, WMF, or other image obtained either from an external source, or embedded into
		/// the file itself.
		/// </summary>
		public PictureFill PictureFill {
			get {
				return pictureFill;
			}
			set {
				pictureFill = value;
			}
		}
		public EffectList EffectList {
			get {
				return effectList;
			}
			set {
				effectList = value;
			}
		}
		/// <summary>
		/// Used to specify a gradient that is to be applied to a shape's filling. 
		/// </summary>
		public GradientFill GradientFill {
			get {
				return gradientFill;
			}
			set {
				gradientFill = value;
			}
		}
		public GroupFill GroupFill {
			get {
				return groupFill;
			}
			set {
				groupFill = value;
			}
		}
		/// <summary>
		/// Like the other member properties, the setter stores the reference without copying or
		/// validation; assigning null drops the element from ToString output.
		/// </summary>
		public Outline Outline {
			get {
				return outline;
			}
			set {
				outline = value;
			}
		}
		public NoFill NoFill {
			get {
				return noFill;
			}
			set {
				noFill = value;
			}
		}
		public PatternFill PatternFill {
			get {
				return patternFill;
			}
			set {
				patternFill = value;
			}
		}
		/// <summary>
		/// Preset geometry is used to render a shape instead of using a custom geometry
		/// defined via DrawingML and the DML framework
		/// </summary>
		public PresetGeometry PresetGeometry {
			get {
				return presetGeometry;
			}
			set {
				presetGeometry = value;
			}
		}
		/// <summary>
		/// Specifies 3D scene properties
		/// </summary>
		public Scene3D Scene3D {
			get {
				return scene3D;
			}
			set {
				scene3D = value;
			}
		}
		public SolidFill SolidFill {
			get {
				return solidFill;
			}
			set {
				solidFill = value;
			}
		}
		/// <summary>
		/// Specifies 3D properties
		/// </summary>
		public Shape3D Shape3D {
			get {
				return shape3D;
			}
			set {
				shape3D = value;
			}
		}
		public Transform2D Transform2D {
			get {
				return transform2D;
			}
			set {
				transform2D = value;
			}
		}
	}
}
