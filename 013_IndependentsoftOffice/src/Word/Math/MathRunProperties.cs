/*
 * Holds the properties of a math run (literal, normal text, style, line break, alignment and
 * script), reads them from an m:rPr element and writes them back as markup. Parse walks the reader
 * from the opening m:rPr to its end and sets a field for each child it recognises. ToString writes
 * only the fields that differ from their defaults, so an untouched instance produces an m:rPr with
 * no children, and IsEmpty uses that output as its reference. Clone copies every field into a new
 * instance.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Word.Math
{
	public class MathRunProperties
	{
		/// <summary>
		/// True when the markup is what an instance with no settings writes, so callers can leave it out.
		/// </summary>
		internal static bool IsEmpty(string xml)
		{
			// Example: a new instance writes " <m:rPr> </m:rPr>", so that exact string, null or an
			// empty string count as empty; any field that is set adds a child, and the markup is
			// then not empty.
			return xml == null || xml.Length == 0 || xml == new MathRunProperties().ToString();
		}

		/// <summary>
		/// Zero means no break; ToString writes m:brk only for values above zero, so zero and
		/// negative values are dropped on output.
		/// </summary>
		int lineBreak;
		/// <summary>
		/// For each ExtendedBoolean field, False means unset and writes nothing, True writes the
		/// bare element and Off writes it with m:val="off".
		/// </summary>
		ExtendedBoolean alignment = ExtendedBoolean.False;
		ExtendedBoolean literal = ExtendedBoolean.False;
		ExtendedBoolean normalText = ExtendedBoolean.False;
		Script script = Math.Script.None;
		MathStyle style = MathStyle.None;
		
		public MathRunProperties()
		{
		}

        /// <summary>
        /// Expects the reader to be on the opening m:rPr; it leaves the reader on the closing
        /// m:rPr, or on the element itself when it is self-closing.
        /// </summary>
        internal MathRunProperties(InternalXmlReader reader)
		{
			Parse(reader);
		}

        private void Parse(InternalXmlReader reader)
        {
            // Each pass tests the current node against the known children; elements it does not
            // recognise are passed over without error.
            while (!(reader.XmlReader.LocalName == "rPr" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.NodeType == XmlNodeType.EndElement))
            {
                if (reader.XmlReader.LocalName == "aln" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    // An element with no val attribute means on, as does a value Util.ParseBoolean
                    // accepts as true; any other value is stored as Off rather than False, so it
                    // is written back out.
                    string stringValue = reader.XmlReader.GetAttribute("val", Namespace.M);

                    if (stringValue != null)
                    {
                        if (Util.ParseBoolean(stringValue))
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
                else if (reader.XmlReader.LocalName == "brk" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    string stringValue = reader.XmlReader.GetAttribute("val", Namespace.M);

                    if (stringValue != null && stringValue.Length > 0)
                    {
                        // Convert.ToInt32 throws FormatException or OverflowException on text that
                        // is not a 32-bit integer, which ends parsing of the whole element.
                        lineBreak = Convert.ToInt32(stringValue);
                    }
                }
                else if (reader.XmlReader.LocalName == "lit" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    string stringValue = reader.XmlReader.GetAttribute("val", Namespace.M);

                    if (stringValue != null)
                    {
                        if (Util.ParseBoolean(stringValue))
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
                else if (reader.XmlReader.LocalName == "nor" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    string stringValue = reader.XmlReader.GetAttribute("val", Namespace.M);

                    if (stringValue != null)
                    {
                        if (Util.ParseBoolean(stringValue))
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
                else if (reader.XmlReader.LocalName == "scr" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    string stringValue = reader.XmlReader.GetAttribute("val", Namespace.M);

                    if (stringValue != null && stringValue.Length > 0)
                    {
                        script = global::WordEnumConverter.ParseScript(stringValue);
                    }
                }
                else if (reader.XmlReader.LocalName == "sty" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    string stringValue = reader.XmlReader.GetAttribute("val", Namespace.M);

                    if (stringValue != null && stringValue.Length > 0)
                    {
                        style = Independentsoft.Office.Enumeration.LoadMathStyle(stringValue);
                    }
                }

                // This check runs after the node is handled, so a self-closing m:rPr, which has no
                // end tag, also stops the loop instead of reading past it.
                if (reader.XmlReader.LocalName == "rPr" && reader.XmlReader.NamespaceURI == Namespace.M &&
                    (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

		public MathRunProperties Clone()
		{
			// Copies all six fields, so the copy serialises exactly as this instance does.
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
			// Children are always written in the order lit, nor, sty, brk, aln, scr. Example:
			// Literal True and Break 2 give " <m:rPr><m:lit /> <m:brk m:val="2" /> </m:rPr>".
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
				stringValue += " <m:sty val=\"" + Independentsoft.Office.Enumeration.ToString(style) + "\" />";
			}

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

			// Script.None means unset and is left out; any other value is turned into text by
			// WordEnumConverter.ScriptToString.
			if (script != Math.Script.None)
			{
				stringValue += " <m:scr m:val=\"" + global::WordEnumConverter.ScriptToString(script) + "\" />";
			}

			stringValue += " </m:rPr>";

			return stringValue;
		}

        internal static bool IsMathRunProperties(string xml)
        {
            // Returns true only for this exact string; any difference in spacing or attributes
            // gives false.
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
