using System.Collections.Generic;
using System.IO;
using Independentsoft.Office.Vml;

namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// Represents the individual slides, which appear in a presentation.
	/// </summary>
	public class Slide
	{
		private ColorMappingOverride colorMappingOverride;
		private CommonSlideData commonSlideData;

		internal bool show = true;
		internal bool showMasterPlaceholderAnimations = false;
		internal bool showMasterShapes = true;

		private SlideTransition transition;
		private SlideTiming timing;
		private SlideLayout layout;
		private NotesSlide notesSlide;

		/// <summary>
		/// Starts as an empty VmlDrawing so that VmlObjects and Clone always have an instance, even
		/// for slides with no drawing.
		/// </summary>
		internal VmlDrawing vmlPart = new VmlDrawing();

		internal string vmlPartRelationshipId;
		internal string uri;
		internal string SlideId;
		internal string InnerXml;
		internal TagList Tags = new TagList();

		internal Relationship Relationships = new Relationship();

		private AlternateContent alternateContent;

		private string mcAlternateContent;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public Slide()
		{
		
		}

		internal Slide(byte[] data, Relationship part)
		{
			Parse(data, part);
		}

		/// <summary>
		/// The data is a complete slide part; the root attributes are read before the first Read
		/// call, while the reader is still on the root element.
		/// </summary>
		private void Parse(byte[] data, Relationship part)
		{
			MemoryStream stream = new MemoryStream(data);
			
			try
			{
				InternalXmlReader reader = new InternalXmlReader(stream, part);

				string aShow = reader.XmlReader.GetAttribute("show");
				string aShowMasterPlaceholderAnimations = reader.XmlReader.GetAttribute("showMasterPlaceholderAnimations");
				string aShowMasterShapes = reader.XmlReader.GetAttribute("showMasterSp");

				if(aShow != null && aShow.Length > 0)
				{
					show = Independentsoft.Office.Util.ParseBoolean(aShow);
				}

				if(aShowMasterPlaceholderAnimations != null && aShowMasterPlaceholderAnimations.Length > 0)
				{
					showMasterPlaceholderAnimations = Independentsoft.Office.Util.ParseBoolean(aShowMasterPlaceholderAnimations);
				}

				if(aShowMasterShapes != null && aShowMasterShapes.Length > 0)
				{
					showMasterShapes = Independentsoft.Office.Util.ParseBoolean(aShowMasterShapes);
				}

				// Each VML drawing part replaces vmlPart, so with several such parts only the last
				// one is kept.
				foreach (RelationshipItem item in part.Items)
				{
					if (item.Type == OfficeContentType.vmlDrawingPart)
					{
						string uri = item.Target;
					   
						// Strips leading dots and slashes from the relative target, then joins it
						// onto the package part URI to build the key used for the lookup.
						uri = uri.Trim('.');
						uri = uri.Trim('/');

						OfficeDocument package = SharedOfficeDocument.GetInstance().OfficeDocument;

						uri = package.mainDocumentFolderName + "/" + uri;

						byte[] vmlData = package.inputFileTable[uri];

						string rels = Util.GetRelationshipFilePath(uri);
						byte[] relsData = package.inputFileTable[rels];

						Relationship vmlPackage = null;

						// A drawing part may have no relationships part; vmlPackage then stays
						// null.
						if (relsData != null)
						{
							vmlPackage = new Relationship(relsData);
						}

						this.vmlPart = new VmlDrawing(vmlData, vmlPackage);
					}
				}

				// Unlike the other readers, this loop runs to the end of the document instead of
				// stopping at a closing tag.
				while (reader.XmlReader.Read()) 
				{
					if(reader.XmlReader.LocalName == "clrMapOvr" && reader.XmlReader.NamespaceURI == Namespace.P)
					{
						if(reader.XmlReader.IsStartElement())
						{
							colorMappingOverride = new ColorMappingOverride(reader);
						}
					}
					else if(reader.XmlReader.LocalName == "cSld" && reader.XmlReader.NamespaceURI == Namespace.P)
					{	 
						if(reader.XmlReader.IsStartElement())
						{
							commonSlideData = new CommonSlideData(reader);
						}
					}
					else if(reader.XmlReader.LocalName == "transition" && reader.XmlReader.NamespaceURI == Namespace.P)
					{	 
						if(reader.XmlReader.IsStartElement())
						{
							transition = new SlideTransition(reader);
						}
					}
					else if(reader.XmlReader.LocalName == "timing" && reader.XmlReader.NamespaceURI == Namespace.P)
					{	 
						if(reader.XmlReader.IsStartElement())
						{
							timing = new SlideTiming(reader);
						}
					}
					else if (reader.XmlReader.LocalName == "AlternateContent" && reader.XmlReader.NamespaceURI == Namespace.MC)
					{
						if (reader.XmlReader.IsStartElement())
						{
							alternateContent = new AlternateContent(reader);
						}
					}
					else if(reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
					{
						// A self-closing extLst has no inner content, so mcAlternateContent stays
						// null and no extLst is written on output.
						if (reader.XmlReader.IsEmptyElement == false)
						{
							mcAlternateContent = reader.XmlReader.ReadInnerXml();
						}
					}
				}
			}
			finally
			{
				if (stream != null)
				{
					stream.Dispose();
				}
			}
		}

		/// <summary>
		/// Creates a new copy of Slide.
		/// </summary>
		/// <returns>A copy of the current value.</returns>
		public Slide Clone()
		{
			Slide slide = new Slide();

			if(colorMappingOverride != null)
			{
				slide.colorMappingOverride = colorMappingOverride.DeepClone();
			}
			
			if(commonSlideData != null)
			{
				slide.commonSlideData = commonSlideData.Clone();
			}

			slide.show = show;
			slide.showMasterPlaceholderAnimations = showMasterPlaceholderAnimations;
			slide.showMasterShapes = showMasterShapes;

			if(transition != null)
			{
				slide.transition = transition.Clone();
			}

			if(timing != null)
			{
				slide.timing = timing.Clone();
			}

			if(layout != null)
			{
				slide.layout = layout.Clone();
			}

			if(notesSlide != null)
			{
				slide.notesSlide = notesSlide.Clone();
			}

			if (alternateContent != null)
			{
				slide.alternateContent = alternateContent.Clone();
			}

			// vmlPart is never null here because it starts with an instance and parsing only ever
			// replaces it.
			slide.vmlPart = vmlPart.Clone();
			slide.mcAlternateContent = mcAlternateContent;
			
			return slide;
		}

		/// <summary>
		/// Builds the full slide part, including the XML declaration and namespace declarations,
		/// not just a fragment.
		/// </summary>
		public override string ToString()
		{
			// part is replaced with a new, empty Relationship on every call, so anything held in it
			// before is dropped.
			Relationships = new Relationship();

			string str = "";
			string attributes = "";

			// showMasterSp and show default to true and are written only when false; the other
			// flag is written only when true.
			if(!showMasterShapes)
			{
				attributes += " showMasterSp=\"0\"";
			}

			if(showMasterPlaceholderAnimations)
			{
				attributes += " showMasterPlaceholderAnimations=\"1\"";
			}

			if(!show)
			{
				attributes += " show=\"0\"";
			}


			str += "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>";

			str += " " + "<p:sld" + " " + "xmlns:a" + "=" + "\"" + Namespace.A + "\"";
			str += " " + "xmlns:r" + "=" + "\"" + Namespace.R + "\"";
			str += " " + "xmlns:p" + "=" + "\"" + Namespace.P + "\"";
			str += " " + "xmlns:mc" + "=" + "\"" + Namespace.MC + "\"";
			str += " " + "xmlns:p14" + "=" + "\"" + Namespace.P14 + "\"";
			str += attributes;
			str += ">";

			// Child elements are written in the order cSld, clrMapOvr, transition, timing,
			// AlternateContent, then extLst.
			if(commonSlideData != null)
			{
				str += commonSlideData.ToString();
			}

			if(colorMappingOverride != null)
			{
				str += colorMappingOverride.ToString();
			}

			if(transition != null)
			{
				str += transition.ToString();
			}

			if(timing != null)
			{
				str += timing.ToString();
			}


			if (alternateContent != null)
			{
				str += alternateContent.ToString();
			}

			// An empty string still produces an empty extLst element; only null leaves it out.
			if (mcAlternateContent != null)
			{
				str += "<p:extLst>" + mcAlternateContent + "</p:extLst>";
			}
			
			str += "</p:sld>";

			return str;
		}

		/// <summary>
		/// Gets or sets the color schema that is used when rendering slides.
		/// </summary>
		public ColorMappingOverride ColorMappingOverride
		{
			get{ return colorMappingOverride;}
			set{ colorMappingOverride = value;}
		}


		/// <summary>
		/// Represents shared slide content across presentation layers.
		/// </summary>
		public CommonSlideData CommonSlideData
		{
			get{ return commonSlideData;}
			set{ commonSlideData = value;}
		}

		/// <summary>
		/// Gets or sets a value indicating whether or not this slide should be shown in the show. 
		/// </summary>
		public bool Show
		{
			get{ return show;}
			set{ show = value;}
		}

		/// <summary>
		/// Gets or sets a value indicating whether or not animations on placeholders from the master slide are shown on this slide.
		/// </summary>
		public bool ShowMasterPlaceholderAnimations
		{
			get{ return showMasterPlaceholderAnimations;}
			set{ showMasterPlaceholderAnimations = value;}
		}

		/// <summary>
		/// Gets or sets a value indicating whether or not drawing contained on the master slide is shown when displaying this slide.
		/// </summary>
		public bool ShowMasterShapes
		{
			get{ return showMasterShapes;}
			set{ showMasterShapes = value;}
		}

		/// <summary>
		/// Gets or sets a element that represents a transition defined for any single slide within a presentation.
		/// </summary>
		public SlideTransition Transition
		{
			get{ return transition;}
			set{ transition = value;}
		}


		/// <summary>
		/// Gets or sets a element that represents the entire set of timing and animation information for a particular slide.
		/// </summary>
		public SlideTiming Timing
		{
			get{ return timing;}
			set{ timing = value;}
		}

		/// <summary>
		/// Gets or sets a reference to the slide layout that is associated with this slide.
		/// </summary>
		public SlideLayout Layout
		{
			get{ return layout;}
			set{ layout = value;}
		}

		/// <summary>
		/// Gets or sets a reference to the notes slide that is associated with this slide.
		/// </summary>
		public NotesSlide NotesSlide
		{
			get{ return notesSlide;}
			set{ notesSlide = value;}
		}

		/// <summary>
		/// Gets or sets the alternate content of this slide.
		/// </summary>
		public AlternateContent AlternateContent
		{
			get{ return alternateContent;}
			set{ alternateContent = value;}
		}

		/// <summary>
		/// Represents VML drawing object available on slide.
		/// </summary>
		public IList<Vml.IVmlElement> VmlObjects
		{
			get{ return vmlPart.Content;}
		}
	}
}
