/*
 * Translates four presentation enumerations, SlideSizeType, PhotoAlbumLayout, PhotoAlbumFrameShape
 * and SlideLayoutType, to and from strings, with one Parse and one ToString method per
 * enumeration. Each enum member is tied to one key number, and the string passed to or returned
 * from these methods is whatever jv.vtr yields for that number. A Parse method and its ToString
 * partner use the same number for each member, so a member written out by ToString parses back to
 * that member, provided the strings differ across branches. The methods are static, keep no state
 * and may be called in any order.
 */
using System;

namespace Independentsoft.Office.Presentation
{
    internal partial class SlideEnumConverter
    {
        /// <summary>
        /// Compares the input against each key's string in turn with ==, which for strings is an
        /// ordinal, case-sensitive match, and returns the member of the first branch that matches.
        /// Input that matches no key, including one that differs only in case or spacing, yields
        /// SlideSizeType.None rather than an exception. Every branch tried calls jv.vtr again, so a
        /// late match costs more: the string for key 147643 (Screen4x3) is only found at the
        /// sixteenth comparison, and unmatched input goes through all sixteen before falling
        /// through.
        /// </summary>
        internal static SlideSizeType ParseSlideSizeType(string value)
        {
        // Branch order matters only if two keys gave equal strings; then the earlier branch would
        // win and the later member could never be parsed.
        if (value == jv.vtr(148255))
        {
            return SlideSizeType.Film35mm;
        }
        else if (value == jv.vtr(148242))
        {
            return SlideSizeType.A3;
        }
        else if (value == jv.vtr(148247))
        {
            return SlideSizeType.A4;
        }
        else if (value == jv.vtr(148244))
        {
            return SlideSizeType.B4ISO;
        }
        else if (value == jv.vtr(147694))
        {
            return SlideSizeType.B4JIS;
        }
        else if (value == jv.vtr(147680))
        {
            return SlideSizeType.B5ISO;
        }
        else if (value == jv.vtr(147706))
        {
            return SlideSizeType.B5JIS;
        }
        else if (value == jv.vtr(147708))
        {
            return SlideSizeType.Banner;
        }
        else if (value == jv.vtr(67992))
        {
            // SlideSizeType.Custom uses key 67992, which differs from the key that
            // SlideLayoutType.Custom uses further down, so the two Custom members need not share a
            // string.
            return SlideSizeType.Custom;
        }
        else if (value == jv.vtr(147701))
        {
            return SlideSizeType.HagakiCard;
        }
        else if (value == jv.vtr(147650))
        {
            return SlideSizeType.Ledger;
        }
        else if (value == jv.vtr(52622))
        {
            return SlideSizeType.Letter;
        }
        else if (value == jv.vtr(147675))
        {
            return SlideSizeType.Overhead;
        }
        else if (value == jv.vtr(147666))
        {
            return SlideSizeType.Screen16x10;
        }
        else if (value == jv.vtr(147630))
        {
            return SlideSizeType.Screen16x9;
        }
        else if (value == jv.vtr(147643))
        {
            return SlideSizeType.Screen4x3;
        }
        else
        {
            // None doubles as "unrecognised", so callers cannot tell an explicit None from a
            // misspelt or unsupported value.
            return SlideSizeType.None;
        }
        }

