/*
 * Holds the presentation attributes of a diagram prSet element together with its optional
 * presLayoutVars and style children. It reads them from the reader's current element and writes
 * them back as a dgm:prSet element. Unset values are marked rather than nullable: strings by null,
 * integers by int.MinValue, and flags by false. Parse, Clone and ToString all follow these
 * markers, so a value that keeps its marker is never written out. Clone copies every field and
 * clones the two child objects.
 */
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Diagrams
{
	/// <summary>
	/// Defines information about the visual presentation properties of data in a diagram.
	/// </summary>
	public class PropertySet
	{
        /// <summary>
        /// Child objects, null when the element had no such child; ToString writes them inside the
        /// prSet element.
        /// </summary>
        private PresentationLayoutVariables presentationLayoutVariables;
        private ShapeStyle style;
		/// <summary>
		/// Holds the parsed coherent3DOff attribute, so true here means coherent3DOff was set, and
		/// ToString writes it back under that name.
		/// </summary>
		private bool coherent3DBehavior; 
		private string colorTransformCategory; 
		private string colorTransformType; 
		/// <summary>
		/// int.MinValue marks every integer attribute as absent; ToString writes an integer only
		/// when it is greater than that value.
		/// </summary>
		private int customRotation = int.MinValue; 
		private bool customHorizontalFlip; 
		private bool customVerticalFlip; 
		private int neighborOffsetWidth = int.MinValue; 
		private int neighborOffsetHeight = int.MinValue; 
		private int customFactorWidth = int.MinValue; 
		private int customFactorHeight = int.MinValue; 
		private int includeAngleScale = int.MinValue; 
		private int radiusScale = int.MinValue; 
		private int radiusScaleIncrement = int.MinValue; 
		private int widthScale = int.MinValue; 
		private int heightScale = int.MinValue; 
		private int fixedWidthOverride = int.MinValue; 
		private int fixedHeightOverride = int.MinValue; 
		/// <summary>
		/// Flags default to false, and ToString writes only true values, as "1", so an explicit
		/// false and a missing attribute look the same after a round trip.
		/// </summary>
		private bool textChanged;
		private string currentDiagramCategory; 
		private string currentDiagramType; 
		private bool isPlaceholder; 
		private string placeholderText; 
		private string presentationElementID; 
		private string presentationName; 
		private int presentationStyleCount = int.MinValue; 
		private int presentationStyleIndex = int.MinValue; 
		private string presentationStyleLabel; 
		private string currentStyleCategory; 
		private string currentStyleType;

		public PropertySet()
		{
		}

		internal PropertySet(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string startTag = "prSet";			
			
			// String attributes are stored as GetAttribute returns them, null when missing; an
			// empty value stays an empty string and is written back as an empty attribute.
			colorTransformCategory = reader.XmlReader.GetAttribute("csCatId");
			colorTransformType = reader.XmlReader.GetAttribute("csTypeId");
			currentDiagramCategory = reader.XmlReader.GetAttribute("loCatId");
			currentDiagramType = reader.XmlReader.GetAttribute("loTypeId");
			placeholderText = reader.XmlReader.GetAttribute("phldrT");
			presentationElementID = reader.XmlReader.GetAttribute("presAssocID");
			presentationName = reader.XmlReader.GetAttribute("presName");
			presentationStyleLabel = reader.XmlReader.GetAttribute("presStyleLbl");
			currentStyleCategory = reader.XmlReader.GetAttribute("qsCatId");
			currentStyleType = reader.XmlReader.GetAttribute("qsTypeId");

			// Raw text of the numeric and boolean attributes, converted below only when non-empty;
			// they must be read before the loop moves the reader off the start tag.
			string coherent3DOffAttribute = reader.XmlReader.GetAttribute("coherent3DOff");
			string customRotationAttribute = reader.XmlReader.GetAttribute("custAng");
			string customHorizontalFlipAttribute = reader.XmlReader.GetAttribute("custFlipHor");
			string customVerticalFlipAttribute = reader.XmlReader.GetAttribute("custFlipVert");
			string custLinFactNeighborXAttribute = reader.XmlReader.GetAttribute("custLinFactNeighborX");
			string custLinFactNeighborYAttribute = reader.XmlReader.GetAttribute("custLinFactNeighborY");
			string custLinFactXAttribute = reader.XmlReader.GetAttribute("custLinFactX");
			string custLinFactYAttribute = reader.XmlReader.GetAttribute("custLinFactY");
			string includeAngleScaleAttribute = reader.XmlReader.GetAttribute("includeAngleScale");
			string custRadScaleRadAttribute = reader.XmlReader.GetAttribute("custRadScaleRad");
			string custRadScaleIncAttribute = reader.XmlReader.GetAttribute("custRadScaleInc");
			string custScaleXAttribute = reader.XmlReader.GetAttribute("custScaleX");
			string custScaleYAttribute = reader.XmlReader.GetAttribute("custScaleY");
			string custSzXAttribute = reader.XmlReader.GetAttribute("custSzX");
			string custSzYAttribute = reader.XmlReader.GetAttribute("custSzY");
			string custTAttribute = reader.XmlReader.GetAttribute("custT");
			string phldrAttribute = reader.XmlReader.GetAttribute("phldr");
			string presStyleCntAttribute = reader.XmlReader.GetAttribute("presStyleCnt");
			string presStyleIdxAttribute = reader.XmlReader.GetAttribute("presStyleIdx");
			
			if (coherent3DOffAttribute != null && coherent3DOffAttribute.Length > 0)
			{
				coherent3DBehavior = DiagramsEnumUtil.ParseBoolean(coherent3DOffAttribute);
			}

			// int.Parse is called without a culture and throws FormatException on text that is not
			// an integer, which ends parsing. A value of -2147483648 parses to int.MinValue and is
			// then treated as unset.
			if (customRotationAttribute != null && customRotationAttribute.Length > 0)
			{
				customRotation = int.Parse(customRotationAttribute);
			}

			if (customHorizontalFlipAttribute != null && customHorizontalFlipAttribute.Length > 0)
			{
				customHorizontalFlip = DiagramsEnumUtil.ParseBoolean(customHorizontalFlipAttribute);
			}

			if (customVerticalFlipAttribute != null && customVerticalFlipAttribute.Length > 0)
			{
				customVerticalFlip = DiagramsEnumUtil.ParseBoolean(customVerticalFlipAttribute);
			}

			if (custLinFactNeighborXAttribute != null && custLinFactNeighborXAttribute.Length > 0)
			{
				this.neighborOffsetWidth = int.Parse(custLinFactNeighborXAttribute);
			}

			if (custLinFactNeighborYAttribute != null && custLinFactNeighborYAttribute.Length > 0)
			{
				this.neighborOffsetHeight = int.Parse(custLinFactNeighborYAttribute);
			}

			if (custLinFactXAttribute != null && custLinFactXAttribute.Length > 0)
			{
				this.customFactorWidth = int.Parse(custLinFactXAttribute);
			}

			if (custLinFactYAttribute != null && custLinFactYAttribute.Length > 0)
			{
				customFactorHeight = int.Parse(custLinFactYAttribute);
			}

			if (includeAngleScaleAttribute != null && includeAngleScaleAttribute.Length > 0)
			{
				includeAngleScale = int.Parse(includeAngleScaleAttribute);
			}

			if (custRadScaleRadAttribute != null && custRadScaleRadAttribute.Length > 0)
			{
				radiusScale = int.Parse(custRadScaleRadAttribute);
			}

			if (custRadScaleIncAttribute != null && custRadScaleIncAttribute.Length > 0)
			{
				radiusScaleIncrement = int.Parse(custRadScaleIncAttribute);
			}

			if (custScaleXAttribute != null && custScaleXAttribute.Length > 0)
			{
				widthScale = int.Parse(custScaleXAttribute);
			}

			if (custScaleYAttribute != null && custScaleYAttribute.Length > 0)
			{
				heightScale = int.Parse(custScaleYAttribute);
			}

			if (custSzXAttribute != null && custSzXAttribute.Length > 0)
			{
				fixedWidthOverride = int.Parse(custSzXAttribute);
			}

			if (custSzYAttribute != null && custSzYAttribute.Length > 0)
			{
				fixedHeightOverride = int.Parse(custSzYAttribute);
			}

			if (custTAttribute != null && custTAttribute.Length > 0)
			{
				textChanged = DiagramsEnumUtil.ParseBoolean(custTAttribute);
			}

			if (phldrAttribute != null && phldrAttribute.Length > 0)
			{
				isPlaceholder = DiagramsEnumUtil.ParseBoolean(phldrAttribute);
			}

			if (presStyleCntAttribute != null && presStyleCntAttribute.Length > 0)
			{
				presentationStyleCount = int.Parse(presStyleCntAttribute);
			}

			if (presStyleIdxAttribute != null && presStyleIdxAttribute.Length > 0)
			{
				presentationStyleIndex = int.Parse(presStyleIdxAttribute);
			}

			// Hands the reader to the child constructors while it is on a presLayoutVars or style
			// start tag in the diagram namespace. The end check and Read then run from wherever
			// that constructor left the reader, and any other child is skipped.
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "presLayoutVars" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
				{
					presentationLayoutVariables = new PresentationLayoutVariables(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "style" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
				{
					style = new ShapeStyle(reader);
				}

				// Stops on the prSet end tag, or on the start tag itself when prSet is
				// self-closing; the reader is left on that node.
				if (reader.XmlReader.LocalName == startTag && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// The two child objects are copied through their own Clone, and the remaining fields are
		/// copied by assignment, unset markers included, so the copy writes the same XML.
		/// </summary>
		public PropertySet Clone()
		{
            PropertySet propertySet = new PropertySet();

            if (presentationLayoutVariables != null)
            {
                propertySet.presentationLayoutVariables = presentationLayoutVariables.Clone();
            }

            if (style != null)
            {
                propertySet.style = style.Clone();
            }

            propertySet.coherent3DBehavior = coherent3DBehavior;
			propertySet.colorTransformCategory = colorTransformCategory;
			propertySet.colorTransformType = colorTransformType;
			propertySet.customRotation = customRotation;
			propertySet.customHorizontalFlip = customHorizontalFlip;
			propertySet.customVerticalFlip = customVerticalFlip;
			propertySet.neighborOffsetWidth = neighborOffsetWidth;
			propertySet.neighborOffsetHeight = neighborOffsetHeight;
			propertySet.customFactorWidth = customFactorWidth;
			propertySet.customFactorHeight = customFactorHeight;
			propertySet.includeAngleScale = includeAngleScale;
			propertySet.radiusScale = radiusScale;
			propertySet.radiusScaleIncrement = radiusScaleIncrement;
			propertySet.widthScale = widthScale;
			propertySet.heightScale = heightScale;
			propertySet.fixedWidthOverride = fixedWidthOverride;
			propertySet.fixedHeightOverride = fixedHeightOverride;
			propertySet.textChanged = textChanged;
			propertySet.currentDiagramCategory = currentDiagramCategory;
			propertySet.currentDiagramType = currentDiagramType;
			propertySet.isPlaceholder = isPlaceholder;
			propertySet.placeholderText = placeholderText;
			propertySet.presentationElementID = presentationElementID;
			propertySet.presentationName = presentationName;
			propertySet.presentationStyleCount = presentationStyleCount;
			propertySet.presentationStyleIndex = presentationStyleIndex;
			propertySet.presentationStyleLabel = presentationStyleLabel;
			propertySet.currentStyleCategory = currentStyleCategory;
			propertySet.currentStyleType = currentStyleType;

			return propertySet;
		}

		/// <summary>
		/// Attributes are written in a fixed order that differs from the order Parse reads them,
		/// each one only when it is set. String values are escaped through
		/// Util.EncodeEscapeCharacters before quoting.
		/// </summary>
		public override string ToString()
		{
			string body = "";

			if (presentationElementID != null)
			{
				body += " presAssocID=\"" + Util.EncodeEscapeCharacters(presentationElementID) + "\"";
			}
			if (presentationName != null)
			{
				body += " presName=\"" + Util.EncodeEscapeCharacters(presentationName) + "\"";
			}
			if (presentationStyleLabel != null)
			{
				body += " presStyleLbl=\"" + Util.EncodeEscapeCharacters(presentationStyleLabel) + "\"";
			}
			// Checking against int.MinValue rather than zero keeps real zeros. For example,
			// presentationStyleIndex 0 is written as presStyleIdx="0", while the untouched default
			// int.MinValue is left out.
			if (presentationStyleIndex > int.MinValue)
			{
				body += " presStyleIdx=\"" + presentationStyleIndex.ToString() + "\"";
			}
			if (presentationStyleCount > int.MinValue)
			{
				body += " presStyleCnt=\"" + presentationStyleCount.ToString() + "\"";
			}
			if (currentDiagramType != null)
			{
				body += " loTypeId=\"" + Util.EncodeEscapeCharacters(currentDiagramType) + "\"";
			}
			if (currentDiagramCategory != null)
			{
				body += " loCatId=\"" + Util.EncodeEscapeCharacters(currentDiagramCategory) + "\"";
			}
			if (currentStyleType != null)
			{
				body += " qsTypeId=\"" + Util.EncodeEscapeCharacters(currentStyleType) + "\"";
			}
			if (currentStyleCategory != null)
			{
				body += " qsCatId=\"" + Util.EncodeEscapeCharacters(currentStyleCategory) + "\"";
			}
			if (colorTransformType != null)
			{
				body += " csTypeId=\"" + Util.EncodeEscapeCharacters(colorTransformType) + "\"";
			}
			if (colorTransformCategory != null)
			{
				body += " csCatId=\"" + Util.EncodeEscapeCharacters(colorTransformCategory) + "\"";
			}
			// A true coherent3DBehavior is written as coherent3DOff="1", matching the attribute
			// Parse read it from.
			if (coherent3DBehavior)
			{
				body += " coherent3DOff=\"1\"";
			}
			if (placeholderText != null)
			{
				body += " phldrT=\"" + Util.EncodeEscapeCharacters(placeholderText) + "\"";
			}
			if (IsPlaceholder)
			{
				body += " phldr=\"1\"";
			}
			if (customRotation > int.MinValue)
			{
				body += " custAng=\"" + customRotation.ToString() + "\"";
			}
			if (customVerticalFlip)
			{
				body += " custFlipVert=\"1\"";
			}
			if (customHorizontalFlip)
			{
				body += " custFlipHor=\"1\"";
			}
			if (fixedWidthOverride > int.MinValue)
			{
				body += " custSzX=\"" + fixedWidthOverride.ToString() + "\"";
			}
			if (fixedHeightOverride > int.MinValue)
			{
				body += " custSzY=\"" + fixedHeightOverride.ToString() + "\"";
			}
			if (widthScale > int.MinValue)
			{
				body += " custScaleX=\"" + widthScale.ToString() + "\"";
			}
			if (heightScale > int.MinValue)
			{
				body += " custScaleY=\"" + heightScale.ToString() + "\"";
			}
			if (textChanged)
			{
				body += " custT=\"1\"";
			}
			if (customFactorWidth > int.MinValue)
			{
				body += " custLinFactX=\"" + customFactorWidth.ToString() + "\"";
			}
			if (customFactorHeight > int.MinValue)
			{
				body += " custLinFactY=\"" + customFactorHeight.ToString() + "\"";
			}
			if (neighborOffsetWidth > int.MinValue)
			{
				body += " custLinFactNeighborX=\"" + neighborOffsetWidth.ToString() + "\"";
			}
			if (neighborOffsetHeight > int.MinValue)
			{
				body += " custLinFactNeighborY=\"" + neighborOffsetHeight.ToString() + "\"";
			}
			if (radiusScaleIncrement > int.MinValue)
			{
				body += " custRadScaleInc=\"" + radiusScaleIncrement.ToString() + "\"";
			}
			if (radiusScale > int.MinValue)
			{
				body += " custRadScaleRad=\"" + radiusScale.ToString() + "\"";
			}
			if (includeAngleScale > int.MinValue)
			{
				body += " includeAngleScale=\"" + includeAngleScale.ToString() + "\"";
			}

			// The tag is always opened and closed as a pair, even when both children are null,
			// giving <dgm:prSet ...></dgm:prSet>; presLayoutVars comes before style.
			string xml = "<dgm:prSet" + body + ">";

			if (presentationLayoutVariables != null)
			{
				xml += presentationLayoutVariables.ToString();
			}

            if (style != null)
            {
                xml += style.ToString();
            }

            xml += "</dgm:prSet>";

			return xml;
		}

        /// <summary>
        /// Setting a string property to null or an integer property to int.MinValue removes that
        /// attribute from the next ToString output.
        /// </summary>
        public PresentationLayoutVariables PresentationLayoutVariables
        {
            get { return presentationLayoutVariables; }
            set { presentationLayoutVariables = value; }
        }

        public ShapeStyle Style
        {
            get { return style; }
            set { style = value; }
        }
		
		public bool Coherent3DBehavior
		{
			get{return coherent3DBehavior;}
			set{coherent3DBehavior = value;}
		}

		public string ColorTransformCategory
		{
			get{return colorTransformCategory;}
			set{colorTransformCategory = value;}
		}

		public string ColorTransformType
		{
			get{return colorTransformType;}
			set{colorTransformType = value;}
		}

		public int CustomRotation
		{
			get{return customRotation;}
			set{customRotation = value;}
		}

		public bool CustomHorizontalFlip
		{
			get{return customHorizontalFlip;}
			set{customHorizontalFlip = value;}
		}

		public bool CustomVerticalFlip
		{
			get{return customVerticalFlip;}
			set{customVerticalFlip = value;}
		}

		public int NeighborOffsetWidth
		{
			get{return neighborOffsetWidth;}
			set{neighborOffsetWidth = value;}
		}

		public int NeighborOffsetHeight
		{
			get{return neighborOffsetHeight;}
			set{neighborOffsetHeight = value;}
		}

		public int CustomFactorWidth
		{
			get{return customFactorWidth;}
			set{customFactorWidth = value;}
		}
		
		public int CustomFactorHeight
		{
			get{return customFactorHeight;}
			set{customFactorHeight = value;}
		}
		
		public int IncludeAngleScale
		{
			get{return includeAngleScale;}
			set{includeAngleScale = value;}
		}
		
		public int RadiusScale
		{
			get{return radiusScale;}
			set{radiusScale = value;}
		}
		
		public int RadiusScaleIncrement
		{
			get{return radiusScaleIncrement;}
			set{radiusScaleIncrement = value;}
		}
		
		public int WidthScale
		{
			get{return widthScale;}
			set{widthScale = value;}
		}
		
		public int HeightScale
		{
			get{return heightScale;}
			set{heightScale = value;}
		}
		
		public int FixedWidthOverride
		{
			get{return fixedWidthOverride;}
			set{fixedWidthOverride = value;}
		}
		
		public int FixedHeightOverride
		{
			get{return fixedHeightOverride;}
			set{fixedHeightOverride = value;}
		}

		public bool TextChanged
		{
			get{return textChanged;}
			set{textChanged = value;}
		}

		public string CurrentDiagramCategory
		{
			get{return currentDiagramCategory;}
			set{currentDiagramCategory = value;}
		}

		public string CurrentDiagramType
		{
			get{return currentDiagramType;}
			set{currentDiagramType = value;}
		}

		public bool IsPlaceholder
		{
			get{return isPlaceholder;}
			set{isPlaceholder = value;}
		}

		public string PlaceholderText
		{
			get{return placeholderText;}
			set{placeholderText = value;}
		}

		public string PresentationElementID
		{
			get{return presentationElementID;}
			set{presentationElementID = value;}
		}

		public string PresentationName
		{
			get{return presentationName;}
			set{presentationName = value;}
		}

		public int PresentationStyleCount
		{
			get{return presentationStyleCount;}
			set{presentationStyleCount = value;}
		}

		public int PresentationStyleIndex
		{
			get{return presentationStyleIndex;}
			set{presentationStyleIndex = value;}
		}

		public string PresentationStyleLabel
		{
			get{return presentationStyleLabel;}
			set{presentationStyleLabel = value;}
		}

		public string CurrentStyleCategory
		{
			get{return currentStyleCategory;}
			set{currentStyleCategory = value;}
		}		

		public string CurrentStyleType
		{
			get{return currentStyleType;}
			set{currentStyleType = value;}
		}		
	}
}
