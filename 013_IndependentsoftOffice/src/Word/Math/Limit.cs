/*
 * Reads and writes an m:lim element: a limit argument holding a list of math elements plus limPr
 * and ctrlPr settings, kept in fields inherited from MathArgument. The reader constructor walks
 * the element once. It stores limLoc as an integer, takes ctrlPr, and turns each recognized math
 * child into its object, appended in document order. ToString writes limPr first, then the
 * elements, then ctrlPr when it is not empty. Clone and CloneMathArgument build copies, the latter
 * for callers that hold the base type.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Word.Math
{
	public class Limit : MathArgument
	{
		public Limit()
		{
		}

		internal Limit(InternalXmlReader reader)
		{
			ParseElement(reader);
		}

		private void ParseElement(InternalXmlReader reader)
		{
			// The outer loop starts on the lim node and advances one node per pass. It ends on
			// lim's end tag, or on the first pass when lim is self-closing. Each child constructor
			// is passed the same reader, positioned on that child's start node.
			while (true)
			{
				if (reader.XmlReader.LocalName == "limPr" && reader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (reader.XmlReader.IsStartElement())
					{
						// The inner loop stays inside limPr until its end tag, or stops at once
						// for a self-closing limPr. limLoc is the only child it reads; the rest
						// are skipped by its Read.
						while (true)
						{
							if (reader.XmlReader.LocalName == "limLoc" && reader.XmlReader.NamespaceURI == Namespace.M)
							{
								if (reader.XmlReader.IsStartElement())
								{
									string stringValue = reader.XmlReader.GetAttribute("val", Namespace.M);

									if (stringValue != null && stringValue.Length > 0)
									{
										// Int32.Parse accepts only an integer string, so "2" gives
										// 2. Any other text throws FormatException and ends the
										// parse. An absent or empty val keeps the previous
										// argumentSize.
										this.argumentSize = Int32.Parse(stringValue);
									}
								}
							}

							if (reader.XmlReader.LocalName == "limPr" && reader.XmlReader.NamespaceURI == Namespace.M && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
							{
								break;
							}

							reader.XmlReader.Read();
						}
					}
				}
				else if (reader.XmlReader.LocalName == "ctrlPr" && reader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (reader.XmlReader.IsStartElement())
					{
						// Replaces the inherited controlProperties with one read from this ctrlPr
						// node.
						controlProperties = new ControlProperties(reader);
					}
				}
				else if (reader.XmlReader.LocalName == "acc" && reader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (reader.XmlReader.IsStartElement())
					{
						// Each branch from here down maps one m: element name to its class and
						// appends the result to mathElements, so the list keeps input order. Names
						// without a branch add nothing.
						Accent accent = new Accent(reader);
						this.mathElements.Add(accent);
					}
				}
				else if (reader.XmlReader.LocalName == "bar" && reader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (reader.XmlReader.IsStartElement())
					{
						Bar tmp = new Bar(reader);
						this.mathElements.Add(tmp);
					}
				}
				else if (reader.XmlReader.LocalName == "borderBox" && reader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (reader.XmlReader.IsStartElement())
					{
						BorderBox borderBox = new BorderBox(reader);
						this.mathElements.Add(borderBox);
					}
				}
				else if (reader.XmlReader.LocalName == "box" && reader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (reader.XmlReader.IsStartElement())
					{
						Box tmp = new Box(reader);
						this.mathElements.Add(tmp);
					}
				}
				else if (reader.XmlReader.LocalName == "d" && reader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (reader.XmlReader.IsStartElement())
					{
						Delimiter delimiter = new Delimiter(reader);
						this.mathElements.Add(delimiter);
					}
				}
				else if (reader.XmlReader.LocalName == "eqArr" && reader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (reader.XmlReader.IsStartElement())
					{
						EquationArray tmp = new EquationArray(reader);
						this.mathElements.Add(tmp);
					}
				}
				else if (reader.XmlReader.LocalName == "f" && reader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (reader.XmlReader.IsStartElement())
					{
						Fraction fraction = new Fraction(reader);
						this.mathElements.Add(fraction);
					}
				}
				else if (reader.XmlReader.LocalName == "func" && reader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (reader.XmlReader.IsStartElement())
					{
						Function tmp = new Function(reader);
						this.mathElements.Add(tmp);
					}
				}
				else if (reader.XmlReader.LocalName == "groupChr" && reader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (reader.XmlReader.IsStartElement())
					{
						GroupCharacter tmp = new GroupCharacter(reader);
						this.mathElements.Add(tmp);
					}
				}
				else if (reader.XmlReader.LocalName == "limLow" && reader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (reader.XmlReader.IsStartElement())
					{
						LowerLimit lowerLimit = new LowerLimit(reader);
						this.mathElements.Add(lowerLimit);
					}
				}
				else if (reader.XmlReader.LocalName == "limUpp" && reader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (reader.XmlReader.IsStartElement())
					{
						UpperLimit upperLimit = new UpperLimit(reader);
						this.mathElements.Add(upperLimit);
					}
				}
				else if (reader.XmlReader.LocalName == "m" && reader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (reader.XmlReader.IsStartElement())
					{
						Matrix matrix = new Matrix(reader);
						this.mathElements.Add(matrix);
					}
				}
				else if (reader.XmlReader.LocalName == "nary" && reader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (reader.XmlReader.IsStartElement())
					{
						Nary nary = new Nary(reader);
						this.mathElements.Add(nary);
					}
				}
				else if (reader.XmlReader.LocalName == "phant" && reader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (reader.XmlReader.IsStartElement())
					{
						Phantom tmp = new Phantom(reader);
						this.mathElements.Add(tmp);
					}
				}
				else if (reader.XmlReader.LocalName == "r" && reader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (reader.XmlReader.IsStartElement())
					{
						MathRun mathRun = new MathRun(reader);
						this.mathElements.Add(mathRun);
					}
				}
				else if (reader.XmlReader.LocalName == "rad" && reader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (reader.XmlReader.IsStartElement())
					{
						Radical tmp = new Radical(reader);
						this.mathElements.Add(tmp);
					}
				}
				else if (reader.XmlReader.LocalName == "sPre" && reader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (reader.XmlReader.IsStartElement())
					{
						PreSubSuperscript preSubSuperscript = new PreSubSuperscript(reader);
						this.mathElements.Add(preSubSuperscript);
					}
				}
				else if (reader.XmlReader.LocalName == "sSub" && reader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (reader.XmlReader.IsStartElement())
					{
						Subscript subscript = new Subscript(reader);
						this.mathElements.Add(subscript);
					}
				}
				else if (reader.XmlReader.LocalName == "sSubSup" && reader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (reader.XmlReader.IsStartElement())
					{
						SubSuperscript tmp = new SubSuperscript(reader);
						this.mathElements.Add(tmp);
					}
				}
				else if (reader.XmlReader.LocalName == "sSup" && reader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (reader.XmlReader.IsStartElement())
					{
						Superscript superscript = new Superscript(reader);
						this.mathElements.Add(superscript);
					}
				}

				// This check runs after the dispatch, so a self-closing lim, which has no end tag,
				// still ends the loop on its first node.
				if (reader.XmlReader.LocalName == "lim" && reader.XmlReader.NamespaceURI == Namespace.M && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public Limit Clone()
		{
			// argumentSize is copied as is, so an unset marker stays unset in the copy.
			Limit tmp = new Limit();
			tmp.argumentSize = this.argumentSize;
			tmp.controlProperties = controlProperties.Clone();

			foreach (IMathElement item in this.mathElements)
			{
				// The list is rebuilt from each element's Clone result, not from the same
				// references.
				tmp.mathElements.Add(item.Clone());
			}

			return tmp;
		}

		internal override MathArgument CloneMathArgument()
		{
			// Delegates to Clone so code typed against MathArgument gets a Limit copy.
			return Clone();
		}

		public override string ToString()
		{
			string tmp = "<m:lim>";

			// int.MinValue counts as unset, and no limPr is written for it. Any other value is
			// written; for example, 2 gives <m:limPr><m:limLoc m:val="2"/></m:limPr>.
			if (this.argumentSize > int.MinValue)
			{
				tmp += "<m:limPr>";
				tmp += "<m:limLoc m:val=\"" + this.argumentSize.ToString() + "\"/>";
				tmp += "</m:limPr>";
			}

			foreach (IMathElement item in this.mathElements)
			{
				// Elements are written in list order, each by its own ToString.
				tmp += item.ToString();
			}

			string controlProperties = this.controlProperties.ToString();

			// ctrlPr always comes after the elements, wherever it appeared in the parsed input.
			if (!ControlProperties.IsEmpty(controlProperties))
			{
				tmp += controlProperties;
			}

			tmp += "</m:lim>";

			return tmp;
		}
	}
}
