internal partial class EnumConverter {
    /// <summary>
    /// Maps an attribute string to a fill-image rendering value by exact, case-sensitive
    /// comparison, so "Scale" or " scale" falls through to None. The pairs are "non-scale" to
    /// NoRepeat, "scale-and-crop" to Repeat and "scale" to Stretch, and
    /// FormatFillImageRenderingStyle writes the same pairs back, so those three members round-trip.
    /// </summary>
    internal static Independentsoft.Office.Odf.Styles.FillImageRenderingStyle ParseFillImageRenderingStyle(string value) {
        if (value == "non-scale") {
            return Independentsoft.Office.Odf.Styles.FillImageRenderingStyle.NoRepeat;
        }

        if (value == "scale-and-crop") {
            return Independentsoft.Office.Odf.Styles.FillImageRenderingStyle.Repeat;
        }

        if (value == "scale") {
            return Independentsoft.Office.Odf.Styles.FillImageRenderingStyle.Stretch;
        }

        // Null, empty and unknown strings all land here; a string == comparison against null is
        // simply false, so null input never throws.
        return Independentsoft.Office.Odf.Styles.FillImageRenderingStyle.None;
    }

    /// <summary>
    /// Inverse of ParseFillImageRenderingStyle. The default arm covers None and any other value,
    /// including an integer cast to the enum, and writes "none", which parses back to None through
    /// the fallback.
    /// </summary>
    internal static string FormatFillImageRenderingStyle(Independentsoft.Office.Odf.Styles.FillImageRenderingStyle value) {
        switch (value) {
            case Independentsoft.Office.Odf.Styles.FillImageRenderingStyle.NoRepeat:
                return "non-scale";
            case Independentsoft.Office.Odf.Styles.FillImageRenderingStyle.Repeat:
                return "scale-and-crop";
            case Independentsoft.Office.Odf.Styles.FillImageRenderingStyle.Stretch:
                return "scale";
            default:
                return "none";
        }
    }

    /// <summary>
    /// Exact, case-sensitive match of the four fill names; anything else, including null and
    /// "none", yields FillStyle.None.
    /// </summary>
    internal static Independentsoft.Office.Odf.Styles.FillStyle ParseFillStyle(string value) {
        if (value == "solid") {
            return Independentsoft.Office.Odf.Styles.FillStyle.Solid;
        }

        if (value == "bitmap") {
            return Independentsoft.Office.Odf.Styles.FillStyle.Bitmap;
        }

        if (value == "gradient") {
            return Independentsoft.Office.Odf.Styles.FillStyle.Gradient;
        }

        if (value == "hatch") {
            return Independentsoft.Office.Odf.Styles.FillStyle.Hatch;
        }

        return Independentsoft.Office.Odf.Styles.FillStyle.None;
    }

    /// <summary>
    /// Writes the same four names ParseFillStyle accepts, so Solid, Bitmap, Gradient and Hatch
    /// survive a format-then-parse pass unchanged; None and unlisted values become "none".
    /// </summary>
    internal static string FormatFillStyle(Independentsoft.Office.Odf.Styles.FillStyle value) {
        switch (value) {
            case Independentsoft.Office.Odf.Styles.FillStyle.Solid:
                return "solid";
            case Independentsoft.Office.Odf.Styles.FillStyle.Bitmap:
                return "bitmap";
            case Independentsoft.Office.Odf.Styles.FillStyle.Gradient:
                return "gradient";
            case Independentsoft.Office.Odf.Styles.FillStyle.Hatch:
                return "hatch";
            default:
                return "none";
        }
    }

    /// <summary>
    /// Defaults to True rather than to a None value: only "none" (False) and "condition"
    /// (Condition) are recognized, so "display", "", null or a differently cased word such as
    /// "Condition" all give True.
    /// </summary>
    internal static Independentsoft.Office.Odf.SectionDisplayType ParseSectionDisplayType(string value) {
        if (value == "none") {
            return Independentsoft.Office.Odf.SectionDisplayType.False;
        }

        if (value == "condition") {
            return Independentsoft.Office.Odf.SectionDisplayType.Condition;
        }

        // Example: ParseSectionDisplayType("display") matches neither test above and returns True
        // here, which FormatSectionDisplayType turns back into "display".
        return Independentsoft.Office.Odf.SectionDisplayType.True;
    }

