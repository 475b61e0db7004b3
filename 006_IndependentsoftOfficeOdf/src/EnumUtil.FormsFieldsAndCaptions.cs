/*
 * Converts the keyword text of ODF attributes to and from enums for fields, forms, styles,
 * captions and indexes. Each enum gets one method name with two overloads: the string overload
 * reads and the enum overload writes. Reading uses C# string equality, which is ordinal,
 * case-sensitive and null-safe, so null, empty, differently cased or padded text reaches the final
 * else. For every enum except VariableValueType that else returns NotSet. Writing turns each named
 * member into its keyword, and every other value, None and NotSet included, becomes "none"; so
 * NotSet written and read back comes back as None.
 */
namespace Independentsoft.Office.Odf
{
     internal partial class EnumUtil
    {
        /// <summary>
        /// Reads a field display keyword. "value", "formula" and "none" map to their members.
        /// Anything else yields NotSet, for example "Formula" with a capital letter, " value" with
        /// a leading space, or null.
        /// </summary>
        internal static Odf.Fields.DisplayType ParseDisplayType(string type)
        {
            if (type == "value")
            {
                return Odf.Fields.DisplayType.Value;
            }
            else if (type == "formula")
            {
                return Odf.Fields.DisplayType.Formula;
            } 
            else if (type == "none")
            {
                return Odf.Fields.DisplayType.None;
            }
            else
            {
                // Reached for absent or unknown text, which lets callers tell a missing attribute
                // (NotSet) from an explicit "none" (None).
                return Odf.Fields.DisplayType.NotSet;
            }
        }

