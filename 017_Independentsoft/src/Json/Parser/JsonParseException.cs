/*
 * Reports a parse failure together with its position as a character offset, a line and a column.
 * The constructor appends the line and column to the message and stores that text both in the base
 * exception and in its own field. ToString then returns this text in place of the default output.
 */
using System;

namespace Independentsoft.Json.Parser
{
	public class JsonParseException : global::System.Exception
	{
		private string message;
		private int offset;
		private int line;
		private int column;

		public JsonParseException(string message, int offset, int line, int column)
			: base(message + ch.hgy(115220) + line + ch.hgy(18744) + column)
		{
			this.message = message + ch.hgy(115220) + line + ch.hgy(18744) + column;
			this.offset = offset;
			this.line = line;
			this.column = column;
		}

		public override string ToString()
		{
			if (message != null)
			{
				return message;
			}

			return base.ToString();
		}

		public int getOffset()
		{
			return offset;
		}

		public int getLine()
		{
			return line;
		}

		public int getColumn()
		{
			return column;
		}
	}
}
