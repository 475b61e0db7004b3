/*
 * Represents an ODF style of the chart family. Parse reads a style:style element's common
 * attributes from an InternalXmlReader, along with its chart, graphic, paragraph and text property
 * children; it also keeps map entries and any other child elements. ToString writes the kept
 * unrecognized children first, then the four property blocks, and hands that body to the base
 * ToString(string). Clone builds new property objects through their Clone methods and clones each
 * StyleMapping, so the copy does not share those objects with the original.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
	public class ChartStyle : BaseStyle
	{
		/// <summary>
		/// Property blocks start as empty instances, so ToString and Clone can call them without
		/// null checks. Parse replaces a block with a freshly parsed object whenever the matching
		/// child element appears, so if a child repeats, the last one wins.
		/// </summary>
		private ChartProperties chartProperties = new ChartProperties();
		private GraphicProperties graphicProperties = new GraphicProperties();
		private ParagraphProperties paragraphProperties = new ParagraphProperties();
		private TextProperties textProperties = new TextProperties();
		/// <summary>
		/// Holds the serialized XML of child elements Parse does not recognize, in document order;
		/// ToString writes them back before the property blocks.
		/// </summary>
		private IList<string> verbatimChildren = new List<string>();

		public ChartStyle() 
		{
			this.family = StyleFamily.Chart;
		}

		/// <summary>
		/// Does not chain to the parameterless constructor, so it sets the family itself.
		/// </summary>
		public ChartStyle(string name) 
		{
			this.Name = name;
			this.family = StyleFamily.Chart;
		}

		/// <summary>
		/// Chains to the parameterless constructor so the chart family is set before Parse runs.
		/// </summary>
		internal ChartStyle(InternalXmlReader reader) : this()
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string styleElement = "style";
			string styleNamespace = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";

			// A missing attribute comes back null from GetAttribute and is stored as null.
			this.Name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");	
			this.DisplayName = reader.XmlReader.GetAttribute("display-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");	
			this.ParentStyle = reader.XmlReader.GetAttribute("parent-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");	
			this.NextStyle = reader.XmlReader.GetAttribute("next-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			this.ListStyle = reader.XmlReader.GetAttribute("list-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");	
			this.MasterPageName = reader.XmlReader.GetAttribute("master-page-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");	
			this.DataStyle = reader.XmlReader.GetAttribute("data-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			this.Class = reader.XmlReader.GetAttribute("class", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			string enableAutoUpdateString = reader.XmlReader.GetAttribute("auto-update", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			string outlineNumberingLevelString = reader.XmlReader.GetAttribute("default-outline-level", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			// auto-update and default-outline-level are parsed only when present and non-empty;
			// otherwise the base-class values are left unchanged.
			if (enableAutoUpdateString != null && enableAutoUpdateString.Length > 0)
			{
				this.EnableAutoUpdate = Util.ParseBoolean(enableAutoUpdateString);
			}

			if (outlineNumberingLevelString != null && outlineNumberingLevelString.Length > 0)
			{
				this.OutlineNumberingLevel = Util.ParseInteger(outlineNumberingLevelString);
			}


			// Each pass looks at the current node, then stops on the closing style element, or on
			// the style element itself when it is empty such as <style:style .../>. Otherwise it
			// advances one node. Map elements accumulate in styleMappings, while property blocks
			// replace earlier ones.
			while(true)
			{
				if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "chart-properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
				{
					this.chartProperties = new ChartProperties(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "graphic-properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
				{
					this.graphicProperties = new GraphicProperties(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text-properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
				{
					this.textProperties = new TextProperties(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "paragraph-properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
				{				   
					this.paragraphProperties = new ParagraphProperties(reader);
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "map" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
				{
					StyleMapping styleMapper = new StyleMapping(reader);
					this.styleMappings.Add(styleMapper);
				}			   
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.NodeType != XmlNodeType.EndElement)
				{
					// The outer style element is also a start element; this test keeps it out of
					// verbatimChildren.
					if (reader.XmlReader.LocalName != styleElement || reader.XmlReader.NamespaceURI != styleNamespace)
					{
						verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
					}
				}

				if (reader.XmlReader.LocalName == styleElement && reader.XmlReader.NamespaceURI == styleNamespace  && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Builds the copy field by field rather than re-parsing. The verbatim strings are shared,
		/// which is harmless because strings are immutable.
		/// </summary>
		public ChartStyle Clone()
		{
			ChartStyle cloned = new ChartStyle();

			cloned.chartProperties = this.chartProperties.Clone();
			cloned.graphicProperties = this.graphicProperties.Clone();
			cloned.paragraphProperties = this.paragraphProperties.Clone();
			cloned.textProperties = this.textProperties.Clone();

			cloned.className = this.className;	
			cloned.dataStyle = this.dataStyle;
			cloned.displayName = this.displayName;
			cloned.enableAutoUpdate = this.enableAutoUpdate;
			cloned.family = this.family;
			cloned.listStyle = this.listStyle;
			cloned.masterPageName = this.masterPageName;
			cloned.name = this.name;
			cloned.nextStyle = this.nextStyle;
			cloned.outlineNumberingLevel = this.outlineNumberingLevel;
			cloned.parentStyle = this.parentStyle;

			foreach (StyleMapping item in this.styleMappings)
			{
				cloned.styleMappings.Add(item.Clone());
			}

			foreach (string item in this.verbatimChildren)
			{
				cloned.verbatimChildren.Add(item);
			}

			return cloned;
		}

		internal override Style CloneStyle()
		{
			return this.Clone();
		}

		internal override BaseStyle CloneBaseStyle()
		{
			return this.Clone();
		}

		/// <summary>
		/// A property block is written when it was parsed from the document (present), even with no
		/// attributes. It is also written when its serialized form carries at least one attribute,
		/// for example one set in code on a block that never came from a document.
		/// </summary>
		public override string ToString()
		{
			string tmp = "";

			for (int i = 0; i < verbatimChildren.Count; i++)
			{
				tmp = tmp + verbatimChildren[i];
			}

			string chartPropertiesString = chartProperties.ToString();

			if (chartProperties.present || !ChartProperties.IsEmpty(chartPropertiesString))
			{
				tmp = tmp + chartPropertiesString;
			}

			string graphicPropertiesString = graphicProperties.ToString();

			if (graphicProperties.present || !GraphicProperties.IsEmpty(graphicPropertiesString))
			{
				tmp = tmp + graphicPropertiesString;
			}

			string paragraphPropertiesString = paragraphProperties.ToString();

			if (paragraphProperties.present || !ParagraphProperties.IsEmpty(paragraphPropertiesString))
			{
				tmp = tmp + paragraphPropertiesString;
			}

			string textPropertiesString = textProperties.ToString();

			if (textProperties.present || !TextProperties.IsEmpty(textPropertiesString))
			{
				tmp = tmp + textPropertiesString;
			}

			return ToString(tmp);
		}

		/// <summary>
		/// Read-only, so callers edit the returned object in place, and that object is what
		/// ToString serializes.
		/// </summary>
		public ChartProperties ChartProperties
		{
			get
			{
				return chartProperties;
			}
		}

		public GraphicProperties GraphicProperties
		{
			get
			{
				return graphicProperties;
			}
		}

		public ParagraphProperties ParagraphProperties
		{
			get
			{
				return paragraphProperties;
			}
		}

		public TextProperties TextProperties
		{
			get
			{
				return textProperties;
			}
		}
	}
}
