using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Text;

namespace Independentsoft.Office.Word
{
	/// <summary>
	/// Specifies settings to customize the behavior of web pages that open in a web browser.
	/// </summary>
	public class WebSettings
	{
		/// <summary>
		/// Shared by all instances; ToString overwrites it on every call and IsEmptyOfXml reads it.
		/// </summary>
		private static string nonEmptyXml          = "";

		private string ignorable;
		private string encoding;
		private ExtendedBoolean allowPng           = ExtendedBoolean.False;
		private ExtendedBoolean doNotOrganizeInFolder = ExtendedBoolean.False;
		private ExtendedBoolean doNotRelyOnCss     = ExtendedBoolean.False;
		private ExtendedBoolean doNotSaveAsSingleFile = ExtendedBoolean.False;
		private ExtendedBoolean doNotUseLongFileNames = ExtendedBoolean.False;
		private ExtendedBoolean optimizeForBrowser = ExtendedBoolean.False;
		private int pixelsPerInch                  = -1;
		private ExtendedBoolean relyOnVml           = ExtendedBoolean.False;
		private ExtendedBoolean saveSmartTagsAsXml = ExtendedBoolean.False;
		private ScreenSize targetScreenSize        = ScreenSize.None;
		private IList<Div> divs                    = new List<Div>();

		/// <summary>
		/// Creates a new WebSettings instance.
		/// </summary>
		public WebSettings()
		{
			
		}

		/// <summary>
		/// Creates a new WebSettings instance with the specified buffer.
		/// </summary>
		/// <param name="buffer">An array of bytes.</param>
		public WebSettings(byte[] buffer)
		{
			Parse(buffer);
		}

