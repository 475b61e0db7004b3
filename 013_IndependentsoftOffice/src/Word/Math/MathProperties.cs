using System;
using System.Text;
using System.Xml;

namespace Independentsoft.Office.Word.Math
{
	public class MathProperties
	{
		/// <summary>
		/// True when the markup is what an instance with no settings writes, so callers can leave it out.
		/// </summary>
		internal static bool IsEmpty(string xml)
		{
			return xml == null || xml.Length == 0 || xml == new MathProperties().ToString();
		}

		/// <summary>
		/// A null font means no font element is written. Parse accepts an empty val here, unlike
		/// the other settings, so an empty font name survives and is written as an empty attribute.
		/// </summary>
		private string font;
		/// <summary>
		/// None means the setting was not read or set, and ToString leaves it out.
		/// </summary>
		private BinaryOperatorBreak binaryOperatorBreak = BinaryOperatorBreak.None;
		private BinarySubtractionBreak binarySubtractionBreak = BinarySubtractionBreak.None;
		private Justification justification = Justification.None;
		/// <summary>
		/// For each ExtendedBoolean setting, False means absent, Off means explicitly off and True
		/// means on. See ToString for how each state is written.
		/// </summary>
		private ExtendedBoolean displayDefaults = ExtendedBoolean.False;
		/// <summary>
		/// -1 marks an int setting as unset, and ToString writes only values above -1. A negative
		/// value set through a property is therefore never written out, and 0 is written.
		/// </summary>
		private int interEquationSpacing = -1;
		private LimitLocation integralLimitLocations = LimitLocation.None;
		private int intraEquationSpacing = -1;
		private int leftMargin = -1;
		private LimitLocation naryLimitLocation = LimitLocation.None;
		private int postEquationSpacing = -1;
		private int preEquationSpacing = -1;
		private int rightMargin = -1;
		private ExtendedBoolean smallFraction = ExtendedBoolean.False;
		private int wrapIndent = -1;
		private ExtendedBoolean wrapRight = ExtendedBoolean.False;
	
		public MathProperties()
		{

		}

