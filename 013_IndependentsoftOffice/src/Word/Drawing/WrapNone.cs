/*
 * Marks a wrap type with no settings: ToString returns one fixed text and Clone a fresh instance.
 */
namespace Independentsoft.Office.Word.Drawing
{
	public class WrapNone : WrapType
	{
		public WrapNone()
		{
		}
		public WrapNone Clone()
		{
			return new WrapNone();
		}
		public override string ToString()
		{
			return jv.vtr(83884);
		}
	}
}