        /// <summary>
        /// Mirrors ParseSlideSizeType branch for branch: each member returns the string for the
        /// same key number that the parser tests for it. Keep the two methods in step when members
        /// are added, or a member written here will read back as None.
        /// </summary>
        internal static string SlideSizeTypeToString(SlideSizeType value)
        {
        if (value == SlideSizeType.Film35mm)
        {
            return jv.vtr(148255);
        }
        else if (value == SlideSizeType.A3)
        {
            return jv.vtr(148242);
        }
        else if (value == SlideSizeType.A4)
        {
            return jv.vtr(148247);
        }
        else if (value == SlideSizeType.B4ISO)
        {
            return jv.vtr(148244);
        }
        else if (value == SlideSizeType.B4JIS)
        {
            return jv.vtr(147694);
        }
        else if (value == SlideSizeType.B5ISO)
        {
            return jv.vtr(147680);
        }
        else if (value == SlideSizeType.B5JIS)
        {
            return jv.vtr(147706);
        }
        else if (value == SlideSizeType.Banner)
        {
            return jv.vtr(147708);
        }
        else if (value == SlideSizeType.Custom)
        {
            return jv.vtr(67992);
        }
        else if (value == SlideSizeType.HagakiCard)
        {
            return jv.vtr(147701);
        }
        else if (value == SlideSizeType.Ledger)
        {
            return jv.vtr(147650);
        }
        else if (value == SlideSizeType.Letter)
        {
            return jv.vtr(52622);
        }
        else if (value == SlideSizeType.Overhead)
        {
            return jv.vtr(147675);
        }
        else if (value == SlideSizeType.Screen16x10)
        {
            return jv.vtr(147666);
        }
        else if (value == SlideSizeType.Screen16x9)
        {
            return jv.vtr(147630);
        }
        else if (value == SlideSizeType.Screen4x3)
        {
            return jv.vtr(147643);
        }
        else
        {
            // SlideSizeType.None and any value outside the listed members, such as an integer cast
            // to the enum, fall through to key 53194. The same fallback key ends all four ToString
            // methods in this class.
            return jv.vtr(53194);
        }
        }

        /// <summary>
        /// Works like ParseSlideSizeType over seven keys: the first ordinal, case-sensitive match
        /// wins, and any other input, after seven comparisons, returns PhotoAlbumLayout.None.
        /// </summary>
        internal static PhotoAlbumLayout ParsePhotoAlbumLayout(string value)
        {
        if (value == jv.vtr(147633))
        {
            return PhotoAlbumLayout.OnePhotoPerSlide;
        }
        else if (value == jv.vtr(147636))
        {
            return PhotoAlbumLayout.OnePhotoPerSlideWithTitle;
        }
        else if (value == jv.vtr(147586))
        {
            // The "with title" and "with titles" variants are separate members with their own
            // keys, so each string must match exactly to select the right one.
            return PhotoAlbumLayout.TwoPhotosPerSlide;
        }
        else if (value == jv.vtr(147589))
        {
            return PhotoAlbumLayout.TwoPhotosPerSlideWithTitles;
        }
        else if (value == jv.vtr(147603))
        {
            return PhotoAlbumLayout.FourPhotosPerSlide;
        }
        else if (value == jv.vtr(147606))
        {
            return PhotoAlbumLayout.FourPhotosPerSlideWithTitles;
        }
        else if (value == jv.vtr(147564))
        {
            return PhotoAlbumLayout.FitPhotosToSlide;
        }
        else
        {
            return PhotoAlbumLayout.None;
        }
        }

        /// <summary>
        /// Returns, for each PhotoAlbumLayout member, the string for the key that
        /// ParsePhotoAlbumLayout maps back to it, so the two methods form a round trip for the
        /// seven listed members.
        /// </summary>
        internal static string PhotoAlbumLayoutToString(PhotoAlbumLayout value)
        {
        if (value == PhotoAlbumLayout.OnePhotoPerSlide)
        {
            return jv.vtr(147633);
        }
        else if (value == PhotoAlbumLayout.OnePhotoPerSlideWithTitle)
        {
            return jv.vtr(147636);
        }
        else if (value == PhotoAlbumLayout.TwoPhotosPerSlide)
        {
            return jv.vtr(147586);
        }
        else if (value == PhotoAlbumLayout.TwoPhotosPerSlideWithTitles)
        {
            return jv.vtr(147589);
        }
        else if (value == PhotoAlbumLayout.FourPhotosPerSlide)
        {
            return jv.vtr(147603);
        }
        else if (value == PhotoAlbumLayout.FourPhotosPerSlideWithTitles)
        {
            return jv.vtr(147606);
        }
        else if (value == PhotoAlbumLayout.FitPhotosToSlide)
        {
            return jv.vtr(147564);
        }
        else
        {
            // None and unlisted values produce the shared fallback string for key 53194. Parsing
            // that string back gives None only if it equals none of the seven layout keys.
            return jv.vtr(53194);
        }
        }

