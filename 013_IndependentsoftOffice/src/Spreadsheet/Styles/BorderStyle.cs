using System;

namespace Independentsoft.Office.Spreadsheet.Styles
{
	/// <summary>
	/// Line style of a cell border. Unlike the other enums in this library, None is declared first
	/// here.
	/// </summary>
	public enum BorderStyle
	{
		/// <summary>
		/// Declared first, so None has the value 0 and is what default(BorderStyle) and an
		/// unassigned field hold. ParseBorderStyle also returns it for unrecognised text. Moving
		/// this member would change the numeric value of every member after it.
		/// </summary>
		None,

		/// <summary>
		/// Dash dot border. 
		/// </summary>
		DashDot,

		/// <summary>
		/// Dash dot dot border. 
		/// </summary>
		DashDotDot,

		/// <summary>
		/// Dashed border. 
		/// </summary>
		Dashed,

		/// <summary>
		/// Dotted border. 
		/// </summary>
		Dotted,

		/// <summary>
		/// Double border. 
		/// </summary>
		Double,

		/// <summary>
		/// Hair border. 
		/// </summary>
		Hair,

		/// <summary>
		/// Medium border. 
		/// </summary>
		Medium,

		/// <summary>
		/// Medium dash dot border. 
		/// </summary>
		MediumDashDot,

		/// <summary>
		/// Medium dash dot dot border. 
		/// </summary>
		MediumDashDotDot,

		/// <summary>
		/// Medium dashed border. 
		/// </summary>
		MediumDashed, 

		/// <summary>
		/// Slanted dash dot border. 
		/// </summary>
		SlantDashDot, 

		/// <summary>
		/// Thick border. 
		/// </summary>
		Thick, 

		/// <summary>
		/// Thin border. 
		/// </summary>
		Thin
	}
}
