/*
 * Builds up character formatting from a sequence of sprm groups and then copies it onto a Run.
 * ApplyAll passes each SprmGroup to Apply. Apply walks the operands from SprmReader.Read and
 * overwrites the matching field, so a later group or a later operand with the same code wins.
 * ApplyTo moves the set values to the run and resolves FontIndex through a DocumentTableReader.
 * GetKey turns the formatting into a string, so equal formats can be found. Clone lets a caller
 * layer more groups on a copy of a base format.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Independentsoft.Office;
using Independentsoft.Office.Word;

internal sealed class CharacterFormat
{
	public CharacterFormat()
	{
		// -1 marks the author and style indexes as not set until an operand supplies one; the
		// other fields start as null, zero or false.
		this.AuthorIndex = -1;
		this.SecondAuthorIndex = -1;
		this.StyleIndex = -1;
	}

	/// <summary>
	/// The memberwise copy is independent because every field is a value type, a nullable value
	/// type or an immutable string, so applying groups to the clone leaves the original unchanged.
	/// </summary>
	public CharacterFormat Clone()
	{
		return (CharacterFormat)base.MemberwiseClone();
	}

	/// <summary>
	/// A null sequence is ignored. Groups are applied in order, so when two groups set the same
	/// field the later one decides.
	/// </summary>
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
					// Each recognised code overwrites one field from its operand, and codes not
					// listed are skipped. The flag codes treat any nonzero byte as true and zero
					// as false.
					switch (sprm.Code)
					{
					case 2101:
						this.IsBold = new bool?(sprm.ByteValue != 0);
						break;
					case 2102:
						this.IsItalic = new bool?(sprm.ByteValue != 0);
						break;
					case 2103:
						this.IsStrikethrough = new bool?(sprm.ByteValue != 0);
						break;
					default:
						if (sprm.Code == 2106)
						{
							this.IsSmallCaps = new bool?(sprm.ByteValue != 0);
						}
						else if (sprm.Code == 2107)
						{
							this.IsAllCaps = new bool?(sprm.ByteValue != 0);
						}
						else if (sprm.Code == 10814)
						{
							this.IsUnderlined = new bool?(sprm.ByteValue != 0);
						}
						else if (sprm.Code == 19011)
						{
							this.FontSize = new int?((int)sprm.WordValue);
						}
						else if (sprm.Code == 19023)
						{
							this.FontIndex = new int?((int)sprm.WordValue);
						}
						else if (sprm.Code == 10818)
						{
							// Both this code and 26736 write Color, and whichever comes later
							// wins. An index outside 1 to 16 sets Color to null, which ApplyTo
							// then skips.
							this.Color = CharacterFormat.GetColorName(sprm.ByteValue);
						}
						else if (sprm.Code == 26736)
						{
							this.Color = CharacterFormat.FormatColor(sprm.DwordValue);
						}
						else if (sprm.Code == 10824)
						{
							this.VerticalPosition = (int)sprm.ByteValue;
						}
						else if (sprm.Code == 2048)
						{
							this.IsMarkedDeleted = (sprm.ByteValue != 0);
						}
						else if (sprm.Code == 2049)
						{
							this.IsMarkedInserted = (sprm.ByteValue != 0);
						}
						else if (sprm.Code == 2050)
						{
							this.IsFieldVanished = (sprm.ByteValue != 0);
						}
						else if (sprm.Code == 18436)
						{
							this.AuthorIndex = (int)sprm.WordValue;
						}
						else if (sprm.Code == 18437)
						{
							this.SecondAuthorIndex = (int)sprm.WordValue;
						}
						else if (sprm.Code == 26629)
						{
							this.RevisionTime = sprm.IntValue;
						}
						else if (sprm.Code == 26630)
						{
							this.SecondRevisionTime = sprm.IntValue;
						}
						else if (sprm.Code == 2133)
						{
							this.IsSpecial = (sprm.ByteValue != 0);
						}
						else if (sprm.Code == 10821)
						{
							this.ExtraFlag = (sprm.ByteValue != 0);
						}
						else if (sprm.Code == 27139)
						{
							// HasPictureLocation tells a location read as 0 apart from no location
							// at all.
							this.HasPictureLocation = true;
							this.PictureLocation = sprm.IntValue;
						}
						else if (sprm.Code == 18992)
						{
							this.StyleIndex = (int)sprm.WordValue;
						}
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Maps indexes 1 to 16 to color names; every other index, including 0, yields null.
	/// </summary>
	private static string GetColorName(int index)
	{
		switch (index)
		{
		case 1:
			return jv.vtr(6473);
		case 2:
			return jv.vtr(6583);
		case 3:
			return jv.vtr(6565);
		case 4:
			return jv.vtr(6572);
		case 5:
			return jv.vtr(6590);
		case 6:
			return jv.vtr(6536);
		case 7:
			return jv.vtr(6571);
		case 8:
			return jv.vtr(6466);
		case 9:
			return jv.vtr(6529);
		case 10:
			return jv.vtr(6554);
		case 11:
			return jv.vtr(6547);
		case 12:
			return jv.vtr(6548);
		case 13:
			return jv.vtr(6509);
		case 14:
			return jv.vtr(6502);
		case 15:
			return jv.vtr(6527);
		case 16:
			return jv.vtr(6512);
		}
		return null;
	}

	/// <summary>
	/// Red comes from the low byte, green from the next and blue from the third; the top byte is
	/// ignored. For 0x00FF8000 that gives red 0x00, green 0x80 and blue 0xFF, each formatted with
	/// the same format string and joined in that order.
	/// </summary>
	private static string FormatColor(uint value)
	{
		uint red = value & 255u;
		uint green = value >> 8 & 255u;
		uint blue = value >> 16 & 255u;
		return red.ToString(jv.vtr(53814), CultureInfo.InvariantCulture) + green.ToString(jv.vtr(53814), CultureInfo.InvariantCulture) + blue.ToString(jv.vtr(53814), CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Only turns features on. A flag that is null or false leaves the run's existing value alone,
	/// so this never writes a false. A FontSize of zero or less, a VerticalPosition other than 1 or
	/// 2, an unresolved font name or an empty Color are skipped.
	/// </summary>
	public void ApplyTo(Run run, DocumentTableReader fonts)
	{
		if (this.IsBold.GetValueOrDefault())
		{
			run.Bold = ExtendedBoolean.True;
		}
		if (this.IsItalic.GetValueOrDefault())
		{
			run.Italic = ExtendedBoolean.True;
		}
		if (this.IsStrikethrough.GetValueOrDefault())
		{
			run.SingleStrikethrough = ExtendedBoolean.True;
		}
		if (this.IsSmallCaps.GetValueOrDefault())
		{
			run.SmallCaps = ExtendedBoolean.True;
		}
		if (this.IsAllCaps.GetValueOrDefault())
		{
			run.CapitalLetters = ExtendedBoolean.True;
		}
		if (this.IsUnderlined.GetValueOrDefault())
		{
			run.Underline = new Underline(UnderlinePattern.Single);
		}
		if (this.FontSize.HasValue && this.FontSize.Value > 0)
		{
			run.FontSize = this.FontSize.Value;
		}
		if (this.VerticalPosition == 1)
		{
			run.VerticalAlignment = VerticalAlignment.Superscript;
		}
		else if (this.VerticalPosition == 2)
		{
			run.VerticalAlignment = VerticalAlignment.Subscript;
		}
		// The font is looked up only when a table is passed, and a non-empty name goes to both the
		// ASCII and high-ANSI font slots.
		if (this.FontIndex.HasValue && fonts != null)
		{
			string fontName = fonts.GetFontName(this.FontIndex.Value);
			if (!string.IsNullOrEmpty(fontName))
			{
				run.AsciiFont = fontName;
				run.HighAnsiFont = fontName;
			}
		}
		if (!string.IsNullOrEmpty(this.Color))
		{
			run.Color = new RunContentColor(this.Color);
		}
	}

	/// <summary>
	/// Unset size and font index appear as -1. Author indexes, revision times, style index,
	/// IsSpecial, ExtraFlag and picture location are left out, so formats that differ only in those
	/// get the same key.
	/// </summary>
	public string GetKey()
	{
		return (this.IsBold.GetValueOrDefault() ? jv.vtr(20729) : "") + (this.IsItalic.GetValueOrDefault() ? jv.vtr(20678) : "") + (this.IsStrikethrough.GetValueOrDefault() ? jv.vtr(273) : "") + (this.IsSmallCaps.GetValueOrDefault() ? jv.vtr(48706) : "") + (this.IsAllCaps.GetValueOrDefault() ? jv.vtr(48704) : "") + (this.IsUnderlined.GetValueOrDefault() ? jv.vtr(20722) : "") + jv.vtr(32394) + this.FontSize.GetValueOrDefault(-1).ToString() + jv.vtr(32394) + this.FontIndex.GetValueOrDefault(-1).ToString() + jv.vtr(32394) + this.Color + jv.vtr(32394) + this.VerticalPosition.ToString() + (this.IsMarkedInserted ? jv.vtr(63507) : "") + (this.IsFieldVanished ? jv.vtr(63540) : "") + (this.IsMarkedDeleted ? "-" : "");
	}

	public bool? IsBold;

	public bool? IsItalic;

	public bool? IsStrikethrough;

	public bool? IsSmallCaps;

	public bool? IsAllCaps;

	public bool? IsUnderlined;

	public int? FontSize;

	public int? FontIndex;

	public string Color;

	public int VerticalPosition;

	public bool IsMarkedInserted;

	public bool IsMarkedDeleted;

	public bool IsFieldVanished;

	public int RevisionTime;

	public int SecondRevisionTime;

	public bool IsSpecial;

	public bool HasPictureLocation;

	public int PictureLocation;

	public bool ExtraFlag;

	public int AuthorIndex;

	public int SecondAuthorIndex;

	public int StyleIndex;
}
