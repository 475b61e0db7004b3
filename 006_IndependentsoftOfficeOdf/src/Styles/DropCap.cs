/*
 * Writes a style:drop-cap element with no attributes; it keeps no state, so Clone just returns a
 * new instance.
 */
using System;

namespace Independentsoft.Office.Odf.Styles
{
	public class DropCap
	{
		public DropCap()
		{
			
		}
		
		public DropCap Clone()
		{
			DropCap dropCap = new DropCap();		

			return dropCap;
		}
		
		public override String ToString()
		{
			string attributes = "";
			
			return "<style:drop-cap" + attributes + "/>";
		}
	}
}
