using System.Collections.Generic;

namespace Independentsoft.Office.Spreadsheet.Xls
{
	/// <summary>
	/// One shape recovered from the Escher (MS-ODRAW) drawing data of a worksheet:
	/// its id, whether it carries client data and its cell anchor.
	/// </summary>
	internal sealed class EscherShape
	{
		/// <summary>
		/// Shape fields; the offsets are raw anchor values inside each cell.
		/// </summary>
		public int ShapeId;
		/// <summary>
		/// Set when any ClientData record is present in the shape container, whatever that data
		/// holds.
		/// </summary>
		public bool HasChart;
		public bool HasAnchor;
		public int FromColumn;
		public int FromColumnOffset;
		public int FromRow;
		public int FromRowOffset;
		public int ToColumn;
		public int ToColumnOffset;
		public int ToRow;
		public int ToRowOffset;
	}

	/// <summary>
	/// Walks Escher (MS-ODRAW) record trees and collects the shape containers.
	/// </summary>
	internal static class EscherReader
	{
		private const int SpgrContainer = 0xF003;
		private const int SpContainer = 0xF004;
		private const int DgContainer = 0xF002;
		private const int Sp = 0xF00A;
		private const int ClientAnchor = 0xF010;
		private const int ClientData = 0xF011;

		/// <summary>
		/// Limits recursion so that deeply nested containers cannot overflow the stack.
		/// </summary>
		private const int MaxContainerDepth = 64;

		/// <summary>
		/// Reads the Escher stream rooted at the given byte buffer and returns every
		/// shape container found anywhere in the tree, in document order.
		/// </summary>
		public static List<EscherShape> Read(byte[] data)
		{
			List<EscherShape> shapes = new List<EscherShape>();
			if (data == null || data.Length < 8)
			{
				return shapes;
			}
			Walk(data, 0, data.Length, shapes, 0);
			return shapes;
		}

		/// <summary>
		/// Record header: the low 4 bits of the first UINT16 are the version (0xF means container),
		/// then a UINT16 type and a UINT32 length.
		/// </summary>
		private static void Walk(byte[] d, int start, int end, List<EscherShape> shapes, int depth)
		{
			if (depth > MaxContainerDepth)
			{
				return;
			}

			int p = start;
			while (p + 8 <= end)
			{
				int ver = BiffReader.GetUInt16(d, p) & 0xF;
				int type = BiffReader.GetUInt16(d, p + 2);
				// The length is read as long so that dataStart + len cannot overflow before it is
				// clamped to end.
				long len = BiffReader.GetUInt32(d, p + 4);

				int dataStart = p + 8;
				long next = dataStart + len;
				if (next > end)
				{
					next = end;
				}

				bool isContainer = ver == 0xF;

				// Shape containers are handed to ReadShapeContainer and are not walked further, so
				// a shape nested inside one is not reported on its own.
				if (type == SpContainer)
				{
					shapes.Add(ReadShapeContainer(d, dataStart, (int)next));
				}
				else if (isContainer)
				{
					Walk(d, dataStart, (int)next, shapes, depth + 1);
				}

				// Since next is at least p + 8, this only guards the cast; clamping to end still
				// ensures the loop ends.
				if (next <= p)
				{
					break; // avoid infinite loop on a malformed length
				}
				p = (int)next;
			}
		}

		private static EscherShape ReadShapeContainer(byte[] d, int start, int end)
		{
			EscherShape shape = new EscherShape();

			int p = start;
			while (p + 8 <= end)
			{
				int type = BiffReader.GetUInt16(d, p + 2);
				long len = BiffReader.GetUInt32(d, p + 4);

				int dataStart = p + 8;
				long next = dataStart + len;
				if (next > end)
				{
					next = end;
				}

				// The shape id is the first 4 bytes of the Sp record; a shorter record leaves the
				// id at 0.
				if (type == Sp && len >= 4)
				{
					shape.ShapeId = BiffReader.GetInt32(d, dataStart);
				}
				else if (type == ClientAnchor)
				{
					ReadClientAnchor(d, dataStart, (int)next, shape);
				}
				else if (type == ClientData)
				{
					shape.HasChart = true;
				}

				// Child records are skipped by their length, so every child is treated as a leaf.
				p = (int)next;
			}

			return shape;
		}

		/// <summary>
		/// ClientAnchor record: UINT16 flags, then col1, dx1, row1, dy1, col2, dx2,
		/// row2 and dy2 as UINT16 each.
		/// </summary>
		private static void ReadClientAnchor(byte[] d, int start, int end, EscherShape shape)
		{
			// Eighteen bytes are needed: the flags plus eight UINT16 fields. A shorter anchor
			// leaves HasAnchor false.
			if (end - start < 18)
			{
				return;
			}

			shape.HasAnchor = true;
			shape.FromColumn = BiffReader.GetUInt16(d, start + 2);
			shape.FromColumnOffset = BiffReader.GetUInt16(d, start + 4);
			shape.FromRow = BiffReader.GetUInt16(d, start + 6);
			shape.FromRowOffset = BiffReader.GetUInt16(d, start + 8);
			shape.ToColumn = BiffReader.GetUInt16(d, start + 10);
			shape.ToColumnOffset = BiffReader.GetUInt16(d, start + 12);
			shape.ToRow = BiffReader.GetUInt16(d, start + 14);
			shape.ToRowOffset = BiffReader.GetUInt16(d, start + 16);
		}
	}
}
