/*
 * Holds no settings: Clone returns a fresh instance, and ToString always returns the same element
 * text.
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
			return new DropCap();
		}

		public override String ToString()
		{
			string elementString = "";

			return "<DropCap " + elementString + "/>";
		}					
	}
}
