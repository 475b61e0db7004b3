/*
 * Represents a slide layout part, with its display flags, layout type, matching name and optional
 * child elements. One instance can be parsed from a part's raw bytes and serialized back to
 * sldLayout XML. Parse reads the root attributes first and then scans every following node,
 * building each known child through its own reader-based constructor. An extLst child is kept as
 * raw XML text. ToString rebuilds the XML in a fixed child order and resets the Relationships
 * field before it starts. Clone copies the scalar values and clones each child that is set.
 */
using System;
using System.IO;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	public class SlideLayout
	{
		private ColorMappingOverride colorMappingOverride;
		private CommonSlideData commonSlideData;
		private string matchingName;
		private bool preserve;
		private bool showMasterPlaceholderAnimations;
		private bool showMasterShapes;
		private SlideLayoutType type = SlideLayoutType.None;
		private bool isUserDrawn;
		/// <summary>
		/// Internal relationship collection. Clone does not copy it, and each ToString call
		/// replaces it with a new empty instance, so anything it held before serialization is
		/// discarded.
		/// </summary>
		internal Relationship Relationships = new Relationship();
		private SlideTransition transition;
		private SlideTiming timing;
		private HeaderFooter headerFooter;
		private AlternateContent alternateContent;
		/// <summary>
		/// Raw inner XML of the extLst element. It is stored as a string and written back verbatim
		/// inside p:extLst.
		/// </summary>
		private string extensionList;

		public SlideLayout()
		{ 
		}

		internal SlideLayout(byte[] entryData, Relationship manager)
		{
			Parse(entryData, manager);
		}

		/// <summary>
		/// The manager is handed only to the reader, not stored on this instance.
		/// </summary>
		private void Parse(byte[] entryData, Relationship manager)
		{
			MemoryStream memoryStream = new MemoryStream(entryData);

			try
			{
				InternalXmlReader reader = new InternalXmlReader(memoryStream, manager);

				// These attributes are read from the reader's current node before any Read call,
				// so that node is taken as the sldLayout root.
				string matchingNameString = reader.XmlReader.GetAttribute("matchingName");
				string preserveString = reader.XmlReader.GetAttribute("preserve");
				string showPhAnimString = reader.XmlReader.GetAttribute("showMasterPhAnim");
				string showSpString = reader.XmlReader.GetAttribute("showMasterSp");
				string typeString = reader.XmlReader.GetAttribute("type");
				string userDrawnString = reader.XmlReader.GetAttribute("userDrawn");

				// Stored as read, so it is null when the attribute is absent, and the attribute is
				// then omitted on output.
				matchingName = matchingNameString;

				// Missing or empty attributes leave the booleans false and the type None. These
				// defaults match what ToString omits.
				if (preserveString != null && preserveString.Length > 0)
				{
					preserve = Util.ParseBoolean(preserveString);
				}

				if (showPhAnimString != null && showPhAnimString.Length > 0)
				{
					showMasterPlaceholderAnimations = Util.ParseBoolean(showPhAnimString);
				}

				if (showSpString != null && showSpString.Length > 0)
				{
					showMasterShapes = Util.ParseBoolean(showSpString);
				}

				if (typeString != null && typeString.Length > 0)
				{
					type = Independentsoft.Office.Presentation.SlideEnumConverter.ParseSlideLayoutType(typeString);
				}

				if (userDrawnString != null && userDrawnString.Length > 0)
				{
					isUserDrawn = Util.ParseBoolean(userDrawnString);
				}

				// The loop walks every node to the end of the stream. Only start elements with the
				// listed names and namespaces are parsed, and all other nodes are skipped.
				while (reader.XmlReader.Read())
				{
					if (reader.XmlReader.LocalName == "clrMapOvr" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
					{
						colorMappingOverride = new ColorMappingOverride(reader);
					}
					else if (reader.XmlReader.LocalName == "cSld" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
					{
						commonSlideData = new CommonSlideData(reader);
					}
					else if (reader.XmlReader.LocalName == "transition" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
					{
						transition = new SlideTransition(reader);
					}
					else if (reader.XmlReader.LocalName == "timing" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
					{
						timing = new SlideTiming(reader);
					}
					else if (reader.XmlReader.LocalName == "hf" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
					{
						headerFooter = new HeaderFooter(reader);
					}
					else if (reader.XmlReader.LocalName == "AlternateContent" && reader.XmlReader.NamespaceURI == Namespace.MC && reader.XmlReader.IsStartElement())
					{
						alternateContent = new AlternateContent(reader);
					}
					else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement() && !reader.XmlReader.IsEmptyElement)
					{
						extensionList = reader.XmlReader.ReadInnerXml();
					}
				}
			}
			finally
			{
				// The finally block disposes the stream even when parsing throws.
				if (memoryStream != null)
				{
					memoryStream.Dispose();
				}
			}
		}

		/// <summary>
		/// The copy gets a fresh Relationships instance rather than this one. The extension list
		/// string is shared, which is harmless because strings are immutable.
		/// </summary>
		public SlideLayout Clone()
		{
			SlideLayout slideLayout = new SlideLayout();

			if (colorMappingOverride != null)
			{
				// The color mapping override uses DeepClone, whereas the other children use Clone.
				slideLayout.colorMappingOverride = colorMappingOverride.DeepClone();
			}

			if (commonSlideData != null)
			{
				slideLayout.commonSlideData = commonSlideData.Clone();
			}

			slideLayout.matchingName = matchingName;
			slideLayout.preserve = preserve;
			slideLayout.showMasterPlaceholderAnimations = showMasterPlaceholderAnimations;
			slideLayout.showMasterShapes = showMasterShapes;
			slideLayout.type = type;
			slideLayout.isUserDrawn = isUserDrawn;

			if (transition != null)
			{
				slideLayout.transition = transition.Clone();
			}

			if (timing != null)
			{
				slideLayout.timing = timing.Clone();
			}

			if (headerFooter != null)
			{
				slideLayout.headerFooter = headerFooter.Clone();
			}

			if (alternateContent != null)
			{
				slideLayout.alternateContent = alternateContent.Clone();
			}

			slideLayout.extensionList = extensionList;

			return slideLayout;
		}

		public override string ToString()
		{
			// Starting with an empty Relationships instance means repeated calls never build on
			// the state of an earlier call.
			Relationships = new Relationship();

			// Declares the a, r, p and p14 prefixes on the root so child fragments can use them
			// without their own declarations.
			string xml = "<p:sldLayout xmlns:a=\"" + Namespace.A + "\" xmlns:r=\"" + Namespace.R + "\" xmlns:p=\"" + Namespace.P + "\" xmlns:p14=\"" + Namespace.P14 + "\"";

			// Booleans are written only when true. For example, a layout parsed with
			// showMasterSp="0" is written with no showMasterSp attribute at all.
			if (showMasterShapes)
			{
				xml += " showMasterSp=\"1\"";
			}

			if (showMasterPlaceholderAnimations)
			{
				xml += " showMasterPhAnim=\"1\"";
			}

			if (matchingName != null)
			{
				// Escaping keeps characters such as quotes or ampersands in the name from breaking
				// the attribute value.
				xml = xml + " matchingName=\"" + Util.EncodeEscapeCharacters(matchingName) + "\"";
			}

			if (type != SlideLayoutType.None)
			{
				xml = xml + " type=\"" + SlideEnumConverter.SlideLayoutTypeToString(type) + "\"";
			}

			if (preserve)
			{
				xml += " preserve=\"1\"";
			}

			if (isUserDrawn)
			{
				xml += " userDrawn=\"1\"";
			}

			xml += ">";

			// Children are emitted in this order: cSld, clrMapOvr, transition, AlternateContent,
			// timing, hf, then extLst. This order does not depend on the order in which they were
			// parsed.
			if (commonSlideData != null)
			{
				xml += commonSlideData.ToString();
			}

			if (colorMappingOverride != null)
			{
				xml += colorMappingOverride.ToString();
			}

			if (transition != null)
			{
				xml += transition.ToString();
			}

			if (alternateContent != null)
			{
				xml += alternateContent.ToString();
			}

			if (timing != null)
			{
				xml += timing.ToString();
			}

			if (headerFooter != null)
			{
				xml += headerFooter.ToString();
			}

			if (extensionList != null)
			{
				xml = xml + "<p:extLst>" + extensionList + "</p:extLst>";
			}

			xml += "</p:sldLayout>";
			return xml;
		}

		public CommonSlideData CommonSlideData
		{
			get
			{
				return commonSlideData;
			}
			set
			{
				commonSlideData = value;
			}
		}

		public ColorMappingOverride ColorMappingOverride
		{
			get
			{
				return colorMappingOverride;
			}
			set
			{
				colorMappingOverride = value;
			}
		}

		public string MatchingName
		{
			get
			{
				return matchingName;
			}
			set
			{
				matchingName = value;
			}
		}

		public bool Preserve
		{
			get
			{
				return preserve;
			}
			set
			{
				preserve = value;
			}
		}

		public bool ShowMasterPlaceholderAnimations
		{
			get
			{
				return showMasterPlaceholderAnimations;
			}
			set
			{
				showMasterPlaceholderAnimations = value;
			}
		}

		public bool ShowMasterShapes
		{
			get
			{
				return showMasterShapes;
			}
			set
			{
				showMasterShapes = value;
			}
		}

		/// <summary>
		/// Setting None suppresses the type attribute in ToString.
		/// </summary>
		public SlideLayoutType Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

		public bool IsUserDrawn
		{
			get
			{
				return isUserDrawn;
			}
			set
			{
				isUserDrawn = value;
			}
		}

		public SlideTransition Transition
		{
			get
			{
				return transition;
			}
			set
			{
				transition = value;
			}
		}

		public SlideTiming Timing
		{
			get
			{
				return timing;
			}
			set
			{
				timing = value;
			}
		}

		public HeaderFooter HeaderFooter
		{
			get
			{
				return headerFooter;
			}
			set
			{
				headerFooter = value;
			}
		}
	}
}
