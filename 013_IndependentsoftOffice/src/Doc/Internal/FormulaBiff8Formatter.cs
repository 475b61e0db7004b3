/*
 * Converts a BIFF8 formula token stream, stored in reverse Polish order, into infix formula text.
 * FormatCore pushes each operand's text onto a stack, and Bin and Un pop operands and push the
 * combined text. Each stack entry carries a precedence, which decides where parentheses are added.
 * Malformed input yields null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Independentsoft.Office.Doc.Internal
{
	/// <summary>Formats BIFF8 RPN token streams as formula text.</summary>
	internal static class FormulaBiff8Formatter
	{
		/// <summary>
		/// Stack entry: S is the text and Pr its binding strength. Literals and references get 100,
		/// so they are never wrapped, and unary results get 6.
		/// </summary>
		private sealed class P
		{
			public string S;

			public int Pr;
		}

		/// <summary><see langword="null" /> if the stream does not decode to a single non-empty expression.</summary>
		public static string Format(byte[] rgce, int offset, int length)
		{
			try
			{
				return FormatCore(rgce, offset, length);
			}
			catch
			{
				// Operator underflow and reads past the array both throw; either way the caller
				// gets null.
				return null;
			}
		}

		private static string FormatCore(byte[] b, int o, int n)
		{
			int end = o + n;
			if (end > b.Length)
			{
				end = b.Length;
			}

			int x = o;
			Stack<P> e = new Stack<P>();
			while (x < end)
			{
				byte t = b[x++];
				// Bytes of 0x20 and above keep only their low five bits plus 0x20, so 0x44 and
				// 0x64 both reach case 0x24.
				switch (t >= 0x20 ? 0x20 | (t & 0x1f) : t)
				{
				case 0x03:
					Bin(e, "+", 3, false);
					break;
				case 0x04:
					Bin(e, "-", 3, false);
					break;
				case 0x05:
					Bin(e, "*", 4, false);
					break;
				case 0x06:
					Bin(e, "/", 4, false);
					break;
				case 0x07:
					Bin(e, "^", 5, true);
					break;
				case 0x08:
					Bin(e, "&", 2, false);
					break;
				case 0x09:
					Bin(e, "<", 1, false);
					break;
				case 0x0a:
					Bin(e, "<=", 1, false);
					break;
				case 0x0b:
					Bin(e, "=", 1, false);
					break;
				case 0x0c:
					Bin(e, ">=", 1, false);
					break;
				case 0x0d:
					Bin(e, ">", 1, false);
					break;
				case 0x0e:
					Bin(e, "<>", 1, false);
					break;
				case 0x10:
					Bin(e, ",", 6, false);
					break;
				case 0x11:
					Bin(e, ":", 8, false);
					break;
				case 0x12:
					Un(e, "+", true);
					break;
				case 0x13:
					Un(e, "-", true);
					break;
				case 0x14:
					Un(e, "%", false);
					break;
				// Consumes no bytes and leaves the stack unchanged; Bin and Un rebuild parentheses
				// from precedence.
				case 0x15:
					break;
				case 0x16:
					Push(e, "", 100);
					break;
				case 0x17:
					Push(e, Str(b, ref x), 100);
					break;
				case 0x1c:
					Push(e, Err(b[x++]), 100);
					break;
				case 0x1d:
					Push(e, (b[x++] == 0 ? "FALSE" : "TRUE"), 100);
					break;
				case 0x1e:
					Push(e, ((int) BiffUtils.ReadUInt16(b, x)).ToString(CultureInfo.InvariantCulture), 100);
					x += 2;
					break;
				case 0x1f:
					Push(
						e,
						BiffUtils.ReadDouble(b, x).ToString(CultureInfo.InvariantCulture),
						100);
					x += 8;
					break;
				case 0x24:
					Push(e, R1(BiffUtils.ReadUInt16(b, x), BiffUtils.ReadUInt16(b, x + 2)), 100);
					x += 4;
					break;
				case 0x25:
					Push(e, Ref3Area(b, x), 100);
					x += 8;
					break;
				default:
					return null;
				}
			}

			// Exactly one entry must remain, so two operands with no operator give null. An empty
			// result, such as a lone 0x16, is rejected too.
			if (e.Count != 1)
			{
				return null;
			}

			string s = e.Pop().S;
			if (s.Length <= 0)
			{
				return null;
			}

			return s;
		}

		private static void Push(Stack<P> st, string s, int pr)
		{
			st.Push(new P { S = s, Pr = pr });
		}

		private static void Bin(Stack<P> st, string op, int pr, bool right)
		{
			if (st.Count < 2)
			{
				throw new InvalidOperationException();
			}

			P z1 = st.Pop();
			P z0 = st.Pop();
			// A left-associative operator wraps its left operand only if that operand binds more
			// weakly; the right-associative ^ also wraps equal precedence, keeping (a^b)^c.
			bool p0 = right ? z0.Pr <= pr : z0.Pr < pr;
			string l = Pn(z0, p0);
			if (right)
			{
				p0 = true;
			}
			else
			{
				p0 = false;
			}

			// The rule is mirrored for the right operand: a-(b-c) keeps its parentheses because
			// both operators are 3, while a^b^c needs none.
			bool p1 = p0 ? z1.Pr < pr : z1.Pr <= pr;
			string r = Pn(z1, p1);
			Push(st, l + op + r, pr);
		}

		private static void Un(Stack<P> st, string o, bool prefix)
		{
			if (st.Count < 1)
			{
				throw new InvalidOperationException();
			}

			P z = st.Pop();
			// Weaker operands such as a+b get wrapped, giving -(a+b).
			bool paren = z.Pr < 6;
			string s = Pn(z, paren);
			Push(st, prefix ? o + s : s + o, 6);
		}

		private static string Pn(P z, bool x)
		{
			if (!x)
			{
				return z.S;
			}

			return "(" + z.S + ")";
		}

		private static string Err(int e)
		{
			switch (e)
			{
				case 0: return "#NULL!";
				case 7: return "#DIV/0!";
				case 15: return "#VALUE!";
				case 23: return "#REF!";
				case 29: return "#NAME?";
				case 36: return "#NUM!";
				case 42: return "#N/A";
				// Unlisted codes also yield #N/A.
				default: return "#N/A";
			}
		}

		private static string R1(int rw, int col)
		{
			// The low 14 bits hold the zero-based column, bit 0x4000 marks the column as relative
			// and 0x8000 marks the row; relative parts drop the $. Both indexes are made
			// one-based.
			int a = col & 0x3fff;
			bool cRel = (col & 0x4000) != 0;
			bool rRel = (col & 0x8000) != 0;
			string c = (cRel ? "" : "$") + Util.ConvertColumnIndex(a + 1);
			string r = (rRel ? "" : "$") + (rw + 1).ToString();
			return c + r;
		}

		private static string Ref3Area(byte[] b, int x)
		{
			// Reads the first row, last row, first column and last column, in that order.
			int r0 = BiffUtils.ReadUInt16(b, x);
			int r1 = BiffUtils.ReadUInt16(b, x + 2);
			int c0 = BiffUtils.ReadUInt16(b, x + 4);
			int c1 = BiffUtils.ReadUInt16(b, x + 6);
			return R1(r0, c0) + ":" + R1(r1, c1);
		}

		private static string Str(byte[] b, ref int x)
		{
			// The count byte is followed by a flag byte whose low bit selects two-byte
			// little-endian characters; x ends just past the text.
			byte cch = b[x];
			bool w = (b[x + 1] & 0x01) != 0;
			int p = x + 2;
			x = p;
			StringBuilder sb = new StringBuilder(cch + 2);
			sb.Append('"');
			int k = 0;
			while (k < cch)
			{
				char c;
				if (w)
				{
					c = (char) (b[x] | (b[x + 1] << 8));
					x += 2;
				}
				else
				{
					c = (char) b[x];
					x++;
				}

				// Quotes are doubled, so the text a"b is written as "a""b".
				if (c == '"')
				{
					sb.Append('"');
				}

				sb.Append(c);
				k++;
			}

			sb.Append('"');
			return sb.ToString();
		}
	}
}
