using System;
using System.Xml;

namespace Independentsoft.Office.Word.Math
{
	/// <summary>
	/// Formatting for one math run. Each setting is written back only when it differs from its
	/// default.
	/// </summary>
	public class MathRunProperties
	{
		int lineBreak;
		/// <summary>
		/// ExtendedBoolean has three states here. False means the element is absent and nothing is
		/// written. True is written as a bare element. Off is written with val="off".
		/// </summary>
		ExtendedBoolean alignment = ExtendedBoolean.False;
		ExtendedBoolean literal = ExtendedBoolean.False;
		ExtendedBoolean normalText = ExtendedBoolean.False;
		Script script = Math.Script.None;
		MathStyle style = MathStyle.None;
		
		public MathRunProperties()
		{
		}

        internal MathRunProperties(XmlReader reader)
		{
			Parse(reader);
		}

        private void Parse(XmlReader reader)
        {
            // Reads child elements until the closing rPr. The reader is left on that end tag, or
            // on the rPr itself when it is an empty element.
            while (!(reader.LocalName == "rPr" && reader.NamespaceURI == Namespace.M && reader.NodeType == XmlNodeType.EndElement))
            {
                if (reader.LocalName == "aln" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
                    // An element with no val attribute counts as switched on. Any val that
                    // Utility.ToBoolean reads as false maps to Off, not False, so the explicit
                    // "off" survives a round trip.
                    string stringValue = reader.GetAttribute("val", Namespace.M);

                    if (stringValue != null)
                    {
                        if (Utility.ToBoolean(stringValue))
                        {
                            alignment = ExtendedBoolean.True;
                        }
                        else
                        {
                            alignment = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        alignment = ExtendedBoolean.True;
                    }
                }
                else if (reader.LocalName == "brk" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
                    string stringValue = reader.GetAttribute("val", Namespace.M);

                    // A missing or empty val leaves lineBreak at 0. A non-numeric or out-of-range
                    // value makes Convert.ToInt32 throw instead of being skipped.
                    if (stringValue != null && stringValue.Length > 0)
                    {
                        lineBreak = Convert.ToInt32(stringValue);
                    }
                }
                else if (reader.LocalName == "lit" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
                    string stringValue = reader.GetAttribute("val", Namespace.M);

                    if (stringValue != null)
                    {
                        if (Utility.ToBoolean(stringValue))
                        {
                            literal = ExtendedBoolean.True;
                        }
                        else
                        {
                            literal = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        literal = ExtendedBoolean.True; ;
                    }
                }
                else if (reader.LocalName == "nor" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
                    string stringValue = reader.GetAttribute("val", Namespace.M);

                    if (stringValue != null)
                    {
                        if (Utility.ToBoolean(stringValue))
                        {
                            normalText = ExtendedBoolean.True;
                        }
                        else
                        {
                            normalText = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        normalText = ExtendedBoolean.True;
                    }
                }
                else if (reader.LocalName == "scr" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
                    string stringValue = reader.GetAttribute("val", Namespace.M);

                    if (stringValue != null && stringValue.Length > 0)
                    {
                        script = Utility.ToMathScript(stringValue);
                    }
                }
                else if (reader.LocalName == "sty" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
                    string stringValue = reader.GetAttribute("val", Namespace.M);

                    if (stringValue != null && stringValue.Length > 0)
                    {
                        style = Utility.ToMathStyle(stringValue);
                    }
                }

                // An empty rPr has no separate end tag, so without the IsEmptyElement check the
                // loop would read on into the following content.
                if (reader.LocalName == "rPr" && reader.NamespaceURI == Namespace.M &&
                    (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                // Only advance after the end check, so the caller's reader stays on the rPr end
                // tag.
                reader.Read();
            }
        }

		public MathRunProperties Clone()
		{
			// The fields are value types and enums, so copying them gives an independent clone.
			MathRunProperties mathRunProperties = new MathRunProperties();
			mathRunProperties.alignment = this.alignment;
			mathRunProperties.normalText = this.normalText;
			mathRunProperties.lineBreak = this.lineBreak;
			mathRunProperties.literal = this.literal;
			mathRunProperties.style = this.style;
			mathRunProperties.script = this.script;
            return mathRunProperties;
		}

		public override string ToString()
		{
			// The opening and closing tags are always emitted, even when every setting is at its
			// default.
			string stringValue = " <m:rPr>";

            if (literal != ExtendedBoolean.False)
            {
                if (literal == ExtendedBoolean.True)
                {
                    stringValue += "<m:lit />";
                }
                else
                {
                    stringValue += "<m:lit m:val=\"off\" />";
                }
            }

            if (normalText != ExtendedBoolean.False)
            {
                if (normalText == ExtendedBoolean.True)
                {
                    stringValue += "<m:nor />";
                }
                else
                {
                    stringValue += "<m:nor m:val=\"off\" />";
                }
            }

			if (style != Math.MathStyle.None)
			{
				stringValue += " <m:sty val=\"" + Utility.ToString(style) + "\" />";
			}

			// Only a positive break index is written. Zero or a negative value is treated as unset
			// and produces no brk element.
			if (lineBreak > 0)
			{
				stringValue += " <m:brk m:val=\"" + lineBreak.ToString() + "\" />";
			}

			if (alignment != ExtendedBoolean.False)
			{
                if (alignment == ExtendedBoolean.True)
                {
                    stringValue += " <m:aln />";
                }
                else
                {
                    stringValue += " <m:aln m:val=\"off\" />";
                }
			}

			// The script is written only when it is not None, so a parsed None and an absent scr
			// element look the same on output.
			if (script != Math.Script.None)
			{
				stringValue += " <m:scr m:val=\"" + Utility.ToString(script) + "\" />";
			}

			stringValue += " </m:rPr>";

			return stringValue;
		}

        internal static bool IsMathRunProperties(string xml)
        {
            if (xml == "<w:mrPr />")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

		public ExtendedBoolean Alignment
		{
			get{return alignment;}
			set{alignment = value;}
		}
        
		public int Break
		{
			get{return lineBreak;}
			set{lineBreak = value;}
		}

		public ExtendedBoolean Literal
		{
			get{return literal;}
			set{literal = value;}
		}

		public ExtendedBoolean NormalText
		{
			get{return normalText;}
			set{normalText = value;}
		}

		public Script Script
		{
			get{return script;}
			set{script = value;}
		}

		public MathStyle Style
		{
			get{return style;}
			set{style = value;}
		}		
	}
}