    /// <summary>
    /// Any value other than False and Condition is written as "display", matching the parse
    /// fallback, so all three members round-trip.
    /// </summary>
    internal static string FormatSectionDisplayType(Independentsoft.Office.Odf.SectionDisplayType value) {
        switch (value) {
            case Independentsoft.Office.Odf.SectionDisplayType.False:
                return "none";
            case Independentsoft.Office.Odf.SectionDisplayType.Condition:
                return "condition";
            default:
                return "display";
        }
    }

    /// <summary>
    /// Recognizes five type names by exact match and returns None for everything else, including
    /// null and differently cased names such as "Date".
    /// </summary>
    internal static Independentsoft.Office.Odf.UserDefinedMetadataElementType ParseUserDefinedMetadataElementType(string value) {
        if (value == "float") {
            return Independentsoft.Office.Odf.UserDefinedMetadataElementType.Float;
        }

        if (value == "date") {
            return Independentsoft.Office.Odf.UserDefinedMetadataElementType.Date;
        }

        if (value == "time") {
            return Independentsoft.Office.Odf.UserDefinedMetadataElementType.Time;
        }

        if (value == "boolean") {
            return Independentsoft.Office.Odf.UserDefinedMetadataElementType.Boolean;
        }

        if (value == "string") {
            return Independentsoft.Office.Odf.UserDefinedMetadataElementType.String;
        }

        return Independentsoft.Office.Odf.UserDefinedMetadataElementType.None;
    }

    /// <summary>
    /// Mirrors ParseUserDefinedMetadataElementType name for name; None and unlisted values are
    /// written as "none", which that parser also maps to None through its fallback.
    /// </summary>
    internal static string FormatUserDefinedMetadataElementType(Independentsoft.Office.Odf.UserDefinedMetadataElementType value) {
        switch (value) {
            case Independentsoft.Office.Odf.UserDefinedMetadataElementType.Float:
                return "float";
            case Independentsoft.Office.Odf.UserDefinedMetadataElementType.Date:
                return "date";
            case Independentsoft.Office.Odf.UserDefinedMetadataElementType.Time:
                return "time";
            case Independentsoft.Office.Odf.UserDefinedMetadataElementType.Boolean:
                return "boolean";
            case Independentsoft.Office.Odf.UserDefinedMetadataElementType.String:
                return "string";
            default:
                return "none";
        }
    }

    /// <summary>
    /// Unlike most parsers here, the fallback is a real member, String, not a None value, so an
    /// unknown, null or missing type name is treated as "string". Matching is case-sensitive, so
    /// "base64binary" written in lower case does not give Base64Binary and yields String instead.
    /// </summary>
    internal static Independentsoft.Office.Odf.ConfigurationType ParseConfigurationType(string value) {
        if (value == "boolean") {
            return Independentsoft.Office.Odf.ConfigurationType.Boolean;
        }

        if (value == "short") {
            return Independentsoft.Office.Odf.ConfigurationType.Short;
        }

        if (value == "int") {
            return Independentsoft.Office.Odf.ConfigurationType.Int;
        }

        if (value == "long") {
            return Independentsoft.Office.Odf.ConfigurationType.Long;
        }

        if (value == "double") {
            return Independentsoft.Office.Odf.ConfigurationType.Double;
        }

        if (value == "datetime") {
            return Independentsoft.Office.Odf.ConfigurationType.DateTime;
        }

        if (value == "base64Binary") {
            return Independentsoft.Office.Odf.ConfigurationType.Base64Binary;
        }

        // Example: ParseConfigurationType("string") matches no test above and returns String here,
        // the same result as ParseConfigurationType(null) or ParseConfigurationType("").
        return Independentsoft.Office.Odf.ConfigurationType.String;
    }

    /// <summary>
    /// Writes the seven names ParseConfigurationType tests for; the default arm handles String and
    /// any other value as "string", matching that parser's fallback so String also round-trips.
    /// </summary>
    internal static string FormatConfigurationType(Independentsoft.Office.Odf.ConfigurationType value) {
        switch (value) {
            case Independentsoft.Office.Odf.ConfigurationType.Boolean:
                return "boolean";
            case Independentsoft.Office.Odf.ConfigurationType.Short:
                return "short";
            case Independentsoft.Office.Odf.ConfigurationType.Int:
                return "int";
            case Independentsoft.Office.Odf.ConfigurationType.Long:
                return "long";
            case Independentsoft.Office.Odf.ConfigurationType.Double:
                return "double";
            case Independentsoft.Office.Odf.ConfigurationType.DateTime:
                return "datetime";
            case Independentsoft.Office.Odf.ConfigurationType.Base64Binary:
                return "base64Binary";
            default:
                return "string";
        }
    }