        /// <summary>
        /// Follows the same first-match scheme over seven frame-shape keys; input matching none of
        /// them returns PhotoAlbumFrameShape.None.
        /// </summary>
        internal static PhotoAlbumFrameShape ParsePhotoAlbumFrameShape(string value)
        {
        if (value == jv.vtr(147577))
        {
            return PhotoAlbumFrameShape.RectanglePhotoFrame;
        }
        else if (value == jv.vtr(147573))
        {
            return PhotoAlbumFrameShape.RoundedRectanglePhotoFrame;
        }
        else if (value == jv.vtr(147521))
        {
            return PhotoAlbumFrameShape.SimpleWhitePhotoFrame;
        }
        else if (value == jv.vtr(147549))
        {
            return PhotoAlbumFrameShape.SimpleBlackPhotoFrame;
        }
        else if (value == jv.vtr(147497))
        {
            return PhotoAlbumFrameShape.CompoundBlackPhotoFrame;
        }
        else if (value == jv.vtr(147493))
        {
            return PhotoAlbumFrameShape.CenterShadowPhotoFrame;
        }
        else if (value == jv.vtr(147505))
        {
            return PhotoAlbumFrameShape.SoftEdgePhotoFrame;
        }
        else
        {
            return PhotoAlbumFrameShape.None;
        }
        }

        /// <summary>
        /// Inverse of ParsePhotoAlbumFrameShape, using the identical key number for each of the
        /// seven shapes, so a shape written here is read back unchanged.
        /// </summary>
        internal static string PhotoAlbumFrameShapeToString(PhotoAlbumFrameShape value)
        {
        if (value == PhotoAlbumFrameShape.RectanglePhotoFrame)
        {
            return jv.vtr(147577);
        }
        else if (value == PhotoAlbumFrameShape.RoundedRectanglePhotoFrame)
        {
            return jv.vtr(147573);
        }
        else if (value == PhotoAlbumFrameShape.SimpleWhitePhotoFrame)
        {
            return jv.vtr(147521);
        }
        else if (value == PhotoAlbumFrameShape.SimpleBlackPhotoFrame)
        {
            return jv.vtr(147549);
        }
        else if (value == PhotoAlbumFrameShape.CompoundBlackPhotoFrame)
        {
            return jv.vtr(147497);
        }
        else if (value == PhotoAlbumFrameShape.CenterShadowPhotoFrame)
        {
            return jv.vtr(147493);
        }
        else if (value == PhotoAlbumFrameShape.SoftEdgePhotoFrame)
        {
            return jv.vtr(147505);
        }
        else
        {
            // Unlisted shapes, including None, all collapse to the single fallback key 53194, so
            // they cannot be told apart once written.
            return jv.vtr(53194);
        }
        }

