/*
 * Date mapping kinds Date, DateTime, Text or None; the zero default is Date.
 */
using System;

namespace Independentsoft.Office.Word.CustomMarkup
{
	public enum DateMappingType
    {
        Date,
        DateTime,
        Text,
        None
    }
}
