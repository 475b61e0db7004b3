/*
 * Classes that read, copy and write presentation XML elements: web publishing settings (p:webPr)
 * and several slide transitions (wedge, wheelReverse, wheel, window, wipe, zoom). Each
 * reader-taking constructor starts on the element's start tag, copies its attributes into fields,
 * then advances the reader to that element's end tag, or leaves it on the tag if it is
 * self-closing, so the caller resumes after the element. Fields keep default values (false, null,
 * None or -1) until set, and ToString leaves those out of its output. Clone copies the fields into
 * a new instance, and CloneTransition returns that copy as a Transition. Every ToString here
 * writes a self-closing element.
 */
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	public class WebProperties
	{
		/// <summary>
		/// The flags default to false, and ToString writes only true flags, so an attribute read as
		/// false is omitted when written back.
		/// </summary>
		private bool showAnimation;
		private bool resizeGraphics;
		private bool allowPng;
		private bool relyOnVml;
		private bool organizeInFolders;
		private bool useLongFileNames;
		private string encoding;
		private ScreenSize imageSize = ScreenSize.None;
		private WebColorType colorType = WebColorType.None;

		public WebProperties()
		{
		}

		/// <summary>
		/// Expects the reader on the p:webPr start tag, and leaves it on that element's end tag or
		/// on the self-closing tag itself.
		/// </summary>
		internal WebProperties(InternalXmlReader reader)
		{
			// Read without the emptiness check used for the other attributes. A present but empty
			// value stays "" and is written back as encoding="", while a missing one stays null
			// and is omitted.
			encoding = reader.XmlReader.GetAttribute("encoding");

			string showAnimationAttribute = reader.XmlReader.GetAttribute("showAnimation");
			string resizeGraphicsAttribute = reader.XmlReader.GetAttribute("resizeGraphics");
			string allowPngAttribute = reader.XmlReader.GetAttribute("allowPng");
			string relyOnVmlAttribute = reader.XmlReader.GetAttribute("relyOnVml");
			string organizeInFoldersAttribute = reader.XmlReader.GetAttribute("organizeInFolders");
			// The XML name is spelled "useLongFilenames", and ToString writes the same spelling,
			// so both must change together.
			string useLongFileNamesAttribute = reader.XmlReader.GetAttribute("useLongFilenames");
			string imageSizeAttribute = reader.XmlReader.GetAttribute("imgSz");
			string colorTypeAttribute = reader.XmlReader.GetAttribute("clr");

			// A missing or empty attribute keeps the field's default rather than being passed to
			// the parser.
			if (showAnimationAttribute != null && showAnimationAttribute.Length > 0)
			{
				showAnimation = Independentsoft.Office.Util.ParseBoolean(showAnimationAttribute);
			}

			if (resizeGraphicsAttribute != null && resizeGraphicsAttribute.Length > 0)
			{
				resizeGraphics = Independentsoft.Office.Util.ParseBoolean(resizeGraphicsAttribute);
			}

			if (allowPngAttribute != null && allowPngAttribute.Length > 0)
			{
				allowPng = Independentsoft.Office.Util.ParseBoolean(allowPngAttribute);
			}

			if (relyOnVmlAttribute != null && relyOnVmlAttribute.Length > 0)
			{
				relyOnVml = Independentsoft.Office.Util.ParseBoolean(relyOnVmlAttribute);
			}

			if (organizeInFoldersAttribute != null && organizeInFoldersAttribute.Length > 0)
			{
				organizeInFolders = Independentsoft.Office.Util.ParseBoolean(organizeInFoldersAttribute);
			}

			if (useLongFileNamesAttribute != null && useLongFileNamesAttribute.Length > 0)
			{
				useLongFileNames = Independentsoft.Office.Util.ParseBoolean(useLongFileNamesAttribute);
			}

			if (imageSizeAttribute != null && imageSizeAttribute.Length > 0)
			{
				imageSize = global::Converter.ParseScreenSize(imageSizeAttribute);
			}

			if (colorTypeAttribute != null && colorTypeAttribute.Length > 0)
			{
				colorType = Independentsoft.Office.EnumConverter.ParseWebColorType(colorTypeAttribute);
			}

			// For <p:webPr/>, IsEmptyElement is already true, so nothing is read. Otherwise every
			// child node is skipped and discarded until </p:webPr> in the presentation namespace
			// is reached.
			while (!(reader.XmlReader.LocalName == "webPr" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Copies all nine fields. The encoding string is shared, which is harmless because strings
		/// are immutable.
		/// </summary>
		public WebProperties Clone()
		{
			WebProperties webProperties = new WebProperties();
			webProperties.showAnimation = showAnimation;
			webProperties.resizeGraphics = resizeGraphics;
			webProperties.allowPng = allowPng;
			webProperties.relyOnVml = relyOnVml;
			webProperties.organizeInFolders = organizeInFolders;
			webProperties.useLongFileNames = useLongFileNames;
			webProperties.imageSize = imageSize;
			webProperties.encoding = encoding;
			webProperties.colorType = colorType;

			return webProperties;
		}

		/// <summary>
		/// Builds attributes in a fixed order, with true flags written as "1". For example,
		/// ShowAnimation true, AllowPng true and everything else at its default gives &lt;p:webPr
		/// showAnimation="1" allowPng="1"/&gt;.
		/// </summary>
		public override string ToString()
		{
			string xml = "";

			if (showAnimation)
			{
				xml += " showAnimation=\"1\"";
			}

			if (resizeGraphics)
			{
				xml += " resizeGraphics=\"1\"";
			}

			if (allowPng)
			{
				xml += " allowPng=\"1\"";
			}

			if (relyOnVml)
			{
				xml += " relyOnVml=\"1\"";
			}

			if (organizeInFolders)
			{
				xml += " organizeInFolders=\"1\"";
			}

			if (useLongFileNames)
			{
				xml += " useLongFilenames=\"1\"";
			}

			// ScreenSize.None marks the size as unset, so no imgSz attribute is written for it.
			if (imageSize != ScreenSize.None)
			{
				xml += " imgSz=\"" + global::Converter.ScreenSizeToString(imageSize) + "\"";
			}

			if (encoding != null)
			{
				// Escaped because encoding is free text, while the enum values come from
				// converters.
				xml += " encoding=\"" + Util.EncodeEscapeCharacters(encoding) + "\"";
			}

			if (colorType != WebColorType.None)
			{
				xml += " clr=\"" + Independentsoft.Office.EnumConverter.FormatWebColorType(colorType) + "\"";
			}

			// With nothing set this returns <p:webPr/>, which IsEmpty reports as empty.
			return "<p:webPr" + xml + "/>";
		}

		/// <summary>
		/// Only the exact string "1" gives true; "true", "0", "" and null all give false.
		/// </summary>
		internal static bool IsBool(string param)
		{
			if (param == "1")
			{
				return true;
			}

			return false;
		}

		public bool ShowAnimation
		{
			get
			{
				return showAnimation;
			}
			set
			{
				showAnimation = value;
			}
		}

		public bool ResizeGraphics
		{
			get
			{
				return resizeGraphics;
			}
			set
			{
				resizeGraphics = value;
			}
		}

		public bool AllowPng
		{
			get
			{
				return allowPng;
			}
			set
			{
				allowPng = value;
			}
		}

		public bool RelyOnVml
		{
			get
			{
				return relyOnVml;
			}
			set
			{
				relyOnVml = value;
			}
		}

		public bool OrganizeInFolders
		{
			get
			{
				return organizeInFolders;
			}
			set
			{
				organizeInFolders = value;
			}
		}

		public bool UseLongFileNames
		{
			get
			{
				return useLongFileNames;
			}
			set
			{
				useLongFileNames = value;
			}
		}

		public ScreenSize ImageSize
		{
			get
			{
				return imageSize;
			}
			set
			{
				imageSize = value;
			}
		}

		public string Encoding
		{
			get
			{
				return encoding;
			}
			set
			{
				encoding = value;
			}
		}

		public WebColorType ColorType
		{
			get
			{
				return colorType;
			}
			set
			{
				colorType = value;
			}
		}

		/// <summary>
		/// True when the serialised text is a bare p:webPr element with no attributes and no content.
		/// </summary>
		internal static bool IsEmpty(string xml)
		{
			// Null also counts as empty. Whitespace around the tag and the expanded
			// <p:webPr></p:webPr> form match, but any attribute at all makes the result false.
			return xml == null || System.Text.RegularExpressions.Regex.IsMatch(xml, "^\\s*<p:webPr\\s*(/>|></p:webPr>)\\s*$");
		}
	}

	/// <summary>
	/// Has no state, so Clone only needs a new instance and ToString writes a fixed element.
	/// </summary>
	public class WedgeSlideTransition : Transition
	{
		public WedgeSlideTransition()
		{
		}

		public WedgeSlideTransition Clone()
		{
			return new WedgeSlideTransition();
		}

		internal override Transition CloneTransition()
		{
			return Clone();
		}

		public override string ToString()
		{
			return "<p:wedge />";
		}
	}

	public class WheelReverseTransition : Transition
	{
		/// <summary>
		/// -1 means unset. ToString writes only values above -1, so 0 is written, but a negative
		/// value read from XML is dropped on output.
		/// </summary>
		long spokes = -1;

		public WheelReverseTransition()
		{
		}

		/// <summary>
		/// Expects the reader on the p:wheelReverse start tag.
		/// </summary>
		internal WheelReverseTransition(InternalXmlReader reader)
		{
			string spokesAttribute = reader.XmlReader.GetAttribute("spokes");

			if (spokesAttribute != null && spokesAttribute.Length > 0)
			{
				// long.Parse throws on non-numeric text or a value outside the long range, and
				// that aborts reading this element.
				spokes = long.Parse(spokesAttribute);
			}

			// Stops on </p:wheelReverse> or on a self-closing p:wheelReverse, skipping any content
			// in between.
			while (!(reader.XmlReader.LocalName == "wheelReverse" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				reader.XmlReader.Read();
			}		
		}

		public WheelReverseTransition Clone()
		{
			WheelReverseTransition wheelReverse = new WheelReverseTransition();
			wheelReverse.spokes = spokes;

			return wheelReverse;
		}

		internal override Transition CloneTransition()
		{
			return Clone();
		}

		public override string ToString()
		{
			string xml = "";

			// For example, Spokes 4 gives <p:wheelReverse spokes="4"/>, and Spokes -1 gives
			// <p:wheelReverse/>.
			if (spokes > -1)
			{
				xml += " spokes=\"" + spokes.ToString() + "\"";
			}
			return "<p:wheelReverse" + xml + "/>";
		}

		public long Spokes
		{
			get
			{
				return spokes;
			}
			set
			{
				spokes = value;
			}
		}
	}

	/// <summary>
	/// Same logic as the reverse wheel, but bound to the p:wheel element name in both reading and
	/// writing.
	/// </summary>
	public class WheelSlideTransition : Transition
	{
		/// <summary>
		/// -1 means unset, and only values above -1 are written.
		/// </summary>
		long spokes = -1;

		public WheelSlideTransition()
		{
		}

		internal WheelSlideTransition(InternalXmlReader reader)
		{
			string spokesAttribute = reader.XmlReader.GetAttribute("spokes");

			if (spokesAttribute != null && spokesAttribute.Length > 0)
			{
				spokes = long.Parse(spokesAttribute);
			}

			// The local name checked here must stay "wheel" to match the element ToString writes.
			while (!(reader.XmlReader.LocalName == "wheel" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				reader.XmlReader.Read();
			}			
		}

		public WheelSlideTransition Clone()
		{
			WheelSlideTransition wheel = new WheelSlideTransition();
			wheel.spokes = spokes;

			return wheel;
		}

		internal override Transition CloneTransition()
		{
			return Clone();
		}

		public override string ToString()
		{
			string xml = "";

			if (spokes > -1)
			{
				xml += " spokes=\"" + spokes.ToString() + "\"";
			}
			return "<p:wheel" + xml + "/>";
		}

		public long Spokes
		{
			get
			{
				return spokes;
			}
			set
			{
				spokes = value;
			}
		}
	}

	public class WindowTransition : Transition
	{
		/// <summary>
		/// Direction.None means unset, and ToString omits dir for it.
		/// </summary>
		Direction orientation = Direction.None;

		public WindowTransition()
		{
		}

		internal WindowTransition(InternalXmlReader reader)
		{
			string directionAttribute = reader.XmlReader.GetAttribute("dir");

			if (directionAttribute != null && directionAttribute.Length > 0)
			{
				// Parsing and FormatDirection in ToString are both handled by EnumConverter, so a
				// value read here is written back through the matching formatter.
				orientation = Independentsoft.Office.EnumConverter.ParseDirection(directionAttribute);
			}

			// Stops on </p:window> or on a self-closing p:window.
			while (!(reader.XmlReader.LocalName == "window" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				reader.XmlReader.Read();
			}			
		}

		public WindowTransition Clone()
		{
			WindowTransition window = new WindowTransition();
			window.orientation = orientation;

			return window;
		}

		internal override Transition CloneTransition()
		{
			return Clone();
		}

		public override string ToString()
		{
			string xml = "";

			if (orientation != Direction.None)
			{
				xml += " dir=\"" + Independentsoft.Office.EnumConverter.FormatDirection(orientation) + "\"";
			}

			return "<p:window" + xml + "/>";
		}

		public Direction Direction
		{
			get
			{
				return orientation;
			}
			set
			{
				orientation = value;
			}
		}
	}

	public class WipeSlideTransition : Transition
	{
		/// <summary>
		/// TransitionSideDirection.None means unset, so no dir attribute is written.
		/// </summary>
		TransitionSideDirection orientation = TransitionSideDirection.None;

		public WipeSlideTransition()
		{
		}

		internal WipeSlideTransition(InternalXmlReader reader)
		{
			string directionAttribute = reader.XmlReader.GetAttribute("dir");

			if (directionAttribute != null && directionAttribute.Length > 0)
			{
				// Uses PresentationEnumConverter rather than EnumConverter, and ToString formats
				// with the same converter, so read and write stay paired.
				orientation = global::PresentationEnumConverter.ParseTransitionSideDirection(directionAttribute);
			}

			// Stops on </p:wipe> or on a self-closing p:wipe, discarding any child nodes.
			while (!(reader.XmlReader.LocalName == "wipe" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				reader.XmlReader.Read();
			}			
		}

		public WipeSlideTransition Clone()
		{
			WipeSlideTransition wipe = new WipeSlideTransition();
			wipe.orientation = orientation;

			return wipe;
		}

		internal override Transition CloneTransition()
		{
			return Clone();
		}

		public override string ToString()
		{
			string xml = "";

			if (orientation != TransitionSideDirection.None)
			{
				xml += " dir=\"" + global::PresentationEnumConverter.FormatTransitionSideDirection(orientation) + "\"";
			}

			return "<p:wipe" + xml + "/>";
		}

		public TransitionSideDirection Direction
		{
			get
			{
				return orientation;
			}
			set
			{
				orientation = value;
			}
		}
	}

	public class ZoomSlideTransition : Transition
	{
		/// <summary>
		/// TransitionInOutDirection.None means unset, so no dir attribute is written.
		/// </summary>
		TransitionInOutDirection orientation = TransitionInOutDirection.None;

		public ZoomSlideTransition()
		{
		}

		internal ZoomSlideTransition(InternalXmlReader reader)
		{
			string directionAttribute = reader.XmlReader.GetAttribute("dir");

			if (directionAttribute != null && directionAttribute.Length > 0)
			{
				// A missing or empty dir keeps None, and the element is then written back as
				// <p:zoom/>.
				orientation = Independentsoft.Office.EnumConverter.ParseTransitionInOutDirection(directionAttribute);
			}

			// Stops on </p:zoom> or on a self-closing p:zoom.
			while (!(reader.XmlReader.LocalName == "zoom" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				reader.XmlReader.Read();
			}			
		}

		public ZoomSlideTransition Clone()
		{
			ZoomSlideTransition wipe = new ZoomSlideTransition();
			wipe.orientation = orientation;

			return wipe;
		}

		internal override Transition CloneTransition()
		{
			return Clone();
		}

		public override string ToString()
		{
			string xml = "";

			if (orientation != TransitionInOutDirection.None)
			{
				xml += " dir=\"" + Independentsoft.Office.EnumConverter.FormatTransitionInOutDirection(orientation) + "\"";
			}

			return "<p:zoom" + xml + "/>";
		}

		public TransitionInOutDirection Direction
		{
			get
			{
				return orientation;
			}
			set
			{
				orientation = value;
			}
		}
	}
}
