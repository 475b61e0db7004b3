using System;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Office.Word.Math
{
	/// <summary>
	/// Represents the contents of a degenerate mathematical zone that shall be interpreted as a function name, as specified by the mathematical zone that contains it.
	/// </summary>
	public class FunctionName : MathArgument
	{
		/// <summary>
		/// Initializes a new instance of the FunctionName class.
		/// </summary>
		public FunctionName()
		{
		}

		internal FunctionName(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
        {
            // Reads until the matching functionName end tag, or stops at once when functionName is
            // self-closing, so the reader is left on that element for the caller's next Read.
            while (!(reader.LocalName == "functionName" && reader.NamespaceURI == Namespace.M && reader.NodeType == XmlNodeType.EndElement || reader.LocalName == "functionName" && reader.NamespaceURI == Namespace.M && reader.IsEmptyElement))
            {
            
				if (reader.LocalName == "argPr" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
				{
					// Scans argPr children until its own end tag; a self-closing argPr stops on
					// the first pass, leaving alignment unchanged.
					while (true)
					{
						if (reader.LocalName == "aln" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
						{
							string value = reader.GetAttribute("val", Namespace.M);

							if (value != null && value.Length > 0)
							{
								// Parsed with the invariant culture, so "-2" reads the same under
								// any locale; a non-numeric value throws FormatException and
								// aborts the whole parse.
								alignment = int.Parse(value, CultureInfo.InvariantCulture);
							}
						}

						// The alignment check runs before this test, so the loop also ends on a
						// self-closing argPr without skipping past it.
						if (reader.LocalName == "argPr" && reader.NamespaceURI == Namespace.M && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.LocalName == "ctrlPr" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
					// A later ctrlPr replaces an earlier one; only the last is kept.
					properties = new ControlProperties(reader);
                }
                else if (reader.LocalName == "acc" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
					// Each child constructor consumes its element up to its own end tag, so the
					// Read below moves past that child rather than into it.
					Accent accent = new Accent(reader);
					children.Add(accent);
                }
				else if (reader.LocalName == "bar" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
					Bar bar = new Bar(reader);
					children.Add(bar);
                }
				else if (reader.LocalName == "borderBox" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
					BorderBox borderBox = new BorderBox(reader);
					children.Add(borderBox);
                }
				else if (reader.LocalName == "box" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
					Box box = new Box(reader);
					children.Add(box);
                }
				else if (reader.LocalName == "d" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
					Delimiter delimiter = new Delimiter(reader);
					children.Add(delimiter);
                }
                else if (reader.LocalName == "eqArr" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
					EquationArray equationArray = new EquationArray(reader);
					children.Add(equationArray);
                }
                else if (reader.LocalName == "f" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
					Fraction fraction = new Fraction(reader);
					children.Add(fraction);
                }
                else if (reader.LocalName == "func" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
					Function function = new Function(reader);
					children.Add(function);
                }
                else if (reader.LocalName == "groupChr" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
					GroupCharacter groupCharacter = new GroupCharacter(reader);
					children.Add(groupCharacter);
                }
				else if (reader.LocalName == "limLow" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
					LowerLimit lowerLimit = new LowerLimit(reader);
					children.Add(lowerLimit);
                }
				else if (reader.LocalName == "limUpp" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
					UpperLimit upperLimit = new UpperLimit(reader);
					children.Add(upperLimit);
				}
                else if (reader.LocalName == "m" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
					Matrix matrix = new Matrix(reader);
					children.Add(matrix);
				}
				else if (reader.LocalName == "nary" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
					Nary nary = new Nary(reader);
					children.Add(nary);
				}
                else if (reader.LocalName == "phant" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
					Phantom phantom = new Phantom(reader);
					children.Add(phantom);
                }
                else if (reader.LocalName == "r" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
					MathRun mathRun = new MathRun(reader);
					children.Add(mathRun);
                }
                else if (reader.LocalName == "rad" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
					Radical radical = new Radical(reader);
					children.Add(radical);
				}
				else if (reader.LocalName == "sPre" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
				{
					PreSubSuperscript preSubSuperscript = new PreSubSuperscript(reader);
					children.Add(preSubSuperscript);
				}
				else if (reader.LocalName == "sSub" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
					Subscript subscript = new Subscript(reader);
					children.Add(subscript);
                }
                else if (reader.LocalName == "sSubSup" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
					SubSuperscript subSuperscript = new SubSuperscript(reader);
					children.Add(subSuperscript);
                }
                else if (reader.LocalName == "sSup" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
					Superscript superscript = new Superscript(reader);
					children.Add(superscript);
                }

                // Advances on every pass, including elements that match no branch, which are
                // skipped without being stored.
                reader.Read();
            }
        }
		
		/// <summary>
		/// Creates a new FunctionName that is a copy of the current instance.
		/// </summary>
		/// <returns>A new FunctionName that is a copy of this instance.</returns>
		public FunctionName Clone()
		{
			FunctionName clone = new FunctionName();
			clone.alignment = alignment;
			// Copies properties rather than sharing them, so editing the clone leaves this
			// instance untouched.
			clone.properties = properties.Clone();

			foreach(IMathElement mathElement in children)
			{
				// Children are cloned one by one in order, so the copy keeps the original sequence
				// and shares no child objects.
				clone.children.Add(mathElement.Clone());
			}

			return clone;
		}

		/// <summary>
		/// Creates a new MathArgument that is a copy of the current instance.
		/// </summary>
		/// <returns>A new MathArgument that is a copy of this instance.</returns>
		internal override MathArgument CloneArgument()
		{
			return Clone();
		}
		
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			string str = "<m:functionName>";

			// int.MinValue marks an unset alignment; only a set value writes argPr, e.g. alignment
			// 1 gives <m:aln val="1" />.
			if (alignment > int.MinValue)
			{
				str += "<m:argPr>";
				// Plain ToString uses the current culture; for a negative value, a culture with a
				// different minus sign would write text the invariant parse above cannot read
				// back.
				str += "<m:aln val=\"" + alignment.ToString() + "\" />";
				str += "</m:argPr>";
			}

			for (int i = 0; i < children.Count; i++)
			{
				str += children[i].ToString();
			}

			string controlPropertiesString = properties.ToString();

			// Control properties are written only when HasValue returns false for their string;
			// they follow the children so the order matches what Parse accepts.
			if (!ControlProperties.HasValue(controlPropertiesString))
			{
				str += controlPropertiesString;
			}
			
			str += "</m:functionName>";

			return str;
		}
	}
}
