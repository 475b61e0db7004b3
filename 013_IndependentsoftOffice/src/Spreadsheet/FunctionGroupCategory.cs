/*
 * Lists function group categories with implicit values starting at 0, so Financial is 0 and None
 * is 16; inserting a member shifts every later value.
 */
using System;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents the group category of function.  
    /// </summary>
    public enum FunctionGroupCategory
    {
        Financial,
        DateTime,
        Math,
        Statistical,
        LookupReference,
        Database,
        Text,
        Logical,
        Information,
        Commands,
        Customizing,
        MacroControl,
        External,
        UserDefined,
        Engineering,
        Cube,
        None,
    }
}
