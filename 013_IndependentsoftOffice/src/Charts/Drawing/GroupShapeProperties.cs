/*
 * Holds the group-level shape properties of a chart drawing element: an optional black-and-white
 * mode, an optional 2D transform group, fill, effect and 3D scene children, and the raw XML of an
 * extension list. The internal constructor fills the fields by walking an XmlTextReaderWithHistory
 * from the element's start tag to its end tag, handing each recognised child to that child type's
 * own reader constructor. ToString writes the fields back out as a cdr-prefixed element, and Clone
 * copies them into a new instance. Every child is optional, and a null field is left out of the
 * output. Nothing stops more than one fill from being set at once, and ToString emits every one
 * that is non-null.
 */
namespace Independentsoft.Office.Charts.Drawing
{
	public class GroupShapeProperties
    {
        /// <summary>
        /// Each child field stays null until Parse meets its element or a caller sets the property;
        /// null means the child is absent.
        /// </summary>
        private Independentsoft.Office.Drawing.PictureFill pictureFill;
        private Independentsoft.Office.Drawing.EffectDag effectDag;
        private Independentsoft.Office.Drawing.EffectList effectList;
        private Independentsoft.Office.Drawing.GradientFill gradientFill;
        private Independentsoft.Office.Drawing.GroupFill groupFill;
        private Independentsoft.Office.Drawing.NoFill noFill;
        private Independentsoft.Office.Drawing.PatternFill patternFill;
        private Independentsoft.Office.Drawing.Scene3D scene3D;
        private Independentsoft.Office.Drawing.SolidFill solidFill;
        private Independentsoft.Office.Drawing.TransformGroup2D transformGroup2D;
        /// <summary>
        /// Raw outer XML of an extension list element, kept as a string instead of being modelled,
        /// and written back verbatim by ToString.
        /// </summary>
        private string xml;
        /// <summary>
        /// None stands for an absent attribute: Parse keeps it when the attribute is missing or
        /// empty, and ToString writes no attribute for it.
        /// </summary>
        private Independentsoft.Office.Drawing.BlackWhiteMode blackWhiteMode = Independentsoft.Office.Drawing.BlackWhiteMode.None;

        public GroupShapeProperties()
        {
        }

