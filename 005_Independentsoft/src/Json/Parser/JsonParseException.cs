/*
 * Records where a JSON parse failed (character offset, line, column) and appends the line and
 * column to the error message.
 */
using System;

namespace Independentsoft.Json.Parser
{
	public class JsonParseException : System.Exception
	{
		private string message;
		private int offset;
		private int line;
		private int column;

		public JsonParseException(string message, int offset, int line, int column)
			: base(message + " at line " + line + " column " + column)
		{
			this.message = message + " at line " + line + " column " + column;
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
