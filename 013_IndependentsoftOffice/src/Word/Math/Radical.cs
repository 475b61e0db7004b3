using System;
using Independentsoft.Office.Word;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Word.Math
{
	/// <summary>
    /// A radical object (Example: √2 x). In the example, √2 x becomes the radical's element inside the root, and the 2 becomes its degree.
    /// The Degree is implemented as the deg element on the radical instead of Subscript and Superscript elements.
    /// This is because the "degree" of a radical is a specialized definition, not simply a subscript and just so happens to be rendered within the radical symbol where the subscript has been rendered in this example
	/// </summary>
	public class Radical : IMathMathElement, IMathElement, IContentElement, IRunTrackChangeContent
	{
		/// <summary>
		/// The base and degree may be null. A null degree writes no deg element, and a null base
		/// writes no e element.
		/// </summary>
		private Base baseElement;
		private Degree degree;
		private RadicalProperties properties = new RadicalProperties();

		/// <summary>
		/// Default constructor for Radical.
		/// </summary>
		public Radical()
		{
		}
		
		internal Radical(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// The e, deg and radPr children go to their own parsers, and a later duplicate replaces an
		/// earlier one. The loop ends on the closing rad tag or on an empty rad element.
		/// </summary>
		private void Parse(InternalXmlReader xmlReader)
		{
			while (true)
			{
				if (xmlReader.XmlReader.LocalName == "e" && xmlReader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (xmlReader.XmlReader.IsStartElement())
					{
						baseElement = new Base(xmlReader);
					}
				}
				else if (xmlReader.XmlReader.LocalName == "deg" && xmlReader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (xmlReader.XmlReader.IsStartElement())
					{
						degree = new Degree(xmlReader);
					}
				}

				else if (xmlReader.XmlReader.LocalName == "radPr" && xmlReader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (xmlReader.XmlReader.IsStartElement())
					{
						properties = new RadicalProperties(xmlReader);
					}
				}
				if (xmlReader.XmlReader.LocalName == "rad" && xmlReader.XmlReader.NamespaceURI == Namespace.M && (xmlReader.XmlReader.NodeType == XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement))
				{
					break;
				}

				xmlReader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Gets content elements.
		/// </summary>
		public IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		/// <summary>
		/// Creates a new copy of the specified instance of Radical
		/// </summary>
		public Radical Clone()
		{
			Radical copy = new Radical();
			
			if(baseElement != null)
			{
				copy.baseElement = baseElement.Clone();
			}

			if(degree != null)
			{
                copy.degree = degree.Clone();
			}
			
			copy.properties = properties.Clone();
			
			return copy;
		}


		IMathElement IMathElement.Clone()
		{
			return Clone();
		}

		IRunTrackChangeContent IRunTrackChangeContent.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// The output order is properties, degree and then base. Readers in this file accept the
		/// children in any order.
		/// </summary>
		public override string ToString()
		{
            string xml = "<m:rad>";

			string radicalProperties = properties.ToString();

			if(!RadicalProperties.IsEmpty(radicalProperties))
			{
				xml += radicalProperties;
			}

			if(degree != null)
			{
				xml += degree.ToString();
			}
			
			if(baseElement != null)
			{
				xml += baseElement.ToString();
			}
			
			xml += "</m:rad>"; 
			return xml; 
		}

		/// <summary>
		/// Element that the radical is applied to.
        /// Sample: <m:e><m:r><m:t>2x</m:t></m:r></m:e>
		/// </summary>
		public Base Base
		{
			get{ return baseElement; }
			set{ baseElement = value; }
		}

		/// <summary>
		/// Root degree (Example: The 3 in sqrt[3]{8}).
		/// </summary>
		public Degree Degree
		{
			get{ return degree; }
			set{ degree = value; }
		}

		/// <summary>
		/// Specifies whether or not the whole object degree should be rendered. A false value indicates a square root. A true value indicates that the root degree should be hidden. In cases where the root for the LaTeX \root command is the default root, this element may be omitted or specified to be false. In such a case, the degree element is not needed.
		/// Sample: "true" in the case m:radPr/m:degHide m:val="true"
		/// </summary>
		public ExtendedBoolean HideDegree
		{
			get{ return properties.HideDegree; }
			set{ properties.HideDegree = value; }
		}
		
		/// <summary>
		/// Control mark formattings.
		/// </summary>
		public ControlProperties ControlProperties
		{
			get{ return properties.ControlProperties; }
		}
	}
}
