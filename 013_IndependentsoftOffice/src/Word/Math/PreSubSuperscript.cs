using System;
using Independentsoft.Office.Word;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Word.Math
{
	/// <summary>
	/// A tensor (element that can have both a superscript and subscript in preposition) object (Example: 32CaCO3). The example shows three levels superscript.
	/// </summary>
	public class PreSubSuperscript : IMathMathElement, IMathElement, IContentElement, IRunTrackChangeContent
	{
		/// <summary>
		/// The base, subscript and superscript stay null until they are parsed or assigned. Clone
		/// and ToString skip any part that is null.
		/// </summary>
		private Base baseElement;
		private SubPreSubSuperscript subscript;
		private SupSuperscript superscript;
		/// <summary>
		/// Properties always start as a non-null instance, so Clone and ToString can call it
		/// without a null check.
		/// </summary>
		private PreSubSuperscriptProperties properties = new PreSubSuperscriptProperties();

		/// <summary>
		/// Default constructor for PreSubSuperscript.
		/// </summary>
		public PreSubSuperscript()
		{
		}
		
		internal PreSubSuperscript(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// The loop reads an sPre element. The e, sub, sup and sPrePr children are dispatched to
		/// their own parsers, and a repeated child replaces the earlier one. Other nodes are
		/// skipped until the closing sPre tag or an empty sPre element is reached.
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
				else if (xmlReader.XmlReader.LocalName == "sub" && xmlReader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (xmlReader.XmlReader.IsStartElement())
					{
						subscript = new SubPreSubSuperscript(xmlReader);
					}
				}
				else if (xmlReader.XmlReader.LocalName == "sup" && xmlReader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (xmlReader.XmlReader.IsStartElement())
					{
						superscript = new SupSuperscript(xmlReader);
					}
				}
				else if (xmlReader.XmlReader.LocalName == "sPrePr" && xmlReader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (xmlReader.XmlReader.IsStartElement())
					{
						properties = new PreSubSuperscriptProperties(xmlReader);
					}
				}
				if (xmlReader.XmlReader.LocalName == "sPre" && xmlReader.XmlReader.NamespaceURI == Namespace.M && (xmlReader.XmlReader.NodeType == XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement))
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
			// This returns a new empty list on every call, so adding to it does not change this
			// object.
			return new List<IContentElement>();
		}

		/// <summary>
		/// Creates a new copy of the specified instance of PreSubSuperscript
		/// </summary>
		public PreSubSuperscript Clone()
		{
			PreSubSuperscript copy = new PreSubSuperscript();

			if(baseElement != null)
			{
				copy.baseElement = baseElement.Clone();
			}

			copy.properties = properties.Clone();

			if(subscript != null)
			{
				copy.subscript = subscript.Clone();
			}
			if(superscript != null)
			{
				copy.superscript = superscript.Clone();
			}

			return copy;
		}


		/// <summary>
		/// The explicit interface implementations forward to the typed Clone, so every path yields
		/// the same deep copy.
		/// </summary>
		IMathElement IMathElement.Clone()
		{
			return Clone();
		}

		IRunTrackChangeContent IRunTrackChangeContent.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// The output order is properties, subscript, superscript and then base. Properties are
		/// skipped only when IsEmpty reports them empty.
		/// </summary>
		public override string ToString()
		{
            string xml = "<m:sPre>";

			string preSubSuperscriptProperties = properties.ToString();

			if(!PreSubSuperscriptProperties.IsEmpty(preSubSuperscriptProperties))
			{
				xml += preSubSuperscriptProperties;
			}

			if(subscript != null)
			{
				xml += subscript.ToString();
			}
			if(superscript != null)
			{
				xml += superscript.ToString();
			}
			if(baseElement != null)
			{
				xml += baseElement.ToString();
			}
			xml += "</m:sPre>"; 
			return xml; 
		}


		/// <summary>
		/// The element that then attachments are applied.
		/// </summary>
		public Base Base
		{
			get{ return baseElement; }
			set{ baseElement = value; }
		}

		/// <summary>
		/// The element inserted into the pre-subscript position.
		/// </summary>
		public SubPreSubSuperscript Subscript
		{
			get{ return subscript; }
			set{ subscript = value; }
		}

		/// <summary>
		/// The element inserted in the pre-superscript position.
		/// </summary>
		public SupSuperscript Superscript
		{
			get{ return superscript; }
			set{ superscript = value; }
		}
		
		/// <summary>
		/// Control mark formattings.
		/// </summary>
		public ControlProperties ControlProperties
		{
			// This is read through the properties object, so replacing properties through parsing
			// also changes what this returns.
			get{ return properties.ControlProperties; }
		}
	}
}
