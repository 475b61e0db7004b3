/*
 * Holds one slide's colour-mapping override as twelve theme colour references, one for each of the
 * accent1 to accent6, bg1, bg2, tx1, tx2, hlink and folHlink slots. The internal reader
 * constructor calls Load, which copies the attributes of the current overrideClrMapping element
 * into the fields and then moves the reader to that element's end. ToString turns the fields back
 * into a self-closing element. ThemeColorReference.None means a slot is unset: it is the starting
 * value of every field, and ToString leaves out any slot that still holds it.
 */
using Independentsoft.Office;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// Specifies a color mapping override for a slide.
	/// </summary>
	public class OverrideColorMapping
	{
		/// <summary>
		/// Every field starts as None, so on a fresh instance a slot that Load does not find, or
		/// that the caller never sets, produces no attribute when written out.
		/// </summary>
		private ThemeColorReference accent1 = ThemeColorReference.None;
		private ThemeColorReference accent2 = ThemeColorReference.None;
		private ThemeColorReference accent3 = ThemeColorReference.None;
		private ThemeColorReference accent4 = ThemeColorReference.None;
		private ThemeColorReference accent5 = ThemeColorReference.None;
		private ThemeColorReference accent6 = ThemeColorReference.None;
		private ThemeColorReference background1 = ThemeColorReference.None;
		private ThemeColorReference background2 = ThemeColorReference.None;
		private ThemeColorReference followedHyperlink = ThemeColorReference.None;
		private ThemeColorReference hyperlink = ThemeColorReference.None;
		private ThemeColorReference text1 = ThemeColorReference.None;
		private ThemeColorReference text2 = ThemeColorReference.None;

		/// <summary>
		/// Represents an OverrideColorMapping object.
		/// </summary>
		public OverrideColorMapping()
		{
		}

		/// <summary>
		/// The reader must already be positioned on the overrideClrMapping start tag, because Load
		/// takes the attributes from the current node before it moves on. When the call returns,
		/// the reader is on that element's end tag or on the self-closing element itself.
		/// </summary>
		internal OverrideColorMapping(InternalXmlReader doc)
		{
			Load(doc);
		}

		/// <summary>
		/// First accent color.
		/// </summary>
		public ThemeColorReference Accent1
		{
			get{return accent1;}
			set{accent1=value;}
		}

		/// <summary>
		/// Second accent color.
		/// </summary>
		public ThemeColorReference Accent2
		{
			get{return accent2;}
			set{accent2=value;}
		}

		/// <summary>
		/// Third accent color.
		/// </summary>
		public ThemeColorReference Accent3
		{
			get{return accent3;}
			set{accent3=value;}
		}

		/// <summary>
		/// Fourth accent color.
		/// </summary>
		public ThemeColorReference Accent4
		{
			get{return accent4;}
			set{accent4=value;}
		}

		/// <summary>
		/// Fifth accent color.
		/// </summary>
		public ThemeColorReference Accent5
		{
			get{return accent5;}
			set{accent5=value;}
		}

		/// <summary>
		/// Sixth accent color.
		/// </summary>
		public ThemeColorReference Accent6
		{
			get{return accent6;}
			set{accent6=value;}
		}

		/// <summary>
		/// First background color.
		/// </summary>
		public ThemeColorReference Background1
		{
			get{return background1;}
			set{background1=value;}
		}

		/// <summary>
		/// Second background color.
		/// </summary>
		public ThemeColorReference Background2
		{
			get{return background2;}
			set{background2=value;}
		}

		/// <summary>
		/// Followed hyperlink color.
		/// </summary>
		public ThemeColorReference FollowedHyperlink
		{
			get{return followedHyperlink;}
			set{followedHyperlink=value;}
		}

		/// <summary>
		/// Hyperlink color.
		/// </summary>
		public ThemeColorReference Hyperlink
		{
			get{return hyperlink;}
			set{hyperlink=value;}
		}

		/// <summary>
		/// First text color.
		/// </summary>
		public ThemeColorReference Text1
		{
			get{return text1;}
			set{text1=value;}
		}

		/// <summary>
		/// Second text color.
		/// </summary>
		public ThemeColorReference Text2
		{
			get{return text2;}
			set{text2=value;}
		}

		/// <summary>
		/// Reads all attributes first, while the reader is still on the start tag, and only then
		/// advances. Doing it in the other order would read the attributes of some later node
		/// instead.
		/// </summary>
		private void Load(InternalXmlReader doc)
		{
			string localName = "overrideClrMapping";

			// The XML attribute names are short forms of the field names: bg1 fills background1,
			// folHlink fills followedHyperlink, hlink fills hyperlink and tx1 fills text1. An
			// attribute that is missing or empty leaves the field at its current value, which is
			// None for a new instance.
			string attribute = doc.XmlReader.GetAttribute("accent1");

			if(attribute != null && attribute.Length > 0)
			{
				// Uses the string overload of ParseThemeColorReference to turn the attribute text
				// into the enumeration value. ToString calls the overload that goes the other way.
				accent1 = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(attribute);
			}

			attribute = doc.XmlReader.GetAttribute("accent2");

			if(attribute != null && attribute.Length > 0)
			{
				accent2 = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(attribute);
			}

			attribute = doc.XmlReader.GetAttribute("accent3");

			if(attribute != null && attribute.Length > 0)
			{
				accent3 = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(attribute);
			}

			attribute = doc.XmlReader.GetAttribute("accent4");

			if(attribute != null && attribute.Length > 0)
			{
				accent4 = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(attribute);
			}

			attribute = doc.XmlReader.GetAttribute("accent5");

			if(attribute != null && attribute.Length > 0)
			{
				accent5 = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(attribute);
			}

			attribute = doc.XmlReader.GetAttribute("accent6");

			if(attribute != null && attribute.Length > 0)
			{
				accent6 = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(attribute);
			}

			attribute = doc.XmlReader.GetAttribute("bg1");

			if(attribute != null && attribute.Length > 0)
			{
				background1 = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(attribute);
			}

			attribute = doc.XmlReader.GetAttribute("bg2");

			if(attribute != null && attribute.Length > 0)
			{
				background2 = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(attribute);
			}

			attribute = doc.XmlReader.GetAttribute("folHlink");

			if(attribute != null && attribute.Length > 0)
			{
				followedHyperlink = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(attribute);
			}

			attribute = doc.XmlReader.GetAttribute("hlink");

			if(attribute != null && attribute.Length > 0)
			{
				hyperlink = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(attribute);
			}

			attribute = doc.XmlReader.GetAttribute("tx1");

			if(attribute != null && attribute.Length > 0)
			{
				text1 = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(attribute);
			}

			attribute = doc.XmlReader.GetAttribute("tx2");

			if(attribute != null && attribute.Length > 0)
			{
				text2 = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(attribute);
			}

			// The loop ends only on an end element that has both the local name overrideClrMapping
			// and the Namespace.P namespace. Any other node, including an end tag with the same
			// name in a different namespace, is stepped over.
			while(doc.XmlReader.LocalName != localName || doc.XmlReader.NamespaceURI != Namespace.P || doc.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement)
			{
				// ReadInnerXml consumes a p:extLst child in one call and throws its contents away,
				// so nothing inside the extension list is examined or kept.
				if(doc.XmlReader.LocalName == "extLst" && doc.XmlReader.NamespaceURI == Namespace.P && doc.XmlReader.IsStartElement() == true)
				{
					doc.XmlReader.ReadInnerXml();
				}

				// The IsEmptyElement test covers a self-closing overrideClrMapping element. Such
				// an element never produces an end-tag node, so without this break the loop would
				// read past the element it was meant to stop at.
				if(doc.XmlReader.LocalName == localName && doc.XmlReader.NamespaceURI == Namespace.P && (doc.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || doc.XmlReader.IsEmptyElement))
				{
					break;
				}

				doc.XmlReader.Read();
			}
		}

		/// <summary>
		/// Builds a new instance and copies all twelve slot fields onto it one by one. Any field
		/// added to the class must also be copied here, or clones will silently reset it to None.
		/// </summary>
		internal OverrideColorMapping Clone()
		{
			OverrideColorMapping copy = new OverrideColorMapping();
			
			copy.accent1 = accent1;
			copy.accent2 = accent2;
			copy.accent3 = accent3;
			copy.accent4 = accent4;
			copy.accent5 = accent5;
			copy.accent6 = accent6;
			copy.background1 = background1;
			copy.background2 = background2;
			copy.followedHyperlink = followedHyperlink;
			copy.hyperlink = hyperlink;
			copy.text1 = text1;
			copy.text2 = text2;

			return copy;
		}

		/// <summary>
		/// Writes the attributes in a fixed order: bg1, tx1, bg2, tx2, accent1 to accent6, hlink,
		/// then folHlink. This differs from the order Load reads them. For example, if only text1
		/// and hyperlink are set, the result is an a:overrideClrMapping element with tx1 followed
		/// by hlink. If every slot is None, the result is a bare self-closing a:overrideClrMapping
		/// tag.
		/// </summary>
		public override string ToString()
		{
			string attributes = "";

			if(background1 != ThemeColorReference.None)
			{
				// Converts the enumeration value back to its attribute text by calling the
				// ParseThemeColorReference overload that takes a ThemeColorReference.
				attributes = attributes + " bg1=\""+Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(background1)+"\"";
			}

			if(text1 != ThemeColorReference.None)
			{
				attributes = attributes + " tx1=\""+Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(text1)+"\"";
			}

			if(background2 != ThemeColorReference.None)
			{
				attributes = attributes + " bg2=\""+Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(background2)+"\"";
			}

			if(text2 != ThemeColorReference.None)
			{
				attributes = attributes + " tx2=\""+Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(text2)+"\"";
			}

			if(accent1 != ThemeColorReference.None)
			{
				attributes = attributes + " accent1=\""+Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(accent1)+"\"";
			}

			if(accent2 != ThemeColorReference.None)
			{
				attributes = attributes + " accent2=\""+Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(accent2)+"\"";
			}

			if(accent3 != ThemeColorReference.None)
			{
				attributes = attributes + " accent3=\""+Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(accent3)+"\"";
			}

			if(accent4 != ThemeColorReference.None)
			{
				attributes = attributes + " accent4=\""+Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(accent4)+"\"";
			}

			if(accent5 != ThemeColorReference.None)
			{
				attributes = attributes + " accent5=\""+Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(accent5)+"\"";
			}

			if(accent6 != ThemeColorReference.None)
			{
				attributes = attributes + " accent6=\""+Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(accent6)+"\"";
			}

			if(hyperlink != ThemeColorReference.None)
			{
				attributes = attributes + " hlink=\""+Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(hyperlink)+"\"";
			}

			if(followedHyperlink != ThemeColorReference.None)
			{
				attributes = attributes + " folHlink=\""+Independentsoft.Office.Drawing.DrawingEnumUtil.ParseThemeColorReference(followedHyperlink)+"\"";
			}

			// The element is always written self-closing with the a: prefix. No extension list is
			// ever written, because Load does not keep one.
			return "<a:overrideClrMapping"+attributes+"/>";
		}
	}
}
