using System;

namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// Specifies the category of a function group.
	/// </summary>
	public enum FunctionGroupCategory
	{
		/// <summary>
		/// Specifies financial
		/// </summary>
		Financial,
		/// <summary>
		/// Specifies dateTime
		/// </summary>
		DateTime,
		/// <summary>
		/// Specifies math
		/// </summary>
		Math,
		/// <summary>
		/// Specifies statistical
		/// </summary>
		Statistical,
		/// <summary>
		/// Specifies lookupReference
		/// </summary>
		LookupReference,
		/// <summary>
		/// Specifies database
		/// </summary>
		Database,
		/// <summary>
		/// Specifies text
		/// </summary>
		Text,
		/// <summary>
		/// Specifies logical
		/// </summary>
		Logical,
		/// <summary>
		/// Specifies information
		/// </summary>
		Information,
		/// <summary>
		/// Specifies commands
		/// </summary>
		Commands,
		/// <summary>
		/// Specifies customizing
		/// </summary>
		Customizing,
		/// <summary>
		/// Specifies macroControl
		/// </summary>
		MacroControl,
		/// <summary>
		/// Specifies external
		/// </summary>
		External,
		/// <summary>
		/// Specifies UDF
		/// </summary>
		UserDefined,
		/// <summary>
		/// Specifies enginerring
		/// </summary>
		Engineering,
		/// <summary>
		/// Specifies cube
		/// </summary>
		Cube,
		/// <summary>
		/// Unsupported FunctionGroupCategory
		/// </summary>
		None
	}
}