        /// <summary>
        /// Writes a DisplayType. Only Value and Formula have their own branches, so None, NotSet
        /// and any other value all produce "none". For example, NotSet is written as "none" and
        /// parses back as None.
        /// </summary>
        internal static string ParseDisplayType(Odf.Fields.DisplayType type)
        {
            if (type == Odf.Fields.DisplayType.Value)
            {
                return "value";
            }
            else if (type == Odf.Fields.DisplayType.Formula)
            {
                return "formula";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads an image alignment keyword: "start", "center", "end" or "none". Each check is an
        /// exact match, so the order of the branches does not change the result, and "middle" or
        /// "Center" gives NotSet.
        /// </summary>
        internal static Odf.Forms.ImageAlignment ParseImageAlignment(string alignment)
        {
            if (alignment == "start")
            {
                return Odf.Forms.ImageAlignment.Start;
            }
            else if (alignment == "center")
            {
                return Odf.Forms.ImageAlignment.Center;
            }
            else if (alignment == "end")
            {
                return Odf.Forms.ImageAlignment.End;
            }
            else if (alignment == "none")
            {
                return Odf.Forms.ImageAlignment.None;
            }
            else
            {
                return Odf.Forms.ImageAlignment.NotSet;
            }
        }

        /// <summary>
        /// Writes an ImageAlignment. Start, Center and End produce their keywords, and every other
        /// value, NotSet included, falls to the else and is written as "none".
        /// </summary>
        internal static string ParseImageAlignment(Odf.Forms.ImageAlignment alignment)
        {
            if (alignment == Odf.Forms.ImageAlignment.Start)
            {
                return "start";
            }
            else if (alignment == Odf.Forms.ImageAlignment.Center)
            {
                return "center";
            }
            else if (alignment == Odf.Forms.ImageAlignment.End)
            {
                return "end";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads an image position keyword. It accepts six keywords, "start", "end", "center",
        /// "top", "bottom" and "none", and returns NotSet for any other text. "left", for example,
        /// is not one of them, so it gives NotSet.
        /// </summary>
        internal static Odf.Forms.ImagePosition ParseImagePosition(string position)
        {
            if (position == "start")
            {
                return Odf.Forms.ImagePosition.Start;
            }
            else if (position == "end")
            {
                return Odf.Forms.ImagePosition.End;
            }
            else if (position == "center")
            {
                return Odf.Forms.ImagePosition.Center;
            }
            else if (position == "top")
            {
                return Odf.Forms.ImagePosition.Top;
            }
            else if (position == "bottom")
            {
                return Odf.Forms.ImagePosition.Bottom;
            }
            else if (position == "none")
            {
                return Odf.Forms.ImagePosition.None;
            }
            else
            {
                return Odf.Forms.ImagePosition.NotSet;
            }
        }

        /// <summary>
        /// Writes an ImagePosition, covering the five named positions in the same order as the
        /// reader. None, NotSet and any value not tested here become "none", so only those five
        /// survive a write followed by a read unchanged.
        /// </summary>
        internal static string ParseImagePosition(Odf.Forms.ImagePosition position)
        {
            if (position == Odf.Forms.ImagePosition.Start)
            {
                return "start";
            }
            else if (position == Odf.Forms.ImagePosition.End)
            {
                return "end";
            }
            else if (position == Odf.Forms.ImagePosition.Center)
            {
                return "center";
            }
            else if (position == Odf.Forms.ImagePosition.Top)
            {
                return "top";
            }
            else if (position == Odf.Forms.ImagePosition.Bottom)
            {
                return "bottom";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a field table type. It accepts the same four keywords as ParseCommandType,
        /// "table", "query", "command" and "none", but returns the Fields enum rather than the
        /// Forms one. Unmatched text, such as "sql", yields NotSet.
        /// </summary>
        internal static Odf.Fields.TableType ParseTableType(string type)
        {
            if (type == "table")
            {
                return Odf.Fields.TableType.Table;
            }
            else if (type == "query")
            {
                return Odf.Fields.TableType.Query;
            }
            else if (type == "command")
            {
                return Odf.Fields.TableType.Command;
            }
            else if (type == "none")
            {
                return Odf.Fields.TableType.None;
            }
            else
            {
                return Odf.Fields.TableType.NotSet;
            }
        }

        /// <summary>
        /// Writes a TableType. Table, Query and Command produce their keywords, and everything else
        /// produces "none".
        /// </summary>
        internal static string ParseTableType(Odf.Fields.TableType type)
        {
            if (type == Odf.Fields.TableType.Table)
            {
                return "table";
            }
            else if (type == Odf.Fields.TableType.Query)
            {
                return "query";
            }
            else if (type == Odf.Fields.TableType.Command)
            {
                return "command";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a placing keyword. "below", "above" and "none" map directly, and any other value,
        /// e.g. "Below" or an empty string, yields NotSet.
        /// </summary>
        internal static Odf.Styles.Placing ParsePlacing(string placing)
        {
            if (placing == "below")
            {
                return Odf.Styles.Placing.Below;
            }
            else if (placing == "above")
            {
                return Odf.Styles.Placing.Above;
            }
            else if (placing == "none")
            {
                return Odf.Styles.Placing.None;
            }
            else
            {
                return Odf.Styles.Placing.NotSet;
            }
        }

        /// <summary>
        /// Writes a Placing. Below and Above produce their keywords, and None, NotSet and any other
        /// value produce "none".
        /// </summary>
        internal static string ParsePlacing(Odf.Styles.Placing placing)
        {
            if (placing == Odf.Styles.Placing.Below)
            {
                return "below";
            }
            else if (placing == Odf.Styles.Placing.Above)
            {
                return "above";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a placeholder type. The keyword "text-box" is hyphenated while the member is
        /// TextBox, so "textbox" or "text_box" does not match and gives NotSet.
        /// </summary>
        internal static Odf.Fields.PlaceholderType ParsePlaceholderType(string type)
        {
            if (type == "text")
            {
                return Odf.Fields.PlaceholderType.Text;
            }
            else if (type == "table")
            {
                return Odf.Fields.PlaceholderType.Table;
            }
            else if (type == "text-box")
            {
                // Only the exact hyphenated form reaches this branch.
                return Odf.Fields.PlaceholderType.TextBox;
            }
            else if (type == "image")
            {
                return Odf.Fields.PlaceholderType.Image;
            }
            else if (type == "object")
            {
                return Odf.Fields.PlaceholderType.Object;
            }
            else if (type == "none")
            {
                return Odf.Fields.PlaceholderType.None;
            }
            else
            {
                return Odf.Fields.PlaceholderType.NotSet;
            }
        }

        /// <summary>
        /// Writes a PlaceholderType. It mirrors the reader's five named members, turning TextBox
        /// back into the hyphenated "text-box", and every other value becomes "none".
        /// </summary>
        internal static string ParsePlaceholderType(Odf.Fields.PlaceholderType type)
        {
            if (type == Odf.Fields.PlaceholderType.Text)
            {
                return "text";
            }
            else if (type == Odf.Fields.PlaceholderType.Table)
            {
                return "table";
            }
            else if (type == Odf.Fields.PlaceholderType.TextBox)
            {
                return "text-box";
            }
            else if (type == Odf.Fields.PlaceholderType.Image)
            {
                return "image";
            }
            else if (type == Odf.Fields.PlaceholderType.Object)
            {
                return "object";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a form property value type. It accepts eight data-type keywords plus "none", and
        /// any other text yields NotSet. Unlike ParseVariableValueType, this reader does not fall
        /// back to String, so "" gives NotSet rather than String.
        /// </summary>
        internal static Odf.Forms.FormPropertyValueType ParseFormPropertyValueType(string type)
        {
            if (type == "float")
            {
                return Odf.Forms.FormPropertyValueType.Float;
            }
            else if (type == "percentage")
            {
                return Odf.Forms.FormPropertyValueType.Percentage;
            }
            else if (type == "currency")
            {
                return Odf.Forms.FormPropertyValueType.Currency;
            }
            else if (type == "date")
            {
                return Odf.Forms.FormPropertyValueType.Date;
            }
            else if (type == "time")
            {
                return Odf.Forms.FormPropertyValueType.Time;
            }
            else if (type == "boolean")
            {
                return Odf.Forms.FormPropertyValueType.Boolean;
            }
            else if (type == "string")
            {
                return Odf.Forms.FormPropertyValueType.String;
            }
            else if (type == "void")
            {
                // "void" is a keyword in its own right and maps to Void, a different member from
                // None.
                return Odf.Forms.FormPropertyValueType.Void;
            }
            else if (type == "none")
            {
                return Odf.Forms.FormPropertyValueType.None;
            }
            else
            {
                return Odf.Forms.FormPropertyValueType.NotSet;
            }
        }

        /// <summary>
        /// Writes a FormPropertyValueType. Void produces "void" and only the final else produces
        /// "none", so Void and None stay distinct through a round trip. NotSet, however, is written
        /// as "none".
        /// </summary>
        internal static string ParseFormPropertyValueType(Odf.Forms.FormPropertyValueType type)
        {
            if (type == Odf.Forms.FormPropertyValueType.Float)
            {
                return "float";
            }
            else if (type == Odf.Forms.FormPropertyValueType.Percentage)
            {
                return "percentage";
            }
            else if (type == Odf.Forms.FormPropertyValueType.Currency)
            {
                return "currency";
            }
            else if (type == Odf.Forms.FormPropertyValueType.Date)
            {
                return "date";
            }
            else if (type == Odf.Forms.FormPropertyValueType.Time)
            {
                return "time";
            }
            else if (type == Odf.Forms.FormPropertyValueType.Boolean)
            {
                return "boolean";
            }
            else if (type == Odf.Forms.FormPropertyValueType.String)
            {
                return "string";
            }
            else if (type == Odf.Forms.FormPropertyValueType.Void)
            {
                return "void";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a variable value type. Unlike the other readers, this one has no NotSet or None
        /// result: any text other than the five keywords tested before the last branch becomes
        /// String.
        /// </summary>
        internal static Odf.Fields.VariableValueType ParseVariableValueType(string type)
        {
            if (type == "float")
            {
                return Odf.Fields.VariableValueType.Float;
            }
            else if (type == "percentage")
            {
                return Odf.Fields.VariableValueType.Percentage;
            }
            else if (type == "currency")
            {
                return Odf.Fields.VariableValueType.Currency;
            }
            else if (type == "date")
            {
                return Odf.Fields.VariableValueType.Date;
            }
            else if (type == "time")
            {
                return Odf.Fields.VariableValueType.Time;
            }
            else if (type == "boolean")
            {
                return Odf.Fields.VariableValueType.Boolean;
            }
            else
            {
                // Covers the literal "string" as well as null, "", "none", "void" or "Float".
                // Every one of these returns String, so a caller cannot tell an absent attribute
                // from an explicit "string".
                return Odf.Fields.VariableValueType.String;
            }
        }

        /// <summary>
        /// Writes a VariableValueType. The six named members produce their keywords, and every
        /// other value, String included, falls to the else and is written as "string". A String
        /// value therefore survives a round trip unchanged.
        /// </summary>
        internal static string ParseVariableValueType(Odf.Fields.VariableValueType type)
        {
            if (type == Odf.Fields.VariableValueType.Float)
            {
                return "float";
            }
            else if (type == Odf.Fields.VariableValueType.Percentage)
            {
                return "percentage";
            }
            else if (type == Odf.Fields.VariableValueType.Currency)
            {
                return "currency";
            }
            else if (type == Odf.Fields.VariableValueType.Date)
            {
                return "date";
            }
            else if (type == Odf.Fields.VariableValueType.Time)
            {
                return "time";
            }
            else if (type == Odf.Fields.VariableValueType.Boolean)
            {
                return "boolean";
            }
            else
            {
                return "string";
            }
        }

        /// <summary>
        /// Reads how a template name is displayed. It accepts seven keywords, including the
        /// hyphenated "name-and-extension". It is a superset of ParseFileNameDisplayType's
        /// keywords, adding "area" and "title".
        /// </summary>
        internal static Odf.Fields.TemplateNameDisplayType ParseTemplateNameDisplayType(string type)
        {
            if (type == "full")
            {
                return Odf.Fields.TemplateNameDisplayType.Full;
            }
            else if (type == "path")
            {
                return Odf.Fields.TemplateNameDisplayType.Path;
            }
            else if (type == "name")
            {
                return Odf.Fields.TemplateNameDisplayType.Name;
            }
            else if (type == "name-and-extension")
            {
                return Odf.Fields.TemplateNameDisplayType.NameAndExtension;
            }
            else if (type == "area")
            {
                return Odf.Fields.TemplateNameDisplayType.Area;
            }
            else if (type == "title")
            {
                return Odf.Fields.TemplateNameDisplayType.Title;
            }
            else if (type == "none")
            {
                return Odf.Fields.TemplateNameDisplayType.None;
            }
            else
            {
                // Reached for any text not listed above, for example "extension" on its own or a
                // differently cased "Full".
                return Odf.Fields.TemplateNameDisplayType.NotSet;
            }
        }

        /// <summary>
        /// Writes a TemplateNameDisplayType, mapping NameAndExtension back to "name-and-extension".
        /// Any member not tested here, None and NotSet included, becomes "none".
        /// </summary>
        internal static string ParseTemplateNameDisplayType(Odf.Fields.TemplateNameDisplayType type)
        {
            if (type == Odf.Fields.TemplateNameDisplayType.Full)
            {
                return "full";
            }
            else if (type == Odf.Fields.TemplateNameDisplayType.Path)
            {
                return "path";
            }
            else if (type == Odf.Fields.TemplateNameDisplayType.Name)
            {
                return "name";
            }
            else if (type == Odf.Fields.TemplateNameDisplayType.NameAndExtension)
            {
                return "name-and-extension";
            }
            else if (type == Odf.Fields.TemplateNameDisplayType.Area)
            {
                return "area";
            }
            else if (type == Odf.Fields.TemplateNameDisplayType.Title)
            {
                return "title";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads how a file name is displayed. It knows only "full", "path", "name",
        /// "name-and-extension" and "none". For example, "area" gives NotSet here, though the
        /// template reader maps it to Area.
        /// </summary>
        internal static Odf.Fields.FileNameDisplayType ParseFileNameDisplayType(string type)
        {
            if (type == "full")
            {
                return Odf.Fields.FileNameDisplayType.Full;
            }
            else if (type == "path")
            {
                return Odf.Fields.FileNameDisplayType.Path;
            }
            else if (type == "name")
            {
                return Odf.Fields.FileNameDisplayType.Name;
            }
            else if (type == "name-and-extension")
            {
                return Odf.Fields.FileNameDisplayType.NameAndExtension;
            }
            else if (type == "none")
            {
                return Odf.Fields.FileNameDisplayType.None;
            }
            else
            {
                return Odf.Fields.FileNameDisplayType.NotSet;
            }
        }

        /// <summary>
        /// Writes a FileNameDisplayType. Its four named branches match the reader's, and every
        /// other value becomes "none".
        /// </summary>
        internal static string ParseFileNameDisplayType(Odf.Fields.FileNameDisplayType type)
        {
            if (type == Odf.Fields.FileNameDisplayType.Full)
            {
                return "full";
            }
            else if (type == Odf.Fields.FileNameDisplayType.Path)
            {
                return "path";
            }
            else if (type == Odf.Fields.FileNameDisplayType.Name)
            {
                return "name";
            }
            else if (type == Odf.Fields.FileNameDisplayType.NameAndExtension)
            {
                return "name-and-extension";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a label range orientation: "column", "row" or "none". Anything else, e.g.
        /// "columns" or "Row", yields NotSet.
        /// </summary>
        internal static LabelRangeOrientation ParseLabelRangeOrientation(string orientation)
        {
            if (orientation == "column")
            {
                return LabelRangeOrientation.Column;
            }
            else if (orientation == "row")
            {
                return LabelRangeOrientation.Row;
            }
            else if (orientation == "none")
            {
                return LabelRangeOrientation.None;
            }
            else
            {
                return LabelRangeOrientation.NotSet;
            }
        }

        /// <summary>
        /// Writes a LabelRangeOrientation. Column and Row produce their keywords, and every other
        /// value produces "none".
        /// </summary>
        internal static string ParseLabelRangeOrientation(LabelRangeOrientation orientation)
        {
            if (orientation == LabelRangeOrientation.Column)
            {
                return "column";
            }
            else if (orientation == LabelRangeOrientation.Row)
            {
                return "row";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a list source type for a form control. The multi-word keywords are hyphenated
        /// ("sql-pass-through", "value-list", "table-fields"), so the unhyphenated "valuelist"
        /// misses every branch and gives NotSet.
        /// </summary>
        internal static Odf.Forms.ListSourceType ParseListSourceType(string type)
        {
            if (type == "table")
            {
                return Odf.Forms.ListSourceType.Table;
            }
            else if (type == "query")
            {
                return Odf.Forms.ListSourceType.Query;
            }
            else if (type == "sql")
            {
                return Odf.Forms.ListSourceType.Sql;
            }
            else if (type == "sql-pass-through")
            {
                // Matches only the full keyword. A prefix such as "sql-pass" does not reach this
                // branch, and "sql" on its own is caught earlier as Sql.
                return Odf.Forms.ListSourceType.SqlPassThrough;
            }
            else if (type == "value-list")
            {
                return Odf.Forms.ListSourceType.ValueList;
            }
            else if (type == "table-fields")
            {
                return Odf.Forms.ListSourceType.TableFields;
            }
            else if (type == "none")
            {
                return Odf.Forms.ListSourceType.None;
            }
            else
            {
                return Odf.Forms.ListSourceType.NotSet;
            }
        }

        /// <summary>
        /// Writes a ListSourceType, restoring the hyphenated keywords for SqlPassThrough, ValueList
        /// and TableFields. Any value not tested here becomes "none".
        /// </summary>
        internal static string ParseListSourceType(Odf.Forms.ListSourceType type)
        {
            if (type == Odf.Forms.ListSourceType.Table)
            {
                return "table";
            }
            else if (type == Odf.Forms.ListSourceType.Query)
            {
                return "query";
            }
            else if (type == Odf.Forms.ListSourceType.Sql)
            {
                return "sql";
            }
            else if (type == Odf.Forms.ListSourceType.SqlPassThrough)
            {
                return "sql-pass-through";
            }
            else if (type == Odf.Forms.ListSourceType.ValueList)
            {
                return "value-list";
            }
            else if (type == Odf.Forms.ListSourceType.TableFields)
            {
                return "table-fields";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a form command type. It accepts the same four keywords as ParseTableType, so
        /// "query" yields CommandType.Query here and TableType.Query there. Anything unmatched
        /// gives NotSet.
        /// </summary>
        internal static Odf.Forms.CommandType ParseCommandType(string type)
        {
            if (type == "table")
            {
                return Odf.Forms.CommandType.Table;
            }
            else if (type == "query")
            {
                return Odf.Forms.CommandType.Query;
            }
            else if (type == "command")
            {
                return Odf.Forms.CommandType.Command;
            }
            else if (type == "none")
            {
                return Odf.Forms.CommandType.None;
            }
            else
            {
                return Odf.Forms.CommandType.NotSet;
            }
        }

        /// <summary>
        /// Writes a CommandType. Table, Query and Command produce their keywords, and everything
        /// else produces "none".
        /// </summary>
        internal static string ParseCommandType(Odf.Forms.CommandType type)
        {
            if (type == Odf.Forms.CommandType.Table)
            {
                return "table";
            }
            else if (type == Odf.Forms.CommandType.Query)
            {
                return "query";
            }
            else if (type == Odf.Forms.CommandType.Command)
            {
                return "command";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a button type keyword: "submit", "reset", "push", "url" or "none". It is
        /// case-sensitive, so "URL" gives NotSet.
        /// </summary>
        internal static Odf.Forms.ButtonType ParseButtonType(string type)
        {
            if (type == "submit")
            {
                return Odf.Forms.ButtonType.Submit;
            }
            else if (type == "reset")
            {
                return Odf.Forms.ButtonType.Reset;
            }
            else if (type == "push")
            {
                return Odf.Forms.ButtonType.Push;
            }
            else if (type == "url")
            {
                return Odf.Forms.ButtonType.Url;
            }
            else if (type == "none")
            {
                return Odf.Forms.ButtonType.None;
            }
            else
            {
                return Odf.Forms.ButtonType.NotSet;
            }
        }

        /// <summary>
        /// Writes a ButtonType. The four action members produce their keywords, and None, NotSet
        /// and any other value produce "none".
        /// </summary>
        internal static string ParseButtonType(Odf.Forms.ButtonType type)
        {
            if (type == Odf.Forms.ButtonType.Submit)
            {
                return "submit";
            }
            else if (type == Odf.Forms.ButtonType.Reset)
            {
                return "reset";
            }
            else if (type == Odf.Forms.ButtonType.Push)
            {
                return "push";
            }
            else if (type == Odf.Forms.ButtonType.Url)
            {
                return "url";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a check box state. "unknown" is a real keyword mapped to Unknown, separate from
        /// both None and NotSet, so this reader yields three distinct "not checked or unchecked"
        /// results depending on the text.
        /// </summary>
        internal static Odf.Forms.CheckBoxState ParseCheckBoxState(string state)
        {
            if (state == "unchecked")
            {
                return Odf.Forms.CheckBoxState.Unchecked;
            }
            else if (state == "checked")
            {
                return Odf.Forms.CheckBoxState.Checked;
            }
            else if (state == "unknown")
            {
                // Only the literal "unknown" lands here. Absent or unrecognised text goes on to
                // NotSet instead.
                return Odf.Forms.CheckBoxState.Unknown;
            }
            else if (state == "none")
            {
                return Odf.Forms.CheckBoxState.None;
            }
            else
            {
                return Odf.Forms.CheckBoxState.NotSet;
            }
        }

        /// <summary>
        /// Writes a CheckBoxState. Unchecked, Checked and Unknown each produce their own keyword,
        /// so Unknown is kept through a round trip, while NotSet is written as "none".
        /// </summary>
        internal static string ParseCheckBoxState(Odf.Forms.CheckBoxState state)
        {
            if (state == Odf.Forms.CheckBoxState.Unchecked)
            {
                return "unchecked";
            }
            else if (state == Odf.Forms.CheckBoxState.Checked)
            {
                return "checked";
            }
            else if (state == Odf.Forms.CheckBoxState.Unknown)
            {
                return "unknown";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a tab stop type for an index entry: "left", "right" or "none". Any other text,
        /// such as "center", yields NotSet.
        /// </summary>
        internal static TabStopIndexEntryType ParseTabStopIndexEntryType(string type)
        {
            if (type == "left")
            {
                return TabStopIndexEntryType.Left;
            }
            else if (type == "right")
            {
                return TabStopIndexEntryType.Right;
            }
            else if (type == "none")
            {
                return TabStopIndexEntryType.None;
            }
            else
            {
                return TabStopIndexEntryType.NotSet;
            }
        }

        /// <summary>
        /// Writes a TabStopIndexEntryType. Left and Right produce their keywords, and everything
        /// else produces "none".
        /// </summary>
        internal static string ParseTabStopIndexEntryType(TabStopIndexEntryType type)
        {
            if (type == TabStopIndexEntryType.Left)
            {
                return "left";
            }
            else if (type == TabStopIndexEntryType.Right)
            {
                return "right";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a chapter field display type. It accepts five display keywords plus "none",
        /// including the plain-number variants. This is a superset of ParseChapterDisplayFormat,
        /// which lacks "plain-number" and "plain-number-and-name".
        /// </summary>
        internal static Odf.Fields.ChapterDisplayType ParseChapterDisplayType(string type)
        {
            if (type == "name")
            {
                return Odf.Fields.ChapterDisplayType.Name;
            }
            else if (type == "number")
            {
                return Odf.Fields.ChapterDisplayType.Number;
            }
            else if (type == "number-and-name")
            {
                return Odf.Fields.ChapterDisplayType.NumberAndName;
            }
            else if (type == "plain-number-and-name")
            {
                // The exact compare keeps this distinct from "number-and-name" at the branch
                // above, even though one keyword is a suffix of the other.
                return Odf.Fields.ChapterDisplayType.PlainNumberAndName;
            }
            else if (type == "plain-number")
            {
                return Odf.Fields.ChapterDisplayType.PlainNumber;
            }
            else if (type == "none")
            {
                return Odf.Fields.ChapterDisplayType.None;
            }
            else
            {
                return Odf.Fields.ChapterDisplayType.NotSet;
            }
        }

        /// <summary>
        /// Writes a ChapterDisplayType. The five named members produce their hyphenated keywords,
        /// and None, NotSet and any other value produce "none".
        /// </summary>
        internal static string ParseChapterDisplayType(Odf.Fields.ChapterDisplayType type)
        {
            if (type == Odf.Fields.ChapterDisplayType.Name)
            {
                return "name";
            }
            else if (type == Odf.Fields.ChapterDisplayType.Number)
            {
                return "number";
            }
            else if (type == Odf.Fields.ChapterDisplayType.NumberAndName)
            {
                return "number-and-name";
            }
            else if (type == Odf.Fields.ChapterDisplayType.PlainNumberAndName)
            {
                return "plain-number-and-name";
            }
            else if (type == Odf.Fields.ChapterDisplayType.PlainNumber)
            {
                return "plain-number";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a shadow visibility keyword: "visible", "hidden" or "none". Any other text, for
        /// example "true", yields NotSet.
        /// </summary>
        internal static Odf.Styles.ShadowVisibility ParseShadowVisibility(string visibility)
        {
            if (visibility == "visible")
            {
                return Odf.Styles.ShadowVisibility.Visible;
            }
            else if (visibility == "hidden")
            {
                return Odf.Styles.ShadowVisibility.Hidden;
            }
            else if (visibility == "none")
            {
                return Odf.Styles.ShadowVisibility.None;
            }
            else
            {
                return Odf.Styles.ShadowVisibility.NotSet;
            }
        }

        /// <summary>
        /// Writes a ShadowVisibility. Visible and Hidden produce their keywords, and every other
        /// value becomes "none".
        /// </summary>
        internal static string ParseShadowVisibility(Odf.Styles.ShadowVisibility visibility)
        {
            if (visibility == Odf.Styles.ShadowVisibility.Visible)
            {
                return "visible";
            }
            else if (visibility == Odf.Styles.ShadowVisibility.Hidden)
            {
                return "hidden";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads an index scope: "document", "chapter" or "none". Any other text, e.g. "section",
        /// yields NotSet.
        /// </summary>
        internal static IndexScope ParseIndexScope(string scope)
        {
            if (scope == "document")
            {
                return IndexScope.Document;
            }
            else if (scope == "chapter")
            {
                return IndexScope.Chapter;
            }
            else if (scope == "none")
            {
                return IndexScope.None;
            }
            else
            {
                return IndexScope.NotSet;
            }
        }

        /// <summary>
        /// Writes an IndexScope. Document and Chapter produce their keywords, and every other value
        /// is written as "none".
        /// </summary>
        internal static string ParseIndexScope(IndexScope scope)
        {
            if (scope == IndexScope.Document)
            {
                return "document";
            }
            else if (scope == IndexScope.Chapter)
            {
                return "chapter";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a form tab cycle keyword: "records", "current", "page" or "none". The check for
        /// "records" is exact, so the singular "record" gives NotSet.
        /// </summary>
        internal static Odf.Forms.TabCycle ParseTabCycle(string cycle)
        {
            if (cycle == "records")
            {
                return Odf.Forms.TabCycle.Records;
            }
            else if (cycle == "current")
            {
                return Odf.Forms.TabCycle.Current;
            }
            else if (cycle == "page")
            {
                return Odf.Forms.TabCycle.Page;
            }
            else if (cycle == "none")
            {
                return Odf.Forms.TabCycle.None;
            }
            else
            {
                return Odf.Forms.TabCycle.NotSet;
            }
        }

        /// <summary>
        /// Writes a TabCycle. Records, Current and Page produce their keywords, and everything else
        /// produces "none".
        /// </summary>
        internal static string ParseTabCycle(Odf.Forms.TabCycle cycle)
        {
            if (cycle == Odf.Forms.TabCycle.Records)
            {
                return "records";
            }
            else if (cycle == Odf.Forms.TabCycle.Current)
            {
                return "current";
            }
            else if (cycle == Odf.Forms.TabCycle.Page)
            {
                return "page";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a form navigation mode: "current", "parent" or "none". Anything else gives NotSet.
        /// "current" is also a TabCycle keyword, so the caller's choice of method decides which
        /// enum results.
        /// </summary>
        internal static Odf.Forms.NavigationMode ParseNavigationMode(string mode)
        {
            if (mode == "current")
            {
                return Odf.Forms.NavigationMode.Current;
            }
            else if (mode == "parent")
            {
                return Odf.Forms.NavigationMode.Parent;
            }
            else if (mode == "none")
            {
                return Odf.Forms.NavigationMode.None;
            }
            else
            {
                return Odf.Forms.NavigationMode.NotSet;
            }
        }

        /// <summary>
        /// Writes a NavigationMode. Current and Parent produce their keywords, and every other
        /// value produces "none".
        /// </summary>
        internal static string ParseNavigationMode(Odf.Forms.NavigationMode mode)
        {
            if (mode == Odf.Forms.NavigationMode.Current)
            {
                return "current";
            }
            else if (mode == Odf.Forms.NavigationMode.Parent)
            {
                return "parent";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a caption angle type: "fixed", "free" or "none". Any other text yields NotSet.
        /// </summary>
        internal static Odf.Styles.CaptionAngleType ParseCaptionAngleType(string type)
        {
            if (type == "fixed")
            {
                return Odf.Styles.CaptionAngleType.Fixed;
            }
            else if (type == "free")
            {
                return Odf.Styles.CaptionAngleType.Free;
            }
            else if (type == "none")
            {
                return Odf.Styles.CaptionAngleType.None;
            }
            else
            {
                return Odf.Styles.CaptionAngleType.NotSet;
            }
        }

        /// <summary>
        /// Writes a CaptionAngleType. Fixed and Free produce their keywords, and None, NotSet and
        /// any other value produce "none".
        /// </summary>
        internal static string ParseCaptionAngleType(Odf.Styles.CaptionAngleType type)
        {
            if (type == Odf.Styles.CaptionAngleType.Fixed)
            {
                return "fixed";
            }
            else if (type == Odf.Styles.CaptionAngleType.Free)
            {
                return "free";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a caption sequence format. It accepts "text", the hyphenated "category-and-value",
        /// "caption" and "none", and unmatched text such as "category" yields NotSet.
        /// </summary>
        internal static CaptionSequenceFormat ParseCaptionSequenceFormat(string format)
        {
            if (format == "text")
            {
                return CaptionSequenceFormat.Text;
            }
            else if (format == "category-and-value")
            {
                return CaptionSequenceFormat.CategoryAndValue;
            }
            else if (format == "caption")
            {
                return CaptionSequenceFormat.Caption;
            }
            else if (format == "none")
            {
                return CaptionSequenceFormat.None;
            }
            else
            {
                return CaptionSequenceFormat.NotSet;
            }
        }

        /// <summary>
        /// Writes a CaptionSequenceFormat. CategoryAndValue is turned back into
        /// "category-and-value", and any value not tested here becomes "none".
        /// </summary>
        internal static string ParseCaptionSequenceFormat(CaptionSequenceFormat format)
        {
            if (format == CaptionSequenceFormat.Text)
            {
                return "text";
            }
            else if (format == CaptionSequenceFormat.CategoryAndValue)
            {
                return "category-and-value";
            }
            else if (format == CaptionSequenceFormat.Caption)
            {
                return "caption";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a chapter display format. It knows only "name", "number", "number-and-name" and
        /// "none". For example, "plain-number" gives NotSet here while ParseChapterDisplayType maps
        /// it to PlainNumber.
        /// </summary>
        internal static ChapterDisplayFormat ParseChapterDisplayFormat(string format)
        {
            if (format == "name")
            {
                return ChapterDisplayFormat.Name;
            }
            else if (format == "number")
            {
                return ChapterDisplayFormat.Number;
            }
            else if (format == "number-and-name")
            {
                return ChapterDisplayFormat.NumberAndName;
            }
            else if (format == "none")
            {
                return ChapterDisplayFormat.None;
            }
            else
            {
                return ChapterDisplayFormat.NotSet;
            }
        }

        /// <summary>
        /// Writes a ChapterDisplayFormat. Name, Number and NumberAndName produce their keywords,
        /// and everything else produces "none".
        /// </summary>
        internal static string ParseChapterDisplayFormat(ChapterDisplayFormat format)
        {
            if (format == ChapterDisplayFormat.Name)
            {
                return "name";
            }
            else if (format == ChapterDisplayFormat.Number)
            {
                return "number";
            }
            else if (format == ChapterDisplayFormat.NumberAndName)
            {
                return "number-and-name";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a caption escape direction: "horizontal", "vertical", "auto" or "none". "auto"
        /// maps to its own Auto member rather than to NotSet, and any other text yields NotSet.
        /// </summary>
        internal static Odf.Styles.CaptionEscapeDirection ParseCaptionEscapeDirection(string direction)
        {
            if (direction == "horizontal")
            {
                return Odf.Styles.CaptionEscapeDirection.Horizontal;
            }
            else if (direction == "vertical")
            {
                return Odf.Styles.CaptionEscapeDirection.Vertical;
            }
            else if (direction == "auto")
            {
                return Odf.Styles.CaptionEscapeDirection.Auto;
            }
            else if (direction == "none")
            {
                return Odf.Styles.CaptionEscapeDirection.None;
            }
            else
            {
                return Odf.Styles.CaptionEscapeDirection.NotSet;
            }
        }

        /// <summary>
        /// Writes a CaptionEscapeDirection. Auto is written as "auto", so it stays separate from
        /// the "none" that the else produces for None, NotSet and any other value.
        /// </summary>
        internal static string ParseCaptionEscapeDirection(Odf.Styles.CaptionEscapeDirection direction)
        {
            if (direction == Odf.Styles.CaptionEscapeDirection.Horizontal)
            {
                return "horizontal";
            }
            else if (direction == Odf.Styles.CaptionEscapeDirection.Vertical)
            {
                return "vertical";
            }
            else if (direction == Odf.Styles.CaptionEscapeDirection.Auto)
            {
                return "auto";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a caption line type. It accepts three hyphenated keywords plus "none".
        /// "angled-line" and "angled-connector-line" differ only in the middle word, and because
        /// the compare is exact each reaches only its own branch.
        /// </summary>
        internal static Odf.Styles.CaptionType ParseCaptionType(string type)
        {
            if (type == "straight-line")
            {
                return Odf.Styles.CaptionType.StraightLine;
            }
            else if (type == "angled-line")
            {
                return Odf.Styles.CaptionType.AngledLine;
            }
            else if (type == "angled-connector-line")
            {
                return Odf.Styles.CaptionType.AngledConnectorLine;
            }
            else if (type == "none")
            {
                return Odf.Styles.CaptionType.None;
            }
            else
            {
                return Odf.Styles.CaptionType.NotSet;
            }
        }

        /// <summary>
        /// Writes a CaptionType, restoring the hyphenated keywords for the three line members.
        /// Every other value becomes "none".
        /// </summary>
        internal static string ParseCaptionType(Odf.Styles.CaptionType type)
        {
            if (type == Odf.Styles.CaptionType.StraightLine)
            {
                return "straight-line";
            }
            else if (type == Odf.Styles.CaptionType.AngledLine)
            {
                return "angled-line";
            }
            else if (type == Odf.Styles.CaptionType.AngledConnectorLine)
            {
                return "angled-connector-line";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a word wrap type. "no-wrap" maps to NoWrap, which is a different member from the
        /// None that "none" yields. Any other text, such as "nowrap", gives NotSet.
        /// </summary>
        internal static Odf.Styles.WordWrapType ParseWordWrapType(string type)
        {
            if (type == "no-wrap")
            {
                return Odf.Styles.WordWrapType.NoWrap;
            }
            else if (type == "wrap")
            {
                return Odf.Styles.WordWrapType.Wrap;
            }
            else if (type == "none")
            {
                return Odf.Styles.WordWrapType.None;
            }
            else
            {
                return Odf.Styles.WordWrapType.NotSet;
            }
        }

        /// <summary>
        /// Writes a WordWrapType. NoWrap is written as "no-wrap", not "none", so NoWrap and None
        /// stay distinct through a round trip. NotSet and any other value fall to the else.
        /// </summary>
        internal static string ParseWordWrapType(Odf.Styles.WordWrapType type)
        {
            if (type == Odf.Styles.WordWrapType.NoWrap)
            {
                return "no-wrap";
            }
            else if (type == Odf.Styles.WordWrapType.Wrap)
            {
                return "wrap";
            }
            else
            {
                return "none";
            }
        }
    }
}