    /// <summary>
    /// Seven value-type names matched exactly; null, "", or a differently cased name such as
    /// "Float" returns None.
    /// </summary>
    internal static Independentsoft.Office.Odf.CellValueType ParseCellValueType(string value) {
        if (value == "string") {
            return Independentsoft.Office.Odf.CellValueType.String;
        }

        if (value == "float") {
            return Independentsoft.Office.Odf.CellValueType.Float;
        }

        if (value == "percentage") {
            return Independentsoft.Office.Odf.CellValueType.Percentage;
        }

        if (value == "currency") {
            return Independentsoft.Office.Odf.CellValueType.Currency;
        }

        if (value == "date") {
            return Independentsoft.Office.Odf.CellValueType.Date;
        }

        if (value == "time") {
            return Independentsoft.Office.Odf.CellValueType.Time;
        }

        if (value == "boolean") {
            return Independentsoft.Office.Odf.CellValueType.Boolean;
        }

        return Independentsoft.Office.Odf.CellValueType.None;
    }

    /// <summary>
    /// Inverse of ParseCellValueType; each named member gets the string that parser tests for, and
    /// None or any unlisted value becomes "none", which parses back to None.
    /// </summary>
    internal static string FormatCellValueType(Independentsoft.Office.Odf.CellValueType value) {
        switch (value) {
            case Independentsoft.Office.Odf.CellValueType.String:
                return "string";
            case Independentsoft.Office.Odf.CellValueType.Float:
                return "float";
            case Independentsoft.Office.Odf.CellValueType.Percentage:
                return "percentage";
            case Independentsoft.Office.Odf.CellValueType.Currency:
                return "currency";
            case Independentsoft.Office.Odf.CellValueType.Date:
                return "date";
            case Independentsoft.Office.Odf.CellValueType.Time:
                return "time";
            case Independentsoft.Office.Odf.CellValueType.Boolean:
                return "boolean";
            default:
                return "none";
        }
    }

    /// <summary>
    /// Only Fixed and Language have names; None and unlisted values are written as "none", which
    /// ParseFormatSource maps back to None through its fallback.
    /// </summary>
    internal static string FormatFormatSource(Independentsoft.Office.Odf.Styles.FormatSource value) {
        switch (value) {
            case Independentsoft.Office.Odf.Styles.FormatSource.Fixed:
                return "fixed";
            case Independentsoft.Office.Odf.Styles.FormatSource.Language:
                return "language";
            default:
                return "none";
        }
    }

    /// <summary>
    /// Exact match of "fixed" or "language"; any other string, including null, "" and "Fixed",
    /// gives None.
    /// </summary>
    internal static Independentsoft.Office.Odf.Styles.FormatSource ParseFormatSource(string value) {
        if (value == "fixed") {
            return Independentsoft.Office.Odf.Styles.FormatSource.Fixed;
        }

        if (value == "language") {
            return Independentsoft.Office.Odf.Styles.FormatSource.Language;
        }

        return Independentsoft.Office.Odf.Styles.FormatSource.None;
    }

