/*
 * Holds one length-prefixed record: its id, payload bytes and start offset.
 */
namespace Independentsoft.Office.Doc.Internal
{
	internal sealed class BiffRecord
	{
		public int Id;
		public byte[] Data;
		public int TagBase;

		public BiffRecord()
		{

		}
	}
}