		/// <summary>
		/// Reads from the reader's current position up to the end of the enclosing rPr. Fields not
		/// found keep their unset defaults.
		/// </summary>
		internal MathProperties(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			// Each pass checks the current node against every known setting, then tests for the
			// end of rPr, then advances. An end tag of a known name fails IsStartElement and
			// leaves its field unchanged.
			while (true)
			{
				if ( reader.XmlReader.LocalName == "aln" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/word/2003/wordml" )
				{
					if (reader.XmlReader.IsStartElement())
					{
						// The val attribute is looked up by the name "w:val" in the WordML 2003
						// namespace. An element without it leaves the field at its current value.
						string alnValue = reader.XmlReader.GetAttribute("w:val", "http://schemas.microsoft.com/office/word/2003/wordml");

						if (alnValue != null && alnValue.Length > 0)
						{
							binaryOperatorBreak = WordEnumUtil.ParseBinaryOperatorBreak(alnValue);
						}
					}
				}
				else if( reader.XmlReader.LocalName == "brkBin" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/word/2003/wordml" )
				{
					if (reader.XmlReader.IsStartElement())
					{
						string brkBinValue = reader.XmlReader.GetAttribute("w:val", "http://schemas.microsoft.com/office/word/2003/wordml");

						if (brkBinValue != null && brkBinValue.Length > 0)
						{
							binarySubtractionBreak = WordEnumUtil.ParseBinarySubtractionBreak(brkBinValue);
						}
					}
				}
				else if (reader.XmlReader.LocalName == "defJc" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/word/2003/wordml")
				{
					if (reader.XmlReader.IsStartElement())
					{
						string defJcValue = reader.XmlReader.GetAttribute("w:val", "http://schemas.microsoft.com/office/word/2003/wordml");

						if (defJcValue != null && defJcValue.Length > 0)
						{
							justification = global::WordEnumConverter.ParseJustification(defJcValue);
						}
					}
				}
				else if (reader.XmlReader.LocalName == "dispDef" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/word/2003/wordml")
				{
					if (reader.XmlReader.IsStartElement())
					{
						string dispDefValue = reader.XmlReader.GetAttribute("w:val", "http://schemas.microsoft.com/office/word/2003/wordml");

						// This is a three-state rule shared by dispDef, smallFrac and wrapRight. A
						// missing val gives True, a val that parses as true gives True, and any
						// other val gives Off. False is kept to mean the element never appeared,
						// which is why ToString writes nothing for False.
						if (dispDefValue != null)
						{
							if( Util.ParseBoolean(dispDefValue) )
							{
								displayDefaults = ExtendedBoolean.True;
							}
							else
							{
								displayDefaults = ExtendedBoolean.Off;
							}
						}
						else
						{
							// A bare element such as <w:dispDef/> turns the setting on.
							displayDefaults = ExtendedBoolean.True;
						}
					}
				}
				else if (reader.XmlReader.LocalName == "interSp" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/word/2003/wordml")
				{
					if (reader.XmlReader.IsStartElement())
					{
						string interSpValue = reader.XmlReader.GetAttribute("w:val", "http://schemas.microsoft.com/office/word/2003/wordml");

						if (interSpValue != null && interSpValue.Length > 0)
						{
							// Int32.Parse throws FormatException on non-numeric text and
							// OverflowException outside the Int32 range. A bad value stops the
							// whole parse. An empty attribute is skipped and keeps the -1 default.
							interEquationSpacing = Int32.Parse(interSpValue);
						}
					}
				}
				else if (reader.XmlReader.LocalName == "intLim" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/word/2003/wordml")
				{
					if (reader.XmlReader.IsStartElement())
					{
						string intLimValue = reader.XmlReader.GetAttribute("w:val", "http://schemas.microsoft.com/office/word/2003/wordml");

						if (intLimValue != null && intLimValue.Length > 0)
						{
							integralLimitLocations = WordEnumUtil.ParseLimitLocation(intLimValue);
						}
					}
				}
				else if (reader.XmlReader.LocalName == "intraSp" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/word/2003/wordml")
				{
					if (reader.XmlReader.IsStartElement())
					{
						string intraSpValue = reader.XmlReader.GetAttribute("w:val", "http://schemas.microsoft.com/office/word/2003/wordml");

						if (intraSpValue != null && intraSpValue.Length > 0)
						{
							intraEquationSpacing = Int32.Parse(intraSpValue);
						}
					}
				}
				else if (reader.XmlReader.LocalName == "lMargin" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/word/2003/wordml")
				{
					if (reader.XmlReader.IsStartElement())
					{
						string lMarginValue = reader.XmlReader.GetAttribute("w:val", "http://schemas.microsoft.com/office/word/2003/wordml");

						if (lMarginValue != null && lMarginValue.Length > 0)
						{
							leftMargin = Int32.Parse(lMarginValue);
						}
					}
				}
				else if (reader.XmlReader.LocalName == "mathFont" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/word/2003/wordml")
				{
					if (reader.XmlReader.IsStartElement())
					{
						string mathFontValue = reader.XmlReader.GetAttribute("w:val", "http://schemas.microsoft.com/office/word/2003/wordml");

						// Only null is rejected, so val="" gives an empty font rather than leaving
						// it unset.
						if (mathFontValue != null)
						{
							font = mathFontValue;
						}
					}
				}
				else if (reader.XmlReader.LocalName == "nary" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/word/2003/wordml")
				{
					if (reader.XmlReader.IsStartElement())
					{
						string naryValue = reader.XmlReader.GetAttribute("w:val", "http://schemas.microsoft.com/office/word/2003/wordml");

						if (naryValue != null && naryValue.Length > 0)
						{
							naryLimitLocation = WordEnumUtil.ParseLimitLocation(naryValue);
						}
					}
				}
				else if (reader.XmlReader.LocalName == "postSp" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/word/2003/wordml")
				{
					if (reader.XmlReader.IsStartElement())
					{
						string postSpValue = reader.XmlReader.GetAttribute("w:val", "http://schemas.microsoft.com/office/word/2003/wordml");

						if (postSpValue != null && postSpValue.Length > 0)
						{
							postEquationSpacing = Int32.Parse(postSpValue);
						}
					}
				}
				else if (reader.XmlReader.LocalName == "preSp" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/word/2003/wordml")
				{
					if (reader.XmlReader.IsStartElement())
					{
						string preSpValue = reader.XmlReader.GetAttribute("w:val", "http://schemas.microsoft.com/office/word/2003/wordml");

						if (preSpValue != null && preSpValue.Length > 0)
						{
							preEquationSpacing = Int32.Parse(preSpValue);
						}
					}
				}
				else if (reader.XmlReader.LocalName == "rMargin" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/word/2003/wordml")
				{
					if (reader.XmlReader.IsStartElement())
					{
						string rMarginValue = reader.XmlReader.GetAttribute("w:val", "http://schemas.microsoft.com/office/word/2003/wordml");

						if (rMarginValue != null && rMarginValue.Length > 0)
						{
							rightMargin = Int32.Parse(rMarginValue);
						}
					}
				}
				else if (reader.XmlReader.LocalName == "smallFrac" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/word/2003/wordml")
				{
					if (reader.XmlReader.IsStartElement())
					{
						string smallFracValue = reader.XmlReader.GetAttribute("w:val", "http://schemas.microsoft.com/office/word/2003/wordml");

						if (smallFracValue != null)
						{
							if (Util.ParseBoolean(smallFracValue))
							{
								smallFraction = ExtendedBoolean.True;
							}
							else
							{
								smallFraction = ExtendedBoolean.Off;
							}
						}
						else
						{
							smallFraction = ExtendedBoolean.True;
						}
					}
				}
				else if (reader.XmlReader.LocalName == "wrapIndent" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/word/2003/wordml")
				{
					if (reader.XmlReader.IsStartElement())
					{
						string wrapIndentValue = reader.XmlReader.GetAttribute("w:val", "http://schemas.microsoft.com/office/word/2003/wordml");

						if (wrapIndentValue != null && wrapIndentValue.Length > 0)
						{
							wrapIndent = Int32.Parse(wrapIndentValue);
						}
					}
				}
				else if (reader.XmlReader.LocalName == "wrapRight" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/word/2003/wordml")
				{
					if (reader.XmlReader.IsStartElement())
					{
						string wrapRightValue = reader.XmlReader.GetAttribute("w:val", "http://schemas.microsoft.com/office/word/2003/wordml");

						if (wrapRightValue != null)
						{
							if (Util.ParseBoolean(wrapRightValue))
							{
								wrapRight = ExtendedBoolean.True;
							}
							else
							{
								wrapRight = ExtendedBoolean.Off;
							}
						}
						else
						{
							wrapRight = ExtendedBoolean.True;
						}
					}
				}

				// The loop ends only at the closing rPr tag or at an empty rPr element, and leaves
				// the reader on that node. Any other element is passed over one node at a time, so
				// unknown children are skipped without error.
				if (reader.XmlReader.LocalName == "rPr" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/word/2003/wordml" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Clones the math properties, creates an identical copy.
		/// </summary>
		public MathProperties Clone()
		{
			// Copies all sixteen fields one by one. A new field must also be added here, or clones
			// will silently fall back to its default.
			return new MathProperties() { font = font, binaryOperatorBreak = binaryOperatorBreak, binarySubtractionBreak = binarySubtractionBreak, justification = justification, displayDefaults = displayDefaults, interEquationSpacing = interEquationSpacing, integralLimitLocations = integralLimitLocations, intraEquationSpacing = intraEquationSpacing, leftMargin = leftMargin, naryLimitLocation = naryLimitLocation, postEquationSpacing = postEquationSpacing, preEquationSpacing = preEquationSpacing, rightMargin = rightMargin, smallFraction = smallFraction, wrapIndent = wrapIndent, wrapRight = wrapRight };
		}

		/// <summary>
		/// Builds markup by string concatenation in a fixed element order. Only the font name is
		/// passed through StringHelper.Encode. The enums go through StringHelper.GetString, and the
		/// ints are written as decimal text. Callers get a fragment wrapped in wx:rPr, not a full
		/// document.
		/// </summary>
		public override string ToString()
		{
			// The fixed rStyle of MathPr always opens the fragment, even when no setting is set,
			// so an empty object gives "<wx:rPr><w:rStyle w:val=\"MathPr\"/></wx:rPr>".
			string contents = "<wx:rPr><w:rStyle w:val=\"MathPr\"/>";
		
			if(font!=null)
			{
				contents += "<wx:font wx:val=\"" + Util.EncodeEscapeCharacters(font) + "\"/>";
			}

			if (binaryOperatorBreak != BinaryOperatorBreak.None)
			{
				contents += "<aln wx:val=\"" + WordEnumUtil.FormatBinaryOperatorBreak(binaryOperatorBreak) + "\"/>";
			}

			if (binarySubtractionBreak != BinarySubtractionBreak.None)
			{
				contents += "<brkBin wx:val=\"" + WordEnumUtil.FormatBinarySubtractionBreak(binarySubtractionBreak) + "\"/>";
			}

			// False writes nothing. Off writes val="off". True writes the bare element, which
			// Parse reads back as True.
			if(smallFraction != ExtendedBoolean.False)
			{
				if(smallFraction == ExtendedBoolean.Off)
				{
					contents+="<w:smallFrac w:val=\"off\"/>";
				}
				else
				{					
					contents+="<w:smallFrac/>";
				}
			}	

			if (displayDefaults != ExtendedBoolean.False)
			{
				if (displayDefaults == ExtendedBoolean.Off)
				{
					contents += "<w:dispDef w:val=\"off\"/>";
				}
				else
				{
					contents += "<w:dispDef/>";
				}
			}

			// For example, a left margin of 720 twentieths of a point (36 pt) is written as
			// <w:lMargin w:val="720"/>, and -1 writes nothing.
			if(leftMargin > -1)
			{
				contents += "<w:lMargin w:val=\"" + leftMargin.ToString() + "\"/>";
			}

			if(rightMargin > -1)
			{
				contents += "<w:rMargin w:val=\"" + rightMargin.ToString() + "\"/>";
			}

			if (justification != Justification.None)
			{
				contents += "<w:defJc w:val=\"" + global::WordEnumConverter.JustificationToString(justification) + "\"/>";
			}

			if(preEquationSpacing > -1)
			{
				contents += "<w:preSp w:val=\"" + preEquationSpacing.ToString() + "\"/>";
			}

			if (postEquationSpacing > -1)
			{
				contents += "<w:postSp w:val=\"" + postEquationSpacing.ToString() + "\"/>";
			}

			if (interEquationSpacing > -1)
			{
				contents += "<w:interSp w:val=\"" + interEquationSpacing.ToString() + "\"/>";
			}

			if(intraEquationSpacing > -1)
			{
				contents += "<w:intraSp w:val=\"" + intraEquationSpacing.ToString() + "\"/>";
			}

			if(wrapIndent > -1)
			{
				contents += "<w:wrapIndent w:val=\"" + wrapIndent.ToString() + "\"/>";
			}

			if (wrapRight != ExtendedBoolean.False)
			{
				if (wrapRight == ExtendedBoolean.Off)
				{
					contents += "<w:wrapRight w:val=\"off\"/>";
				}
				else
				{
					contents += "<w:wrapRight/>";
				}
			}

			if (integralLimitLocations != LimitLocation.None)
			{
				contents += "<w:intLim w:val=\"" + WordEnumUtil.FormatLimitLocation(integralLimitLocations) + "\"/>";
			}

			if (naryLimitLocation != LimitLocation.None)
			{
				contents += "<w:narLim w:val=\"" + WordEnumUtil.FormatLimitLocation(naryLimitLocation) + "\"/>";
			}

			contents += "</wx:rPr>";
			return contents;
		}

		/// <summary>
		/// Gets or sets the binary operator break.
		/// </summary>
		/// <value>
		/// The binary operator break.
		/// </value>
		public BinaryOperatorBreak BinaryOperatorBreak
		{
			get { return binaryOperatorBreak; }
			set { binaryOperatorBreak = value; }
		}
		/// <summary>
		/// Gets or sets the binary subtraction break. Specifies a manual line break location. It has the same semantics as "-" specifying that the line should appear to break before the character to which this property applies.
		/// </summary>
		/// <value>
		/// The binary subtraction break.
		/// </value>
		public BinarySubtractionBreak BinarySubtractionBreak
		{
			get { return binarySubtractionBreak; }
			set { binarySubtractionBreak = value; }
		}
		/// <summary>
		/// Gets or sets the default justification.
		/// </summary>
		/// <value>
		/// The default justification.
		/// </value>
		public Justification DefaultJustification
		{
			get { return justification; }
			set { justification = value; }
		}
		/// <summary>
		/// Gets or sets a value indicating whether to rely on a minimum set of rules or to apply all display rules for the math zone.
		/// </summary>
		/// <value>
		/// The display defaults.
		/// </value>
		public ExtendedBoolean DisplayDefaults
		{
			get { return displayDefaults; }
			set { displayDefaults = value; }
		}
		/// <summary>
		/// Gets or sets the inter-equation spacing value associated with the math zone in twentieths of a point. It has the same semantics as "lawsp" specifying for this instance in math zone delta X rule interpreting rule-8.
		/// </summary>
		/// <value>
		/// The inter equation spacing.
		/// </value>
		public int InterEquationSpacing
		{
			get { return interEquationSpacing; }
			set { interEquationSpacing = value; }
		}
		/// <summary>
		/// Gets or sets the placement of limits with respect to Nary operators. It has the same semantics as "llim" specifying the default placement of limits for integrals.
		/// </summary>
		/// <value>
		/// The integral limit locations.
		/// </value>
		public LimitLocation IntegralLimitLocations
		{
			get { return integralLimitLocations; }
			set { integralLimitLocations = value; }
		}
		/// <summary>
		/// Gets or sets the intra-equation spacing value associated with the math zone in twentieths of a point. It has the same semantics as "loctsp.Specifying" for this instance in math zone delta X rule interpreting in rule-9.
		/// </summary>
		/// <value>
		/// The intra equation spacing.
		/// </value>
		public int IntraEquationSpacing
		{
			get { return intraEquationSpacing; }
			set { intraEquationSpacing = value; }
		}
		/// <summary>
		/// Gets or sets the left margin associated with the math zone in twentieths of a point.
		/// </summary>
		/// <value>
		/// The left margin.
		/// </value>
		public int LeftMargin
		{
			get { return leftMargin; }
			set { leftMargin = value; }
		}
		/// <summary>
		/// Gets or sets the font that shall be used for the math zone.
		/// </summary>
		/// <value>
		/// The font.
		/// </value>
		public string Font
		{
			get { return font; }
			set { font = value; }
		}
		/// <summary>
		/// Gets or sets the placement of limits with respect to Nary operators. It has the same semantics as "llim" specifying the default placement of limits for the nary operator.
		/// </summary>
		/// <value>
		/// The nary limit location.
		/// </value>
		public LimitLocation NaryLimitLocation
		{
			get { return naryLimitLocation; }
			set { naryLimitLocation = value; }
		}
		/// <summary>
		/// Gets or sets the post-equation spacing value associated with the math zone in twentieths of a point.
		/// </summary>
		/// <value>
		/// The post equation spacing.
		/// </value>
		public int PostEquationSpacing
		{
			get { return postEquationSpacing; }
			set { postEquationSpacing = value; }
		}
		/// <summary>
		/// Gets or sets the pre-equation spacing value associated with the math zone in twentieths of a point.
		/// </summary>
		/// <value>
		/// The pre equation spacing.
		/// </value>
		public int PreEquationSpacing
		{
			get { return preEquationSpacing; }
			set { preEquationSpacing = value; }
		}
		/// <summary>
		/// Gets or sets the right margin associated with the math zone in twentieths of a point.
		/// </summary>
		/// <value>
		/// The right margin.
		/// </value>
		public int RightMargin
		{
			get { return rightMargin; }
			set { rightMargin = value; }
		}
		/// <summary>
		/// Gets or sets Specifies whether to incrementally reduce font sizes in a math zone. 
		/// </summary>
		/// <value>
		/// The small fraction.
		/// </value>
		public ExtendedBoolean SmallFraction
		{
			get { return smallFraction; }
			set { smallFraction = value; }
		}
		/// <summary>
		/// Gets or sets the alignment indent associated with this line when MathPr.wrapIndent is set to notMathAligned and this math zone is internallyAdjusted.
		/// </summary>
		/// <value>
		/// The wrap indent.
		/// </value>
		public int WrapIndent
		{
			get { return wrapIndent; }
			set { wrapIndent = value; }
		}
		/// <summary>
		/// Gets or sets the rule used in wrapping internally adjusted math zones.
		/// </summary>
		/// <value>
		/// The wrap right.
		/// </value>
		public ExtendedBoolean WrapRight
		{
			get { return wrapRight; }
			set { wrapRight = value; }
		}

		internal static bool ParseBoolean(string text)
		{
			if (text == "Off")
			{
				return true;
			}

			return false;
		}
	}
}
