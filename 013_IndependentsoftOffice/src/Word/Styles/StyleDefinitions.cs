/*
 * Models the styles part of a Word document: the document defaults, the latent style settings and
 * the list of styles, plus the mc:Ignorable prefix list from the root. The byte constructor parses
 * the whole part, handing each recognised child element to its own type's reader constructor.
 * ToString rebuilds a complete XML part with a fixed set of namespace declarations. Styles can be
 * looked up by ID, and Clone makes a deep copy of the defaults, latent styles and every style.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Independentsoft.Office.Word.Styles
{
	public class StyleDefinitions
	{
		private string ignorable;		
		private IList<Style> styles = new List<Style>();
		/// <summary>
		/// Starts as an empty defaults object, so a new instance still writes a docDefaults
		/// element; the property exposing it has no setter.
		/// </summary>
		private DocumentDefaultProperties defaultProperties = new DocumentDefaultProperties();
		/// <summary>
		/// Stays null unless loaded or set, and while it is null no latentStyles element is
		/// written.
		/// </summary>
		private LatentStyles latentStyles;

		public StyleDefinitions() 
		{			
		}

		internal StyleDefinitions(byte[] b)
		{
			Load(b);
		}

		private void Load(byte[] b)
		{
			using (Stream stream = new MemoryStream(b))
			{
				InternalXmlReader r = new InternalXmlReader(stream);

				// IsStartElement moves past the XML declaration to the root, so Ignorable is read
				// from w:styles before the loop starts reading children.
				if (r.XmlReader.IsStartElement() && r.XmlReader.LocalName == "styles" && r.XmlReader.NamespaceURI == Namespace.W) 
				{
					ignorable = r.XmlReader.GetAttribute("Ignorable", "http://schemas.openxmlformats.org/markup-compatibility/2006");
				}

				// Each child type's reader constructor is handed the shared reader at its start
				// tag, and the loop then calls Read from wherever that constructor left off.
				// Elements with any other name are passed over.
				while (r.XmlReader.Read()) 
				{
					if (r.XmlReader.IsStartElement() && r.XmlReader.LocalName == "docDefaults" && r.XmlReader.NamespaceURI == Namespace.W) 
					{
						defaultProperties = new DocumentDefaultProperties(r);
					}
					else if (r.XmlReader.IsStartElement() && r.XmlReader.LocalName == "latentStyles" && r.XmlReader.NamespaceURI == Namespace.W) 
					{
						latentStyles = new LatentStyles(r);
					}
					else if (r.XmlReader.IsStartElement() && r.XmlReader.LocalName == "style" && r.XmlReader.NamespaceURI == Namespace.W) 
					{
						Style s = new Style(r);
						styles.Add(s);
					}
				}
			}
		}

		/// <summary>
		/// Linear search that returns the first style whose ID equals id exactly, or null when none
		/// matches. A later style with the same ID is never returned.
		/// </summary>
		public Style GetStyle(string id)
		{
			for (int i = 0; i < styles.Count; i++) 
			{
				if (styles[i].ID == id) 
				{
					return styles[i];
				}
			}

			return null;
		}

		public StyleDefinitions Clone()
		{
			StyleDefinitions styleDefinitions = new StyleDefinitions();
			styleDefinitions.ignorable = ignorable;

			if (defaultProperties != null) 
			{
				styleDefinitions.defaultProperties = defaultProperties.Clone();
			}

			if (latentStyles != null) 
			{
				styleDefinitions.latentStyles = latentStyles.Clone();
			}

			foreach (Style style in styles )
			{
				styleDefinitions.styles.Add(style.Clone());
			}

			return styleDefinitions;
		}

		public override string ToString()
		{
			StringBuilder builder = new StringBuilder(16*1024);

			builder.Append("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>");
			builder.Append("<w:styles xmlns:mc=\"http://schemas.openxmlformats.org/markup-compatibility/2006\" xmlns:mo=\"http://schemas.microsoft.com/office/mac/office/2008/main\" xmlns:mv=\"urn:schemas-microsoft-com:mac:vml\" xmlns:o=\"urn:schemas-microsoft-com:office:office\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" xmlns:v=\"urn:schemas-microsoft-com:vml\" xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\" xmlns:w10=\"urn:schemas-microsoft-com:office:word\" xmlns:w14=\"http://schemas.microsoft.com/office/word/2010/wordml\" xmlns:w15=\"http://schemas.microsoft.com/office/word/2012/wordml\" xmlns:w16=\"http://schemas.microsoft.com/office/word/2018/wordml\" xmlns:w16cid=\"http://schemas.microsoft.com/office/word/2016/wordml/cid\" xmlns:w16cex=\"http://schemas.microsoft.com/office/word/2018/wordml/cex\" xmlns:w16sdtdh=\"http://schemas.microsoft.com/office/word/2020/wordml/sdtdatahash\" xmlns:w16se=\"http://schemas.microsoft.com/office/word/2015/wordml/symex\" xmlns:wne=\"http://schemas.microsoft.com/office/word/2006/wordml\" xmlns:wp=\"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing\" xmlns:wps=\"http://schemas.microsoft.com/office/word/2010/wordprocessingShape\"");
			
			if (ignorable != null) 
			{
				builder.Append(" mc:Ignorable=\"" + Util.EncodeEscapeCharacters(Util.EncodeEscapeCharacters(ignorable)) + "\"");
			}

			builder.Append(">");

			// Children are written in the order docDefaults, latentStyles, then each style in list
			// order.
			if (defaultProperties != null) 
			{
				builder.Append(defaultProperties.ToString());
			}

			if (latentStyles != null) 
			{
				builder.Append(latentStyles.ToString());
			}

			for (int i = 0; i < styles.Count; i++ )
			{
				builder.Append(styles[i].ToString());
			}

			builder.Append("</w:styles>");
			return builder.ToString();
		} 

		public string Ignorable
		{
			get
			{
				return ignorable;
			}
			set
			{
				ignorable = value;
			}
		}	

		public DocumentDefaultProperties DefaultProperties
		{
			get
			{
				return defaultProperties;
			}
		}

		public LatentStyles LatentStyles
		{
			get
			{
				return latentStyles;
			}
			set
			{
				latentStyles = value;
			}
		}

		public IList<Style> Styles
		{
			get
			{
				return styles;
			}
		}	
	}
}