		/// <summary>
		/// Reads the webSettings element from the buffer. Elements not listed below are skipped,
		/// and when an element repeats, the later one wins for scalars while each div is appended.
		/// </summary>
		private void Parse(byte[] b)
		{
			using(MemoryStream stream = new MemoryStream(b))
			{
				InternalXmlReader xmlParser = new InternalXmlReader(stream);
				
				// Only the root element carries mc:Ignorable, so it is read before the loop moves
				// the reader past the root.
				if(xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "webSettings" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
				{		
					ignorable = xmlParser.XmlReader.GetAttribute("Ignorable", "http://schemas.openxmlformats.org/markup-compatibility/2006");	
				}

				while(xmlParser.XmlReader.Read())
				{
					// A toggle element with no val means on and is stored as True. A val that
					// converts to false is stored as Off rather than False, so an explicit off
					// written in the file still survives a round trip through ToString. False
					// means absent. The same three-way mapping is used for every toggle below.
					if(xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "allowPNG" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
					{
						string val = xmlParser.XmlReader.GetAttribute("val", Namespace.W);

						if(val != null)
						{
							if(Util.ParseBoolean(val))
							{
								allowPng = ExtendedBoolean.True;
							}
							else
							{
								allowPng = ExtendedBoolean.Off;
							}
						}
						else
						{
							allowPng = ExtendedBoolean.True;
						}
					}
					else if(xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "doNotOrganizeInFolder" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
					{
						string val = xmlParser.XmlReader.GetAttribute("val", Namespace.W);

						if(val != null)
						{
							if(Util.ParseBoolean(val))
							{
								doNotOrganizeInFolder = ExtendedBoolean.True;
							}
							else
							{
								doNotOrganizeInFolder = ExtendedBoolean.Off;
							}
						}
						else
						{
							doNotOrganizeInFolder = ExtendedBoolean.True;
						}
					}
					else if(xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "doNotRelyOnCSS" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
					{
						string val = xmlParser.XmlReader.GetAttribute("val", Namespace.W);

						if(val != null)
						{
							if(Util.ParseBoolean(val))
							{
								doNotRelyOnCss = ExtendedBoolean.True;
							}
							else
							{
								doNotRelyOnCss = ExtendedBoolean.Off;
							}
						}
						else
						{
							doNotRelyOnCss = ExtendedBoolean.True;
						}
					}
					else if(xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "doNotSaveAsSingleFile" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
					{
						string val = xmlParser.XmlReader.GetAttribute("val", Namespace.W);

						if(val != null)
						{
							if(Util.ParseBoolean(val))
							{
								doNotSaveAsSingleFile = ExtendedBoolean.True;
							}
							else
							{
								doNotSaveAsSingleFile = ExtendedBoolean.Off;
							}
						}
						else
						{
							doNotSaveAsSingleFile = ExtendedBoolean.True;
						}
					}
					else if(xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "doNotUseLongFileNames" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
					{
						string val = xmlParser.XmlReader.GetAttribute("val", Namespace.W);

						if(val != null)
						{
							if(Util.ParseBoolean(val))
							{
								doNotUseLongFileNames = ExtendedBoolean.True;
							}
							else
							{
								doNotUseLongFileNames = ExtendedBoolean.Off;
							}
						}
						else
						{
							doNotUseLongFileNames = ExtendedBoolean.True;
						}
					}
					else if(xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "encoding" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
					{
						// Stored as given; when the attribute is missing this yields null and
						// ToString omits the element.
						encoding = xmlParser.XmlReader.GetAttribute("val", Namespace.W);
					}
					else if(xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "optimizeForBrowser" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
					{
						string val = xmlParser.XmlReader.GetAttribute("val", Namespace.W);

						if(val != null)
						{
							if(Util.ParseBoolean(val))
							{
								optimizeForBrowser = ExtendedBoolean.True;
							}
							else
							{
								optimizeForBrowser = ExtendedBoolean.Off;
							}
						}
						else
						{
							optimizeForBrowser = ExtendedBoolean.True;
						}
					}
					else if(xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "pixelsPerInch" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
					{
						// A missing or empty val leaves pixelsPerInch at -1, which ToString treats
						// as not set.
						string val = xmlParser.XmlReader.GetAttribute("val", Namespace.W);

						if(val != null && val.Length > 0)
						{
							// The value goes through a short conversion, so a value outside the
							// short range depends on how Util handles it.
							pixelsPerInch = Util.ParseInt(val);
						}
					}
					else if(xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "relyOnVML" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
					{
						string val = xmlParser.XmlReader.GetAttribute("val", Namespace.W);

						if(val != null)
						{
							if(Util.ParseBoolean(val))
							{
								relyOnVml = ExtendedBoolean.True;
							}
							else
							{
								relyOnVml = ExtendedBoolean.Off;
							}
						}
						else
						{
							relyOnVml = ExtendedBoolean.True;
						}
					}
					else if(xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "saveSmartTagsAsXml" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
					{
						string val = xmlParser.XmlReader.GetAttribute("val", Namespace.W);

						if(val != null)
						{
							if(Util.ParseBoolean(val))
							{
								saveSmartTagsAsXml = ExtendedBoolean.True;
							}
							else
							{
								saveSmartTagsAsXml = ExtendedBoolean.Off;
							}
						}
						else
						{
							saveSmartTagsAsXml = ExtendedBoolean.True;
						}
					}
					else if(xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "targetScreenSz" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
					{
						string val = xmlParser.XmlReader.GetAttribute("val", Namespace.W);

						// An empty val leaves None, which ToString treats as not set.
						if(val != null && val.Length > 0)
						{
							targetScreenSize = Independentsoft.Office.Enumeration.LoadScreenSize(val);
						}
					}
					else if(xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "divs" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
					{
						// The inner loop advances the same reader that the outer loop uses, so it
						// must stop exactly on the divs end tag or on the empty divs element.
						// Otherwise the outer Read would skip sibling settings or run past the
						// end.
						while(true)
						{
							if(xmlParser.XmlReader.IsStartElement() && xmlParser.XmlReader.LocalName == "div" && xmlParser.XmlReader.NamespaceURI == Namespace.W)
							{
								// The Div constructor is handed the shared parser and reads its
								// own subtree; the loop then goes on from wherever that left the
								// reader.
								Div div = new Div(xmlParser);
								divs.Add(div);
							}

							// Also covers an empty divs element, which has no end tag to wait for.
							if(xmlParser.XmlReader.LocalName == "divs" && xmlParser.XmlReader.NamespaceURI == Namespace.W && (xmlParser.XmlReader.NodeType == XmlNodeType.EndElement || xmlParser.XmlReader.IsEmptyElement))
							{
								break;
							}

							xmlParser.XmlReader.Read();
						}
					}
				}				
			}			
		}
	        
        /// <summary>
        /// Creates a copy of this WebSettings instance
        /// </summary>
        /// <returns>Returns a copy of this WebSettings instance.</returns>
        public WebSettings Clone()
        {
            // Scalar fields are copied directly. Divs are cloned item by item so that edits to the
            // copy's list or its divs do not reach this instance.
            WebSettings webSettings = new WebSettings();
            webSettings.ignorable = this.ignorable;
			webSettings.allowPng = this.allowPng;
			
			foreach(Div item in this.divs)
			{
				webSettings.divs.Add(item.Clone());
			}
			
            webSettings.doNotOrganizeInFolder = this.doNotOrganizeInFolder;
			webSettings.doNotRelyOnCss = this.doNotRelyOnCss;
			webSettings.doNotSaveAsSingleFile = this.doNotSaveAsSingleFile;
			webSettings.doNotUseLongFileNames = this.doNotUseLongFileNames;
			webSettings.encoding = this.encoding;
			webSettings.optimizeForBrowser = this.optimizeForBrowser;
			webSettings.pixelsPerInch = this.pixelsPerInch;
			webSettings.relyOnVml = this.relyOnVml;
			webSettings.saveSmartTagsAsXml = this.saveSmartTagsAsXml;
            webSettings.targetScreenSize = this.targetScreenSize;
            
            return webSettings;
		}

        /// <summary>
        /// True only when the string matches the cached opening tag plus the closing tag, so an
        /// element with no child settings counts as empty. This relies on nonEmptyXml having been
        /// set by an earlier ToString call; the cache is static and holds the opening tag of the
        /// last instance serialized, so the check is meaningful only right after this instance's
        /// own ToString.
        /// </summary>
        internal static bool IsEmptyOfXml(string xml)
        {
            if (xml != (nonEmptyXml + "</w:webSettings>"))
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Returns a string that represents this WebSettings instance
        /// </summary>
        /// <returns>Returns a string that represents this WebSettings instance</returns>
        public override string ToString()
        {
            // The w14 namespace is declared only when ignorable is set, and its URI is taken from
            // the ignorable value through Util.GetNamespace. All other namespaces are always
            // declared so that child elements can use their prefixes.
            string xml = "<w:webSettings" + ((ignorable != null) ? " xmlns:w14=\"" + Namespace.W14 + "\" mc:Ignorable=\"" + Util.EncodeEscapeCharacters(ignorable) + "\"" : "") + " xmlns:mc=\"" + Namespace.MC + "\" xmlns:r=\"" + Namespace.R + "\" xmlns:m=\"" + Namespace.M + "\" xmlns:v=\"" + Namespace.V + "\" xmlns:w=\"" + Namespace.W + "\" xmlns:w10=\"" + Namespace.W10 +"\">";

            // Caches the opening tag, namespace declarations included, for IsEmptyOfXml. It must
            // be taken before any child element is appended, or the empty check could never match.
            // Because it depends on ignorable, two instances with different Ignorable values
            // produce different cached prefixes.
            nonEmptyXml = xml;

            // Child elements are written in a fixed order that differs from the parse order; the
            // reader accepts any order, but the output order should be kept stable.
            if (divs.Count > 0)
            {
                xml += "<w:divs>";

                for (int i = 0; i < divs.Count; i++)
                {
                    xml += divs[i].ToString();
                }

                xml += "</w:divs>";
            }


            if (encoding != null)
            {
                xml += "<w:encoding w:val=\"" + Util.EncodeEscapeCharacters(encoding) + "\"/>";
            }

            // False writes nothing, True writes the bare element, and Off writes val 0. This
            // mirrors the mapping in Parse, and the same pattern applies to every toggle below.
            if (optimizeForBrowser != ExtendedBoolean.False)
            {
                if (optimizeForBrowser == ExtendedBoolean.True)
                {
                    xml += "<w:optimizeForBrowser/>";
                }
                else
                {
                    xml += "<w:optimizeForBrowser w:val=\"0\"/>";
                }
            }
            
            if (relyOnVml != ExtendedBoolean.False)
            {
                if (relyOnVml == ExtendedBoolean.True)
                {
                    xml += "<w:relyOnVML/>";
                }
                else
                {
                    xml += "<w:relyOnVML w:val=\"0\"/>";
                }
            }

            if (allowPng != ExtendedBoolean.False)
            {
                if (allowPng == ExtendedBoolean.True)
                {
                    xml += "<w:allowPNG/>";
                }
                else
                {
                    xml += "<w:allowPNG w:val=\"0\"/>";
                }
            }
			
			if (doNotRelyOnCss != ExtendedBoolean.False)
            {
                if (doNotRelyOnCss == ExtendedBoolean.True)
                {
                    xml += "<w:doNotRelyOnCSS/>";
                }
                else
                {
                    xml += "<w:doNotRelyOnCSS w:val=\"0\"/>";
                }
            }
			
			if (doNotSaveAsSingleFile != ExtendedBoolean.False)
            {
                if (doNotSaveAsSingleFile == ExtendedBoolean.True)
                {
                    xml += "<w:doNotSaveAsSingleFile/>";
                }
                else
                {
                    xml += "<w:doNotSaveAsSingleFile w:val=\"0\"/>";
                }
            }

            if (doNotOrganizeInFolder != ExtendedBoolean.False)
            {
                if (doNotOrganizeInFolder == ExtendedBoolean.True)
                {
                    xml += "<w:doNotOrganizeInFolder/>";
                }
                else
                {
                    xml += "<w:doNotOrganizeInFolder w:val=\"0\"/>";
                }
            }

            if (doNotUseLongFileNames != ExtendedBoolean.False)
            {
                if (doNotUseLongFileNames == ExtendedBoolean.True)
                {
                    xml += "<w:doNotUseLongFileNames/>";
                }
                else
                {
                    xml += "<w:doNotUseLongFileNames w:val=\"0\"/>";
                }
            }

            // -1 is the unset marker, so an explicit 0 is still written.
            if (pixelsPerInch > -1)
            {
                xml += "<w:pixelsPerInch w:val=\"" + pixelsPerInch + "\"/>";
            }

            if (targetScreenSize != ScreenSize.None)
            {
                xml += "<w:targetScreenSz w:val=\"" + Independentsoft.Office.Enumeration.ToString(targetScreenSize) + "\"/>";
            }

            if (saveSmartTagsAsXml != ExtendedBoolean.False)
            {
                if (saveSmartTagsAsXml == ExtendedBoolean.True)
                {
                    xml += "<w:saveSmartTagsAsXml/>";
                }
                else
                {
                    xml += "<w:saveSmartTagsAsXml w:val=\"0\"/>";
                }
            }

            xml += "</w:webSettings>";

            return xml;
		}

		/// <summary>
		/// This attribute is used to specify a list of Prefixes (as defined on the root element of this XML Document) that are to be considered by a 
		/// consuming Markup Compatibility processor. Compatible with Word 2010.
		/// </summary>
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

		/// <summary>
		/// Gets the list of divs contained within this WebSettings instance.
		/// </summary>
		public IList<Div> Divs
		{
			get
			{
				return divs;
			}
		}

		/// <summary>
		/// Gets or sets if an HTML document that is created will rely on features in PNG such as transparency
		/// </summary>
		public ExtendedBoolean AllowPng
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

		/// <summary>
		/// Gets or sets whether to save supporting files in the same folder as the saved HTML file, or in a new subfolder.
		/// </summary>
		public ExtendedBoolean DoNotOrganizeInFolder
		{
			get
			{
				return doNotOrganizeInFolder;
			}
			set
			{
				doNotOrganizeInFolder = value;
			}
		}

		/// <summary>
		/// Gets or sets whether CSS will be used in an HTML document whenever possible
		/// </summary>
		public ExtendedBoolean DoNotRelyOnCss
		{
			get
			{
				return doNotRelyOnCss;
			}
			set
			{
				doNotRelyOnCss = value;
			}
		}

		/// <summary>
		/// Gets or sets if generated HTML and associated files will be bundled into a single MIME Encapsulation of Aggregate HTML (.mhtml) file when saved.
		/// </summary>
		public ExtendedBoolean DoNotSaveAsSingleFile
		{
			get
			{
				return doNotSaveAsSingleFile;
			}
			set
			{
				doNotSaveAsSingleFile = value;
			}
		}

		/// <summary>
		/// Gets or sets whether to rename files to from long URL-based names to short “8.3” alias paths.
		/// </summary>
		public ExtendedBoolean DoNotUseLongFileNames
		{
			get
			{
				return doNotUseLongFileNames;
			}
			set
			{
				doNotUseLongFileNames = value;
			}
		}

		/// <summary>
		/// Gets or sets the text encoding that will be applied to all text when an HTML document is viewed in a web browser.
		/// </summary>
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

		/// <summary>
		/// Gets or sets whether to target generated HTML code for a specific browser and screen resolution.
		/// </summary>
		public ExtendedBoolean OptimizeForBrowser
		{
			get
			{
				return optimizeForBrowser;
			}
			set
			{
				optimizeForBrowser = value;
			}
		}

		/// <summary>
		/// Gets or sets the number of pixels per inch to use when an HTML document is viewed in a web browser.
		/// </summary>
		public int PixelsPerInch
		{
			get
			{
				return pixelsPerInch;
			}
			set
			{
				pixelsPerInch = value;
			}
		}

		/// <summary>
		/// Gets or sets whether a document that is generated as HTML will rely on the usage of VML for certain effects or not.
		/// </summary>
		public ExtendedBoolean RelyOnVml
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

		/// <summary>
		/// Gets or sets whether to persist smart tags as custom XML data tags.
		/// </summary>
		public ExtendedBoolean SaveSmartTagsAsXml
		{
			get
			{
				return saveSmartTagsAsXml;
			}
			set
			{
				saveSmartTagsAsXml = value;
			}
		}

		/// <summary>
		/// Gets or sets the target screen size to optimize HTML for.
		/// </summary>
		public ScreenSize TargetScreenSize
		{
			get
			{
				return targetScreenSize;
			}
			set
			{
				targetScreenSize = value;
			}
		}

	}
}
