using System;
using Independentsoft.Office.Word;
using System.Xml;

namespace Independentsoft.Office.Word.Math
{
	/// <summary>
	/// Optional mathematical properties of a phantom.
	/// </summary>
	public class PhantomProperties
	{
		/// <summary>
		/// ExtendedBoolean.False stands for "element absent" and is never written out. Parsing sets
		/// Off for an explicit false value, so a loaded false still round-trips.
		/// </summary>
		private ExtendedBoolean show = ExtendedBoolean.False;
		private ExtendedBoolean transparent = ExtendedBoolean.False;
		private ExtendedBoolean zeroAscent = ExtendedBoolean.False;
		private ExtendedBoolean zeroDescent = ExtendedBoolean.False;
		private ExtendedBoolean zeroWidth = ExtendedBoolean.False;
		private ControlProperties controlProperties = new ControlProperties();

		/// <summary>
		/// Default constructor for PhantomProperties.
		/// </summary>
		public PhantomProperties()
		{
		}

		/// <summary>
		/// The reader must be positioned on the phantPr start tag. Parsing consumes elements up to
		/// the closing phantPr tag.
		/// </summary>
		internal PhantomProperties(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// This walks the reader one node at a time. It recognises the five flag elements and
		/// ctrlPr, and ignores any other node. Each flag follows the same tri-state rule: a val
		/// that reads as true gives True, any other val gives Off, and no val gives True. A flag
		/// that is repeated keeps its last value.
		/// </summary>
		private void Parse(InternalXmlReader xmlReader)
		{
			while (true)
			{
				// Matching uses both the local name and the math namespace. An element with the
				// same name in another namespace is skipped.
				if (xmlReader.XmlReader.LocalName == "show" && xmlReader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (xmlReader.XmlReader.IsStartElement())
					{
						// The attribute is looked up in the math namespace. An unprefixed val is
						// not found and is treated as absent.
						string av = xmlReader.XmlReader.GetAttribute("val", Namespace.M);

						if(av != null)
						{
							if(Util.ParseBoolean(av))
							{
								show = ExtendedBoolean.True;
							}
							else
							{
								show = ExtendedBoolean.Off;
							}
						}
						else
						{
							// A bare element with no val counts as on. This mirrors the absent-val
							// rule used by every other flag in this loop.
							show = ExtendedBoolean.True;
						}
					
					}
				}
				else if (xmlReader.XmlReader.LocalName == "transp" && xmlReader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (xmlReader.XmlReader.IsStartElement())
					{
						string av = xmlReader.XmlReader.GetAttribute("val", Namespace.M);

						if(av != null)
						{
							if(Util.ParseBoolean(av))
							{
								transparent = ExtendedBoolean.True;
							}
							else
							{
								transparent = ExtendedBoolean.Off;
							}
						}
						else
						{
							transparent = ExtendedBoolean.True;
						}
					
					
					}
				}
				else if (xmlReader.XmlReader.LocalName == "zeroAsc" && xmlReader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (xmlReader.XmlReader.IsStartElement())
					{
						string av = xmlReader.XmlReader.GetAttribute("val", Namespace.M);

						if(av != null)
						{
							if(Util.ParseBoolean(av))
							{
								zeroAscent = ExtendedBoolean.True;
							}
							else
							{
								zeroAscent = ExtendedBoolean.Off;
							}
						}
						else
						{
							zeroAscent = ExtendedBoolean.True;
						}
					
					}
				}
				else if (xmlReader.XmlReader.LocalName == "zeroDesc" && xmlReader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (xmlReader.XmlReader.IsStartElement())
					{
						string av = xmlReader.XmlReader.GetAttribute("val", Namespace.M);

						if(av != null)
						{
							if(Util.ParseBoolean(av))
							{
								zeroDescent = ExtendedBoolean.True;
							}
							else
							{
								zeroDescent = ExtendedBoolean.Off;
							}
						}
						else
						{
							zeroDescent = ExtendedBoolean.True;
						}
					
					}
				}
				else if (xmlReader.XmlReader.LocalName == "zeroWid" && xmlReader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (xmlReader.XmlReader.IsStartElement())
					{
						string av = xmlReader.XmlReader.GetAttribute("val", Namespace.M);

						if(av != null)
						{
							if(Util.ParseBoolean(av))
							{
								zeroWidth = ExtendedBoolean.True;
							}
							else
							{
								zeroWidth = ExtendedBoolean.Off;
							}
						}
						else
						{
							zeroWidth = ExtendedBoolean.True;
						}
					
					}
				}

				else if (xmlReader.XmlReader.LocalName == "ctrlPr" && xmlReader.XmlReader.NamespaceURI == Namespace.M)
				{
					// Only start tags are handled. The ControlProperties constructor advances the
					// reader through its own subtree.
					if (xmlReader.XmlReader.IsStartElement())
					{
						controlProperties = new ControlProperties(xmlReader);
					}
				}
				// The exit test runs after the element checks on every pass, including the pass
				// that just matched. An empty phantPr element ends the loop at once. If the closing
				// tag never arrives, reading continues until the reader's own end-of-input
				// behaviour applies.
				if (xmlReader.XmlReader.LocalName == "phantPr" && xmlReader.XmlReader.NamespaceURI == Namespace.M && (xmlReader.XmlReader.NodeType == XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement))
				{
					break;
				}

				// Read is called only at the end of each pass, so the node that stopped the loop
				// is left as the current node for the caller.
				xmlReader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Creates a new copy of the specified instance of PhantomProperties
		/// </summary>
		public PhantomProperties Clone()
		{
			PhantomProperties copy = new PhantomProperties();
			copy.controlProperties = controlProperties.Clone();
			copy.show = show;
			copy.transparent = transparent;
			copy.zeroAscent = zeroAscent;
			copy.zeroDescent = zeroDescent;
			copy.zeroWidth = zeroWidth;

			return copy;
		}

		/// <summary>
		/// Only flags that differ from False are emitted, in the fixed order show, transp, zeroAsc,
		/// zeroDesc, zeroWid, followed by control properties. True and Off are the only other cases
		/// reached, so Off writes the false form.
		/// </summary>
		public override string ToString()
		{
			string falseString = "m:val=\"0\"";
			string trueString = "m:val=\"1\"";

			string xml = "<m:phantPr>";

			if(show != ExtendedBoolean.False)
			{
				if(show == ExtendedBoolean.True)
				{
					xml += "<m:show " + trueString + "></m:show>";	
				}
				else
				{
					xml += "<m:show " + falseString + "></m:show>";	
				}
			}
			if(transparent != ExtendedBoolean.False)
			{
				if(transparent == ExtendedBoolean.True)
				{
					xml += "<m:transp " + trueString + "></m:transp>";	
				}
				else
				{
					xml += "<m:transp " + falseString + "></m:transp>";	
				}
			}
			if(zeroAscent != ExtendedBoolean.False)
			{
				if(zeroAscent == ExtendedBoolean.True)
				{
					xml += "<m:zeroAsc " + trueString + "></m:zeroAsc>";	
				}
				else
				{
					xml += "<m:zeroAsc " + falseString + "></m:zeroAsc>";	
				}
			}
			if(zeroDescent != ExtendedBoolean.False)
			{
				if(zeroDescent == ExtendedBoolean.True)
				{
					xml += "<m:zeroDesc " + trueString + "></m:zeroDesc>";	
				}
				else
				{
					xml += "<m:zeroDesc " + falseString + "></m:zeroDesc>";	
				}
			}
			if(zeroWidth != ExtendedBoolean.False)
			{
				if(zeroWidth == ExtendedBoolean.True)
				{
					xml += "<m:zeroWid " + trueString + "></m:zeroWid>";	
				}
				else
				{
					xml += "<m:zeroWid " + falseString + "></m:zeroWid>";	
				}
			}
			
			// The control-properties markup is appended only when it is not null or empty, so an
			// instance with no formatting adds nothing here.
			string controlProperties = this.controlProperties.ToString();

			if(!ControlProperties.IsEmpty(controlProperties))
			{
				xml += controlProperties;
			}

			xml += "</m:phantPr>";
			return xml; 
		}

		/// <summary>
		/// True only for the markup that an instance with no settings writes.
		/// </summary>
		internal static bool IsEmpty(string xml)
		{
			if(xml == "<m:phantPr></m:phantPr>")
			{
				return true;
			} 
			return false;
		}

		/// <summary>
		/// Specifies whether the phantom has its size calculated as though its content were present. Even when false, while the content element is not being rendered, it should: 
		/// 1) behave like a zero width box for placing other control characters, 
		/// 2) be part of the remote operator calculation, 
		/// 3) still allow other content outside of the bounding box of the phantom. 
		/// If its value is the same as transp above then the object should not be rendered.
		/// Sample: "true" in the case m:phantPr/m:show m:val="true"
		/// </summary>
		public ExtendedBoolean Show
		{
			get{ return show; }
			set{ show = value; }
		}

		/// <summary>
		/// Specifies whether the phantom is transparent (not rendererd). The phantom provides the dimensions in the bounding box. (Note: See the remarks for example 1.3).
		/// Sample: "false" in the case m:phantPr/m:transp m:val="false"
		/// </summary>
		public ExtendedBoolean Transparent
		{
			get{ return transparent; }
			set{ transparent = value; }
		}

		/// <summary>
		/// Specifies that the height of the phantom should be calculated as if its contents had zero ascent, ad described implicitly by the React conformance requirements.
		/// Sample: "true" in the case m:phantPr/m:zeroAsc m:val="true"
		/// </summary>
		public ExtendedBoolean ZeroAscent
		{
			get{ return zeroAscent; }
			set{ zeroAscent = value; }
		}

		/// <summary>
		/// Specifies that the height of the phantom should be calculated as if its contents had zero descent, ad described implicitly by the React conformance requirements.
		/// Sample: "true" in the case m:phantPr/m:zeroDesc m:val="true"
		/// </summary>
		public ExtendedBoolean ZeroDescent
		{
			get{ return zeroDescent; }
			set{ zeroDescent = value; }
		}

		/// <summary>
		/// Specifies that the width of the phantom should be calculated as if the contents had zero width.
		/// Sample: "true" in the case m:phantPr/m:zeroWid m:val="true"
		/// </summary>
		public ExtendedBoolean ZeroWidth
		{
			get{ return zeroWidth; }
			set{ zeroWidth = value; }
		}

		/// <summary>
		/// Control mark formattings.
		/// </summary>
		public ControlProperties ControlProperties
		{
			// There is no setter. Callers change formatting through the returned instance, which
			// stays owned by this object.
			get{ return controlProperties; }
		}
	}
}
