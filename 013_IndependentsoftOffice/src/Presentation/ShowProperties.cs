
namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// Slide show properties in a presentation.
	/// </summary>
	public class ShowProperties
	{
		internal bool loop = false;
		internal bool showAnimation = false;
		internal bool showNarration = false;
		internal bool useTimings = false;
		internal ShowMode showMode;
		internal SlideList slideList;
		internal PenColor penColor;

		public ShowProperties()
		{
			
		}

		internal ShowProperties(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads attributes from the reader's current node, then walks forward until the closing or
		/// self-closing showPr element, so the reader must be positioned on showPr when called.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string aLoop = "";
			string aShowAnimation = "";
			string aShowNarration = "";
			string aUseTimings = "";

			if(reader.XmlReader.HasAttributes)
			{
				aLoop = reader.XmlReader.GetAttribute("loop");
				aShowAnimation = reader.XmlReader.GetAttribute("showAnimation");
				aShowNarration = reader.XmlReader.GetAttribute("showNarration");
				aUseTimings = reader.XmlReader.GetAttribute("useTimings");
			}
			
			// An attribute that is absent or empty leaves the field at its default of false.
			if(aLoop != null && aLoop.Length > 0)
			{
				loop = Independentsoft.Office.Util.ParseBoolean(aLoop);
			}

			if(aUseTimings != null && aUseTimings.Length > 0)
			{
				useTimings = Independentsoft.Office.Util.ParseBoolean(aUseTimings);
			}

			if(aShowNarration != null && aShowNarration.Length > 0)
			{
				showNarration = Independentsoft.Office.Util.ParseBoolean(aShowNarration);
			}

			if(aShowAnimation != null && aShowAnimation.Length > 0)
			{
				showAnimation = Independentsoft.Office.Util.ParseBoolean(aShowAnimation);
			}

			while (true) 
			{
				// Each of sldAll, sldRg and custShow replaces slideList, so when several appear
				// only the last one read is kept.
				if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sldAll" && reader.XmlReader.NamespaceURI == Namespace.P)
				{
					slideList = new AllSlides(reader);
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sldRg" && reader.XmlReader.NamespaceURI == Namespace.P)
				{
					slideList = new SlideRange(reader);
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "custShow" && reader.XmlReader.NamespaceURI == Namespace.P)
				{
					slideList = new CustomShow(reader);
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "presentation" && reader.XmlReader.NamespaceURI == Namespace.P)
				{
					showMode = new PresenterSlideShowMode(reader);
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "browse" && reader.XmlReader.NamespaceURI == Namespace.P)
				{
					showMode = new BrowseSlideShowMode(reader);
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "kiosk" && reader.XmlReader.NamespaceURI == Namespace.P)
				{
					showMode = new KioskSlideShowMode(reader);
				}
				else if(reader.XmlReader.LocalName == "penClr" && reader.XmlReader.NamespaceURI == Namespace.A)
				{
					if(reader.XmlReader.IsStartElement())
					{
						penColor = new PenColor(reader);
					}
				}

				// This test runs after the child checks on every pass, so a self-closing showPr
				// ends the loop without reading past it.
				if(reader.XmlReader.LocalName == "showPr" && reader.XmlReader.NamespaceURI == Namespace.P)
				{
					if ((reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement) || reader.XmlReader.IsEmptyElement)
					{
						break;
					}
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Only penClr counts as valid here; the slide list and show mode names are not.
		/// </summary>
		internal static bool IsValid(string localName)
		{
			if(localName == "penClr")
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Creates a new copy of ShowProperties.
		/// </summary>
		/// <returns>A copy of the current value.</returns>
		public ShowProperties Clone()
		{
			ShowProperties showProperties = new ShowProperties();
			
			showProperties.loop = loop;
			showProperties.showAnimation = showAnimation;
			showProperties.showNarration = showNarration;
			showProperties.useTimings = useTimings;

			if(showMode != null)
			{
				showProperties.showMode = showMode.CloneShowMode();
			}

			if(slideList != null)
			{
				showProperties.slideList = slideList.Copy();
			}

			if(penColor != null)
			{
				showProperties.penColor = penColor.Clone();
			}

			return showProperties;
		}

		/// <summary>
		/// Writes only the flags that are true, so false values are left out of the markup;
		/// showMode, slideList and penColor follow in that order.
		/// </summary>
		public override string ToString()
		{
			string str = "";
			string attributes = "";

			if(loop)
			{
				attributes += " loop=\"1\"";
			}

			if(showAnimation)
			{
				attributes += " showAnimation=\"1\"";
			}

			if(showNarration)
			{
				attributes += " showNarration=\"1\"";
			}

			if(useTimings)
			{
				attributes += " useTimings=\"1\"";
			}

			// Always writes an open and a close tag, even when no child elements are set.
			str += " " + "<p:showPr" + attributes + ">";

			if(showMode != null)
			{
				str += showMode.ToString();
			}

			if(slideList != null)
			{
				str += slideList.ToString();
			}

			if(penColor != null)
			{
				str += penColor.ToString();
			}

			str += "</p:showPr>";

			return str;
		}
		
		/// <summary>
		/// Gets or sets a value indicating whether or not this presentation should loop. 
		/// </summary>
		public bool Loop
		{
			get{ return loop;}
			set{ loop = value;}
		}

		/// <summary>
		/// Indicates whether computer graphic hardware should be used to display fancy transitions.
		/// </summary>
		public bool ShowAnimation
		{
			get{ return showAnimation;}
			set{ showAnimation = value;}
		}

		/// <summary>
		/// Indicates whether the recorded narration should be played with this presentation.
		/// </summary>
		public bool ShowNarration
		{
			get{ return showNarration;}
			set{ showNarration = value;}
		}

		/// <summary>
		/// Indicates whether the timings in the presentation are to be used when advancing from one slide to the next.
		/// </summary>
		public bool UseTimings
		{
			get{ return useTimings;}
			set{ useTimings = value;}
		}

		/// <summary>
		/// Gets or sets a element that represents mode in which the presentation will be presented.
		/// </summary>
		public ShowMode ShowMode
		{
			get{ return showMode;}
			set{ showMode = value;}
		}

		/// <summary>
		/// Gets or sets the list of slides that are shown in the slide show.
		/// </summary>
		public SlideList SlideList
		{
			get{ return slideList;}
			set{ slideList = value;}
		}

		/// <summary>
		/// Gets or sets the color of the pen used on slides during the slide show.
		/// </summary>
		public PenColor PenColor
		{
			get{ return penColor;}
			set{ penColor = value;}
		}

		/// <summary>
		/// True when the serialised text is a bare p:showPr element with no attributes and no content.
		/// </summary>
		internal static bool IsEmpty(string xml)
		{
			return xml == null || System.Text.RegularExpressions.Regex.IsMatch(xml, "^\\s*<p:showPr\\s*(/>|></p:showPr>)\\s*$");
		}
	}
}
