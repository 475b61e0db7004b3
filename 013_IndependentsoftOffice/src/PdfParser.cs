/*
 * Turns raw PDF bytes into object trees by pulling tokens from a PdfScanner that shares this
 * parser's byte array and cursor. ReadObject checks an "n g keyword" header and hands off to
 * ReadValue, which dispatches on the token kind to recursive array, dictionary and
 * number-or-reference readers. Several readers peek ahead and put the cursor back when the
 * lookahead does not match. A dictionary followed by the stream keyword becomes a stream, whose
 * bytes are cut from the raw data and after which the cursor jumps past the end keyword.
 */
using System;

namespace Independentsoft.Office
{
	/// <summary>
	/// Reads PDF objects (numbers, references, names, strings, arrays, dictionaries and streams)
	/// from the raw bytes of a PDF file.
	/// </summary>
	internal sealed class PdfParser
	{
		/// <summary>
		/// Keyword and key texts come from StringTable by number; the parser only compares token
		/// texts and raw bytes against them.
		/// </summary>
		private static readonly string ObjectKeyword = StringTable.Get(41300);
		private static readonly string ReferenceKeyword = StringTable.Get(41945);
		private static readonly string TrueKeyword = StringTable.Get(27691);
		private static readonly string FalseKeyword = StringTable.Get(27151);
		private static readonly string StreamKeyword = StringTable.Get(28306);
		private static readonly string EndStreamKeyword = StringTable.Get(41256);
		private static readonly string LengthKey = StringTable.Get(41951);

		private readonly byte[] data;
		/// <summary>
		/// Single cursor over data; every read advances it, so calls must run in order and
		/// interleaved callers must reset Position.
		/// </summary>
		private readonly PdfScanner lexer;

		public PdfParser(byte[] data)
		{
			this.data = data;
			this.lexer = new PdfScanner(data, 0);
		}

		/// <summary>
		/// Gets or sets the byte offset of the underlying scanner.
		/// </summary>
		public int Position
		{
			get { return lexer.Pos; }
			set { lexer.Pos = value; }
		}

		public PdfObject ReadObject(int offset)
		{
			int objectNumber, generation;
			return ReadObject(offset, out objectNumber, out generation);
		}

		/// <summary>
		/// Reads an indirect object ("n g obj ...") starting at <paramref name="offset"/>.
		/// Returns null when the header is not found there.
		/// </summary>
		public PdfObject ReadObject(int offset, out int objectNumber, out int generation)
		{
			// Out values stay zero whenever null is returned.
			objectNumber = 0;
			generation = 0;
			lexer.Pos = offset;
			PdfToken number = lexer.NextToken();
			PdfToken generationToken = lexer.NextToken();
			PdfToken keyword = lexer.NextToken();
			// The first three tokens must be number, number, keyword, or the offset is rejected
			// without parsing a body.
			if (number.Kind != PdfTokenKind.Number || generationToken.Kind != PdfTokenKind.Number || keyword.Kind != PdfTokenKind.Keyword)
			{
				return null;
			}
			if (keyword.Text != ObjectKeyword)
			{
				return null;
			}
			objectNumber = (int) number.Number;
			generation = (int) generationToken.Number;
			return ReadValue();
		}

		public PdfObject ReadValue()
		{
			PdfToken token = lexer.NextToken();
			return ParseValue(token);
		}

		private PdfObject ParseValue(PdfToken token)
		{
			switch (token.Kind)
			{
				case PdfTokenKind.Number:
					return ParseNumberOrReference(token);
				case PdfTokenKind.Name:
					return new PdfName(token.Text);
				case PdfTokenKind.String:
					return new PdfString(token.Bytes);
				case PdfTokenKind.ArrayStart:
					return ParseArray();
				case PdfTokenKind.DictionaryStart:
					return ParseDictionaryOrStream();
				// True and false keywords become booleans, and every other keyword becomes the
				// shared null object.
				case PdfTokenKind.Keyword:
					if (token.Text == TrueKeyword)
					{
						return new PdfBoolean(true);
					}
					if (token.Text == FalseKeyword)
					{
						return new PdfBoolean(false);
					}
					return PdfNull.Instance;
				default:
					// Unhandled token kinds yield null, which array and dictionary readers replace
					// with the null object.
					return null;
			}
		}

		private PdfObject ParseNumberOrReference(PdfToken first)
		{
			// Saved so the two lookahead tokens can be undone when they do not form a reference.
			int saved = lexer.Pos;
			PdfToken second = lexer.NextToken();
			if (second.Kind == PdfTokenKind.Number)
			{
				PdfToken third = lexer.NextToken();
				// "5 0 R" becomes a reference to object 5, generation 0, consuming all three
				// tokens.
				if (third.Kind == PdfTokenKind.Keyword && third.Text == ReferenceKeyword)
				{
					return new PdfIndirectReference((int) first.Number, (int) second.Number);
				}
				if (third.Kind == PdfTokenKind.Keyword && third.Text == ObjectKeyword)
				{
					return new PdfNumber(first.Number);
				}
			}
			// "5 7 ]" rewinds here, so 7 is read again as the next value.
			lexer.Pos = saved;
			return new PdfNumber(first.Number);
		}

