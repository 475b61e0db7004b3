/*
 * Record type identifiers of the BIFF format stored inside .xls workbooks, one constant per record
 * this code names. Each BIFF record starts with a 16-bit type followed by a 16-bit data length,
 * and these constants are values of that type field. Because they are const, each value is copied
 * into every place that uses it at compile time.
 */
namespace Independentsoft.Office.Spreadsheet.Xls
{
	static class BiffSid
	{
		/// <summary>
		/// Bof 0x809 is the BIFF8 form of the beginning-of-stream record, which opens the workbook
		/// globals and each sheet substream; Eof closes each of them.
		/// </summary>
		public const int Bof = 0x809;
		public const int Eof = 0x0A;
		public const int BoundSheet = 0x85;
		public const int FilePass = 0x2F;
		public const int Sst = 0xFC;
		/// <summary>
		/// Continue carries the rest of a record whose data exceeds the 8224-byte limit, which Sst
		/// string tables often do.
		/// </summary>
		public const int Continue = 0x3C;
		public const int Dimensions = 0x200;
		public const int Row = 0x208;
		public const int Blank = 0x201;
		public const int MulBlank = 0xBE;
		public const int Number = 0x203;
		/// <summary>
		/// Rk packs a number into 30 bits plus two flag bits; MulRk and MulBlank each cover a run
		/// of adjacent cells in one row.
		/// </summary>
		public const int Rk = 0x27E;
		public const int MulRk = 0xBD;
		public const int Label = 0x204;
		/// <summary>
		/// LabelSst cells hold an index into the Sst table instead of the text itself.
		/// </summary>
		public const int LabelSst = 0xFD;
		public const int RString = 0xD6;
		public const int BoolErr = 0x205;
		public const int Formula = 0x06;
		/// <summary>
		/// StringValue follows a Formula record whose cached result is a string.
		/// </summary>
		public const int StringValue = 0x207;
		public const int Date1904 = 0x22;
		public const int CodePage = 0x42;
		public const int Xf = 0xE0;
		public const int Format = 0x041E;
		public const int MergedCells = 0xE5;
		public const int ColInfo = 0x7D;
		public const int HLink = 0x01B8;
		public const int Lbl = 0x18;
		public const int ExternSheet = 0x17;
		public const int SupBook = 0x1AE;
		public const int ExternName = 0x23;
		public const int ShrFmla = 0x04BC;
		public const int ArrayFormula = 0x221;
		public const int TableOp = 0x0236;
		public const int Note = 0x1C;
		public const int Obj = 0x5D;
		public const int Txo = 0x01B6;
		public const int Window2 = 0x023e;
		public const int Pane = 0x41;
		public const int Scl = 0xA0;
		public const int Selection = 0x1D;
		public const int Protect = 0x12;
		public const int Password = 0x13;
		public const int ObjProtect = 0x63;
		public const int ScenProtect = 0xDD;
		public const int Setup = 0xA1;
		public const int LeftMargin = 0x26;
		public const int RightMargin = 0x27;
		public const int TopMargin = 0x28;
		public const int BottomMargin = 0x29;
		public const int Header = 0x14;
		public const int Footer = 0x15;
		public const int HorizontalCentered = 0x83;
		public const int VerticalCentered = 0x84;
		public const int PrintGridLines = 0x2B;
		public const int PrintHeaders = 0x2A;
		public const int HorizontalPageBreaks = 0x1B;
		public const int VerticalPageBreaks = 0x1A;
		public const int DVal = 0x01B2;
		public const int Dv = 0x01BE;
		public const int CondFmt = 0x01B0;
		public const int Cf = 0x01B1;
		public const int CondFmt12 = 0x0879;
		public const int Cf12 = 0x087A;
		public const int Font = 0x31;
		public const int Palette = 0x92;
		public const int Style = 0x293;
		public const int DefColWidth = 0x55;
		public const int StandardWidth = 0x99;
		public const int DefaultRowHeight = 0x225;
		public const int WsBool = 0x81;
		public const int MsoDrawing = 0x00EC;
	}
}