		/// <summary>
		/// The reader must sit on this element's start tag; the loop in Parse returns with the
		/// reader on the element's end tag, or still on the start tag if the element was
		/// self-closing.
		/// </summary>
		internal GroupShapeProperties(XmlTextReaderWithHistory reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReaderWithHistory reader)
		{
			// Attributes are read before the loop because GetAttribute refers to the current node,
			// and the first Read call moves the reader off the start tag.
			string blackWhiteModeString = reader.Reader.GetAttribute(Constants.blackWhiteModeAttribute);

			if(blackWhiteModeString != null && blackWhiteModeString.Length > 0)
			{
				blackWhiteMode = ConvertEnums.ParseBlackWhiteMode(blackWhiteModeString);
			}

			// Each pass tests the current node against the known children in the a namespace, then
			// checks for this element's own end, and otherwise advances one node. Child
			// constructors get the shared reader and advance it through their own content, so the
			// loop resumes wherever they stop. A node that matches no branch is passed over one
			// Read at a time.
			while(true)
			{
				if(reader.Reader.LocalName == Constants.pictureFillTag && reader.Reader.NamespaceURI == Constants.aNamespace && reader.Reader.IsStartElement())
				{
					pictureFill = new Independentsoft.Office.Drawing.PictureFill(reader);
				}
				else if(reader.Reader.LocalName == Constants.effectDagTag && reader.Reader.NamespaceURI == Constants.aNamespace && reader.Reader.IsStartElement())
				{
					effectDag = new Independentsoft.Office.Drawing.EffectDag(reader);
				}
				else if(reader.Reader.LocalName == Constants.effectListTag && reader.Reader.NamespaceURI == Constants.aNamespace && reader.Reader.IsStartElement())
				{
					effectList = new Independentsoft.Office.Drawing.EffectList(reader);
				}
				else if(reader.Reader.LocalName == Constants.gradientFillTag && reader.Reader.NamespaceURI == Constants.aNamespace && reader.Reader.IsStartElement())
				{
					gradientFill = new Independentsoft.Office.Drawing.GradientFill(reader);
				}
				else if(reader.Reader.LocalName == Constants.groupFillTag && reader.Reader.NamespaceURI == Constants.aNamespace && reader.Reader.IsStartElement())
				{
					// The group-fill and no-fill children are built without the reader, so only
					// their presence is kept and any attributes or content they carry are not
					// read.
					groupFill = new Independentsoft.Office.Drawing.GroupFill();
				}
				else if(reader.Reader.LocalName == Constants.noFillTag && reader.Reader.NamespaceURI == Constants.aNamespace && reader.Reader.IsStartElement())
				{
					noFill = new Independentsoft.Office.Drawing.NoFill();
				}
				else if(reader.Reader.LocalName == Constants.patternFillTag && reader.Reader.NamespaceURI == Constants.aNamespace && reader.Reader.IsStartElement())
				{
					patternFill = new Independentsoft.Office.Drawing.PatternFill(reader);
				}
				else if(reader.Reader.LocalName == Constants.scene3DTag && reader.Reader.NamespaceURI == Constants.aNamespace && reader.Reader.IsStartElement())
				{
					scene3D = new Independentsoft.Office.Drawing.Scene3D(reader);
				}
				else if(reader.Reader.LocalName == Constants.solidFillTag && reader.Reader.NamespaceURI == Constants.aNamespace && reader.Reader.IsStartElement())
				{
					solidFill = new Independentsoft.Office.Drawing.SolidFill(reader);
				}
				else if(reader.Reader.LocalName == Constants.transformGroup2DTag && reader.Reader.NamespaceURI == Constants.aNamespace && reader.Reader.IsStartElement())
				{
					transformGroup2D = new Independentsoft.Office.Drawing.TransformGroup2D(reader);
				}
				else if(reader.Reader.LocalName == Constants.extLstTag && reader.Reader.NamespaceURI == Constants.aNamespace && reader.Reader.IsStartElement())
				{
					// ReadOuterXml returns the whole extension list element as text and moves the
					// reader past it.
					xml = reader.Reader.ReadOuterXml();
				}

				// Stops on the end tag of this element in the chart drawing namespace, or at once
				// on a self-closing start tag, which has no end tag. The namespace check keeps an
				// element with the same local name from another namespace from ending the loop.
				if(reader.Reader.LocalName == Constants.groupShapePropertiesTag && reader.Reader.NamespaceURI == Constants.chartDrawingNamespace && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}

				reader.Reader.Read();
			}
		}

        /// <summary>
        /// Builds a new instance and copies the mode and extension string directly; each non-null
        /// child is replaced by the result of its own Clone, and null children stay null in the
        /// copy.
        /// </summary>
        public GroupShapeProperties Clone()
        {
            GroupShapeProperties groupShapeProperties = new GroupShapeProperties();

            groupShapeProperties.blackWhiteMode = this.blackWhiteMode;
            groupShapeProperties.xml = this.xml;

            if (pictureFill != null)
            {
                groupShapeProperties.pictureFill = pictureFill.Clone();
            }

            if (effectDag != null)
            {
                groupShapeProperties.effectDag = effectDag.Clone();
            }

            if (effectList != null)
            {
                groupShapeProperties.effectList = effectList.Clone();
            }

            if (gradientFill != null)
            {
                groupShapeProperties.gradientFill = gradientFill.Clone();
            }

            if (groupFill != null)
            {
                groupShapeProperties.groupFill = groupFill.Clone();
            }

            if (noFill != null)
            {
                groupShapeProperties.noFill = noFill.Clone();
            }

            if (patternFill != null)
            {
                groupShapeProperties.patternFill = patternFill.Clone();
            }

            if (scene3D != null)
            {
                groupShapeProperties.scene3D = scene3D.Clone();
            }

            if (solidFill != null)
            {
                groupShapeProperties.solidFill = solidFill.Clone();
            }

            if (transformGroup2D != null)
            {
                groupShapeProperties.transformGroup2D = transformGroup2D.Clone();
            }

            return groupShapeProperties;
        }