    /// <summary>
    /// Returns true only for the word "always" in any letter case; null, empty and every other word
    /// give false.
    /// </summary>
    internal static bool ParseAlways(string value) {
        // The null check has to come before ToLower, which is an instance call and would throw on
        // a null reference.
        if (value == null) {
            return false;
        }

        // Lower-casing makes the test case-insensitive: "Always" and "ALWAYS" both become "always"
        // and return true. ToLower without arguments uses the current culture's casing rules.
        value = value.ToLower();
        if (value == "always") {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Seven line styles matched by exact, case-sensitive comparison; "Dash" with a capital letter,
    /// null or an unknown style returns None.
    /// </summary>
    internal static Independentsoft.Office.Odf.Styles.UnderlineStyle ParseUnderlineStyle(string value) {
        if (value == "solid") {
            return Independentsoft.Office.Odf.Styles.UnderlineStyle.Solid;
        }

        if (value == "dotted") {
            return Independentsoft.Office.Odf.Styles.UnderlineStyle.Dotted;
        }

        if (value == "dash") {
            return Independentsoft.Office.Odf.Styles.UnderlineStyle.Dash;
        }

        if (value == "long-dash") {
            return Independentsoft.Office.Odf.Styles.UnderlineStyle.LongDash;
        }

        if (value == "dot-dash") {
            return Independentsoft.Office.Odf.Styles.UnderlineStyle.DotDash;
        }

        if (value == "dot-dot-dash") {
            return Independentsoft.Office.Odf.Styles.UnderlineStyle.DotDotDash;
        }

        if (value == "wave") {
            return Independentsoft.Office.Odf.Styles.UnderlineStyle.Wave;
        }

        return Independentsoft.Office.Odf.Styles.UnderlineStyle.None;
    }

    /// <summary>
    /// Mirrors ParseUnderlineStyle, including the hyphenated names for LongDash, DotDash and
    /// DotDotDash, so every named member round-trips; None and unlisted values become "none".
    /// </summary>
    internal static string FormatUnderlineStyle(Independentsoft.Office.Odf.Styles.UnderlineStyle value) {
        switch (value) {
            case Independentsoft.Office.Odf.Styles.UnderlineStyle.Solid:
                return "solid";
            case Independentsoft.Office.Odf.Styles.UnderlineStyle.Dotted:
                return "dotted";
            case Independentsoft.Office.Odf.Styles.UnderlineStyle.Dash:
                return "dash";
            case Independentsoft.Office.Odf.Styles.UnderlineStyle.LongDash:
                return "long-dash";
            case Independentsoft.Office.Odf.Styles.UnderlineStyle.DotDash:
                return "dot-dash";
            case Independentsoft.Office.Odf.Styles.UnderlineStyle.DotDotDash:
                return "dot-dot-dash";
            case Independentsoft.Office.Odf.Styles.UnderlineStyle.Wave:
                return "wave";
            default:
                return "none";
        }
    }

    /// <summary>
    /// Only "single" and "double" are recognized; any other string, including null and "none",
    /// returns None.
    /// </summary>
    internal static Independentsoft.Office.Odf.Styles.UnderlineType ParseUnderlineType(string value) {
        if (value == "single") {
            return Independentsoft.Office.Odf.Styles.UnderlineType.Single;
        }

        if (value == "double") {
            return Independentsoft.Office.Odf.Styles.UnderlineType.Double;
        }

        return Independentsoft.Office.Odf.Styles.UnderlineType.None;
    }

    /// <summary>
    /// Inverse of ParseUnderlineType, writing "none" for None and for any value outside Single and
    /// Double.
    /// </summary>
    internal static string FormatUnderlineType(Independentsoft.Office.Odf.Styles.UnderlineType value) {
        switch (value) {
            case Independentsoft.Office.Odf.Styles.UnderlineType.Single:
                return "single";
            case Independentsoft.Office.Odf.Styles.UnderlineType.Double:
                return "double";
            default:
                return "none";
        }
    }

    /// <summary>
    /// "embossed" and "engraved" map to their members; everything else, null included, returns
    /// None.
    /// </summary>
    internal static Independentsoft.Office.Odf.Styles.FontRelief ParseFontRelief(string value) {
        if (value == "embossed") {
            return Independentsoft.Office.Odf.Styles.FontRelief.Embossed;
        }

        if (value == "engraved") {
            return Independentsoft.Office.Odf.Styles.FontRelief.Engraved;
        }

        return Independentsoft.Office.Odf.Styles.FontRelief.None;
    }

    /// <summary>
    /// Writes the names ParseFontRelief accepts, so both named members round-trip; None and other
    /// values become "none".
    /// </summary>
    internal static string FormatFontRelief(Independentsoft.Office.Odf.Styles.FontRelief value) {
        switch (value) {
            case Independentsoft.Office.Odf.Styles.FontRelief.Embossed:
                return "embossed";
            case Independentsoft.Office.Odf.Styles.FontRelief.Engraved:
                return "engraved";
            default:
                return "none";
        }
    }

    /// <summary>
    /// Recognizes "start", "center" and "justify" only; any other value, such as "end", "Center" or
    /// null, returns None.
    /// </summary>
    internal static Independentsoft.Office.Odf.Styles.TextAlignmentLastLine ParseTextAlignmentLastLine(string value) {
        if (value == "start") {
            return Independentsoft.Office.Odf.Styles.TextAlignmentLastLine.Start;
        }

        if (value == "center") {
            return Independentsoft.Office.Odf.Styles.TextAlignmentLastLine.Center;
        }

        if (value == "justify") {
            return Independentsoft.Office.Odf.Styles.TextAlignmentLastLine.Justify;
        }

        return Independentsoft.Office.Odf.Styles.TextAlignmentLastLine.None;
    }

    /// <summary>
    /// Inverse of ParseTextAlignmentLastLine; None and any other value are written as "none".
    /// </summary>
    internal static string FormatTextAlignmentLastLine(Independentsoft.Office.Odf.Styles.TextAlignmentLastLine value) {
        switch (value) {
            case Independentsoft.Office.Odf.Styles.TextAlignmentLastLine.Start:
                return "start";
            case Independentsoft.Office.Odf.Styles.TextAlignmentLastLine.Center:
                return "center";
            case Independentsoft.Office.Odf.Styles.TextAlignmentLastLine.Justify:
                return "justify";
            default:
                return "none";
        }
    }

    /// <summary>
    /// The abbreviations are matched as whole, case-sensitive strings: "ttb" gives TopToBottom,
    /// "ltr" gives LeftToRight, and "TTB", null or anything else gives None.
    /// </summary>
    internal static Independentsoft.Office.Odf.Styles.PrintPageOrder ParsePrintPageOrder(string value) {
        if (value == "ttb") {
            return Independentsoft.Office.Odf.Styles.PrintPageOrder.TopToBottom;
        }

        if (value == "ltr") {
            return Independentsoft.Office.Odf.Styles.PrintPageOrder.LeftToRight;
        }

        return Independentsoft.Office.Odf.Styles.PrintPageOrder.None;
    }

    /// <summary>
    /// Writes the same abbreviations ParsePrintPageOrder accepts, so both named members round-trip;
    /// None and other values become "none".
    /// </summary>
    internal static string FormatPrintPageOrder(Independentsoft.Office.Odf.Styles.PrintPageOrder value) {
        switch (value) {
            case Independentsoft.Office.Odf.Styles.PrintPageOrder.TopToBottom:
                return "ttb";
            case Independentsoft.Office.Odf.Styles.PrintPageOrder.LeftToRight:
                return "ltr";
            default:
                return "none";
        }
    }

    /// <summary>
    /// "horizontal", "vertical" and "both" map to their members by exact match; any other input,
    /// null included, returns None.
    /// </summary>
    internal static Independentsoft.Office.Odf.Styles.TableCentering ParseTableCentering(string value) {
        if (value == "horizontal") {
            return Independentsoft.Office.Odf.Styles.TableCentering.Horizontal;
        }

        if (value == "vertical") {
            return Independentsoft.Office.Odf.Styles.TableCentering.Vertical;
        }

        if (value == "both") {
            return Independentsoft.Office.Odf.Styles.TableCentering.Both;
        }

        return Independentsoft.Office.Odf.Styles.TableCentering.None;
    }

    /// <summary>
    /// Inverse of ParseTableCentering; None and any value not listed are written as "none", which
    /// that parser maps back to None.
    /// </summary>
    internal static string FormatTableCentering(Independentsoft.Office.Odf.Styles.TableCentering value) {
        switch (value) {
            case Independentsoft.Office.Odf.Styles.TableCentering.Horizontal:
                return "horizontal";
            case Independentsoft.Office.Odf.Styles.TableCentering.Vertical:
                return "vertical";
            case Independentsoft.Office.Odf.Styles.TableCentering.Both:
                return "both";
            default:
                return "none";
        }
    }

    /// <summary>
    /// Matches "stop", "warning" and "information" exactly; any other string, including null, "" or
    /// "Warning", returns None.
    /// </summary>
    internal static Independentsoft.Office.Odf.MessageType ParseMessageType(string value) {
        if (value == "stop") {
            return Independentsoft.Office.Odf.MessageType.Stop;
        }

        if (value == "warning") {
            return Independentsoft.Office.Odf.MessageType.Warning;
        }

        if (value == "information") {
            return Independentsoft.Office.Odf.MessageType.Information;
        }

        return Independentsoft.Office.Odf.MessageType.None;
    }
}
