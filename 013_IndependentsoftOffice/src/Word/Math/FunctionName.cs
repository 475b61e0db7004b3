/*
 * Reads and writes the math markup element m:functionName, which holds an optional alignment
 * value, control properties and an ordered list of nested math elements kept in fields inherited
 * from MathArgument. The internal constructor hands a shared InternalXmlReader to Parse, which
 * walks forward to the closing tag and passes each recognized child start element to the matching
 * element class's reader constructor. Those constructors advance the same reader before Parse
 * resumes. Clone builds a deep copy through each child's own Clone, and ToString writes the markup
 * back in the order argPr, children, ctrlPr.
 */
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

		/// <summary>
		/// The reader is expected to sit on the m:functionName element, and all parsing happens
		/// here, so a parsed instance is complete once construction returns.
		/// </summary>
		internal FunctionName(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
        {
            // The loop ends on the closing m:functionName tag or on a self-closing
            // <m:functionName/>, so an empty element yields no alignment and no children.
            while (!(reader.XmlReader.LocalName == "functionName" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.LocalName == "functionName" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsEmptyElement))
            {
            
				if (reader.XmlReader.LocalName == "argPr" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
				{
					// Walks the nodes inside argPr until its end tag or a self-closing argPr, so
					// an m:aln at any depth within it is read.
					while (true)
					{
						if (reader.XmlReader.LocalName == "aln" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
						{
							// The attribute is looked up in the math namespace, so only a prefixed
							// m:val is found and an unprefixed val is ignored.
							string value = reader.XmlReader.GetAttribute("val", Namespace.M);

							// A missing or empty value leaves argumentSize as it was, so ToString
							// then writes no argPr.
							if (value != null && value.Length > 0)
							{
								// Invariant culture makes "-1" parse to -1 whatever the thread
								// culture is, while non-numeric text throws a FormatException out
								// of the constructor.
								this.argumentSize = int.Parse(value, CultureInfo.InvariantCulture);
							}
						}

						if (reader.XmlReader.LocalName == "argPr" && reader.XmlReader.NamespaceURI == Namespace.M && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
						{
							break;
						}

						// After the break, the outer loop's Read at the bottom moves past the
						// argPr end tag.
						reader.XmlReader.Read();
					}
				}
				else if (reader.XmlReader.LocalName == "ctrlPr" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
					// Each ctrlPr replaces the previous one, so if several appear, the last one
					// wins.
					this.controlProperties = new ControlProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "acc" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
					// Each child constructor continues reading from the shared reader, and
					// children are appended in document order. Elements not listed are stepped
					// over one node at a time, so a listed element nested inside an unlisted one
					// is still picked up as a direct child.
					Accent accent = new Accent(reader);
					this.mathElements.Add(accent);
                }
				else if (reader.XmlReader.LocalName == "bar" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
					Bar bar = new Bar(reader);
					this.mathElements.Add(bar);
                }
				else if (reader.XmlReader.LocalName == "borderBox" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
					BorderBox borderBox = new BorderBox(reader);
					this.mathElements.Add(borderBox);
                }
				else if (reader.XmlReader.LocalName == "box" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
					Box box = new Box(reader);
					this.mathElements.Add(box);
                }
				else if (reader.XmlReader.LocalName == "d" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
					Delimiter delimiter = new Delimiter(reader);
					this.mathElements.Add(delimiter);
                }
                else if (reader.XmlReader.LocalName == "eqArr" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
					EquationArray equationArray = new EquationArray(reader);
					this.mathElements.Add(equationArray);
                }
                else if (reader.XmlReader.LocalName == "f" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
					Fraction fraction = new Fraction(reader);
					this.mathElements.Add(fraction);
                }
                else if (reader.XmlReader.LocalName == "func" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
					Function function = new Function(reader);
					this.mathElements.Add(function);
                }
                else if (reader.XmlReader.LocalName == "groupChr" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
					GroupCharacter groupCharacter = new GroupCharacter(reader);
					this.mathElements.Add(groupCharacter);
                }
				else if (reader.XmlReader.LocalName == "limLow" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
					LowerLimit lowerLimit = new LowerLimit(reader);
					this.mathElements.Add(lowerLimit);
                }
				else if (reader.XmlReader.LocalName == "limUpp" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
					UpperLimit upperLimit = new UpperLimit(reader);
					this.mathElements.Add(upperLimit);
				}
                else if (reader.XmlReader.LocalName == "m" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
					Matrix matrix = new Matrix(reader);
					this.mathElements.Add(matrix);
				}
				else if (reader.XmlReader.LocalName == "nary" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
					Nary nary = new Nary(reader);
					this.mathElements.Add(nary);
				}
                else if (reader.XmlReader.LocalName == "phant" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
					Phantom phantom = new Phantom(reader);
					this.mathElements.Add(phantom);
                }
                else if (reader.XmlReader.LocalName == "r" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
					MathRun mathRun = new MathRun(reader);
					this.mathElements.Add(mathRun);
                }
                else if (reader.XmlReader.LocalName == "rad" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
					Radical radical = new Radical(reader);
					this.mathElements.Add(radical);
				}
				else if (reader.XmlReader.LocalName == "sPre" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
				{
					PreSubSuperscript preSubSuperscript = new PreSubSuperscript(reader);
					this.mathElements.Add(preSubSuperscript);
				}
				else if (reader.XmlReader.LocalName == "sSub" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
					Subscript subscript = new Subscript(reader);
					this.mathElements.Add(subscript);
                }
                else if (reader.XmlReader.LocalName == "sSubSup" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
					SubSuperscript subSuperscript = new SubSuperscript(reader);
					this.mathElements.Add(subSuperscript);
                }
                else if (reader.XmlReader.LocalName == "sSup" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
					Superscript superscript = new Superscript(reader);
					this.mathElements.Add(superscript);
                }

                // This single Read runs after every branch, moving the reader off whatever node
                // the branch left it on.
                reader.XmlReader.Read();
            }
        }
		
		/// <summary>
		/// Creates a new FunctionName that is a copy of the current instance.
		/// </summary>
		/// <returns>A new FunctionName that is a copy of this instance.</returns>
		public FunctionName Clone()
		{
			FunctionName clone = new FunctionName();
			clone.argumentSize = this.argumentSize;
			// The control properties are copied with their own Clone, so edits to the copy do not
			// reach the original.
			clone.controlProperties = this.controlProperties.Clone();

			foreach(IMathElement mathElement in this.mathElements)
			{
				// Every child is cloned through IMathElement.Clone in its original order, so the
				// copy shares no element objects with the source.
				clone.mathElements.Add(mathElement.Clone());
			}

			return clone;
		}

		/// <summary>
		/// Creates a new MathArgument that is a copy of the current instance.
		/// </summary>
		/// <returns>A new MathArgument that is a copy of this instance.</returns>
		internal override MathArgument CloneMathArgument()
		{
			// Returns the FunctionName typed as MathArgument, which lets code working with the
			// base type copy an argument without knowing its subtype.
			return Clone();
		}
		
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			string str = "<m:functionName>";

			// int.MinValue is treated as meaning no alignment, while any other value, including 0
			// or a negative, is written. For example, argumentSize 2 produces <m:argPr><m:aln
			// val="2" /></m:argPr>.
			if (this.argumentSize > int.MinValue)
			{
				str += "<m:argPr>";
				str += "<m:aln val=\"" + this.argumentSize.ToString() + "\" />";
				str += "</m:argPr>";
			}

			// Each child contributes its own markup through ToString, in stored order, after
			// argPr.
			for (int i = 0; i < this.mathElements.Count; i++)
			{
				str += this.mathElements[i].ToString();
			}

			string controlPropertiesString = this.controlProperties.ToString();

			// ctrlPr is written last, and only when ControlProperties.IsEmpty reports that its
			// markup carries settings, so default properties add nothing to the output.
			if (!ControlProperties.IsEmpty(controlPropertiesString))
			{
				str += controlPropertiesString;
			}
			
			str += "</m:functionName>";

			return str;
		}
	}
}
