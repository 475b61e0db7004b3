/*
 * Holds the attributes and two optional child elements of a diagram prSet element, reads them from
 * a NamespaceXmlReader and writes them back out as XML text. The internal constructor runs Parse,
 * which copies string attributes as given and converts numeric and flag attributes. Parse then
 * walks forward through the element, handing the reader to the child constructors for
 * presLayoutVars and style, until it reaches the end of prSet. Unset integers hold int.MinValue
 * and unset flags hold false, and ToString uses those defaults to decide which attributes to leave
 * out. Clone builds a new set whose two child objects come from their own Clone methods.
 */
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
	/// <summary>
	/// Represents diagram presentation layout properties.
	/// </summary>
	public class PropertySet
    {
		/// <summary>
		/// Creates an empty set: every integer property is int.MinValue, every flag is false and
		/// every string and child is null, so ToString emits a bare &lt;prSet&gt;&lt;/prSet&gt;.
		/// </summary>
		public PropertySet()
		{

		}

		/// <summary>
		/// Expects the reader to sit on a prSet start element, because Parse reads attributes from
		/// the current node before moving on. The reader is left on the prSet end element, or on
		/// the element itself when it is empty.
		/// </summary>
		internal PropertySet(NamespaceXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(NamespaceXmlReader reader)
		{
			// String attributes are stored as returned: GetAttribute gives null when the attribute
			// is absent and an empty string when it is present but empty. ToString later writes an
			// empty string back out as an attribute, while it leaves out null.
			colorTransformCategoryID = reader.XmlReader.GetAttribute("csCatId");
			colorTransformTypeID = reader.XmlReader.GetAttribute("csTypeId");
			quickStyleCategoryID = reader.XmlReader.GetAttribute("qsCatId");
			quickStyleTypeID = reader.XmlReader.GetAttribute("qsTypeId");
			placeholderText = reader.XmlReader.GetAttribute("phldrT");
			presentationElementID = reader.XmlReader.GetAttribute("presAssocID");
			presentationName = reader.XmlReader.GetAttribute("presName");
			presentationStyleLabel = reader.XmlReader.GetAttribute("presStyleLbl");
			layoutCategoryID = reader.XmlReader.GetAttribute("loCatId");
			layoutTypeID = reader.XmlReader.GetAttribute("loTypeId");

			// Numeric and flag attributes are first read as raw text, so absent or empty values
			// can be skipped and the field keeps the default that marks it as unset.
			string coherent3DOff = reader.XmlReader.GetAttribute("coherent3DOff");
			string custAng = reader.XmlReader.GetAttribute("custAng");
			string custFlipHor = reader.XmlReader.GetAttribute("custFlipHor");
			string custFlipVert = reader.XmlReader.GetAttribute("custFlipVert");
			string custLinFactNeighborX = reader.XmlReader.GetAttribute("custLinFactNeighborX");
			string custLinFactNeighborY = reader.XmlReader.GetAttribute("custLinFactNeighborY");
			string custLinFactX = reader.XmlReader.GetAttribute("custLinFactX");
			string custLinFactY = reader.XmlReader.GetAttribute("custLinFactY");
			string custRadScaleInc = reader.XmlReader.GetAttribute("custRadScaleInc");
			string custRadScaleRad = reader.XmlReader.GetAttribute("custRadScaleRad");
			string custScaleX = reader.XmlReader.GetAttribute("custScaleX");
			string custScaleY = reader.XmlReader.GetAttribute("custScaleY");
			string custSzX = reader.XmlReader.GetAttribute("custSzX");
			string custSzY = reader.XmlReader.GetAttribute("custSzY");
			string txtChangeAtt = reader.XmlReader.GetAttribute("txtChangeAtt");
			string phldr = reader.XmlReader.GetAttribute("phldr");
			string presStyleCnt = reader.XmlReader.GetAttribute("presStyleCnt");
			string presStyleIdx = reader.XmlReader.GetAttribute("presStyleIdx");

			// The attribute named coherent3DOff is stored in coherent3DBehavior;
			// Helper.ParseBoolean converts its text.
			if (coherent3DOff != null && coherent3DOff.Length > 0)
			{
				coherent3DBehavior = Helper.ParseBoolean(coherent3DOff);
			}

			if (custAng != null && custAng.Length > 0)
			{
				// int.Parse accepts only integer text, so a value such as "5400000" is stored as
				// it is, while a decimal or out-of-range value throws and ends the whole parse.
				customRotation = int.Parse(custAng);
			}

			if (custFlipHor != null && custFlipHor.Length > 0)
			{
				customHorizontalFlip = Helper.ParseBoolean(custFlipHor);
			}

			if (custFlipVert != null && custFlipVert.Length > 0)
			{
				customVerticalFlip = Helper.ParseBoolean(custFlipVert);
			}

			if (custLinFactNeighborX != null && custLinFactNeighborX.Length > 0)
			{
				// X attributes map to width properties and Y attributes map to height properties;
				// the same pairing holds for custLinFact, custScale and custSz below.
				neighborOffsetWidth = int.Parse(custLinFactNeighborX);
			}

			if (custLinFactNeighborY != null && custLinFactNeighborY.Length > 0)
			{
				neighborOffsetHeight = int.Parse(custLinFactNeighborY);
			}

			if (custLinFactX != null && custLinFactX.Length > 0)
			{
				customFactorWidth = int.Parse(custLinFactX);
			}

			if (custLinFactY != null && custLinFactY.Length > 0)
			{
				customFactorHeight = int.Parse(custLinFactY);
			}

			if (custRadScaleInc != null && custRadScaleInc.Length > 0)
			{
				includeAngleScale = int.Parse(custRadScaleInc);
			}

			if (custRadScaleRad != null && custRadScaleRad.Length > 0)
			{
				radiusScale = int.Parse(custRadScaleRad);
			}

			if (custScaleX != null && custScaleX.Length > 0)
			{
				widthScale = int.Parse(custScaleX);
			}

			if (custScaleY != null && custScaleY.Length > 0)
			{
				heightScale = int.Parse(custScaleY);
			}

			if (custSzX != null && custSzX.Length > 0)
			{
				fixedWidthOverride = int.Parse(custSzX);
			}

			if (custSzY != null && custSzY.Length > 0)
			{
				fixedHeightOverride = int.Parse(custSzY);
			}

			if (txtChangeAtt != null && txtChangeAtt.Length > 0)
			{
				textChanged = Helper.ParseBoolean(txtChangeAtt);
			}

			// The phldr flag is independent of phldrT: placeholder text can be present while this
			// flag stays false, and ToString writes each one separately.
			if (phldr != null && phldr.Length > 0)
			{
				isPlaceholder = Helper.ParseBoolean(phldr);
			}

			// A parsed count or index of 0 is kept and written back, because ToString leaves out
			// only int.MinValue, not zero.
			if (presStyleCnt != null && presStyleCnt.Length > 0)
			{
				presentationStyleCount = int.Parse(presStyleCnt);
			}

			if (presStyleIdx != null && presStyleIdx.Length > 0)
			{
				presentationStyleIndex = int.Parse(presStyleIdx);
			}

			// Scans forward node by node from the prSet start element. Each node is first tested
			// as a child start element and then as the end of prSet, so an empty <prSet/> ends on
			// the first pass without any Read.
			while (true)
			{
				// Child elements are recognised only in the DrawingDiagram namespace. The reader
				// is passed to the child constructor, and a later child of the same kind replaces
				// the earlier one.
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "presLayoutVars" && reader.XmlReader.NamespaceURI == Namespace.DrawingDiagram)
				{
					presentationLayoutVariables = new PresentationLayoutVariables(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "style" && reader.XmlReader.NamespaceURI == Namespace.DrawingDiagram)
				{
					style = new ShapeStyle(reader);
				}

				// After a child constructor returns, the end condition tests whatever node the
				// child left the reader on, before Read advances.
				if (reader.XmlReader.LocalName == "prSet" && reader.XmlReader.NamespaceURI == Namespace.DrawingDiagram && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				// Any other node, such as text, comments or unrecognised elements, is stepped over
				// one node at a time.
				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Integers, flags and strings are assigned directly. The two child objects are replaced by
		/// the results of their own Clone methods rather than shared by reference, and null
		/// children stay null.
		/// </summary>
		public PropertySet Clone()
		{
			PropertySet copy = new PropertySet();

			if (presentationLayoutVariables != null)
			{
				copy.presentationLayoutVariables = presentationLayoutVariables.Clone();
			}

			if (style != null)
			{
				copy.style = style.Clone();
			}

			copy.coherent3DBehavior = coherent3DBehavior;
			copy.colorTransformCategoryID = colorTransformCategoryID;
			copy.colorTransformTypeID = colorTransformTypeID;
			copy.customRotation = customRotation;
			copy.customHorizontalFlip = customHorizontalFlip;
			copy.customVerticalFlip = customVerticalFlip;
			copy.neighborOffsetWidth = neighborOffsetWidth;
			copy.neighborOffsetHeight = neighborOffsetHeight;
			copy.customFactorWidth = customFactorWidth;
			copy.customFactorHeight = customFactorHeight;
			copy.includeAngleScale = includeAngleScale;
			copy.radiusScale = radiusScale;
			copy.widthScale = widthScale;
			copy.heightScale = heightScale;
			copy.fixedWidthOverride = fixedWidthOverride;
			copy.fixedHeightOverride = fixedHeightOverride;
			copy.textChanged = textChanged;
			copy.quickStyleCategoryID = quickStyleCategoryID;
			copy.quickStyleTypeID = quickStyleTypeID;
			copy.isPlaceholder = isPlaceholder;
			copy.placeholderText = placeholderText;
			copy.presentationElementID = presentationElementID;
			copy.presentationName = presentationName;
			copy.presentationStyleCount = presentationStyleCount;
			copy.presentationStyleIndex = presentationStyleIndex;
			copy.presentationStyleLabel = presentationStyleLabel;
			copy.layoutCategoryID = layoutCategoryID;
			copy.layoutTypeID = layoutTypeID;

			return copy;
		}

        public override string ToString()
        {
            // Builds the attribute text in a fixed order that differs from the order Parse reads
            // attributes. An attribute appears only when its field holds something other than its
            // unset default.
            string attributes = "";

            if (presentationElementID != null)
            {
                // String values are passed through InternalDom.EncodeXmlEscapeSequences before
                // they are quoted; integer values below are written directly with ToString.
                attributes += " presAssocID=\"" + InternalDom.EncodeXmlEscapeSequences(presentationElementID) + "\"";
            }

            if (presentationName != null)
            {
                attributes += " presName=\"" + InternalDom.EncodeXmlEscapeSequences(presentationName) + "\"";
            }

            if (presentationStyleLabel != null)
            {
                attributes += " presStyleLbl=\"" + InternalDom.EncodeXmlEscapeSequences(presentationStyleLabel) + "\"";
            }

            // int.MinValue is the unset marker, so any other value is written, negative ones
            // included. For example, index 0 and count 3 produce presStyleIdx="0"
            // presStyleCnt="3".
            if (presentationStyleIndex > int.MinValue)
            {
                attributes += " presStyleIdx=\"" + presentationStyleIndex.ToString() + "\"";
            }

            if (presentationStyleCount > int.MinValue)
            {
                attributes += " presStyleCnt=\"" + presentationStyleCount.ToString() + "\"";
            }

            if (quickStyleTypeID != null)
            {
                attributes += " qsTypeId=\"" + InternalDom.EncodeXmlEscapeSequences(quickStyleTypeID) + "\"";
            }

            if (quickStyleCategoryID != null)
            {
                attributes += " qsCatId=\"" + InternalDom.EncodeXmlEscapeSequences(quickStyleCategoryID) + "\"";
            }

            if (layoutTypeID != null)
            {
                attributes += " loTypeId=\"" + InternalDom.EncodeXmlEscapeSequences(layoutTypeID) + "\"";
            }

            if (layoutCategoryID != null)
            {
                attributes += " loCatId=\"" + InternalDom.EncodeXmlEscapeSequences(layoutCategoryID) + "\"";
            }

            if (colorTransformTypeID != null)
            {
                attributes += " csTypeId=\"" + InternalDom.EncodeXmlEscapeSequences(colorTransformTypeID) + "\"";
            }

            if (colorTransformCategoryID != null)
            {
                attributes += " csCatId=\"" + InternalDom.EncodeXmlEscapeSequences(colorTransformCategoryID) + "\"";
            }

            // Flags are written only when true, and always as "1". A false flag gives the same
            // output as an absent attribute, so a false value read from a file is not written
            // back.
            if (coherent3DBehavior)
            {
                attributes += " coherent3DOff=\"1\"";
            }

            if (placeholderText != null)
            {
                attributes += " phldrT=\"" + InternalDom.EncodeXmlEscapeSequences(placeholderText) + "\"";
            }

            // Reads the flag through the IsPlaceholder property, which returns the same
            // isPlaceholder field used elsewhere.
            if (IsPlaceholder)
            {
                attributes += " phldr=\"1\"";
            }

            // The integer attributes from here on follow the same int.MinValue rule, so setting a
            // property back to int.MinValue removes its attribute from the output.
            if (customRotation > int.MinValue)
            {
                attributes += " custAng=\"" + customRotation.ToString() + "\"";
            }

            if (customVerticalFlip)
            {
                attributes += " custFlipVert=\"1\"";
            }

            if (customHorizontalFlip)
            {
                attributes += " custFlipHor=\"1\"";
            }

            if (fixedWidthOverride > int.MinValue)
            {
                attributes += " custSzX=\"" + fixedWidthOverride.ToString() + "\"";
            }

            if (fixedHeightOverride > int.MinValue)
            {
                attributes += " custSzY=\"" + fixedHeightOverride.ToString() + "\"";
            }

            if (widthScale > int.MinValue)
            {
                attributes += " custScaleX=\"" + widthScale.ToString() + "\"";
            }

            if (heightScale > int.MinValue)
            {
                attributes += " custScaleY=\"" + heightScale.ToString() + "\"";
            }

            if (textChanged)
            {
                attributes += " txtChangeAtt=\"1\"";
            }

            if (customFactorWidth > int.MinValue)
            {
                attributes += " custLinFactX=\"" + customFactorWidth.ToString() + "\"";
            }

            if (customFactorHeight > int.MinValue)
            {
                attributes += " custLinFactY=\"" + customFactorHeight.ToString() + "\"";
            }

            if (neighborOffsetWidth > int.MinValue)
            {
                attributes += " custLinFactNeighborX=\"" + neighborOffsetWidth.ToString() + "\"";
            }

            if (neighborOffsetHeight > int.MinValue)
            {
                attributes += " custLinFactNeighborY=\"" + neighborOffsetHeight.ToString() + "\"";
            }

            if (radiusScale > int.MinValue)
            {
                attributes += " custRadScaleRad=\"" + radiusScale.ToString() + "\"";
            }

            if (includeAngleScale > int.MinValue)
            {
                attributes += " custRadScaleInc=\"" + includeAngleScale.ToString() + "\"";
            }

            // The element is always written as a start and end tag pair, even with no children;
            // for example, a set with only presName "a" gives <prSet presName="a"></prSet>.
            string content = "<prSet" + attributes + ">";

            // presLayoutVars is emitted before style, and each child writes its own XML.
            if (presentationLayoutVariables != null)
            {
                content += presentationLayoutVariables.ToString();
            }

            if (style != null)
            {
                content += style.ToString();
            }

            content += "</prSet>";

            return content;
        }

        /// <summary>
        /// Provides a development time node coherency if all child nodes have the same value.
        /// </summary>
        public PresentationLayoutVariables PresentationLayoutVariables
        {
            get { return presentationLayoutVariables; }
            set { presentationLayoutVariables = value; }
        }

        /// <summary>
        /// Child layout-variables element; when it is null, no presLayoutVars element is written.
        /// </summary>
        private PresentationLayoutVariables presentationLayoutVariables;

        /// <summary>
        /// Gets or sets shape styles used for diagram.
        /// </summary>
        public ShapeStyle Style
        {
            get { return style; }
            set { style = value; }
        }

        /// <summary>
        /// Child style element; when it is null, no style element is written.
        /// </summary>
        private ShapeStyle style;

        /// <summary>
        /// Provides a 3-D object optimization mechanism for the parent node.
        /// </summary>
        public bool Coherent3DBehavior
        {
            get { return coherent3DBehavior; }
            set { coherent3DBehavior = value; }
        }

        /// <summary>
        /// Stored under the attribute name coherent3DOff; a value of true writes coherent3DOff="1".
        /// </summary>
        private bool coherent3DBehavior = false;

        /// <summary>
        /// Gets or sets color transform categories.
        /// </summary>
        public string ColorTransformCategory
        {
            // Maps to the csCatId attribute, and ColorTransformType below maps to csTypeId.
            get { return colorTransformCategoryID; }
            set { colorTransformCategoryID = value; }
        }

        private string colorTransformCategoryID;

        /// <summary>
        /// Gets or sets color transformation type.
        /// </summary>
        public string ColorTransformType
        {
            get { return colorTransformTypeID; }
            set { colorTransformTypeID = value; }
        }

        private string colorTransformTypeID;

        /// <summary>
        /// Gets or sets custom rotation.
        /// </summary>
        public int CustomRotation
        {
            get { return customRotation; }
            set { customRotation = value; }
        }

        /// <summary>
        /// int.MinValue marks custAng as absent, and it is the only value that keeps the attribute
        /// out of ToString.
        /// </summary>
        private int customRotation = int.MinValue;

        /// <summary>
        /// Sets children along the horizontal direction.
        /// </summary>
        public bool CustomHorizontalFlip
        {
            get { return customHorizontalFlip; }
            set { customHorizontalFlip = value; }
        }

        /// <summary>
        /// Both flip flags are read from custFlipHor and custFlipVert, and are written only when
        /// true.
        /// </summary>
        private bool customHorizontalFlip;

        /// <summary>
        /// Sets children along the veritcal direction.
        /// </summary>
        public bool CustomVerticalFlip
        {
            get { return customVerticalFlip; }
            set { customVerticalFlip = value; }
        }

        private bool customVerticalFlip;

        /// <summary>
        /// Gets horizontal node offset.
        /// </summary>
        public int NeighborOffsetWidth
        {
            get { return neighborOffsetWidth; }
            set { neighborOffsetWidth = value; }
        }

        /// <summary>
        /// Backing field for custLinFactNeighborX, left at int.MinValue when the attribute is
        /// missing.
        /// </summary>
        private int neighborOffsetWidth = int.MinValue;

        /// <summary>
        /// Gets vertical node offset.
        /// </summary>
        public int NeighborOffsetHeight
        {
            get { return neighborOffsetHeight; }
            set { neighborOffsetHeight = value; }
        }

        private int neighborOffsetHeight = int.MinValue;

        /// <summary>
        /// Gets node width factory.
        /// </summary>
        public int CustomFactorWidth
        {
            get { return customFactorWidth; }
            set { customFactorWidth = value; }
        }

        private int customFactorWidth = int.MinValue;

        /// <summary>
        /// Gets node height factory.
        /// </summary>
        public int CustomFactorHeight
        {
            get { return customFactorHeight; }
            set { customFactorHeight = value; }
        }

        private int customFactorHeight = int.MinValue;

        /// <summary>
        /// Gets angular sector allocation for a node.
        /// </summary>
        public int IncludeAngleScale
        {
            get { return includeAngleScale; }
            set { includeAngleScale = value; }
        }

        private int includeAngleScale = int.MinValue;

        /// <summary>
        /// Gets radial extent positioning for node.
        /// </summary>
        public int RadiusScale
        {
            get { return radiusScale; }
            set { radiusScale = value; }
        }

        private int radiusScale = int.MinValue;

        /// <summary>
        /// Gets width after applying the adapative contraints algorithm.
        /// </summary>
        public int WidthScale
        {
            get { return widthScale; }
            set { widthScale = value; }
        }

        private int widthScale = int.MinValue;

        /// <summary>
        /// Gets height after applying the adapative contraints algorithm.
        /// </summary>
        public int HeightScale
        {
            get { return heightScale; }
            set { heightScale = value; }
        }

        private int heightScale = int.MinValue;

        /// <summary>
        /// Gets fixed width after applying the fixed content constraints algorithm.
        /// </summary>
        public int FixedWidthOverride
        {
            get { return fixedWidthOverride; }
            set { fixedWidthOverride = value; }
        }

        /// <summary>
        /// Backing field for custSzX; the height counterpart below holds custSzY.
        /// </summary>
        private int fixedWidthOverride = int.MinValue;

        /// <summary>
        /// Gets fixed height after applying the fixed content constraints algorithm.
        /// </summary>
        public int FixedHeightOverride
        {
            get { return fixedHeightOverride; }
            set { fixedHeightOverride = value; }
        }

        private int fixedHeightOverride = int.MinValue;

        /// <summary>
        /// Gets or sets if the text has been changed or not.
        /// </summary>
        public bool TextChanged
        {
            get { return textChanged; }
            set { textChanged = value; }
        }

        /// <summary>
        /// Read from and written to txtChangeAtt.
        /// </summary>
        private bool textChanged = false;

        /// <summary>
        /// Gets or Sets quick style category used for quick formatting style.
        /// </summary>
        public string CurrentDiagramCategory
        {
            // Despite the property name, this returns the value of the qsCatId attribute;
            // CurrentDiagramType returns qsTypeId.
            get { return quickStyleCategoryID; }
            set { quickStyleCategoryID = value; }
        }

        private string quickStyleCategoryID;

        /// <summary>
        /// Gets or sets quick style type used for quick formatting style.
        /// </summary>
        public string CurrentDiagramType
        {
            get { return quickStyleTypeID; }
            set { quickStyleTypeID = value; }
        }

        private string quickStyleTypeID;

        /// <summary>
        /// Gets is placeholder.
        /// </summary>
        public bool IsPlaceholder
		{
			get { return isPlaceholder; }
			set { isPlaceholder = value; }
		}

		/// <summary>
		/// Read from and written to phldr, separately from the phldrT text.
		/// </summary>
		private bool isPlaceholder = false;

		/// <summary>
		/// Gets or sets placeholder text.
		/// </summary>
		public string PlaceholderText
		{
			get { return placeholderText; }
			set { placeholderText = value; }
		}

		private string placeholderText;

		/// <summary>
		/// Gets or sets ID of the placeholder text.
		/// </summary>
		public string PresentationElementID
		{
			get { return presentationElementID; }
			set { presentationElementID = value; }
		}

		private string presentationElementID;

		/// <summary>
		/// Gets or sets presentation name.
		/// </summary>
		public string PresentationName
		{
			get { return presentationName; }
			set { presentationName = value; }
		}

		private string presentationName;

		/// <summary>
		/// Gets or sets number of presentation styles available with a given layout.
		/// </summary>
		public int PresentationStyleCount
		{
			get { return presentationStyleCount; }
			set { presentationStyleCount = value; }
		}

		/// <summary>
		/// Read from presStyleCnt; int.MinValue means the attribute is absent.
		/// </summary>
		private int presentationStyleCount = int.MinValue;

		/// <summary>
		/// Gets or sets the index within layout presentation styles.
		/// </summary>
		public int PresentationStyleIndex
		{
			get { return presentationStyleIndex; }
			set { presentationStyleIndex = value; }
		}

		private int presentationStyleIndex = int.MinValue;

		/// <summary>
		/// Gets or sets the presentation style label.
		/// </summary>
		public string PresentationStyleLabel
		{
			get { return presentationStyleLabel; }
			set { presentationStyleLabel = value; }
		}

		private string presentationStyleLabel;


		/// <summary>
		/// Gets or sets layout category used by parent node.
		/// </summary>
		public string CurrentStyleCategory
		{
			// Despite the property name, this returns the value of the loCatId attribute;
			// CurrentStyleType returns loTypeId.
			get { return layoutCategoryID; }
			set { layoutCategoryID = value; }
		}

		private string layoutCategoryID;

		/// <summary>
		/// Gets or sets layout type used by parent node.
		/// </summary>
		public string CurrentStyleType
		{
			get { return layoutTypeID; }
			set { layoutTypeID = value; }
		}

		private string layoutTypeID;

    }
}
