/*
 * Collects paragraph layout, table-membership flags and list placement from sprm groups, and
 * copies the layout part onto a Paragraph. ApplyAll runs Apply on each group in order, so later
 * operands overwrite earlier ones. Apply stores each decoded operand, and SetLineSpacing splits
 * line spacing into an amount and a mode. ApplyTo writes alignment, indentation and spacing; the
 * table and list fields are only kept here for callers to read.
 */
using System.Collections.Generic;
using Independentsoft.Office.Word;

internal sealed class ParagraphFormat
{
	/// <summary>
	/// -1 means no alignment and no line-spacing mode. ApplyTo leaves alignment untouched for -1 or
	/// for any value above 4.
	/// </summary>
	public ParagraphFormat()
	{
		this.Alignment = -1;
		this.LineSpacingMode = -1;
	}

	/// <summary>
	/// Every field is a value type or a nullable value type, so the memberwise copy shares nothing
	/// with the original.
	/// </summary>
	public ParagraphFormat Clone()
	{
		return (ParagraphFormat)base.MemberwiseClone();
	}

	public void ApplyAll(IEnumerable<SprmGroup> groups)
	{
		if (groups != null)
		{
			using (IEnumerator<SprmGroup> enumerator = groups.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					SprmGroup group = enumerator.Current;
					this.Apply(group);
				}
			}
		}
	}

	public void Apply(SprmGroup group)
	{
		if (group.Data != null && group.Length > 0)
		{
			using (IEnumerator<Sprm> enumerator = SprmReader.Read(group.Data, group.Offset, group.Length).GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					Sprm sprm = enumerator.Current;
					ushort code = sprm.Code;
					// Codes 9219 and 9313 both set Alignment from the operand byte; whichever
					// comes last wins.
					if (code != 9219 && code != 9313)
					{
						if (code == 25618)
						{
							this.SetLineSpacing(sprm.IntValue);
						}
						else if (code == 26185)
						{
							this.TableDepth = sprm.IntValue;
						}
						else if (code == 33806)
						{
							this.RightIndent = new int?(sprm.SignedWordValue);
						}
						else if (code == 33807)
						{
							this.LeftIndent = new int?(sprm.SignedWordValue);
						}
						else if (code == 33886)
						{
							this.LeftIndent = new int?(sprm.SignedWordValue);
						}
						else if (code == 33888)
						{
							this.FirstLineIndent = new int?(sprm.SignedWordValue);
						}
						else if (code == 42003)
						{
							this.SpaceBefore = new int?((int)sprm.WordValue);
						}
						else if (code == 42004)
						{
							this.SpaceAfter = new int?((int)sprm.WordValue);
						}
						else
						{
							switch (code)
							{
							case 9238:
								this.InTable = (sprm.ByteValue != 0);
								break;
							case 9239:
								this.IsTableRowEnd = (sprm.ByteValue != 0);
								break;
							case 9291:
								this.InInnerTable = (sprm.ByteValue != 0);
								break;
							case 9292:
								this.IsInnerTableRowEnd = (sprm.ByteValue != 0);
								break;
							default:
								if (code == 17931)
								{
									this.ListIndex = (int)sprm.WordValue;
								}
								else if (code == 9738)
								{
									this.ListLevel = (int)sprm.ByteValue;
								}
								break;
							}
						}
					}
					else
					{
						this.Alignment = (int)sprm.ByteValue;
					}
				}
			}
		}
	}

	/// <summary>
	/// The low 16 bits are a signed amount and the high 16 bits a multiple flag. A flag of 1 stores
	/// the amount with mode 1, which ApplyTo turns into Auto; for example, 0x000100F0 gives 240.
	/// Otherwise a negative amount is stored as its absolute value with mode 2 (Exact), so 0xFE98
	/// (-360) gives 360. A positive amount gets mode 0 (Minimum), and zero changes nothing.
	/// LineSpacing and LineSpacingMode are always written together.
	/// </summary>
	private void SetLineSpacing(int value)
	{
		short line = (short)(value & 65535);
		int multiple = value >> 16 & 65535;
		if (multiple != 1)
		{
			if (line < 0)
			{
				this.LineSpacing = new int?(-(int)line);
				this.LineSpacingMode = 2;
				return;
			}
			if (line <= 0)
			{
				return;
			}
			this.LineSpacing = new int?((int)line);
			this.LineSpacingMode = 0;
		}
		else
		{
			this.LineSpacing = new int?((int)line);
			this.LineSpacingMode = 1;
		}
	}

	public void ApplyTo(Paragraph paragraph)
	{
		// Values 0 to 4 map to Left, Center, Right, Both and Distribute.
		int alignment = this.Alignment;
		if (alignment != 0)
		{
			if (alignment != 1)
			{
				if (alignment != 2)
				{
					if (alignment != 3)
					{
						if (alignment == 4)
						{
							paragraph.HorizontalTextAlignment = HorizontalAlignmentType.Distribute;
						}
					}
					else
					{
						paragraph.HorizontalTextAlignment = HorizontalAlignmentType.Both;
					}
				}
				else
				{
					paragraph.HorizontalTextAlignment = HorizontalAlignmentType.Right;
				}
			}
			else
			{
				paragraph.HorizontalTextAlignment = HorizontalAlignmentType.Center;
			}
		}
		else
		{
			paragraph.HorizontalTextAlignment = HorizontalAlignmentType.Left;
		}
		// An Indentation is assigned only when some indent was set, so a paragraph with none keeps
		// its existing one. A negative first-line value becomes a hanging indent of the opposite
		// sign: -360 gives Hanging 360.
		if (this.LeftIndent.HasValue || this.RightIndent.HasValue || this.FirstLineIndent.HasValue)
		{
			Indentation indentation = new Indentation();
			if (this.LeftIndent.HasValue)
			{
				indentation.Left = this.LeftIndent.Value;
			}
			if (this.RightIndent.HasValue)
			{
				indentation.Right = this.RightIndent.Value;
			}
			if (this.FirstLineIndent.HasValue)
			{
				if (this.FirstLineIndent.Value < 0)
				{
					indentation.Hanging = -this.FirstLineIndent.Value;
				}
				else
				{
					indentation.FirstLine = this.FirstLineIndent.Value;
				}
			}
			paragraph.Indentation = indentation;
		}
		// A Spacing object is assigned only when before, after or line spacing is set. The line
		// rule follows the mode stored by SetLineSpacing.
		if (this.SpaceBefore.HasValue || this.SpaceAfter.HasValue || this.LineSpacing.HasValue)
		{
			Spacing spacing = new Spacing();
			if (this.SpaceBefore.HasValue)
			{
				spacing.Before = this.SpaceBefore.Value;
			}
			if (this.SpaceAfter.HasValue)
			{
				spacing.After = this.SpaceAfter.Value;
			}
			if (this.LineSpacing.HasValue)
			{
				spacing.Line = this.LineSpacing.Value;
				int mode = this.LineSpacingMode;
				if (mode != 0)
				{
					if (mode != 1)
					{
						if (mode == 2)
						{
							spacing.LineRule = LineSpacingRule.Exact;
						}
					}
					else
					{
						spacing.LineRule = LineSpacingRule.Auto;
					}
				}
				else
				{
					spacing.LineRule = LineSpacingRule.Minimum;
				}
			}
			paragraph.Spacing = spacing;
		}
	}

	public int Alignment;

	public int? LeftIndent;

	public int? RightIndent;

	public int? FirstLineIndent;

	public int? SpaceBefore;

	public int? SpaceAfter;

	public int? LineSpacing;

	public int LineSpacingMode;

	public bool InTable;

	public bool IsTableRowEnd;

	public bool InInnerTable;

	public bool IsInnerTableRowEnd;

	public int TableDepth;

	public int ListIndex;

	public int ListLevel;
}