		private PdfArray ParseArray()
		{
			PdfArray array = new PdfArray();
			while (true)
			{
				PdfToken token = lexer.NextToken();
				// An unterminated array ends at end of file and returns the items read so far.
				if (token.Kind == PdfTokenKind.ArrayEnd || token.Kind == PdfTokenKind.EndOfFile)
				{
					break;
				}
				PdfObject value = ParseValue(token);
				array.Items.Add(value ?? PdfNull.Instance);
			}
			return array;
		}

		private PdfObject ParseDictionaryOrStream()
		{
			PdfDictionary dictionary = new PdfDictionary();
			while (true)
			{
				PdfToken token = lexer.NextToken();
				if (token.Kind == PdfTokenKind.DictionaryEnd || token.Kind == PdfTokenKind.EndOfFile)
				{
					break;
				}
				// Tokens in key position that are not names are skipped, so a stray value cannot
				// shift keys and values out of step.
				if (token.Kind != PdfTokenKind.Name)
				{
					continue;
				}
				PdfObject value = ReadValue();
				dictionary.Entries[token.Text] = value ?? PdfNull.Instance;
			}
			// After the closing token, peek once: a stream keyword turns the dictionary into a
			// stream, otherwise the cursor is restored.
			int saved = lexer.Pos;
			PdfToken next = lexer.NextToken();
			if (next.Kind == PdfTokenKind.Keyword && next.Text == StreamKeyword)
			{
				return ReadStream(dictionary);
			}
			lexer.Pos = saved;
			return dictionary;
		}

		private PdfStream ReadStream(PdfDictionary dictionary)
		{
			int pos = lexer.Pos;
			// Data starts after one line ending (CRLF, LF or lone CR) following the stream
			// keyword.
			if (pos + 1 < data.Length && data[pos] == 13 && data[pos + 1] == 10)
			{
				pos += 2;
			}
			else if (pos < data.Length && data[pos] == 10)
			{
				pos++;
			}
			else if (pos < data.Length && data[pos] == 13)
			{
				pos++;
			}
			int start = pos;
			int end = -1;
			PdfObject lengthObject = dictionary.Get(LengthKey);
			// Only a direct number is used as the length; a reference or missing entry falls back
			// to scanning.
			if (lengthObject is PdfNumber number)
			{
				int length = number.IntValue;
				// The declared length is trusted only if the end keyword follows it after optional
				// whitespace; with start 100 and length 20 the check is at 120.
				if (length >= 0 && start + length <= data.Length && IsEndStreamAt(start + length))
				{
					end = start + length;
				}
			}
			if (end < 0)
			{
				end = FindStreamEnd(start);
			}
			if (end < start)
			{
				end = start;
			}
			byte[] content = new byte[end - start];
			Array.Copy(data, start, content, 0, content.Length);
			// The cursor resumes just after the first end keyword at or beyond end, or at the end
			// of data if none is found.
			int endIndex = FindIndex(data, EndStreamKeyword, end);
			lexer.Pos = endIndex >= 0 ? endIndex + EndStreamKeyword.Length : data.Length;
			return new PdfStream
			{
				Dictionary = dictionary,
				Data = content
			};
		}

		private bool IsEndStreamAt(int offset)
		{
			int pos = offset;
			while (pos < data.Length && (data[pos] == 13 || data[pos] == 10 || data[pos] == 32 || data[pos] == 9))
			{
				pos++;
			}
			return MatchesAt(data, EndStreamKeyword, pos);
		}

		/// <summary>
		/// Without a usable length, data runs to the first end keyword, minus one trailing LF then
		/// one trailing CR; if the keyword is absent, it runs to the end of the buffer.
		/// </summary>
		private int FindStreamEnd(int start)
		{
			int index = FindIndex(data, EndStreamKeyword, start);
			if (index < 0)
			{
				return data.Length;
			}
			int end = index;
			if (end > start && data[end - 1] == 10)
			{
				end--;
			}
			if (end > start && data[end - 1] == 13)
			{
				end--;
			}
			return end;
		}

		private static bool MatchesAt(byte[] data, string keyword, int offset)
		{
			if (offset + keyword.Length > data.Length)
			{
				return false;
			}
			for (int i = 0; i < keyword.Length; i++)
			{
				if (data[offset + i] != (byte) keyword[i])
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Naive byte scan comparing each char's low byte; returns -1 when not found or when start
		/// is past the last possible match.
		/// </summary>
		public static int FindIndex(byte[] data, string keyword, int start)
		{
			int last = data.Length - keyword.Length;
			for (int pos = start; pos <= last; pos++)
			{
				bool match = true;
				for (int i = 0; i < keyword.Length; i++)
				{
					if (data[pos + i] != (byte) keyword[i])
					{
						match = false;
						break;
					}
				}
				if (match)
				{
					return pos;
				}
			}
			return -1;
		}
	}
}