		/// <summary>
		/// Builds the element by string concatenation in a fixed order (transform, fills, effects,
		/// scene, then extension XML), whatever order the children had when parsed. Each child's
		/// output is appended exactly as its ToString returns it; only the attribute value is
		/// converted here.
		/// </summary>
		public override string ToString()
		{
			string xml = "<cdr:" + Constants.groupShapePropertiesTag;

				if(blackWhiteMode!=Independentsoft.Office.Drawing.BlackWhiteMode.None)
				{
					xml += " " + Constants.blackWhiteModeAttribute + "=\"" + ConvertEnums.ToBlackWhiteModeString(blackWhiteMode) + "\"";
				}


				// The start tag is always written in open form with a matching end tag, so an
				// instance with no children still gives an element with empty content.
				xml +=">";

				if(transformGroup2D!=null)
				{
					xml += transformGroup2D.ToString();
				}

				if(noFill!=null)
				{
					xml += noFill.ToString();
				}

				if(solidFill!=null)
				{
					xml += solidFill.ToString();
				}

				if(gradientFill!=null)
				{
					xml += gradientFill.ToString();
				}

				if(pictureFill!=null)
				{
					xml += pictureFill.ToString();
				}

				if(patternFill!=null)
				{
					xml += patternFill.ToString();
				}

				if(groupFill!=null)
				{
					xml += groupFill.ToString();
				}

				if(effectDag!=null)
				{
					xml += effectDag.ToString();
				}

				if(effectList!=null)
				{
					xml += effectList.ToString();
				}

				if(scene3D!=null)
				{
					xml += scene3D.ToString();
				}

				// An empty extension string is treated like null and adds nothing.
				if(this.xml!=null && this.xml.Length>0)
				{
					xml += this.xml;
				}

			xml += "</cdr:" + Constants.groupShapePropertiesTag + ">";

			return xml;
		}

        /// <summary>
        /// Matches only the bare local name, with no prefix or namespace; any other string gives
        /// false.
        /// </summary>
        internal static bool IsNext(string name)
        {
            if (name == Constants.groupShapePropertiesTag)
            {
                return true;
            }

            return false;
        }

        public Independentsoft.Office.Drawing.BlackWhiteMode BlackWhiteMode
        {
            get { return blackWhiteMode; }
            set { this.blackWhiteMode = value; }
        }

        /// <summary>
        /// Setting any child property to null removes that child from the next ToString output.
        /// </summary>
        public Independentsoft.Office.Drawing.PictureFill PictureFill
        {
            get { return pictureFill; }
            set { this.pictureFill = value; }
        }

        public Independentsoft.Office.Drawing.EffectDag EffectDag
        {
            get { return effectDag; }
            set { this.effectDag = value; }
        }

        public Independentsoft.Office.Drawing.EffectList EffectList
        {
            get { return effectList; }
            set { this.effectList = value; }
        }

        public Independentsoft.Office.Drawing.GradientFill GradientFill
        {
            get { return gradientFill; }
            set { this.gradientFill = value; }
        }

        public Independentsoft.Office.Drawing.GroupFill GroupFill
        {
            get { return groupFill; }
            set { this.groupFill = value; }
        }

        public Independentsoft.Office.Drawing.NoFill NoFill
        {
            get { return noFill; }
            set { this.noFill = value; }
        }

        public Independentsoft.Office.Drawing.PatternFill PatternFill
        {
            get { return patternFill; }
            set { this.patternFill = value; }
        }

        public Independentsoft.Office.Drawing.Scene3D Scene3D
        {
            get { return scene3D; }
            set { this.scene3D = value; }
        }

        public Independentsoft.Office.Drawing.SolidFill SolidFill
        {
            get { return solidFill; }
            set { this.solidFill = value; }
        }

        public Independentsoft.Office.Drawing.TransformGroup2D TransformGroup2D
        {
            get { return transformGroup2D; }
            set { this.transformGroup2D = value; }
        }
    }
}