        /// <summary>
        /// Tests thirty-six keys one after another with exact string equality and returns the
        /// member of the first match; anything else yields SlideLayoutType.None. Because ==
        /// compares whole strings, no key can shadow a longer one that starts with the same text,
        /// so Object need not be tested after ObjectText and similar pairs. Unmatched input makes
        /// all thirty-six jv.vtr calls before returning None.
        /// </summary>
        internal static SlideLayoutType ParseSlideLayoutType(string value)
        {
        if (value == jv.vtr(81841))
        {
            return SlideLayoutType.Blank;
        }
        else if (value == jv.vtr(58589))
        {
            return SlideLayoutType.Chart;
        }
        else if (value == jv.vtr(147469))
        {
            return SlideLayoutType.ChartText;
        }
        else if (value == jv.vtr(147482))
        {
            return SlideLayoutType.ClipArtText;
        }
        else if (value == jv.vtr(147477))
        {
            return SlideLayoutType.ClipArtVerticalText;
        }
        else if (value == jv.vtr(148967))
        {
            // This Custom key, 148967, is separate from the one used for SlideSizeType.Custom.
            return SlideLayoutType.Custom;
        }
        else if (value == jv.vtr(101888))
        {
            return SlideLayoutType.Diagram;
        }
        else if (value == jv.vtr(147940))
        {
            return SlideLayoutType.FourObjects;
        }
        else if (value == jv.vtr(147964))
        {
            return SlideLayoutType.MediaText;
        }
        else if (value == jv.vtr(41300))
        {
            // TitleObject is paired with key 41300 here, and SlideLayoutTypeToString uses the same
            // key for it; keep the pairing identical in both methods wherever the branch sits.
            return SlideLayoutType.TitleObject;
        }
        else if (value == jv.vtr(147913))
        {
            return SlideLayoutType.ObjectTwoObjects;
        }
        else if (value == jv.vtr(147908))
        {
            return SlideLayoutType.ObjectText;
        }
        else if (value == jv.vtr(147923))
        {
            return SlideLayoutType.Object;
        }
        else if (value == jv.vtr(147883))
        {
            return SlideLayoutType.ObjectOverText;
        }
        else if (value == jv.vtr(147873))
        {
            return SlideLayoutType.ObjectCaptionText;
        }
        else if (value == jv.vtr(147899))
        {
            return SlideLayoutType.PictureCaptionText;
        }
        else if (value == jv.vtr(147901))
        {
            return SlideLayoutType.SectionHeader;
        }
        else if (value == jv.vtr(31236))
        {
            return SlideLayoutType.Table;
        }
        else if (value == jv.vtr(26743))
        {
            return SlideLayoutType.Title;
        }
        else if (value == jv.vtr(147893))
        {
            return SlideLayoutType.TitleOnly;
        }
        else if (value == jv.vtr(147843))
        {
            return SlideLayoutType.TwoColumnText;
        }
        else if (value == jv.vtr(147866))
        {
            return SlideLayoutType.TwoObjects;
        }
        else if (value == jv.vtr(147859))
        {
            return SlideLayoutType.TwoObjectsObject;
        }
        else if (value == jv.vtr(147822))
        {
            return SlideLayoutType.TwoObjectsText;
        }
        else if (value == jv.vtr(147834))
        {
            return SlideLayoutType.TwoObjectsOverText;
        }
        else if (value == jv.vtr(147829))
        {
            return SlideLayoutType.TwoTextTwoObjects;
        }
        else if (value == jv.vtr(147777))
        {
            return SlideLayoutType.Text;
        }
        else if (value == jv.vtr(147782))
        {
            return SlideLayoutType.TextChart;
        }
        else if (value == jv.vtr(147795))
        {
            return SlideLayoutType.TextClipArt;
        }
        else if (value == jv.vtr(147758))
        {
            return SlideLayoutType.TextMedia;
        }
        else if (value == jv.vtr(147771))
        {
            return SlideLayoutType.TextObject;
        }
        else if (value == jv.vtr(147762))
        {
            return SlideLayoutType.TextTwoObjects;
        }
        else if (value == jv.vtr(147726))
        {
            return SlideLayoutType.TextOverObject;
        }
        else if (value == jv.vtr(147716))
        {
            return SlideLayoutType.VerticalTitleText;
        }
        else if (value == jv.vtr(147733))
        {
            return SlideLayoutType.VerticalTitleTextOverChart;
        }
        else if (value == jv.vtr(155389))
        {
            // VerticalText is the last branch, so its string is recognised only after all
            // thirty-five earlier comparisons fail.
            return SlideLayoutType.VerticalText;
        }
        else
        {
            return SlideLayoutType.None;
        }
        }

