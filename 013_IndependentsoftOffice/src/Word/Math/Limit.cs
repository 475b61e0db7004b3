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
		internal Limit(InternalXmlReader reader)
		{
			ParseElement(reader);
		}

		private void ParseElement(InternalXmlReader reader)
		{
			while (true)
			{
				if (reader.XmlReader.LocalName == "limPr" && reader.XmlReader.NamespaceURI == MathSchema.math)
				{
					if (reader.XmlReader.IsStartElement())
					{
						// The inner loop reads limPr through to its end so that its limLoc child
						// is not mistaken for part of the argument content.
						while (true)
						{
							if (reader.XmlReader.LocalName == "limLoc" && reader.XmlReader.NamespaceURI == MathSchema.math)
							{
								if (reader.XmlReader.IsStartElement())
								{
									string stringValue = reader.XmlReader.GetAttribute("val", MathSchema.math);

									if (stringValue != null && stringValue.Length > 0)
									{
										// limLoc is kept as a raw integer; non-numeric text makes
										// Int32.Parse throw.
										positionType = Int32.Parse(stringValue);
									}
								}
							}

							if (reader.XmlReader.LocalName == "limPr" && reader.XmlReader.NamespaceURI == MathSchema.math && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
							{
								break;
							}

							reader.XmlReader.Read();
						}
					}
				}
				else if (reader.XmlReader.LocalName == "ctrlPr" && reader.XmlReader.NamespaceURI == MathSchema.math)
				{
					if (reader.XmlReader.IsStartElement())
					{
						// A later ctrlPr replaces an earlier one instead of merging with it.
						controlProperties = new ControlProperties(reader);
					}
				}
				else if (reader.XmlReader.LocalName == "acc" && reader.XmlReader.NamespaceURI == MathSchema.math)
				{
					if (reader.XmlReader.IsStartElement())
					{
						Accent accent = new Accent(reader);
						// Items are appended in document order, and ToString writes them back in
						// that same order.
						items.Add(accent);
					}
				}
				else if (reader.XmlReader.LocalName == "bar" && reader.XmlReader.NamespaceURI == MathSchema.math)
				{
					if (reader.XmlReader.IsStartElement())
					{
						Bar tmp = new Bar(reader);
						items.Add(tmp);
					}
				}
				else if (reader.XmlReader.LocalName == "borderBox" && reader.XmlReader.NamespaceURI == MathSchema.math)
				{
					if (reader.XmlReader.IsStartElement())
					{
						BorderBox borderBox = new BorderBox(reader);
						items.Add(borderBox);
					}
				}
				else if (reader.XmlReader.LocalName == "box" && reader.XmlReader.NamespaceURI == MathSchema.math)
				{
					if (reader.XmlReader.IsStartElement())
					{
						Box tmp = new Box(reader);
						items.Add(tmp);
					}
				}
				else if (reader.XmlReader.LocalName == "d" && reader.XmlReader.NamespaceURI == MathSchema.math)
				{
					if (reader.XmlReader.IsStartElement())
					{
						Delimiter delimiter = new Delimiter(reader);
						items.Add(delimiter);
					}
				}
				else if (reader.XmlReader.LocalName == "eqArr" && reader.XmlReader.NamespaceURI == MathSchema.math)
				{
					if (reader.XmlReader.IsStartElement())
					{
						EquationArray tmp = new EquationArray(reader);
						items.Add(tmp);
					}
				}
				else if (reader.XmlReader.LocalName == "f" && reader.XmlReader.NamespaceURI == MathSchema.math)
				{
					if (reader.XmlReader.IsStartElement())
					{
						Fraction fraction = new Fraction(reader);
						items.Add(fraction);
					}
				}
				else if (reader.XmlReader.LocalName == "func" && reader.XmlReader.NamespaceURI == MathSchema.math)
				{
					if (reader.XmlReader.IsStartElement())
					{
						Function tmp = new Function(reader);
						items.Add(tmp);
					}
				}
				else if (reader.XmlReader.LocalName == "groupChr" && reader.XmlReader.NamespaceURI == MathSchema.math)
				{
					if (reader.XmlReader.IsStartElement())
					{
						GroupCharacter tmp = new GroupCharacter(reader);
						items.Add(tmp);
					}
				}
				else if (reader.XmlReader.LocalName == "limLow" && reader.XmlReader.NamespaceURI == MathSchema.math)
				{
					if (reader.XmlReader.IsStartElement())
					{
						LowerLimit lowerLimit = new LowerLimit(reader);
						items.Add(lowerLimit);
					}
				}
				else if (reader.XmlReader.LocalName == "limUpp" && reader.XmlReader.NamespaceURI == MathSchema.math)
				{
					if (reader.XmlReader.IsStartElement())
					{
						UpperLimit upperLimit = new UpperLimit(reader);
						items.Add(upperLimit);
					}
				}
				else if (reader.XmlReader.LocalName == "m" && reader.XmlReader.NamespaceURI == MathSchema.math)
				{
					if (reader.XmlReader.IsStartElement())
					{
						Matrix matrix = new Matrix(reader);
						items.Add(matrix);
					}
				}
				else if (reader.XmlReader.LocalName == "nary" && reader.XmlReader.NamespaceURI == MathSchema.math)
				{
					if (reader.XmlReader.IsStartElement())
					{
						Nary nary = new Nary(reader);
						items.Add(nary);
					}
				}
				else if (reader.XmlReader.LocalName == "phant" && reader.XmlReader.NamespaceURI == MathSchema.math)
				{
					if (reader.XmlReader.IsStartElement())
					{
						Phantom tmp = new Phantom(reader);
						items.Add(tmp);
					}
				}
				else if (reader.XmlReader.LocalName == "r" && reader.XmlReader.NamespaceURI == MathSchema.math)
				{
					if (reader.XmlReader.IsStartElement())
					{
						MathRun mathRun = new MathRun(reader);
						items.Add(mathRun);
					}
				}
				else if (reader.XmlReader.LocalName == "rad" && reader.XmlReader.NamespaceURI == MathSchema.math)
				{
					if (reader.XmlReader.IsStartElement())
					{
						Radical tmp = new Radical(reader);
						items.Add(tmp);
					}
				}
				else if (reader.XmlReader.LocalName == "sPre" && reader.XmlReader.NamespaceURI == MathSchema.math)
				{
					if (reader.XmlReader.IsStartElement())
					{
						PreSubSuperscript preSubSuperscript = new PreSubSuperscript(reader);
						items.Add(preSubSuperscript);
					}
				}
				else if (reader.XmlReader.LocalName == "sSub" && reader.XmlReader.NamespaceURI == MathSchema.math)
				{
					if (reader.XmlReader.IsStartElement())
					{
						Subscript subscript = new Subscript(reader);
						items.Add(subscript);
					}
				}
				else if (reader.XmlReader.LocalName == "sSubSup" && reader.XmlReader.NamespaceURI == MathSchema.math)
				{
					if (reader.XmlReader.IsStartElement())
					{
						SubSuperscript tmp = new SubSuperscript(reader);
						items.Add(tmp);
					}
				}
				else if (reader.XmlReader.LocalName == "sSup" && reader.XmlReader.NamespaceURI == MathSchema.math)
				{
					if (reader.XmlReader.IsStartElement())
					{
						Superscript superscript = new Superscript(reader);
						items.Add(superscript);
					}
				}

				// Only a lim end, or an empty lim, ends the loop; nested elements consume their
				// own end tags first, so their inner lim tags do not stop it early.
				if (reader.XmlReader.LocalName == "lim" && reader.XmlReader.NamespaceURI == MathSchema.math && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true))
				{
					break;
				}

				reader.XmlReader.Read();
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
