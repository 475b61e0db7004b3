/*
 * Holds a theme's format scheme as four style lists (background fills, effects, fills and lines)
 * plus an optional name, and moves it between DrawingML XML and objects. The internal constructor
 * takes an XmlReader on a fmtScheme element and walks it node by node, handing each recognised
 * list item to a reader-taking constructor of the drawing types. ToString writes the scheme back
 * as a:-prefixed markup. Clone copies each list into a new list, so adding to or removing from the
 * copy's lists leaves the source's lists untouched.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Themes
{
	/// <summary>
	/// Represents the format scheme. 
	/// </summary>
	public class FormatScheme
	{
		/// <summary>
		/// Both constructors create all four lists and only Clone replaces them, so the getters do
		/// not return null; with no setters, callers change the styles by editing these lists in
		/// place.
		/// </summary>
		private IList<IFill> backgroundFillStyles;
		private IList<EffectStyle> effectStyles;
		private IList<IFill> fillStyles;
		private IList<Outline> lineStyles;
		private string name;

		/// <summary>
		/// Gets list of background fill styles.
		/// </summary>
		public IList<IFill> BackgroundFillStyles
		{
			get
			{
				return backgroundFillStyles;
			}
		}
		
		/// <summary>
		/// Gets list of effect styles.
		/// </summary>
		public IList<EffectStyle> EffectStyles
		{
			get
			{
				return effectStyles;
			}
		}

		/// <summary>
		/// Gets list of fill styles. 
		/// </summary>
		public IList<IFill> FillStyles
		{
			get
			{
				return fillStyles;
			}
		}
		
		/// <summary>
		/// Gets list of line styles.
		/// </summary>
		public IList<Outline> LineStyles
		{
			get
			{
				return lineStyles;
			}
		}

		/// <summary>
		/// Gets the format scheme name. 
		/// </summary>
		public string Name
		{
			 get
			 {
				 return name;
			 }
			 set
			 {
				 name = value;
			 }
		}

		/// <summary>
		/// Creates new format scheme. 
		/// </summary>
		public FormatScheme()
		{
			backgroundFillStyles = new List<IFill>();
			effectStyles = new List<EffectStyle>();
			fillStyles = new List<IFill>();
			lineStyles = new List<Outline>();
		}

		/// <summary>
		/// Precondition: the reader is on the fmtScheme element, since the name attribute is read
		/// from the current node before any Read call. Parsing stops on the fmtScheme end tag, or
		/// on the element itself when it is empty.
		/// </summary>
		internal FormatScheme(XmlReader reader)
		{
			backgroundFillStyles = new List<IFill>();
			effectStyles = new List<EffectStyle>();
			fillStyles = new List<IFill>();
			lineStyles = new List<Outline>();

			Parse(reader);		
		}

		private void Parse(XmlReader reader)
		{
			// GetAttribute yields null when the attribute is absent, and ToString then leaves the
			// name attribute out.
			name = reader.GetAttribute("name");

			// Each pass tests the current node for one of the four list starts; an inner loop
			// consumes that list up to its own end tag, and then the fmtScheme end test below runs
			// and advances past it.
			while(true)
			{
				if(reader.LocalName == "bgFillStyleLst" && reader.NamespaceURI == Namespace.DrawingMain && reader.IsStartElement())
				{
					while(true)
					{
						// The fill constructors are passed the shared reader and may move it, so
						// the end test that follows checks wherever they left it. grpFill and
						// noFill build objects without reading, and the reader stays on that node
						// until the next Read.
						if(reader.LocalName == "blipFill" && reader.NamespaceURI == Namespace.DrawingMain && reader.IsStartElement())
						{
							PictureFill bgPictureFill = new PictureFill(reader);
							backgroundFillStyles.Add(bgPictureFill);
						}
						else if(reader.LocalName == "gradFill" && reader.NamespaceURI == Namespace.DrawingMain && reader.IsStartElement())
						{
							GradientFill bgGradientFill = new GradientFill(reader);
							backgroundFillStyles.Add(bgGradientFill);
						}
						else if(reader.LocalName == "grpFill" && reader.NamespaceURI == Namespace.DrawingMain && reader.IsStartElement())
						{
							GroupFill bgGroupFill = new GroupFill();
							backgroundFillStyles.Add(bgGroupFill);
						}
						else if(reader.LocalName == "noFill" && reader.NamespaceURI == Namespace.DrawingMain && reader.IsStartElement())
						{
							NoFill bgNoFill = new NoFill();
							backgroundFillStyles.Add(bgNoFill);
						}
						else if(reader.LocalName == "pattFill" && reader.NamespaceURI == Namespace.DrawingMain && reader.IsStartElement())
						{
							PatternFill bgPatternFill = new PatternFill(reader);
							backgroundFillStyles.Add(bgPatternFill);
						}
						else if(reader.LocalName == "solidFill" && reader.NamespaceURI == Namespace.DrawingMain && reader.IsStartElement())
						{
							SolidFill bgSolidFill = new SolidFill(reader);
							backgroundFillStyles.Add(bgSolidFill);
						}

						// IsEmptyElement covers a self-closing list such as <a:bgFillStyleLst/>,
						// which has no end tag, so the list is left with nothing added instead of
						// the loop looking for a closing node.
						if(reader.LocalName == "bgFillStyleLst" && reader.NamespaceURI == Namespace.DrawingMain && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}
						else
						{
							reader.Read();
						}
					}
				}
				else if(reader.LocalName == "effectStyleLst" && reader.NamespaceURI == Namespace.DrawingMain && reader.IsStartElement())
					{
						while(true)
						{
							// Each effectStyle element becomes one EffectStyle, built from the
							// same reader.
							if(reader.LocalName == "effectStyle" && reader.NamespaceURI == Namespace.DrawingMain && reader.IsStartElement())
							{
								EffectStyle effectStyle = new EffectStyle(reader);
								effectStyles.Add(effectStyle);
							}

							if(reader.LocalName == "effectStyleLst" && reader.NamespaceURI == Namespace.DrawingMain && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
							{
								break;
							}
							else
							{
								reader.Read();
							}
						}
				}
				else if(reader.LocalName == "fillStyleLst" && reader.NamespaceURI == Namespace.DrawingMain && reader.IsStartElement())
				{
					// Same dispatch as the background list, but results go to fillStyles, so an
					// element's meaning depends on which list encloses it.
					while(true)
					{
						if(reader.LocalName == "blipFill" && reader.NamespaceURI == Namespace.DrawingMain && reader.IsStartElement())
						{
							PictureFill fillPictureFill = new PictureFill(reader);
							fillStyles.Add(fillPictureFill);
						}
						else if(reader.LocalName == "gradFill" && reader.NamespaceURI == Namespace.DrawingMain && reader.IsStartElement())
						{
							GradientFill fillGradientFill = new GradientFill(reader);
							fillStyles.Add(fillGradientFill);
						}
						else if(reader.LocalName == "grpFill" && reader.NamespaceURI == Namespace.DrawingMain && reader.IsStartElement())
						{
							GroupFill fillGroupFill = new GroupFill();
							fillStyles.Add(fillGroupFill);
						}
						else if(reader.LocalName == "noFill" && reader.NamespaceURI == Namespace.DrawingMain && reader.IsStartElement())
						{
							NoFill fillNoFill = new NoFill();
							fillStyles.Add(fillNoFill);
						}
						else if(reader.LocalName == "pattFill" && reader.NamespaceURI == Namespace.DrawingMain && reader.IsStartElement())
						{
							PatternFill fillPatternFill = new PatternFill(reader);
							fillStyles.Add(fillPatternFill);
						}
						else if(reader.LocalName == "solidFill" && reader.NamespaceURI == Namespace.DrawingMain && reader.IsStartElement())
						{
							SolidFill fillSolidFill = new SolidFill(reader);
							fillStyles.Add(fillSolidFill);
						}

						if(reader.LocalName == "fillStyleLst" && reader.NamespaceURI == Namespace.DrawingMain && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}
						else
						{
							reader.Read();
						}
					}
				}
				else if(reader.LocalName == "lnStyleLst" && reader.NamespaceURI == Namespace.DrawingMain && reader.IsStartElement())
				{
					while(true)
					{
						// Only ln children are kept as line styles; any other node inside the list
						// is passed over by Read.
						if(reader.LocalName == "ln" && reader.NamespaceURI == Namespace.DrawingMain && reader.IsStartElement())
						{
							Outline lineOutline = new Outline(reader);
							lineStyles.Add(lineOutline);
						}

						if(reader.LocalName == "lnStyleLst" && reader.NamespaceURI == Namespace.DrawingMain && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}
						else
						{
							reader.Read();
						}
					}
				}
				
				// Tested after every branch, so an empty fmtScheme element ends parsing right
				// after its name is read.
				if(reader.LocalName == "fmtScheme" && reader.NamespaceURI == Namespace.DrawingMain && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}
				else
				{
					reader.Read();		
				}
			}
		}

		/// <summary>
		/// Creates a new copy of FormatScheme.
		/// </summary>
		/// <returns>A new copy of FormatScheme.</returns>
		public FormatScheme Clone()
		{
			// The initializer runs after the public constructor, so the four empty lists it
			// creates are replaced at once by copies of this scheme's lists.
			return new FormatScheme
			                   { 	
			                   		backgroundFillStyles = new List<IFill>(backgroundFillStyles),
									effectStyles = new List<EffectStyle>(effectStyles),
									fillStyles = new List<IFill>(fillStyles),
									lineStyles = new List<Outline>(lineStyles),
									name = name
								};
		}

		/// <summary>
		/// Returns the string that represents the format scheme.
		/// </summary>
		/// <returns>String that represents the format scheme.</returns>
		public override string ToString()
		{
			// Output order is fill, line, effect, then background-fill lists, whatever the order
			// in which they were read, and an empty list writes no wrapper element. For example,
			// the name "Office" with one solid fill gives <a:fmtScheme
			// name="Office"><a:fillStyleLst>…</a:fillStyleLst></a:fmtScheme>.
			string result = "";

			string nameString = "";

			if(name != null)
			{
				// The name goes through Utils.Encode before it is placed inside the double quotes
				// of the attribute.
				nameString = " name=\"" + Utils.Encode(name) + "\"";
			}

			result += "<a:fmtScheme" + nameString + ">";

			if(fillStyles.Count > 0)
			{
				result += "<a:fillStyleLst>";

				for(int i = 0; i < fillStyles.Count; i++)
				{
					// Each fill's own ToString supplies its complete element markup, so the items
					// decide their own element names.
					result += fillStyles[i].ToString();
				}

				result += "</a:fillStyleLst>";
			}

			if(lineStyles.Count > 0)
			{
				result += "<a:lnStyleLst>";

				for(int i = 0; i < lineStyles.Count; i++)
				{
					result += lineStyles[i].ToString();
				}

				result += "</a:lnStyleLst>";
			}
			
			if(effectStyles.Count > 0)
			{
				result += "<a:effectStyleLst>";

				for(int i = 0; i < effectStyles.Count; i++)
				{
					result += effectStyles[i].ToString();
				}

				result += "</a:effectStyleLst>";
			}
			
			if(backgroundFillStyles.Count > 0)
			{
				result += "<a:bgFillStyleLst>";

				for(int i = 0; i < backgroundFillStyles.Count; i++)
				{
					result += backgroundFillStyles[i].ToString();
				}

				result += "</a:bgFillStyleLst>";
			}

			// The closing tag is always written, so a scheme with no styles and no name gives
			// <a:fmtScheme></a:fmtScheme>.
			result += "</a:fmtScheme>";

			return result;
		}	
	}
}
