/*
 * Converts between Word enum values and their string forms, where each string comes from calling
 * jv.vtr with a fixed number. Each Parse method compares its input against those strings in turn
 * using C# string equality, which is ordinal and case-sensitive. It returns the first matching
 * member, or the enum's None member when nothing matches. Each Format method goes the other way
 * with the same numbers as its Parse counterpart, so a listed member's output is the exact string
 * that Parse compares against. Unlisted members fall back to a default string. All methods are
 * static and keep no state between calls.
 */
using System;

#pragma warning disable 1591
namespace Independentsoft.Office.Word
{

internal partial class WordEnumUtil
{
  
/// <summary>
/// Maps a shading pattern string to ShadingPattern by testing one candidate per branch. A value
/// that differs from a candidate only in case or whitespace does not match. Each failed test calls
/// jv.vtr again, so the last pattern, VerticalStripe, is reached only after every earlier
/// comparison has run.
/// </summary>
internal static ShadingPattern ParseShadingPattern(string pattern)
{
    if(pattern == jv.vtr(21501))
    {
        return ShadingPattern.Clear;
    }
    else if(pattern == jv.vtr(52999))
    {
        return ShadingPattern.DiagonalCross;
    }
    else if(pattern == jv.vtr(53021))
    {
        return ShadingPattern.DiagonalStripe;
    }
    else if(pattern == jv.vtr(52458))
    {
        return ShadingPattern.HorizontalCross;
    }
    else if(pattern == jv.vtr(52448))
    {
        return ShadingPattern.HorizontalStripe;
    }
    else if(pattern == jv.vtr(52477))
    {
        return ShadingPattern.Percent10;
    }
    else if(pattern == jv.vtr(52471))
    {
        return ShadingPattern.Percent12;
    }
    else if(pattern == jv.vtr(52425))
    {
        return ShadingPattern.Percent15;
    }
    else if(pattern == jv.vtr(52419))
    {
        return ShadingPattern.Percent20;
    }
    else if(pattern == jv.vtr(52421))
    {
        return ShadingPattern.Percent25;
    }
    else if(pattern == jv.vtr(52447))
    {
        return ShadingPattern.Percent30;
    }
    else if(pattern == jv.vtr(52433))
    {
        return ShadingPattern.Percent35;
    }
    else if(pattern == jv.vtr(52395))
    {
        return ShadingPattern.Percent37;
    }
    else if(pattern == jv.vtr(52397))
    {
        return ShadingPattern.Percent40;
    }
    else if(pattern == jv.vtr(52391))
    {
        return ShadingPattern.Percent45;
    }
    else if(pattern == jv.vtr(52409))
    {
        // Percent5 sits after Percent45 rather than before Percent10. Because each test is exact
        // equality, branch order changes the result only if two numbers yield the same string.
        return ShadingPattern.Percent5;
    }
    else if(pattern == jv.vtr(52412))
    {
        return ShadingPattern.Percent50;
    }
    else if(pattern == jv.vtr(52406))
    {
        return ShadingPattern.Percent55;
    }
    else if(pattern == jv.vtr(52360))
    {
        return ShadingPattern.Percent60;
    }
    else if(pattern == jv.vtr(52354))
    {
        return ShadingPattern.Percent62;
    }
    else if(pattern == jv.vtr(52356))
    {
        return ShadingPattern.Percent65;
    }
    else if(pattern == jv.vtr(52382))
    {
        return ShadingPattern.Percent70;
    }
    else if(pattern == jv.vtr(52368))
    {
        return ShadingPattern.Percent75;
    }
    else if(pattern == jv.vtr(52330))
    {
        return ShadingPattern.Percent80;
    }
    else if(pattern == jv.vtr(52332))
    {
        return ShadingPattern.Percent85;
    }
    else if(pattern == jv.vtr(52326))
    {
        return ShadingPattern.Percent87;
    }
    else if(pattern == jv.vtr(52344))
    {
        return ShadingPattern.Percent90;
    }
    else if(pattern == jv.vtr(52338))
    {
        return ShadingPattern.Percent95;
    }
    else if(pattern == jv.vtr(52340))
    {
        return ShadingPattern.ReverseDiagonalStripe;
    }
    else if(pattern == jv.vtr(338))
    {
        return ShadingPattern.Solid;
    }
    else if(pattern == jv.vtr(52314))
    {
        return ShadingPattern.ThinDiagonalCross;
    }
    else if(pattern == jv.vtr(52308))
    {
        return ShadingPattern.ThinDiagonalStripe;
    }
    else if(pattern == jv.vtr(52261))
    {
        return ShadingPattern.ThinHorizontalCross;
    }
    else if(pattern == jv.vtr(52279))
    {
        return ShadingPattern.ThinHorizontalStripe;
    }
    else if(pattern == jv.vtr(52224))
    {
        return ShadingPattern.ThinReverseDiagonalStripe;
    }
    else if(pattern == jv.vtr(52714))
    {
        return ShadingPattern.ThinVerticalStripe;
    }
    else if(pattern == jv.vtr(52731))
    {
        return ShadingPattern.VerticalStripe;
    }
    
    // Reached when no candidate matched, so unrecognised input yields None instead of an
    // exception.
    return ShadingPattern.None;
}


/// <summary>
/// Writes a TextDirection as text using the same numbers ParseTextDirection checks. For the six
/// listed directions, parsing the output gives back the original value, provided those numbers
/// yield distinct strings.
/// </summary>
internal static string FormatTextDirection(TextDirection direction)
{
    if(direction == TextDirection.BottomTopLeftRight)
    {
        return jv.vtr(52724);
    }
    else if(direction == TextDirection.LeftRightTopBottom)
    {
        return jv.vtr(52687);
    }
    else if(direction == TextDirection.LeftRightTopBottomRotated)
    {
        return jv.vtr(52674);
    }
    else if(direction == TextDirection.TopBottomLeftRightRotated)
    {
        return jv.vtr(52676);
    }
    else if(direction == TextDirection.TopBottomRightLeft)
    {
        return jv.vtr(52702);
    }
    else if(direction == TextDirection.TopBottomRightLeftRotated)
    {
        return jv.vtr(52689);
    }
    
    // None and any other unlisted member produce the string for 53194. ParseTextDirection has no
    // branch of its own for that number.
    return jv.vtr(53194);
}


/// <summary>
/// Inverse of FormatTextDirection; unrecognised strings return TextDirection.None.
/// </summary>
internal static TextDirection ParseTextDirection(string direction)
{
    if(direction == jv.vtr(52724))
    {
        return TextDirection.BottomTopLeftRight;
    }
    else if(direction == jv.vtr(52687))
    {
        return TextDirection.LeftRightTopBottom;
    }
    else if(direction == jv.vtr(52674))
    {
        return TextDirection.LeftRightTopBottomRotated;
    }
    else if(direction == jv.vtr(52676))
    {
        return TextDirection.TopBottomLeftRightRotated;
    }
    else if(direction == jv.vtr(52702))
    {
        return TextDirection.TopBottomRightLeft;
    }
    else if(direction == jv.vtr(52689))
    {
        return TextDirection.TopBottomRightLeftRotated;
    }
    
    return TextDirection.None;
}


/// <summary>
/// Center, Inside and Outside share their numbers with FormatVerticalAlignment, so the same string
/// stands for that position on either axis. Left and Right are used only for the horizontal axis.
/// </summary>
internal static string FormatHorizontalAlignment(HorizontalAlignmentLocation alignment)
{
    if(alignment == HorizontalAlignmentLocation.Center)
    {
        return jv.vtr(4364);
    }
    else if(alignment == HorizontalAlignmentLocation.Inside)
    {
        return jv.vtr(53241);
    }
    else if(alignment == HorizontalAlignmentLocation.Left)
    {
        return jv.vtr(32000);
    }
    else if(alignment == HorizontalAlignmentLocation.Outside)
    {
        return jv.vtr(53234);
    }
    else if(alignment == HorizontalAlignmentLocation.Right)
    {
        return jv.vtr(32027);
    }
    
    // Default for None or unlisted members. It uses the same fallback number as the other Format
    // methods, except FormatDocumentType.
    return jv.vtr(53194);
}


/// <summary>
/// Matches the strings FormatHorizontalAlignment writes. A vertical-only string, such as the one
/// for Top, falls through to None here, while the shared Center, Inside and Outside strings parse
/// on both axes.
/// </summary>
internal static HorizontalAlignmentLocation ParseHorizontalAlignment(string alignment)
{
    if(alignment == jv.vtr(4364))
    {
        return HorizontalAlignmentLocation.Center;
    }
    else if(alignment == jv.vtr(53241))
    {
        return HorizontalAlignmentLocation.Inside;
    }
    else if(alignment == jv.vtr(32000))
    {
        return HorizontalAlignmentLocation.Left;
    }
    else if(alignment == jv.vtr(53234))
    {
        return HorizontalAlignmentLocation.Outside;
    }
    else if(alignment == jv.vtr(32027))
    {
        return HorizontalAlignmentLocation.Right;
    }
    
    return HorizontalAlignmentLocation.None;
}


/// <summary>
/// Bottom, Inline and Top are vertical-only, while Center, Inside and Outside reuse the horizontal
/// numbers. The enum value alone decides the string, not the axis.
/// </summary>
internal static string FormatVerticalAlignment(VerticalAlignmentLocation alignment)
{
    if(alignment == VerticalAlignmentLocation.Bottom)
    {
        return jv.vtr(32135);
    }
    else if(alignment == VerticalAlignmentLocation.Center)
    {
        return jv.vtr(4364);
    }
    else if(alignment == VerticalAlignmentLocation.Inline)
    {
        return jv.vtr(18671);
    }
    else if(alignment == VerticalAlignmentLocation.Inside)
    {
        return jv.vtr(53241);
    }
    else if(alignment == VerticalAlignmentLocation.Outside)
    {
        return jv.vtr(53234);
    }
    else if(alignment == VerticalAlignmentLocation.Top)
    {
        return jv.vtr(32016);
    }
    
    return jv.vtr(53194);
}


/// <summary>
/// Inverse of FormatVerticalAlignment; a horizontal-only string, such as the one for Left, returns
/// None.
/// </summary>
internal static VerticalAlignmentLocation ParseVerticalAlignment(string alignment)
{
    if(alignment == jv.vtr(32135))
    {
        return VerticalAlignmentLocation.Bottom;
    }
    else if(alignment == jv.vtr(4364))
    {
        return VerticalAlignmentLocation.Center;
    }
    else if(alignment == jv.vtr(18671))
    {
        return VerticalAlignmentLocation.Inline;
    }
    else if(alignment == jv.vtr(53241))
    {
        return VerticalAlignmentLocation.Inside;
    }
    else if(alignment == jv.vtr(53234))
    {
        return VerticalAlignmentLocation.Outside;
    }
    else if(alignment == jv.vtr(32016))
    {
        return VerticalAlignmentLocation.Top;
    }
    
    return VerticalAlignmentLocation.None;
}


/// <summary>
/// Maps a frame wrap string to FrameWrap using the same five numbers FormatFrameWrap uses. Anything
/// else returns FrameWrap.None, and the default string FormatFrameWrap writes has no branch of its
/// own here.
/// </summary>
internal static FrameWrap ParseFrameWrap(string wrap)
{
    if(wrap == jv.vtr(52651))
    {
        return FrameWrap.Around;
    }
    else if(wrap == jv.vtr(32491))
    {
        return FrameWrap.Auto;
    }
    else if(wrap == jv.vtr(52652))
    {
        return FrameWrap.NotBeside;
    }
    else if(wrap == jv.vtr(52666))
    {
        return FrameWrap.Through;
    }
    else if(wrap == jv.vtr(52658))
    {
        return FrameWrap.Tight;
    }
    
    return FrameWrap.None;
}


/// <summary>
/// Emits the string ParseFrameWrap matches for each of the five listed wrap kinds, and the 53194
/// default otherwise.
/// </summary>
internal static string FormatFrameWrap(FrameWrap wrap)
{
    if(wrap == FrameWrap.Around)
    {
        return jv.vtr(52651);
    }
    else if(wrap == FrameWrap.Auto)
    {
        return jv.vtr(32491);
    }
    else if(wrap == FrameWrap.NotBeside)
    {
        return jv.vtr(52652);
    }
    else if(wrap == FrameWrap.Through)
    {
        return jv.vtr(52666);
    }
    else if(wrap == FrameWrap.Tight)
    {
        return jv.vtr(52658);
    }
    
    return jv.vtr(53194);
}


/// <summary>
/// Only Email and Letter have strings of their own; every other member shares the fallback below.
/// </summary>
internal static string FormatDocumentType(DocumentType type)
{
    if(type == DocumentType.Email)
    {
        return jv.vtr(52660);
    }
    else if(type == DocumentType.Letter)
    {
        return jv.vtr(52622);
    }
    
    // Unlike the other Format methods, the fallback here uses 52615 rather than 53194.
    // ParseDocumentType has no branch for that number.
    return jv.vtr(52615);
}


internal static DocumentType ParseDocumentType(string type)
{
    if(type == jv.vtr(52660))
    {
        return DocumentType.Email;
    }
    else if(type == jv.vtr(52622))
    {
        return DocumentType.Letter;
    }
    
    return DocumentType.None;
}


/// <summary>
/// System.Math declares no LimitLocation, so Math here does not refer to the System class despite
/// the using directive. The two strings tested match those FormatLimitLocation writes.
/// </summary>
internal static Math.LimitLocation ParseLimitLocation(string limit)
{
    if(limit == jv.vtr(52626))
    {
        return Math.LimitLocation.SubscriptSuperscript;
    }
    else if(limit == jv.vtr(52587))
    {
        return Math.LimitLocation.UnderOver;
    }
    
    return Math.LimitLocation.None;
}


/// <summary>
/// Inverse of ParseLimitLocation for its two members; None and others get the 53194 default.
/// </summary>
internal static string FormatLimitLocation(Math.LimitLocation location)
{
    if(location == Math.LimitLocation.SubscriptSuperscript)
    {
        return jv.vtr(52626);
    }
    else if(location == Math.LimitLocation.UnderOver)
    {
        return jv.vtr(52587);
    }
    
    return jv.vtr(53194);
}


/// <summary>
/// Recognises three break modes whose numbers match FormatBinarySubtractionBreak. Any other input
/// returns None, and the 53194 default that method writes has no branch here.
/// </summary>
internal static Math.BinarySubtractionBreak ParseBinarySubtractionBreak(string type)
{
    if(type == jv.vtr(52588))
    {
        return Math.BinarySubtractionBreak.MinusMinus;
    }
    else if(type == jv.vtr(52577))
    {
        return Math.BinarySubtractionBreak.MinusPlus;
    }
    else if(type == jv.vtr(52582))
    {
        return Math.BinarySubtractionBreak.PlusMinus;
    }
    
    return Math.BinarySubtractionBreak.None;
}


/// <summary>
/// Writes the strings ParseBinarySubtractionBreak tests for; unlisted members get the 53194
/// default.
/// </summary>
internal static string FormatBinarySubtractionBreak(Math.BinarySubtractionBreak type)
{
    if(type == Math.BinarySubtractionBreak.MinusMinus)
    {
        return jv.vtr(52588);
    }
    else if(type == Math.BinarySubtractionBreak.MinusPlus)
    {
        return jv.vtr(52577);
    }
    else if(type == Math.BinarySubtractionBreak.PlusMinus)
    {
        return jv.vtr(52582);
    }
    
    return jv.vtr(53194);
}


/// <summary>
/// Recognises the three strings FormatBinaryOperatorBreak writes and returns None for everything
/// else.
/// </summary>
internal static Math.BinaryOperatorBreak ParseBinaryOperatorBreak(string type)
{
    if(type == jv.vtr(22737))
    {
        return Math.BinaryOperatorBreak.After;
    }
    else if(type == jv.vtr(22711))
    {
        return Math.BinaryOperatorBreak.Before;
    }
    else if(type == jv.vtr(52603))
    {
        return Math.BinaryOperatorBreak.Repeat;
    }
    
    return Math.BinaryOperatorBreak.None;
}


/// <summary>
/// Mirrors ParseBinaryOperatorBreak number for number; None and unlisted members get the 53194
/// default.
/// </summary>
internal static string FormatBinaryOperatorBreak(Math.BinaryOperatorBreak type)
{
    if(type == Math.BinaryOperatorBreak.After)
    {
        return jv.vtr(22737);
    }
    else if(type == Math.BinaryOperatorBreak.Before)
    {
        return jv.vtr(22711);
    }
    else if(type == Math.BinaryOperatorBreak.Repeat)
    {
        return jv.vtr(52603);
    }
    
    return jv.vtr(53194);
}


/// <summary>
/// Editing groups only need parsing here. Seven strings are tested in order and the first equal one
/// wins; anything unmatched returns None.
/// </summary>
internal static RangePermisionEditingGroup ParseRangePermissionEditingGroup(string type)
{
    if(type == jv.vtr(52604))
    {
        return RangePermisionEditingGroup.AdministratorsGroup;
    }
    else if(type == jv.vtr(52557))
    {
        return RangePermisionEditingGroup.ContributorsGroup;
    }
    else if(type == jv.vtr(52568))
    {
        return RangePermisionEditingGroup.CurrentGroup;
    }
    else if(type == jv.vtr(52560))
    {
        return RangePermisionEditingGroup.EditorsGroup;
    }
    else if(type == jv.vtr(52520))
    {
        return RangePermisionEditingGroup.AllUsers;
    }
    else if(type == jv.vtr(53194))
    {
        // This branch tests the 53194 string, the one most Format methods here write as their
        // default, and maps it to NoUsers rather than None. That string therefore means an
        // explicit NoUsers here, while other unmatched strings still return None.
        return RangePermisionEditingGroup.NoUsers;
    }
    else if(type == jv.vtr(52519))
    {
        return RangePermisionEditingGroup.OwnersGroup;
    }
    
    return RangePermisionEditingGroup.None;
}

        
    }

}
#pragma warning restore 1591
