/*
 * Models a slide's background element: it reads a bg element's black-and-white mode and its child
 * background-properties or style-reference elements from an XML reader, and writes them back as a
 * p:bg fragment. The background is either a style reference or a fill object. When both are
 * present, serialization keeps only the style reference. Most public properties just forward to
 * the fill object, so changes made through them show up in the output only while no style
 * reference is set.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	public class SlideBackground
	{
		/// <summary>
		/// Null unless parsed from bgRef or assigned. When non-null, ToString writes it in place of
		/// the fill.
		/// </summary>
		private BackgroundStyleReference styleReference;
		/// <summary>
		/// Created at construction so Clone and the forwarding properties can dereference it
		/// without a null check. Parse replaces it only when a bgPr child is found.
		/// </summary>
		private BackgroundPropertiesElement fill = new BackgroundPropertiesElement();
		/// <summary>
		/// None is the default and means no bwMode attribute is written.
		/// </summary>
		private Independentsoft.Office.Drawing.BlackWhiteMode blackWhiteMode = Independentsoft.Office.Drawing.BlackWhiteMode.None;

		public SlideBackground()
		{  
		}

		internal SlideBackground(InternalXmlReader reader)
		{
			Parse(reader);	
		}

		private void Parse(InternalXmlReader reader)
		{
			// A missing or empty bwMode attribute leaves the mode at None.
			string blackWhiteModeString = reader.XmlReader.GetAttribute("bwMode");

			if (blackWhiteModeString != null && blackWhiteModeString.Length > 0)
			{
				blackWhiteMode = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseBlackWhiteMode(blackWhiteModeString);
			}

			// The reader should start on the bg element. Each pass hands a recognised child to its
			// constructor, which reads from the same shared reader, then tests for the end of bg
			// before advancing one node.
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bgPr" && reader.XmlReader.NamespaceURI == Namespace.P)
				{
					fill = new BackgroundPropertiesElement(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bgRef" && reader.XmlReader.NamespaceURI == Namespace.P)
				{
					styleReference = new BackgroundStyleReference(reader);
				}

				// The end test runs after any child parsing on the same node. It stops on </p:bg>,
				// or straight away on a self-closing <p:bg/>, in which case no children are read.
				if ((reader.XmlReader.LocalName == "bg" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.NodeType == XmlNodeType.EndElement) ||
					(reader.XmlReader.IsEmptyElement && reader.XmlReader.LocalName == "bg" && reader.XmlReader.NamespaceURI == Namespace.P))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Copies the mode and deep-copies the style reference when one is set. The fill object is
		/// cloned for the copy.
		/// </summary>
		public SlideBackground Clone()
		{
			SlideBackground slideBackground = new SlideBackground();
			slideBackground.fill = fill.Clone();
			slideBackground.blackWhiteMode = blackWhiteMode;

			if (styleReference != null)
			{
				slideBackground.styleReference = styleReference.Clone();
			}

			return slideBackground;
		}

		public override string ToString()
		{
			string xml = "<p:bg";

			switch (blackWhiteMode)
			{
				case Office.Drawing.BlackWhiteMode.None:
					{
						break;
					}
				default:
					{
						// This overload of ParseBlackWhiteMode takes the enum value and returns
						// the attribute text.
						xml += " bwMode=\"" + Independentsoft.Office.Drawing.DrawingEnumUtil.ParseBlackWhiteMode(blackWhiteMode) + "\"";
						break;
					}
			}

			xml += ">";

			// The style reference takes precedence, so fill settings made through this class are
			// dropped from the output while StyleReference is non-null.
			if (styleReference != null)
			{
				xml += styleReference.ToString();
			}
			else
			{
				string backgroundFilXml = fill.ToString();

				// An empty fill string appends nothing, giving for example <p:bg></p:bg> for a
				// default background.
				if (backgroundFilXml != "")
				{
					xml += backgroundFilXml;
				}
			}

			xml += "</p:bg>";
			return xml;
		}

		public Independentsoft.Office.Drawing.BlackWhiteMode BlackWhiteMode
		{
			get
			{
				return blackWhiteMode;
			}
			set
			{
				blackWhiteMode = value;
			}
		}

		public BackgroundStyleReference StyleReference
		{
			get
			{
				return styleReference;
			}
			set
			{
				styleReference = value;
			}
		}

        /// <summary>
        /// This and the fill properties below read and write the inner fill object.
        /// </summary>
        public bool ShadeToTitle
        {
            get
            {
                return fill.ShadeToTitle;
            }
            set
            {
                fill.ShadeToTitle = value;
            }
        }

        public Independentsoft.Office.Drawing.PictureFill PictureFill
        {
            get
            {
                return fill.PictureFill;
            }
            set
            {
                fill.PictureFill = value;
            }
        }

        public Independentsoft.Office.Drawing.EffectDag EffectDag
        {
            get
            {
                return fill.EffectDag;
            }
            set
            {
                fill.EffectDag = value;
            }
        }

        public Independentsoft.Office.Drawing.EffectList EffectList
        {
            get
            {
                return fill.EffectList;
            }
            set
            {
                fill.EffectList = value;
            }
        }

        public Independentsoft.Office.Drawing.GradientFill GradientFill
        {
            get
            {
                return fill.GradientFill;
            }
            set
            {
                fill.GradientFill = value;
            }
        }

        public Independentsoft.Office.Drawing.GroupFill GroupFill
        {
            get
            {
                return fill.GroupFill;
            }
            set
            {
                fill.GroupFill = value;
            }
        }

        public Independentsoft.Office.Drawing.NoFill NoFill
        {
            get
            {
                return fill.NoFill;
            }
            set
            {
                fill.NoFill = value;
            }
        }

        public Independentsoft.Office.Drawing.PatternFill PatternFill
        {
            get
            {
                return fill.PatternFill;
            }
            set
            {
                fill.PatternFill = value;
            }
        }

        public Independentsoft.Office.Drawing.SolidFill SolidFill
        {
            get
            {
                return fill.SolidFill;
            }
            set
            {
                fill.SolidFill = value;
            }
        }
    }
}
