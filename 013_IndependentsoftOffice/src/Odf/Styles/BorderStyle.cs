using System;
using Independentsoft.Office.Odf;

namespace Independentsoft.Office.Odf.Styles
{
    /// <summary>
    /// Specifies border style.
    /// </summary>
    public enum BorderStyle
    {
        /// <summary>
        /// No border style.
        /// </summary>
        None,
        /// <summary>
        /// Hidden border style. In tables this is used during conflict resolution of table borders.
        /// </summary>
        Hidden,
        /// <summary>
        /// Dotted border style.
        /// </summary>
        Dotted,
        /// <summary>
        /// Dashed border style.
        /// </summary>
        Dashed,
        /// <summary>
        /// Solid border style.
        /// </summary>
        Solid,
        /// <summary>
        /// Double border style.
        /// </summary>
        Double,
        /// <summary>
        /// Groove border style.
        /// </summary>
        Groove,
        /// <summary>
        /// Ridge border style.
        /// </summary>
        Ridge,
        /// <summary>
        /// Inset border style.
        /// </summary>
        Inset,
        /// <summary>
        /// Outset border style.
        /// </summary>
        Outset,
        /// <summary>
        /// Border style not defined.
        /// </summary>
        NotDefined
    }
    /// <summary>
    /// Specifies line break type.
    /// </summary>
    public enum LineBreakType
    {
        /// <summary>
        /// Normal line brake type. This is default value also.
        /// </summary>
        Normal,
        /// <summary>
        /// Strict line break type. In strict mode, no line breaks are allowed before or after the first factor.
        /// </summary>
        Strict,
        /// <summary>
        /// No line break type.
        /// </summary>
        None
    }
    /// <summary>
    /// Specifies wrap type.
    /// </summary>
    public enum WrapType
    {
        /// <summary>
        /// Left wrap type.
        /// </summary>
        Left,
        /// <summary>
        /// Right wrap type.
        /// </summary>
        Right,
        /// <summary>
        /// Parallel wrap type.
        /// </summary>
        Parallel,
        /// <summary>
        /// Biggest wrap type.
        /// </summary>
        Biggest,
        /// <summary>
        /// Dynamic wrap type. Text is wrapped around the wider side of the left or right page body edges.
        /// </summary>
        Dynamic,
        /// <summary>
        /// Run-through wrap type.
        /// </summary>
        RunThrough,
        /// <summary>
        /// No wrap type.
        /// </summary>
        NoWrap,
        /// <summary>
        /// No wrap type.
        /// </summary>
        None
    }
    /// <summary>
    /// Specifies punctuation wrap.
    /// </summary>
    public enum PunctuationWrap
    {
        /// <summary>
        /// Simple punctuation wrap. This is default value also.
        /// </summary>
        Simple,
        /// <summary>
        /// Hanging punctuation wrap.
        /// </summary>
        Hanging,
        /// <summary>
        /// No punctuation wrap.
        /// </summary>
        None
    }
    /// <summary>
    /// Specifies text autospace.
    /// </summary>
    public enum TextAutospace
    {
        /// <summary>
        /// Autospace on ideography alpha.
        /// </summary>
        IdeographAlpha,
        /// <summary>
        /// No autospace.
        /// </summary>
        None
    }
    /// <summary>
    /// Specifies font variant.
    /// </summary>
    public enum FontVariant
    {
        /// <summary>
        /// Normal font variant. This is default value also. 
        /// </summary>
        Normal,
        /// <summary>
        /// Small caps font variant.
        /// </summary>
        SmallCaps,
        /// <summary>
        /// No font variant.
        /// </summary>
        None
    }
    /// <summary>
    /// Specifies font style.
    /// </summary>
    public enum FontStyleType
    {
        /// <summary>
        /// Normal font style.
        /// </summary>
        Normal,
        /// <summary>
        /// Italic font style.
        /// </summary>
        Italic,
        /// <summary>
        /// Oblique font style.
        /// </summary>
        Oblique,
        /// <summary>
        /// No font style.
        /// </summary>
        None
    }
    /// <summary>
    /// Specifies break type.
    /// </summary>
    public enum Break
    {
        /// <summary>
        /// Automatic break type.
        /// </summary>
        Auto,
        /// <summary>
        /// Page break type.
        /// </summary>
        Page,
        /// <summary>
        /// Column break type.
        /// </summary>
        Column,
        /// <summary>
        /// No break type.
        /// </summary>
        None
    }
    /// <summary>
    /// Specifies font pitch.
    /// </summary>
    public enum FontPitch
    {
        /// <summary>
        /// Fixed font pitch.
        /// </summary>
        Fixed,
        /// <summary>
        /// Variable font pitch.
        /// </summary>
        Variable,
        /// <summary>
        /// No font pitch.
        /// </summary>
        None
    }
    /// <summary>
    /// Specifies font wieght.
    /// </summary>
    public enum FontWeight
    {
        /// <summary>
        /// Normal font wieght.
        /// </summary>
        Normal,
        /// <summary>
        /// Boldface font wieght.
        /// </summary>
        Bold,
        /// <summary>
        /// Numeric weights map one to one to the strings "100" through "900" in Helper.GetString
        /// and Helper.GetFontWeight, so each member here has exactly one stored form and reads back
        /// to itself. Normal and Bold stay separate members with their own strings, "normal" and
        /// "bold". A file that says "400" reads as Weight400, not Normal, and one that says "700"
        /// reads as Weight700, not Bold. Code that compares weights must check both forms if it
        /// treats them as equal. Inserting a member anywhere in this enum shifts the numeric values
        /// of every later member, including None. Any code that stores or compares the raw integer
        /// would then see a different weight, while the text written to the file does not change.
        /// </summary>
        Weight100,
        Weight200,
        Weight300,
        Weight400,
        Weight500,
        Weight600,
        Weight700,
        Weight800,
        /// <summary>
        /// Weight900 is the last value the reader recognises. Any other text, including an empty or
        /// null value, a padded one such as " 700", or a value in another letter case such as
        /// "Bold", reads back as None. When None is written it becomes the literal "none", which
        /// reads back as None again, so None survives a round trip even though it is not a named
        /// weight.
        /// </summary>
        Weight900,
        /// <summary>
        /// No font wieght.
        /// </summary>
        None
    }
    /// <summary>
    /// Specifies line type.
    /// </summary>
    public enum LineType
    {
        /// <summary>
        /// Single line type.
        /// </summary>
        Single,
        /// <summary>
        /// Double line type.
        /// </summary>
        Double,
        /// <summary>
        /// No line type.
        /// </summary>
        None
    }
    /// <summary>
    /// Specifies rotation alignment.
    /// </summary>
    public enum RotationAlignment
    {
        /// <summary>
        /// Bottom rotation alignment.
        /// </summary>
        Bottom,
        /// <summary>
        /// Top rotation alignment.
        /// </summary>
        Top,
        /// <summary>
        /// Center rotation alignment.
        /// </summary>
        Center,
        /// <summary>
        /// No rotation alignment.
        /// </summary>
        None
    }
    /// <summary>
    /// Specifies cell protect type.
    /// </summary>
    public enum CellProtectType
    {
        /// <summary>
        /// Hidden and protected cell.
        /// </summary>
        HiddenAndProtected,
        /// <summary>
        /// Protected cell.
        /// </summary>
        Protected,
        /// <summary>
        /// Formula hidden cell.
        /// </summary>
        FormulaHidden,
        /// <summary>
        /// Formula hidden and protected cell.
        /// </summary>
        FormulaHiddenAndProtected,
        /// <summary>
        /// No cell protect type.
        /// </summary>
        None
    }
    /// <summary>
    /// Specifies vertical glyph orientation.
    /// </summary>
    public enum VerticalGlyphOrientation
    {
        /// <summary>
        /// No vertical glyph orientation.
        /// </summary>
        None,
        /// <summary>
        /// Auto vertical glyph orientation.
        /// </summary>
        Auto,
        /// <summary>
        /// Disable vertical glyph orientation.
        /// </summary>
        Disable
    }
}
