using System;
using System.Xml;

namespace Independentsoft.Office.Word.Math
{
	/// <summary>
	/// Limit argument of a lower or upper limit, holding a sequence of nested math elements plus
	/// optional limit properties.
	/// </summary>
	public class Limit : MathArgument
	{
		public Limit()
		{
		}

		/// <summary>
		/// The reader must be on the lim start element; each recognised child is parsed by its own
		/// constructor, which advances the reader to that child's end.
		/// </summary>
		internal Limit(InnerReader reader)
		{
			ParseElement(reader);
		}

		private void ParseElement(InnerReader reader)
		{
			while (true)
			{
				if (reader.wat.LocalName == "limPr" && reader.wat.NamespaceURI == MathSchema.math)
				{
					if (reader.wat.IsStartElement())
					{
						// The inner loop reads limPr through to its end so that its limLoc child
						// is not mistaken for part of the argument content.
						while (true)
						{
							if (reader.wat.LocalName == "limLoc" && reader.wat.NamespaceURI == MathSchema.math)
							{
								if (reader.wat.IsStartElement())
								{
									string stringValue = reader.wat.GetAttribute("val", MathSchema.math);

									if (stringValue != null && stringValue.Length > 0)
									{
										// limLoc is kept as a raw integer; non-numeric text makes
										// Int32.Parse throw.
										positionType = Int32.Parse(stringValue);
									}
								}
							}

							if (reader.wat.LocalName == "limPr" && reader.wat.NamespaceURI == MathSchema.math && (reader.wat.NodeType == XmlNodeType.EndElement || reader.wat.IsEmptyElement))
							{
								break;
							}

							reader.wat.Read();
						}
					}
				}
				else if (reader.wat.LocalName == "ctrlPr" && reader.wat.NamespaceURI == MathSchema.math)
				{
					if (reader.wat.IsStartElement())
					{
						// A later ctrlPr replaces an earlier one instead of merging with it.
						controlProperties = new ControlProperties(reader);
					}
				}
				else if (reader.wat.LocalName == "acc" && reader.wat.NamespaceURI == MathSchema.math)
				{
					if (reader.wat.IsStartElement())
					{
						Accent accent = new Accent(reader);
						// Items are appended in document order, and ToString writes them back in
						// that same order.
						items.Add(accent);
					}
				}
				else if (reader.wat.LocalName == "bar" && reader.wat.NamespaceURI == MathSchema.math)
				{
					if (reader.wat.IsStartElement())
					{
						Bar tmp = new Bar(reader);
						items.Add(tmp);
					}
				}
				else if (reader.wat.LocalName == "borderBox" && reader.wat.NamespaceURI == MathSchema.math)
				{
					if (reader.wat.IsStartElement())
					{
						BorderBox borderBox = new BorderBox(reader);
						items.Add(borderBox);
					}
				}
				else if (reader.wat.LocalName == "box" && reader.wat.NamespaceURI == MathSchema.math)
				{
					if (reader.wat.IsStartElement())
					{
						Box tmp = new Box(reader);
						items.Add(tmp);
					}
				}
				else if (reader.wat.LocalName == "d" && reader.wat.NamespaceURI == MathSchema.math)
				{
					if (reader.wat.IsStartElement())
					{
						Delimiter delimiter = new Delimiter(reader);
						items.Add(delimiter);
					}
				}
				else if (reader.wat.LocalName == "eqArr" && reader.wat.NamespaceURI == MathSchema.math)
				{
					if (reader.wat.IsStartElement())
					{
						EquationArray tmp = new EquationArray(reader);
						items.Add(tmp);
					}
				}
				else if (reader.wat.LocalName == "f" && reader.wat.NamespaceURI == MathSchema.math)
				{
					if (reader.wat.IsStartElement())
					{
						Fraction fraction = new Fraction(reader);
						items.Add(fraction);
					}
				}
				else if (reader.wat.LocalName == "func" && reader.wat.NamespaceURI == MathSchema.math)
				{
					if (reader.wat.IsStartElement())
					{
						Function tmp = new Function(reader);
						items.Add(tmp);
					}
				}
				else if (reader.wat.LocalName == "groupChr" && reader.wat.NamespaceURI == MathSchema.math)
				{
					if (reader.wat.IsStartElement())
					{
						GroupCharacter tmp = new GroupCharacter(reader);
						items.Add(tmp);
					}
				}
				else if (reader.wat.LocalName == "limLow" && reader.wat.NamespaceURI == MathSchema.math)
				{
					if (reader.wat.IsStartElement())
					{
						LowerLimit lowerLimit = new LowerLimit(reader);
						items.Add(lowerLimit);
					}
				}
				else if (reader.wat.LocalName == "limUpp" && reader.wat.NamespaceURI == MathSchema.math)
				{
					if (reader.wat.IsStartElement())
					{
						UpperLimit upperLimit = new UpperLimit(reader);
						items.Add(upperLimit);
					}
				}
				else if (reader.wat.LocalName == "m" && reader.wat.NamespaceURI == MathSchema.math)
				{
					if (reader.wat.IsStartElement())
					{
						Matrix matrix = new Matrix(reader);
						items.Add(matrix);
					}
				}
				else if (reader.wat.LocalName == "nary" && reader.wat.NamespaceURI == MathSchema.math)
				{
					if (reader.wat.IsStartElement())
					{
						Nary nary = new Nary(reader);
						items.Add(nary);
					}
				}
				else if (reader.wat.LocalName == "phant" && reader.wat.NamespaceURI == MathSchema.math)
				{
					if (reader.wat.IsStartElement())
					{
						Phantom tmp = new Phantom(reader);
						items.Add(tmp);
					}
				}
				else if (reader.wat.LocalName == "r" && reader.wat.NamespaceURI == MathSchema.math)
				{
					if (reader.wat.IsStartElement())
					{
						MathRun mathRun = new MathRun(reader);
						items.Add(mathRun);
					}
				}
				else if (reader.wat.LocalName == "rad" && reader.wat.NamespaceURI == MathSchema.math)
				{
					if (reader.wat.IsStartElement())
					{
						Radical tmp = new Radical(reader);
						items.Add(tmp);
					}
				}
				else if (reader.wat.LocalName == "sPre" && reader.wat.NamespaceURI == MathSchema.math)
				{
					if (reader.wat.IsStartElement())
					{
						PreSubSuperscript preSubSuperscript = new PreSubSuperscript(reader);
						items.Add(preSubSuperscript);
					}
				}
				else if (reader.wat.LocalName == "sSub" && reader.wat.NamespaceURI == MathSchema.math)
				{
					if (reader.wat.IsStartElement())
					{
						Subscript subscript = new Subscript(reader);
						items.Add(subscript);
					}
				}
				else if (reader.wat.LocalName == "sSubSup" && reader.wat.NamespaceURI == MathSchema.math)
				{
					if (reader.wat.IsStartElement())
					{
						SubSuperscript tmp = new SubSuperscript(reader);
						items.Add(tmp);
					}
				}
				else if (reader.wat.LocalName == "sSup" && reader.wat.NamespaceURI == MathSchema.math)
				{
					if (reader.wat.IsStartElement())
					{
						Superscript superscript = new Superscript(reader);
						items.Add(superscript);
					}
				}

				// Only a lim end, or an empty lim, ends the loop; nested elements consume their
				// own end tags first, so their inner lim tags do not stop it early.
				if (reader.wat.LocalName == "lim" && reader.wat.NamespaceURI == MathSchema.math && (reader.wat.NodeType == XmlNodeType.EndElement || reader.wat.IsEmptyElement == true))
				{
					break;
				}

				reader.wat.Read();
			}
		}

		/// <summary>
		/// Clone copies items deeply through IMathElement.Clone, so editing the copy leaves this
		/// instance unchanged.
		/// </summary>
		public Limit Clone()
		{
			Limit tmp = new Limit();
			tmp.positionType = positionType;
			tmp.controlProperties = controlProperties.Clone();

			foreach (IMathElement item in items)
			{
				tmp.items.Add(item.Clone());
			}

			return tmp;
		}

		internal override MathArgument Duplicate()
		{
			return Clone();
		}

		public override string ToString()
		{
			string tmp = "<m:lim>";

			// int.MinValue marks an unset position, so limPr is written only when limLoc was given
			// or assigned.
			if (positionType > int.MinValue)
			{
				tmp += "<m:limPr>";
				tmp += "<m:limLoc m:val=\"" + positionType.ToString() + "\"/>";
				tmp += "</m:limPr>";
			}

			foreach (IMathElement item in items)
			{
				tmp += item.ToString();
			}

			// Control properties come after the items, matching where ctrlPr sits in the element.
			string controlProperties = this.controlProperties.ToString();

			if (!ControlProperties.IsNullOrEmpty(controlProperties))
			{
				tmp += controlProperties;
			}

			tmp += "</m:lim>";

			return tmp;
		}
	}
}