        /// <summary>
        /// Inverse of ParseSlideLayoutType: each of the thirty-six members returns the string for
        /// the key that the parser maps back to it, tested in the same order. Adding a layout
        /// member means adding a matching branch to both methods, with the same key number.
        /// </summary>
        internal static string SlideLayoutTypeToString(SlideLayoutType value)
        {
        if (value == SlideLayoutType.Blank)
        {
            return jv.vtr(81841);
        }
        else if (value == SlideLayoutType.Chart)
        {
            return jv.vtr(58589);
        }
        else if (value == SlideLayoutType.ChartText)
        {
            return jv.vtr(147469);
        }
        else if (value == SlideLayoutType.ClipArtText)
        {
            return jv.vtr(147482);
        }
        else if (value == SlideLayoutType.ClipArtVerticalText)
        {
            return jv.vtr(147477);
        }
        else if (value == SlideLayoutType.Custom)
        {
            return jv.vtr(148967);
        }
        else if (value == SlideLayoutType.Diagram)
        {
            return jv.vtr(101888);
        }
        else if (value == SlideLayoutType.FourObjects)
        {
            return jv.vtr(147940);
        }
        else if (value == SlideLayoutType.MediaText)
        {
            return jv.vtr(147964);
        }
        else if (value == SlideLayoutType.TitleObject)
        {
            // Must keep the same key, 41300, as the TitleObject branch in ParseSlideLayoutType, or
            // TitleObject will not survive a write and read.
            return jv.vtr(41300);
        }
        else if (value == SlideLayoutType.ObjectTwoObjects)
        {
            return jv.vtr(147913);
        }
        else if (value == SlideLayoutType.ObjectText)
        {
            return jv.vtr(147908);
        }
        else if (value == SlideLayoutType.Object)
        {
            return jv.vtr(147923);
        }
        else if (value == SlideLayoutType.ObjectOverText)
        {
            return jv.vtr(147883);
        }
        else if (value == SlideLayoutType.ObjectCaptionText)
        {
            return jv.vtr(147873);
        }
        else if (value == SlideLayoutType.PictureCaptionText)
        {
            return jv.vtr(147899);
        }
        else if (value == SlideLayoutType.SectionHeader)
        {
            return jv.vtr(147901);
        }
        else if (value == SlideLayoutType.Table)
        {
            return jv.vtr(31236);
        }
        else if (value == SlideLayoutType.Title)
        {
            return jv.vtr(26743);
        }
        else if (value == SlideLayoutType.TitleOnly)
        {
            return jv.vtr(147893);
        }
        else if (value == SlideLayoutType.TwoColumnText)
        {
            return jv.vtr(147843);
        }
        else if (value == SlideLayoutType.TwoObjects)
        {
            return jv.vtr(147866);
        }
        else if (value == SlideLayoutType.TwoObjectsObject)
        {
            return jv.vtr(147859);
        }
        else if (value == SlideLayoutType.TwoObjectsText)
        {
            return jv.vtr(147822);
        }
        else if (value == SlideLayoutType.TwoObjectsOverText)
        {
            return jv.vtr(147834);
        }
        else if (value == SlideLayoutType.TwoTextTwoObjects)
        {
            return jv.vtr(147829);
        }
        else if (value == SlideLayoutType.Text)
        {
            return jv.vtr(147777);
        }
        else if (value == SlideLayoutType.TextChart)
        {
            return jv.vtr(147782);
        }
        else if (value == SlideLayoutType.TextClipArt)
        {
            return jv.vtr(147795);
        }
        else if (value == SlideLayoutType.TextMedia)
        {
            return jv.vtr(147758);
        }
        else if (value == SlideLayoutType.TextObject)
        {
            return jv.vtr(147771);
        }
        else if (value == SlideLayoutType.TextTwoObjects)
        {
            return jv.vtr(147762);
        }
        else if (value == SlideLayoutType.TextOverObject)
        {
            return jv.vtr(147726);
        }
        else if (value == SlideLayoutType.VerticalTitleText)
        {
            return jv.vtr(147716);
        }
        else if (value == SlideLayoutType.VerticalTitleTextOverChart)
        {
            return jv.vtr(147733);
        }
        else if (value == SlideLayoutType.VerticalText)
        {
            return jv.vtr(155389);
        }
        else
        {
            // SlideLayoutType.None and any unlisted value produce the fallback string for key
            // 53194, the same fallback every ToString method in this class returns.
            return jv.vtr(53194);
        }
        }
    }
}
