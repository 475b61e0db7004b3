/*
 * Models a shape-properties element of a spreadsheet drawing as a set of optional parts: a
 * black-and-white mode, twelve child objects (fills, outline, effects, geometry, 3D settings and
 * transform) and one raw-XML string. The internal constructor fills these from the reader held by
 * a Document. The public properties let callers read or replace any part, Clone copies them, and
 * ToString writes them back as an xdr:spPr element. Null parts are skipped when cloning and
 * writing, so an object built by the public constructor serializes to an empty xdr:spPr element.
 */
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
	public class ShapeProperties
	{
		/// <summary>
		/// None is the no-attribute state: parsing keeps it when bwMode is absent, empty or
		/// unrecognized, and ToString omits bwMode while it holds.
		/// </summary>
		private BlackWhiteMode blackWhiteMode=BlackWhiteMode.None;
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
		/// Holds the extLst element as raw outer XML so it can be written back verbatim; null or
		/// empty means nothing is written.
		/// </summary>
		private string unsupportedItem;

		public ShapeProperties()
		{

		}

		public BlackWhiteMode BlackWhiteMode
		{
			get{return blackWhiteMode;}
			set{blackWhiteMode=value;}
		}

		public PictureFill PictureFill
		{
			get{return pictureFill;}
			set{pictureFill=value;}
		}

		public EffectList EffectList
		{
			get{return effectList;}
			set{effectList=value;}
		}

		public GradientFill GradientFill
		{
			get{return gradientFill;}
			set{gradientFill=value;}
		}

		public GroupFill GroupFill
		{
			get{return groupFill;}
			set{groupFill=value;}
		}

		public Outline Outline
		{
			get{return outline;}
			set{outline=value;}
		}

		public NoFill NoFill
		{
			get{return noFill;}
			set{noFill=value;}
		}

		public PatternFill PatternFill
		{
			get{return patternFill;}
			set{patternFill=value;}
		}

		public PresetGeometry PresetGeometry
		{
			get{return presetGeometry;}
			set{presetGeometry=value;}
		}

		public Scene3D Scene3D
		{
			get{return scene3D;}
			set{scene3D=value;}
		}

		public SolidFill SolidFill
		{
			get{return solidFill;}
			set{solidFill=value;}
		}

		public Shape3D Shape3D
		{
			get{return shape3D;}
			set{shape3D=value;}
		}

		public Transform2D Transform2D
		{
			get{return transform2D;}
			set{transform2D=value;}
		}

		/// <summary>
		/// Expects the Document's reader to be positioned on the spPr start element, because
		/// reading starts and stops relative to that element's local name.
		/// </summary>
		internal ShapeProperties(Document documentReferenceProperties)
		{
			ParseShapeProperties(documentReferenceProperties);
		}

		private void ParseShapeProperties(Document documentReferenceProperties)
		{

			// The starting element's local name is remembered so the loop below can recognize its
			// own closing tag, or a self-closing start tag, as the point to stop.
			string name=documentReferenceProperties.Reader.LocalName;

			string blackWhiteModeAttribute=documentReferenceProperties.Reader.GetAttribute("bwMode");

			// Only exact bwMode spellings change the mode; for example bwMode="ltGray" gives
			// LtGray, while "LtGray" matches no case because the comparison is case-sensitive, and
			// it leaves None.
			if(blackWhiteModeAttribute!=null && blackWhiteModeAttribute.Length > 0)
			{
				switch (blackWhiteModeAttribute)
				{
					case "auto":
						blackWhiteMode=BlackWhiteMode.Auto;
						break;
					case "black":
						blackWhiteMode=BlackWhiteMode.Black;
						break;
					case "blackGray":
						blackWhiteMode=BlackWhiteMode.BlackGray;
						break;
					case"blackWhite":
						blackWhiteMode=BlackWhiteMode.BlackWhite;
						break;
					case"clr":
						blackWhiteMode=BlackWhiteMode.Clr;
						break;
					case "gray":
						blackWhiteMode=BlackWhiteMode.Gray;
						break;
					case "grayWhite":
						blackWhiteMode=BlackWhiteMode.GrayWhite;
						break;
					case "hidden":
						blackWhiteMode=BlackWhiteMode.Hidden;
						break;
					case "invGray":
						blackWhiteMode=BlackWhiteMode.InvGray;
						break;
					case "ltGray":
						blackWhiteMode=BlackWhiteMode.LtGray;
						break;
					case "white":
						blackWhiteMode=BlackWhiteMode.White;
						break;
					default:
						break;
				}
			}

			// Visits the nodes inside the element in document order, so children are recognized in
			// any order; a repeated child replaces the earlier one because its field is simply
			// reassigned.
			while (true)
			{
				if(documentReferenceProperties.Reader.LocalName=="blipFill" && documentReferenceProperties.Reader.NamespaceURI==Document.drawingNamespace && documentReferenceProperties.Reader.IsStartElement())
				{
					pictureFill=new PictureFill(documentReferenceProperties);
				}
				else if(documentReferenceProperties.Reader.LocalName=="effectLst" && documentReferenceProperties.Reader.NamespaceURI==Document.drawingNamespace && documentReferenceProperties.Reader.IsStartElement())
				{
					effectList=new EffectList(documentReferenceProperties);
				}
				else if(documentReferenceProperties.Reader.LocalName=="gradFill" && documentReferenceProperties.Reader.NamespaceURI==Document.drawingNamespace && documentReferenceProperties.Reader.IsStartElement())
				{
					gradientFill=new GradientFill(documentReferenceProperties);
				}
				else if(documentReferenceProperties.Reader.LocalName=="grpFill" && documentReferenceProperties.Reader.NamespaceURI==Document.drawingNamespace && documentReferenceProperties.Reader.IsStartElement())
				{
					// GroupFill and NoFill are created without passing the reader, so the Read at
					// the bottom of the loop moves past their elements.
					groupFill=new GroupFill();
				}
				else if(documentReferenceProperties.Reader.LocalName=="ln" && documentReferenceProperties.Reader.NamespaceURI==Document.drawingNamespace && documentReferenceProperties.Reader.IsStartElement())
				{
					outline=new Outline(documentReferenceProperties);
				}
				else if(documentReferenceProperties.Reader.LocalName=="noFill" && documentReferenceProperties.Reader.NamespaceURI==Document.drawingNamespace && documentReferenceProperties.Reader.IsStartElement())
				{
					noFill=new NoFill();
				}
				else if(documentReferenceProperties.Reader.LocalName=="pattFill" && documentReferenceProperties.Reader.NamespaceURI==Document.drawingNamespace && documentReferenceProperties.Reader.IsStartElement())
				{
					patternFill=new PatternFill(documentReferenceProperties);
				}
				else if(documentReferenceProperties.Reader.LocalName=="prstGeom" && documentReferenceProperties.Reader.NamespaceURI==Document.drawingNamespace && documentReferenceProperties.Reader.IsStartElement())
				{
					presetGeometry=new PresetGeometry(documentReferenceProperties);
				}
				else if(documentReferenceProperties.Reader.LocalName=="scene3d" && documentReferenceProperties.Reader.NamespaceURI==Document.drawingNamespace && documentReferenceProperties.Reader.IsStartElement())
				{
					scene3D=new Scene3D(documentReferenceProperties);
				}
				else if(documentReferenceProperties.Reader.LocalName=="solidFill" && documentReferenceProperties.Reader.NamespaceURI==Document.drawingNamespace && documentReferenceProperties.Reader.IsStartElement())
				{
					solidFill=new SolidFill(documentReferenceProperties);
				}
				else if(documentReferenceProperties.Reader.LocalName=="sp3d" && documentReferenceProperties.Reader.NamespaceURI==Document.drawingNamespace && documentReferenceProperties.Reader.IsStartElement())
				{
					shape3D=new Shape3D(documentReferenceProperties);
				}
				else if(documentReferenceProperties.Reader.LocalName=="xfrm" && documentReferenceProperties.Reader.NamespaceURI==Document.drawingNamespace && documentReferenceProperties.Reader.IsStartElement())
				{
					transform2D=new Transform2D(documentReferenceProperties);
				}
				else if(documentReferenceProperties.Reader.LocalName=="extLst" && documentReferenceProperties.Reader.NamespaceURI==Document.drawingNamespace && documentReferenceProperties.Reader.IsStartElement())
				{
					// ReadOuterXml consumes the whole extLst subtree and leaves the reader on the
					// node after it, so the end test below sees that next node rather than extLst.
					unsupportedItem=documentReferenceProperties.Reader.ReadOuterXml();
				}

				// The end test runs on whatever node the reader holds after a child is parsed,
				// with no Read in between. The empty-element branch handles a self-closing start
				// tag, which has no separate end node.
				if(documentReferenceProperties.Reader.LocalName==name && documentReferenceProperties.Reader.NamespaceURI==Document.reportsheetNamespace && documentReferenceProperties.Reader.NodeType==XmlNodeType.EndElement)
				{
					break;
				}
				else if(documentReferenceProperties.Reader.LocalName==name && documentReferenceProperties.Reader.NamespaceURI==Document.reportsheetNamespace && documentReferenceProperties.Reader.IsEmptyElement)
				{
					break;
				}
				else
				{
					// Nodes not matched above, including unknown elements and their descendants,
					// are stepped over one node at a time.
					documentReferenceProperties.Reader.Read();
				}
			}
		}

		/// <summary>
		/// Returns true only for the exact text "1"; "0", "true", an empty string or null all give
		/// false.
		/// </summary>
		internal static bool ParseBlackWhiteModeValue(string text)
		{
			if(text=="1")
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Each non-null part is copied through its own Clone and null parts stay null. The enum
		/// and the string are assigned directly, since neither can be changed in place.
		/// </summary>
		public ShapeProperties Clone()
		{
			ShapeProperties clone=new ShapeProperties();

			clone.blackWhiteMode=blackWhiteMode;
			clone.unsupportedItem=unsupportedItem;

			if(pictureFill!=null)
			{
				clone.pictureFill=pictureFill.Clone();
			}
			if(effectList!=null)
			{
				clone.effectList=effectList.Clone();
			}
			if(gradientFill!=null)
			{
				clone.gradientFill=gradientFill.Clone();
			}
			if(groupFill!=null)
			{
				clone.groupFill=groupFill.Clone();
			}
			if(outline!=null)
			{
				clone.outline=outline.Clone();
			}
			if(noFill!=null)
			{
				clone.noFill=noFill.Clone();
			}
			if(patternFill!=null)
			{
				clone.patternFill=patternFill.Clone();
			}
			if(presetGeometry!=null)
			{
				clone.presetGeometry=presetGeometry.Clone();
			}
			if(scene3D!=null)
			{
				clone.scene3D=scene3D.Clone();
			}
			if(solidFill!=null)
			{
				clone.solidFill=solidFill.Clone();
			}
			if(shape3D!=null)
			{
				clone.shape3D=shape3D.Clone();
			}
			if(transform2D!=null)
			{
				clone.transform2D=transform2D.Clone();
			}

			return clone;
		}

		/// <summary>
		/// Writes the parts in a fixed order (transform, geometry, fills, outline, effects, 3D,
		/// then the raw extLst), whatever order they were read in. Every non-null fill is written,
		/// so setting more than one fill emits several fill elements.
		/// </summary>
		public override string ToString()
		{
			string attributes="";

			if(blackWhiteMode!=BlackWhiteMode.None)
			{
				string value="";

				switch (blackWhiteMode)
				{
					case BlackWhiteMode.Auto:
						value="auto";
						break;
					case BlackWhiteMode.Black:
						value="black";
						break;
					case BlackWhiteMode.BlackGray:
						value="blackGray";
						break;
					case BlackWhiteMode.BlackWhite:
						value="blackWhite";
						break;
					case BlackWhiteMode.Clr:
						value="clr";
						break;
					case BlackWhiteMode.Gray:
						value="gray";
						break;
					case BlackWhiteMode.GrayWhite:
						value="grayWhite";
						break;
					case BlackWhiteMode.Hidden:
						value="hidden";
						break;
					case BlackWhiteMode.InvGray:
						value="invGray";
						break;
					case BlackWhiteMode.LtGray:
						value="ltGray";
						break;
					case BlackWhiteMode.White:
						value="white";
						break;
					default:
						break;
				}

				// For example, Gray with only Transform2D set gives <xdr:spPr bwMode="gray">,
				// followed by the transform's XML and </xdr:spPr>.
				attributes+=" bwMode=\""+value+"\"";
			}

			string outerXml="<xdr:spPr"+attributes+">";

			if(transform2D!=null)
			{
				outerXml+=transform2D.ToString();
			}
			if(presetGeometry!=null)
			{
				outerXml+=presetGeometry.ToString();
			}
			if(noFill!=null)
			{
				outerXml+=noFill.ToString();
			}
			if(solidFill!=null)
			{
				outerXml+=solidFill.ToString();
			}
			if(gradientFill!=null)
			{
				outerXml+=gradientFill.ToString();
			}
			if(pictureFill!=null)
			{
				outerXml+=pictureFill.ToString();
			}
			if(patternFill!=null)
			{
				outerXml+=patternFill.ToString();
			}
			if(groupFill!=null)
			{
				outerXml+=groupFill.ToString();
			}
			if(outline!=null)
			{
				outerXml+=outline.ToString();
			}
			if(effectList!=null)
			{
				outerXml+=effectList.ToString();
			}
			if(scene3D!=null)
			{
				outerXml+=scene3D.ToString();
			}
			if(shape3D!=null)
			{
				outerXml+=shape3D.ToString();
			}
			if(unsupportedItem!=null)
			{
				if(unsupportedItem.Length > 0)
				{
					outerXml+=unsupportedItem;
				}
			}
			outerXml+="</xdr:spPr>";

			return outerXml;
		}
	}
}
