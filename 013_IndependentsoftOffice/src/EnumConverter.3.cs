/*
 * Converts between enum values from the ODF styles, forms and fields namespaces and the lowercase
 * keyword strings used for them, mostly in Parse/ToString pairs for each enum. Each Parse method
 * compares the input against fixed keywords with exact, case-sensitive string equality and returns
 * the first match, otherwise a fallback member, usually None. Each ToString method switches over
 * the enum and returns the keyword, or string.Empty for a value with no case, such as None. For
 * every listed member the pair round-trips: Parse(ToString(x)) gives x back, while unrecognised
 * input strings collapse into the fallback and are not preserved.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;

internal partial class EnumConverter
{
    /// <summary>
    /// Maps each of the five join styles to its lowercase keyword, for example Bevel becomes
    /// "bevel".
    /// </summary>
    internal static string StrokeLineJoinToString(Independentsoft.Office.Odf.Styles.StrokeLineJoin value) { // StrokeLineJoin
        switch (value) { // StrokeLineJoin
            case Independentsoft.Office.Odf.Styles.StrokeLineJoin.Miter: // StrokeLineJoin
                return "miter";
            case Independentsoft.Office.Odf.Styles.StrokeLineJoin.Round: // StrokeLineJoin
                return "round";
            case Independentsoft.Office.Odf.Styles.StrokeLineJoin.Bevel: // StrokeLineJoin
                return "bevel";
            case Independentsoft.Office.Odf.Styles.StrokeLineJoin.Middle: // StrokeLineJoin
                return "middle";
            case Independentsoft.Office.Odf.Styles.StrokeLineJoin.Inherit: // StrokeLineJoin
                return "inherit";
        }

        // Reached only for a value outside the five cases, such as an integer cast to the enum;
        // the empty string carries no keyword.
        return string.Empty;
    }

    /// <summary>
    /// Matching is exact and case-sensitive, so "3D" or " flat" fall through to None; a null
    /// argument also yields None, because string equality with null is simply false.
    /// </summary>
    internal static Independentsoft.Office.Odf.Forms.VisualEffect ParseVisualEffect(string value) { // VisualEffect
        if (value == "flat") {
            return Independentsoft.Office.Odf.Forms.VisualEffect.Flat;
        }

        if (value == "3d") {
            return Independentsoft.Office.Odf.Forms.VisualEffect.ThreeD;
        }

        // None is the catch-all, which also makes ParseVisualEffect(VisualEffectToString(None))
        // return None, via the empty string.
        return Independentsoft.Office.Odf.Forms.VisualEffect.None;
    }

    /// <summary>
    /// Reverses ParseVisualEffect: Flat gives "flat" and ThreeD gives "3d"; None and any other
    /// value have no case and produce an empty string.
    /// </summary>
    internal static string VisualEffectToString(Independentsoft.Office.Odf.Forms.VisualEffect value) { // VisualEffect
        switch (value) { // VisualEffect
            case Independentsoft.Office.Odf.Forms.VisualEffect.Flat: // VisualEffect
                return "flat";
            case Independentsoft.Office.Odf.Forms.VisualEffect.ThreeD: // VisualEffect
                return "3d";
        }

        return string.Empty;
    }

    /// <summary>
    /// Accepts only the two exact keywords "horizontal" and "vertical"; anything else, including
    /// empty or null input, becomes None.
    /// </summary>
    internal static Independentsoft.Office.Odf.Forms.Orientation ParseOrientation(string value) { // Orientation
        if (value == "horizontal") {
            return Independentsoft.Office.Odf.Forms.Orientation.Horizontal;
        }

        if (value == "vertical") {
            return Independentsoft.Office.Odf.Forms.Orientation.Vertical;
        }

        return Independentsoft.Office.Odf.Forms.Orientation.None;
    }

    /// <summary>
    /// Horizontal and Vertical map back to the same keywords that ParseOrientation accepts; None
    /// yields an empty string.
    /// </summary>
    internal static string OrientationToString(Independentsoft.Office.Odf.Forms.Orientation value) { // Orientation
        switch (value) { // Orientation
            case Independentsoft.Office.Odf.Forms.Orientation.Horizontal: // Orientation
                return "horizontal";
            case Independentsoft.Office.Odf.Forms.Orientation.Vertical: // Orientation
                return "vertical";
        }

        return string.Empty;
    }

    /// <summary>
    /// Recognises "value" and "formula"; any other text, such as "Formula" with a capital letter,
    /// becomes None.
    /// </summary>
    internal static Independentsoft.Office.Odf.Fields.DisplayType ParseDisplayType(string value) { // DisplayType
        if (value == "value") {
            return Independentsoft.Office.Odf.Fields.DisplayType.Value;
        }

        if (value == "formula") {
            return Independentsoft.Office.Odf.Fields.DisplayType.Formula;
        }

        return Independentsoft.Office.Odf.Fields.DisplayType.None;
    }

    /// <summary>
    /// Mirrors ParseDisplayType; None and unlisted values produce an empty string.
    /// </summary>
    internal static string DisplayTypeToString(Independentsoft.Office.Odf.Fields.DisplayType value) { // DisplayType
        switch (value) { // DisplayType
            case Independentsoft.Office.Odf.Fields.DisplayType.Value: // DisplayType
                return "value";
            case Independentsoft.Office.Odf.Fields.DisplayType.Formula: // DisplayType
                return "formula";
        }

        return string.Empty;
    }

    /// <summary>
    /// The three keywords are distinct, so the order of the checks does not change the result;
    /// unmatched input returns None.
    /// </summary>
    internal static Independentsoft.Office.Odf.Forms.ImageAlignment ParseImageAlignment(string value) { // ImageAlignment
        if (value == "start") {
            return Independentsoft.Office.Odf.Forms.ImageAlignment.Start;
        }

        if (value == "center") {
            return Independentsoft.Office.Odf.Forms.ImageAlignment.Center;
        }

        if (value == "end") {
            return Independentsoft.Office.Odf.Forms.ImageAlignment.End;
        }

        return Independentsoft.Office.Odf.Forms.ImageAlignment.None;
    }

    /// <summary>
    /// Start, Center and End give "start", "center" and "end"; None gives an empty string.
    /// </summary>
    internal static string ImageAlignmentToString(Independentsoft.Office.Odf.Forms.ImageAlignment value) { // ImageAlignment
        switch (value) { // ImageAlignment
            case Independentsoft.Office.Odf.Forms.ImageAlignment.Start: // ImageAlignment
                return "start";
            case Independentsoft.Office.Odf.Forms.ImageAlignment.Center: // ImageAlignment
                return "center";
            case Independentsoft.Office.Odf.Forms.ImageAlignment.End: // ImageAlignment
                return "end";
        }

        return string.Empty;
    }

    /// <summary>
    /// Shares the keywords "start" and "end" with ParseImageAlignment, but returns members of a
    /// different enum, so the same text maps according to which method is called; "center" is not
    /// accepted here and yields None.
    /// </summary>
    internal static Independentsoft.Office.Odf.Forms.ImagePosition ParseImagePosition(string value) { // ImagePosition
        if (value == "start") {
            return Independentsoft.Office.Odf.Forms.ImagePosition.Start;
        }

        if (value == "end") {
            return Independentsoft.Office.Odf.Forms.ImagePosition.End;
        }

        if (value == "top") {
            return Independentsoft.Office.Odf.Forms.ImagePosition.Top;
        }

        if (value == "bottom") {
            return Independentsoft.Office.Odf.Forms.ImagePosition.Bottom;
        }

        return Independentsoft.Office.Odf.Forms.ImagePosition.None;
    }

    /// <summary>
    /// Each of the four positions gives back the keyword ParseImagePosition expects, for example
    /// Bottom becomes "bottom"; None becomes an empty string.
    /// </summary>
    internal static string ImagePositionToString(Independentsoft.Office.Odf.Forms.ImagePosition value) { // ImagePosition
        switch (value) { // ImagePosition
            case Independentsoft.Office.Odf.Forms.ImagePosition.Start: // ImagePosition
                return "start";
            case Independentsoft.Office.Odf.Forms.ImagePosition.End: // ImagePosition
                return "end";
            case Independentsoft.Office.Odf.Forms.ImagePosition.Top: // ImagePosition
                return "top";
            case Independentsoft.Office.Odf.Forms.ImagePosition.Bottom: // ImagePosition
                return "bottom";
        }

        return string.Empty;
    }

    /// <summary>
    /// Recognises "table", "query" and "command"; any other text returns None.
    /// </summary>
    internal static Independentsoft.Office.Odf.Fields.TableType ParseTableType(string value) { // TableType
        if (value == "table") {
            return Independentsoft.Office.Odf.Fields.TableType.Table;
        }

        if (value == "query") {
            return Independentsoft.Office.Odf.Fields.TableType.Query;
        }

        if (value == "command") {
            return Independentsoft.Office.Odf.Fields.TableType.Command;
        }

        return Independentsoft.Office.Odf.Fields.TableType.None;
    }

    /// <summary>
    /// Round-trips with ParseTableType for Table, Query and Command; None gives an empty string.
    /// </summary>
    internal static string TableTypeToString(Independentsoft.Office.Odf.Fields.TableType value) { // TableType
        switch (value) { // TableType
            case Independentsoft.Office.Odf.Fields.TableType.Table: // TableType
                return "table";
            case Independentsoft.Office.Odf.Fields.TableType.Query: // TableType
                return "query";
            case Independentsoft.Office.Odf.Fields.TableType.Command: // TableType
                return "command";
        }

        return string.Empty;
    }

    /// <summary>
    /// Only "below" and "above" are recognised; any other string, null included, becomes None.
    /// </summary>
    internal static Independentsoft.Office.Odf.Styles.Placing ParsePlacing(string value) { // Placing
        if (value == "below") {
            return Independentsoft.Office.Odf.Styles.Placing.Below;
        }

        if (value == "above") {
            return Independentsoft.Office.Odf.Styles.Placing.Above;
        }

        return Independentsoft.Office.Odf.Styles.Placing.None;
    }

    /// <summary>
    /// Below and Above map back to their keywords; None yields an empty string.
    /// </summary>
    internal static string PlacingToString(Independentsoft.Office.Odf.Styles.Placing value) { // Placing
        switch (value) { // Placing
            case Independentsoft.Office.Odf.Styles.Placing.Below: // Placing
                return "below";
            case Independentsoft.Office.Odf.Styles.Placing.Above: // Placing
                return "above";
        }

        return string.Empty;
    }

    /// <summary>
    /// The keyword for TextBox is hyphenated, so "text-box" matches while "textbox" or "text_box"
    /// fall through to None.
    /// </summary>
    internal static Independentsoft.Office.Odf.Fields.PlaceholderType ParsePlaceholderType(string value) { // PlaceholderType
        if (value == "text") {
            return Independentsoft.Office.Odf.Fields.PlaceholderType.Text;
        }

        if (value == "table") {
            return Independentsoft.Office.Odf.Fields.PlaceholderType.Table;
        }

        if (value == "text-box") {
            return Independentsoft.Office.Odf.Fields.PlaceholderType.TextBox;
        }

        if (value == "image") {
            return Independentsoft.Office.Odf.Fields.PlaceholderType.Image;
        }

        if (value == "object") {
            return Independentsoft.Office.Odf.Fields.PlaceholderType.Object;
        }

        return Independentsoft.Office.Odf.Fields.PlaceholderType.None;
    }

    /// <summary>
    /// TextBox is written back as "text-box", keeping the hyphen that ParsePlaceholderType
    /// requires, so all five members round-trip.
    /// </summary>
    internal static string PlaceholderTypeToString(Independentsoft.Office.Odf.Fields.PlaceholderType value) { // PlaceholderType
        switch (value) { // PlaceholderType
            case Independentsoft.Office.Odf.Fields.PlaceholderType.Text: // PlaceholderType
                return "text";
            case Independentsoft.Office.Odf.Fields.PlaceholderType.Table: // PlaceholderType
                return "table";
            case Independentsoft.Office.Odf.Fields.PlaceholderType.TextBox: // PlaceholderType
                return "text-box";
            case Independentsoft.Office.Odf.Fields.PlaceholderType.Image: // PlaceholderType
                return "image";
            case Independentsoft.Office.Odf.Fields.PlaceholderType.Object: // PlaceholderType
                return "object";
        }

        return string.Empty;
    }

    /// <summary>
    /// Recognises eight keywords; "void" maps to its own Void member, distinct from None, which is
    /// returned only when none of the eight match.
    /// </summary>
    internal static Independentsoft.Office.Odf.Forms.FormPropertyValueType ParseFormPropertyValueType(string value) { // FormPropertyValueType
        if (value == "float") {
            return Independentsoft.Office.Odf.Forms.FormPropertyValueType.Float;
        }

        if (value == "percentage") {
            return Independentsoft.Office.Odf.Forms.FormPropertyValueType.Percentage;
        }

        if (value == "currency") {
            return Independentsoft.Office.Odf.Forms.FormPropertyValueType.Currency;
        }

        if (value == "date") {
            return Independentsoft.Office.Odf.Forms.FormPropertyValueType.Date;
        }

        if (value == "time") {
            return Independentsoft.Office.Odf.Forms.FormPropertyValueType.Time;
        }

        if (value == "boolean") {
            return Independentsoft.Office.Odf.Forms.FormPropertyValueType.Boolean;
        }

        if (value == "string") {
            return Independentsoft.Office.Odf.Forms.FormPropertyValueType.String;
        }

        if (value == "void") {
            return Independentsoft.Office.Odf.Forms.FormPropertyValueType.Void;
        }

        return Independentsoft.Office.Odf.Forms.FormPropertyValueType.None;
    }

    /// <summary>
    /// Each of the eight members, Void included, produces its keyword; None gives an empty string,
    /// which ParseFormPropertyValueType turns back into None.
    /// </summary>
    internal static string FormPropertyValueTypeToString(Independentsoft.Office.Odf.Forms.FormPropertyValueType value) { // FormPropertyValueType
        switch (value) { // FormPropertyValueType
            case Independentsoft.Office.Odf.Forms.FormPropertyValueType.Float: // FormPropertyValueType
                return "float";
            case Independentsoft.Office.Odf.Forms.FormPropertyValueType.Percentage: // FormPropertyValueType
                return "percentage";
            case Independentsoft.Office.Odf.Forms.FormPropertyValueType.Currency: // FormPropertyValueType
                return "currency";
            case Independentsoft.Office.Odf.Forms.FormPropertyValueType.Date: // FormPropertyValueType
                return "date";
            case Independentsoft.Office.Odf.Forms.FormPropertyValueType.Time: // FormPropertyValueType
                return "time";
            case Independentsoft.Office.Odf.Forms.FormPropertyValueType.Boolean: // FormPropertyValueType
                return "boolean";
            case Independentsoft.Office.Odf.Forms.FormPropertyValueType.String: // FormPropertyValueType
                return "string";
            case Independentsoft.Office.Odf.Forms.FormPropertyValueType.Void: // FormPropertyValueType
                return "void";
        }

        return string.Empty;
    }

    /// <summary>
    /// Unlike the other parsers there is no None fallback: "string", an empty string, null and any
    /// unknown text all become String.
    /// </summary>
    internal static Independentsoft.Office.Odf.Fields.VariableValueType ParseVariableValueType(string value) { // VariableValueType
        if (value == "float") {
            return Independentsoft.Office.Odf.Fields.VariableValueType.Float;
        }

        if (value == "percentage") {
            return Independentsoft.Office.Odf.Fields.VariableValueType.Percentage;
        }

        if (value == "currency") {
            return Independentsoft.Office.Odf.Fields.VariableValueType.Currency;
        }

        if (value == "date") {
            return Independentsoft.Office.Odf.Fields.VariableValueType.Date;
        }

        if (value == "time") {
            return Independentsoft.Office.Odf.Fields.VariableValueType.Time;
        }

        if (value == "boolean") {
            return Independentsoft.Office.Odf.Fields.VariableValueType.Boolean;
        }

        // The default branch stands in for the explicit "string" keyword, since String is the only
        // member not matched above.
        return Independentsoft.Office.Odf.Fields.VariableValueType.String;
    }

    /// <summary>
    /// Never returns an empty string: String and any value outside the six cases produce "string",
    /// which ParseVariableValueType reads back as String, so the pair round-trips even for
    /// unexpected values.
    /// </summary>
    internal static string VariableValueTypeToString(Independentsoft.Office.Odf.Fields.VariableValueType value) { // VariableValueType
        switch (value) { // VariableValueType
            case Independentsoft.Office.Odf.Fields.VariableValueType.Float: // VariableValueType
                return "float";
            case Independentsoft.Office.Odf.Fields.VariableValueType.Percentage: // VariableValueType
                return "percentage";
            case Independentsoft.Office.Odf.Fields.VariableValueType.Currency: // VariableValueType
                return "currency";
            case Independentsoft.Office.Odf.Fields.VariableValueType.Date: // VariableValueType
                return "date";
            case Independentsoft.Office.Odf.Fields.VariableValueType.Time: // VariableValueType
                return "time";
            case Independentsoft.Office.Odf.Fields.VariableValueType.Boolean: // VariableValueType
                return "boolean";
        }

        return "string";
    }

    /// <summary>
    /// Accepts six keywords, the four that ParseFileNameDisplayType knows plus "area" and "title";
    /// anything else returns None.
    /// </summary>
    internal static Independentsoft.Office.Odf.Fields.TemplateNameDisplayType ParseTemplateNameDisplayType(string value) { // TemplateNameDisplayType
        if (value == "full") {
            return Independentsoft.Office.Odf.Fields.TemplateNameDisplayType.Full;
        }

        if (value == "path") {
            return Independentsoft.Office.Odf.Fields.TemplateNameDisplayType.Path;
        }

        if (value == "name") {
            return Independentsoft.Office.Odf.Fields.TemplateNameDisplayType.Name;
        }

        if (value == "name-and-extension") {
            return Independentsoft.Office.Odf.Fields.TemplateNameDisplayType.NameAndExtension;
        }

        if (value == "area") {
            return Independentsoft.Office.Odf.Fields.TemplateNameDisplayType.Area;
        }

        if (value == "title") {
            return Independentsoft.Office.Odf.Fields.TemplateNameDisplayType.Title;
        }

        return Independentsoft.Office.Odf.Fields.TemplateNameDisplayType.None;
    }

    /// <summary>
    /// Each of the six members maps back to the keyword ParseTemplateNameDisplayType accepts, for
    /// example NameAndExtension becomes "name-and-extension"; None gives an empty string.
    /// </summary>
    internal static string TemplateNameDisplayTypeToString(Independentsoft.Office.Odf.Fields.TemplateNameDisplayType value) { // TemplateNameDisplayType
        switch (value) { // TemplateNameDisplayType
            case Independentsoft.Office.Odf.Fields.TemplateNameDisplayType.Full: // TemplateNameDisplayType
                return "full";
            case Independentsoft.Office.Odf.Fields.TemplateNameDisplayType.Path: // TemplateNameDisplayType
                return "path";
            case Independentsoft.Office.Odf.Fields.TemplateNameDisplayType.Name: // TemplateNameDisplayType
                return "name";
            case Independentsoft.Office.Odf.Fields.TemplateNameDisplayType.NameAndExtension: // TemplateNameDisplayType
                return "name-and-extension";
            case Independentsoft.Office.Odf.Fields.TemplateNameDisplayType.Area: // TemplateNameDisplayType
                return "area";
            case Independentsoft.Office.Odf.Fields.TemplateNameDisplayType.Title: // TemplateNameDisplayType
                return "title";
        }

        return string.Empty;
    }

    /// <summary>
    /// Knows only four keywords, so "area" or "title", which are valid for
    /// ParseTemplateNameDisplayType, become None here.
    /// </summary>
    internal static Independentsoft.Office.Odf.Fields.FileNameDisplayType ParseFileNameDisplayType(string value) { // FileNameDisplayType
        if (value == "full") {
            return Independentsoft.Office.Odf.Fields.FileNameDisplayType.Full;
        }

        if (value == "path") {
            return Independentsoft.Office.Odf.Fields.FileNameDisplayType.Path;
        }

        if (value == "name") {
            return Independentsoft.Office.Odf.Fields.FileNameDisplayType.Name;
        }

        if (value == "name-and-extension") {
            return Independentsoft.Office.Odf.Fields.FileNameDisplayType.NameAndExtension;
        }

        return Independentsoft.Office.Odf.Fields.FileNameDisplayType.None;
    }

    /// <summary>
    /// Mirrors ParseFileNameDisplayType for its four members; None yields an empty string.
    /// </summary>
    internal static string FileNameDisplayTypeToString(Independentsoft.Office.Odf.Fields.FileNameDisplayType value) { // FileNameDisplayType
        switch (value) { // FileNameDisplayType
            case Independentsoft.Office.Odf.Fields.FileNameDisplayType.Full: // FileNameDisplayType
                return "full";
            case Independentsoft.Office.Odf.Fields.FileNameDisplayType.Path: // FileNameDisplayType
                return "path";
            case Independentsoft.Office.Odf.Fields.FileNameDisplayType.Name: // FileNameDisplayType
                return "name";
            case Independentsoft.Office.Odf.Fields.FileNameDisplayType.NameAndExtension: // FileNameDisplayType
                return "name-and-extension";
        }

        return string.Empty;
    }

    /// <summary>
    /// Recognises "column" and "row"; any other string, including null or different casing such as
    /// "Row", returns None.
    /// </summary>
    internal static Independentsoft.Office.Odf.LabelRangeOrientation ParseLabelRangeOrientation(string value) { // LabelRangeOrientation
        if (value == "column") {
            return Independentsoft.Office.Odf.LabelRangeOrientation.Column;
        }

        if (value == "row") {
            return Independentsoft.Office.Odf.LabelRangeOrientation.Row;
        }

        return Independentsoft.Office.Odf.LabelRangeOrientation.None;
    }
}
