using System;
using Independentsoft.Office.Word;
using System.Xml;

namespace Independentsoft.Office.Word.Math
{
	/// <summary>
	/// Optional mathematical properties of a radical container.
	/// </summary>
	public class RadicalProperties
	{
		/// <summary>
		/// False means the element is absent and is omitted on output. Off records an explicit
		/// false read from markup.
		/// </summary>
		private ExtendedBoolean hideDegree = ExtendedBoolean.False;
		private ControlProperties controlProperties = new ControlProperties();

		/// <summary>
		/// Default constructor for RadicalProperties.
		/// </summary>
		public RadicalProperties()
		{
		}

		internal RadicalProperties(InternalXmlReader reader)
		{
			Parse(reader);
		}


		/// <summary>
		/// degHide follows the same tri-state rule as the other flags: a true val gives True, any
		/// other val gives Off, and a missing val gives True.
		/// </summary>
		private void Parse(InternalXmlReader xmlReader)
		{
			while (true)
			{
				if (xmlReader.XmlReader.LocalName == "degHide" && xmlReader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (xmlReader.XmlReader.IsStartElement())
					{
						string av = xmlReader.XmlReader.GetAttribute("val", Namespace.M);

						if(av != null)
						{
							if(Util.ParseBoolean(av))
							{
								hideDegree = ExtendedBoolean.True;
							}
							else
							{
								hideDegree = ExtendedBoolean.Off;
							}
						}
						else
						{
							hideDegree = ExtendedBoolean.True;
						}
					}
				}
				else if (xmlReader.XmlReader.LocalName == "ctrlPr" && xmlReader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (xmlReader.XmlReader.IsStartElement())
					{
						controlProperties = new ControlProperties(xmlReader);
					}
				}
				if (xmlReader.XmlReader.LocalName == "radPr" && xmlReader.XmlReader.NamespaceURI == Namespace.M && (xmlReader.XmlReader.NodeType == XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement))
				{
					break;
				}

				xmlReader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Creates a new copy of the specified instance of RadicalProperties
		/// </summary>
		public RadicalProperties Clone()
		{
			// The control properties are cloned. hideDegree is an enum value and is copied
			// directly.
			RadicalProperties copy = new RadicalProperties();
			copy.controlProperties = controlProperties.Clone();
			copy.hideDegree = hideDegree;
			
			return copy;
		}

		public override string ToString()
		{
            string xml = "<m:radPr>";

			// The False case writes nothing. True writes val 1, and Off writes val 0.
			if(hideDegree != ExtendedBoolean.False)
			{
				if(hideDegree == ExtendedBoolean.True)
				{
					xml += "<m:degHide m:val=\"1\"></m:degHide>";	
				}
				else
				{
					xml += "<m:degHide m:val=\"0\"></m:degHide>";
				}
			}

			string controlProperties = this.controlProperties.ToString();

			if(!ControlProperties.IsEmpty(controlProperties))
			{
				xml += controlProperties;
			}

			xml += "</m:radPr>"; 
			return xml; 
		}

		/// <summary>
		/// This is true only when the input equals the bare element name exactly.
		/// </summary>
		internal static bool IsEmpty(string xml)
		{
			if(xml == "radPr")
			{
				return true;
			} 
			return false;
		}

		/// <summary>
		/// Specifies whether or not the whole object degree should be rendered. A false value indicates a square root. A true value indicates that the root degree should be hidden. In cases where the root for the LaTeX \root command is the default root, this element may be omitted or specified to be false. In such a case, the degree element is not needed.
		/// Sample: "true" in the case m:radPr/m:degHide m:val="true"
		/// </summary>
		public ExtendedBoolean HideDegree
		{
			get{ return hideDegree; }
			set{ hideDegree = value; }
		}
		
		/// <summary>
		/// Control mark formattings.
		/// </summary>
		public ControlProperties ControlProperties
		{
			get{ return controlProperties; }
		}
	}
}
