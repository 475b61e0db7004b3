internal partial class ih
    {
        /// <summary>
        /// Maps a string to a NumberingScheme by exact, case-sensitive ordinal equality with three
        /// jv.vtr strings. The first match wins. Anything else maps to None, including text that
        /// differs only in case or surrounding whitespace. String == does not throw on null, so no
        /// null guard is needed here. ParseProtectType needs one because it calls IndexOf.
        /// </summary>
        internal static global::Independentsoft.Office.Odf.NumberingScheme ParseNumberingScheme(string value)
        {
            if (value == jv.vtr(65251))
            {
                // Key 65251 also stands for FootnotesPosition.Document below, so changing it
                // changes both attributes.
                return global::Independentsoft.Office.Odf.NumberingScheme.Document;
            }
            else if (value == jv.vtr(177140))
            {
                return global::Independentsoft.Office.Odf.NumberingScheme.Chapter;
            }
            else if (value == jv.vtr(53182))
            {
                // Key 53182 is shared with FootnotesPosition.Page and AnchorType.Page. All three
                // parsers and formatters move together if it changes.
                return global::Independentsoft.Office.Odf.NumberingScheme.Page;
            }

            // Unknown input falls back to None instead of throwing, so malformed attribute values
            // are tolerated silently.
            return global::Independentsoft.Office.Odf.NumberingScheme.None;
        }

        /// <summary>
        /// The inverse of ParseNumberingScheme. Each named member returns the same key its parser
        /// tests, so Parse(Format(x)) yields x for Document, Chapter and Page.
        /// </summary>
        internal static string FormatNumberingScheme(global::Independentsoft.Office.Odf.NumberingScheme value)
        {
            // The default arm catches None and any integer cast to the enum that matches no named
            // member.
            switch(value)
            {
                case global::Independentsoft.Office.Odf.NumberingScheme.Document:
                           return jv.vtr(65251);
                case global::Independentsoft.Office.Odf.NumberingScheme.Chapter:
                           return jv.vtr(177140);
                case global::Independentsoft.Office.Odf.NumberingScheme.Page:
                           return jv.vtr(53182);
                default:
                           // Key 53194 is the shared fallback of every formatter in this part
                           // except FormatProtectType. No parser here tests that key, so reparsing
                           // this output reaches None unless the string happens to equal one of
                           // the tested ones.
                           return jv.vtr(53194);
            }
        }

        /// <summary>
        /// Same exact-equality scheme as ParseNumberingScheme, over four values. It reuses the Page
        /// key 53182, the Document key 65251 and the Section key 42023, which ParseKind also uses
        /// for Section.
        /// </summary>
        internal static global::Independentsoft.Office.Odf.FootnotesPosition ParseFootnotesPosition(string value)
        {
            if (value == jv.vtr(65188))
            {
                return global::Independentsoft.Office.Odf.FootnotesPosition.Text;
            }
            else if (value == jv.vtr(53182))
            {
                return global::Independentsoft.Office.Odf.FootnotesPosition.Page;
            }
            else if (value == jv.vtr(42023))
            {
                return global::Independentsoft.Office.Odf.FootnotesPosition.Section;
            }
            else if (value == jv.vtr(65251))
            {
                return global::Independentsoft.Office.Odf.FootnotesPosition.Document;
            }
            else
            {
                // This is the only parser here written with a final else instead of a trailing
                // return. The result is the same: unmatched or null input gives None.
                return global::Independentsoft.Office.Odf.FootnotesPosition.None;
            }
        }

        /// <summary>
        /// Returns the key its parser tests for each named member, so Text, Page, Section and
        /// Document round-trip through ParseFootnotesPosition.
        /// </summary>
        internal static string FormatFootnotesPosition(global::Independentsoft.Office.Odf.FootnotesPosition value)
        {
            switch(value)
            {
                case global::Independentsoft.Office.Odf.FootnotesPosition.Text:
                           return jv.vtr(65188);
                case global::Independentsoft.Office.Odf.FootnotesPosition.Page:
                           return jv.vtr(53182);
                case global::Independentsoft.Office.Odf.FootnotesPosition.Section:
                           return jv.vtr(42023);
                case global::Independentsoft.Office.Odf.FootnotesPosition.Document:
                           return jv.vtr(65251);
                default:
                           // None and undefined values share the fallback key 53194.
                           return jv.vtr(53194);
            }
        }

        /// <summary>
        /// Three-way exact match. Keys 32000, 4364 and 32027 are also the Left, Center and Right
        /// keys of ParseAlignment, and 32000 and 32027 recur in ParseEscapeDirection. Editing one
        /// of them affects all of those enums.
        /// </summary>
        internal static global::Independentsoft.Office.Odf.Styles.Adjustment ParseAdjustment(string value)
        {
            if (value == jv.vtr(32000))
            {
                return global::Independentsoft.Office.Odf.Styles.Adjustment.Left;
            }
            else if (value == jv.vtr(4364))
            {
                return global::Independentsoft.Office.Odf.Styles.Adjustment.Center;
            }
            else if (value == jv.vtr(32027))
            {
                return global::Independentsoft.Office.Odf.Styles.Adjustment.Right;
            }

            // Unmatched input, including null, yields None.
            return global::Independentsoft.Office.Odf.Styles.Adjustment.None;
        }

        /// <summary>
        /// Mirror of ParseAdjustment. Left, Center and Right round-trip, and None goes to the
        /// shared fallback key.
        /// </summary>
        internal static string FormatAdjustment(global::Independentsoft.Office.Odf.Styles.Adjustment value)
        {
            switch(value)
            {
                case global::Independentsoft.Office.Odf.Styles.Adjustment.Left:
                           return jv.vtr(32000);
                case global::Independentsoft.Office.Odf.Styles.Adjustment.Center:
                           return jv.vtr(4364);
                case global::Independentsoft.Office.Odf.Styles.Adjustment.Right:
                           return jv.vtr(32027);
                default:
                           return jv.vtr(53194);
            }
        }

        /// <summary>
        /// Five-way exact match for the anchor attribute. The cases are checked in order, but the
        /// keys are distinct numbers, so at most one branch applies for a given input.
        /// </summary>
        internal static global::Independentsoft.Office.Odf.Styles.AnchorType ParseAnchorType(string value)
        {
            if (value == jv.vtr(53182))
            {
                return global::Independentsoft.Office.Odf.Styles.AnchorType.Page;
            }
            else if (value == jv.vtr(31379))
            {
                return global::Independentsoft.Office.Odf.Styles.AnchorType.Frame;
            }
            else if (value == jv.vtr(53169))
            {
                return global::Independentsoft.Office.Odf.Styles.AnchorType.Paragraph;
            }
            else if (value == jv.vtr(21397))
            {
                return global::Independentsoft.Office.Odf.Styles.AnchorType.Char;
            }
            else if (value == jv.vtr(176249))
            {
                // AsChar has its own key 176249 and is not derived from the Char key 21397, so a
                // value matching the Char string exactly never reaches this branch.
                return global::Independentsoft.Office.Odf.Styles.AnchorType.AsChar;
            }

            // Unmatched or null input gives None.
            return global::Independentsoft.Office.Odf.Styles.AnchorType.None;
        }

        /// <summary>
        /// Inverse of ParseAnchorType. Page, Frame, Paragraph, Char and AsChar each return the key
        /// tested for them, so they round-trip.
        /// </summary>
        internal static string FormatAnchorType(global::Independentsoft.Office.Odf.Styles.AnchorType value)
        {
            switch(value)
            {
                case global::Independentsoft.Office.Odf.Styles.AnchorType.Page:
                           return jv.vtr(53182);
                case global::Independentsoft.Office.Odf.Styles.AnchorType.Frame:
                           return jv.vtr(31379);
                case global::Independentsoft.Office.Odf.Styles.AnchorType.Paragraph:
                           return jv.vtr(53169);
                case global::Independentsoft.Office.Odf.Styles.AnchorType.Char:
                           return jv.vtr(21397);
                case global::Independentsoft.Office.Odf.Styles.AnchorType.AsChar:
                           return jv.vtr(176249);
                default:
                           return jv.vtr(53194);
            }
        }

        /// <summary>
        /// Three-way exact match. OnceConcurrent and OnceSuccessive use separate keys, so neither
        /// is matched by a prefix of the other.
        /// </summary>
        internal static global::Independentsoft.Office.Odf.Styles.WrapInfluence ParseWrapInfluence(string value)
        {
            if (value == jv.vtr(176241))
            {
                return global::Independentsoft.Office.Odf.Styles.WrapInfluence.Iterative;
            }
            else if (value == jv.vtr(176207))
            {
                return global::Independentsoft.Office.Odf.Styles.WrapInfluence.OnceConcurrent;
            }
            else if (value == jv.vtr(176223))
            {
                return global::Independentsoft.Office.Odf.Styles.WrapInfluence.OnceSuccessive;
            }

            // Anything else, including null, is None.
            return global::Independentsoft.Office.Odf.Styles.WrapInfluence.None;
        }

        /// <summary>
        /// Mirror of ParseWrapInfluence. The three named members round-trip, and None falls back to
        /// key 53194.
        /// </summary>
        internal static string FormatWrapInfluence(global::Independentsoft.Office.Odf.Styles.WrapInfluence value)
        {
            switch(value)
            {
                case global::Independentsoft.Office.Odf.Styles.WrapInfluence.Iterative:
                           return jv.vtr(176241);
                case global::Independentsoft.Office.Odf.Styles.WrapInfluence.OnceConcurrent:
                           return jv.vtr(176207);
                case global::Independentsoft.Office.Odf.Styles.WrapInfluence.OnceSuccessive:
                           return jv.vtr(176223);
                default:
                           return jv.vtr(53194);
            }
        }

        /// <summary>
        /// Unlike the other parsers, this one treats the input as a set of flags. It checks whether
        /// each of three key strings appears anywhere in it. Order, separators and repeats do not
        /// matter, and a key found inside a longer word still counts.
        /// </summary>
        internal static global::Independentsoft.Office.Odf.Styles.ProtectType ParseProtectType(string value)
        {
            // The explicit null check is required because IndexOf is called on value below and
            // would throw on null.
            if (value == null)
            {
                return global::Independentsoft.Office.Odf.Styles.ProtectType.None;
            }

            // IndexOf(string) compares using the current culture. A result of 0 or more means the
            // substring was found, even at the very start, which is why the tests below use > -1
            // rather than > 0.
            int contentIndex = value.IndexOf(jv.vtr(56594));
            int positionIndex = value.IndexOf(jv.vtr(20583));
            int sizeIndex = value.IndexOf(jv.vtr(4534));

            // The seven branches cover every found/not-found combination except all three missing.
            // Example: input containing the content and size keys but not the position key gives
            // contentIndex >= 0, positionIndex == -1 and sizeIndex >= 0, which reaches the
            // ContentSize branch.
            if(contentIndex > -1 && positionIndex > -1 && sizeIndex > -1)
            {
                return global::Independentsoft.Office.Odf.Styles.ProtectType.ContentPositionSize;
            }
            else if(contentIndex > -1 && positionIndex > -1 && sizeIndex == -1)
            {
                return global::Independentsoft.Office.Odf.Styles.ProtectType.ContentPosition;
            }
            else if(contentIndex > -1 && positionIndex == -1 && sizeIndex > -1)
            {
                return global::Independentsoft.Office.Odf.Styles.ProtectType.ContentSize;
            }
            else if(contentIndex == -1 && positionIndex > -1 && sizeIndex > -1)
            {
                return global::Independentsoft.Office.Odf.Styles.ProtectType.PositionSize;
            }
            else if(contentIndex > -1 && positionIndex == -1 && sizeIndex == -1)
            {
                return global::Independentsoft.Office.Odf.Styles.ProtectType.Content;
            }
            else if(contentIndex == -1 && positionIndex > -1 && sizeIndex == -1)
            {
                return global::Independentsoft.Office.Odf.Styles.ProtectType.Position;
            }
            else if(contentIndex == -1 && positionIndex == -1 && sizeIndex > -1)
            {
                return global::Independentsoft.Office.Odf.Styles.ProtectType.Size;
            }

            // Reached only when none of the three key strings occurs in value, for example an
            // empty string.
            return global::Independentsoft.Office.Odf.Styles.ProtectType.None;
        }

        /// <summary>
        /// Single-flag members return the same keys the parser searches for. The combined members
        /// use their own keys (176175, 176190, 176137, 176155) rather than joining the single ones.
        /// Their round-trip therefore depends on those strings containing the searched substrings.
        /// </summary>
        internal static string FormatProtectType(global::Independentsoft.Office.Odf.Styles.ProtectType value)
        {
            switch(value)
            {
                case global::Independentsoft.Office.Odf.Styles.ProtectType.Content:
                           return jv.vtr(56594);
                case global::Independentsoft.Office.Odf.Styles.ProtectType.Position:
                           return jv.vtr(20583);
                case global::Independentsoft.Office.Odf.Styles.ProtectType.Size:
                           return jv.vtr(4534);
                case global::Independentsoft.Office.Odf.Styles.ProtectType.ContentPosition:
                           return jv.vtr(176175);
                case global::Independentsoft.Office.Odf.Styles.ProtectType.ContentSize:
                           return jv.vtr(176190);
                case global::Independentsoft.Office.Odf.Styles.ProtectType.PositionSize:
                           return jv.vtr(176137);
                case global::Independentsoft.Office.Odf.Styles.ProtectType.ContentPositionSize:
                           return jv.vtr(176155);
                default:
                           // This formatter alone returns an empty string for None and undefined
                           // values, instead of the shared fallback key 53194.
                           return "";
            }
        }

        /// <summary>
        /// Two-way exact match. Unmatched or null input becomes None.
        /// </summary>
        internal static global::Independentsoft.Office.Odf.Styles.RunThrough ParseRunThrough(string value)
        {
            if (value == jv.vtr(176621))
            {
                return global::Independentsoft.Office.Odf.Styles.RunThrough.Foreground;
            }
            else if (value == jv.vtr(31868))
            {
                return global::Independentsoft.Office.Odf.Styles.RunThrough.Background;
            }

            return global::Independentsoft.Office.Odf.Styles.RunThrough.None;
        }

        /// <summary>
        /// Mirror of ParseRunThrough. Foreground and Background round-trip.
        /// </summary>
        internal static string FormatRunThrough(global::Independentsoft.Office.Odf.Styles.RunThrough value)
        {
            switch(value)
            {
                case global::Independentsoft.Office.Odf.Styles.RunThrough.Foreground:
                           return jv.vtr(176621);
                case global::Independentsoft.Office.Odf.Styles.RunThrough.Background:
                           return jv.vtr(31868);
                default:
                           return jv.vtr(53194);
            }
        }

        /// <summary>
        /// Four-way exact match. Lines (22560) and Line (32250) have distinct keys, and equality
        /// rather than substring search keeps them apart.
        /// </summary>
        internal static global::Independentsoft.Office.Odf.Drawing.ConnectorType ParseConnectorType(string value)
        {
            if (value == jv.vtr(182079))
            {
                return global::Independentsoft.Office.Odf.Drawing.ConnectorType.Standard;
            }
            else if (value == jv.vtr(22560))
            {
                return global::Independentsoft.Office.Odf.Drawing.ConnectorType.Lines;
            }
            else if (value == jv.vtr(32250))
            {
                return global::Independentsoft.Office.Odf.Drawing.ConnectorType.Line;
            }
            else if (value == jv.vtr(31745))
            {
                return global::Independentsoft.Office.Odf.Drawing.ConnectorType.Curve;
            }

            // Unknown or null input gives None.
            return global::Independentsoft.Office.Odf.Drawing.ConnectorType.None;
        }

        /// <summary>
        /// Inverse of ParseConnectorType. Standard, Lines, Line and Curve each return the key their
        /// parser tests.
        /// </summary>
        internal static string FormatConnectorType(global::Independentsoft.Office.Odf.Drawing.ConnectorType value)
        {
            switch(value)
            {
                case global::Independentsoft.Office.Odf.Drawing.ConnectorType.Standard:
                           return jv.vtr(182079);
                case global::Independentsoft.Office.Odf.Drawing.ConnectorType.Lines:
                           return jv.vtr(22560);
                case global::Independentsoft.Office.Odf.Drawing.ConnectorType.Line:
                           return jv.vtr(32250);
                case global::Independentsoft.Office.Odf.Drawing.ConnectorType.Curve:
                           return jv.vtr(31745);
                default:
                           return jv.vtr(53194);
            }
        }

        /// <summary>
        /// Four-way exact match. Section reuses key 42023 with FootnotesPosition.Section, so the
        /// same string parses to Section in both enums.
        /// </summary>
        internal static global::Independentsoft.Office.Odf.Drawing.Kind ParseKind(string value)
        {
            if (value == jv.vtr(155238))
            {
                return global::Independentsoft.Office.Odf.Drawing.Kind.Full;
            }
            else if (value == jv.vtr(42023))
            {
                return global::Independentsoft.Office.Odf.Drawing.Kind.Section;
            }
            else if (value == jv.vtr(98977))
            {
                return global::Independentsoft.Office.Odf.Drawing.Kind.Cut;
            }
            else if (value == jv.vtr(31757))
            {
                return global::Independentsoft.Office.Odf.Drawing.Kind.Arc;
            }

            // Unmatched or null input gives None.
            return global::Independentsoft.Office.Odf.Drawing.Kind.None;
        }

        /// <summary>
        /// Mirror of ParseKind. Full, Section, Cut and Arc round-trip.
        /// </summary>
        internal static string FormatKind(global::Independentsoft.Office.Odf.Drawing.Kind value)
        {
            switch(value)
            {
                case global::Independentsoft.Office.Odf.Drawing.Kind.Full:
                           return jv.vtr(155238);
                case global::Independentsoft.Office.Odf.Drawing.Kind.Section:
                           return jv.vtr(42023);
                case global::Independentsoft.Office.Odf.Drawing.Kind.Cut:
                           return jv.vtr(98977);
                case global::Independentsoft.Office.Odf.Drawing.Kind.Arc:
                           return jv.vtr(31757);
                default:
                           return jv.vtr(53194);
            }
        }

        /// <summary>
        /// Eight-way exact match over named positions. Left, Center and Right share keys with
        /// Adjustment. The other five have keys of their own.
        /// </summary>
        internal static global::Independentsoft.Office.Odf.Drawing.Alignment ParseAlignment(string value)
        {
            if (value == jv.vtr(176842))
            {
                return global::Independentsoft.Office.Odf.Drawing.Alignment.TopLeft;
            }
            else if (value == jv.vtr(32016))
            {
                return global::Independentsoft.Office.Odf.Drawing.Alignment.Top;
            }
            else if (value == jv.vtr(176833))
            {
                return global::Independentsoft.Office.Odf.Drawing.Alignment.TopRight;
            }
            else if (value == jv.vtr(32000))
            {
                return global::Independentsoft.Office.Odf.Drawing.Alignment.Left;
            }
            else if (value == jv.vtr(4364))
            {
                return global::Independentsoft.Office.Odf.Drawing.Alignment.Center;
            }
            else if (value == jv.vtr(32027))
            {
                return global::Independentsoft.Office.Odf.Drawing.Alignment.Right;
            }
            else if (value == jv.vtr(177431))
            {
                return global::Independentsoft.Office.Odf.Drawing.Alignment.BottomLeft;
            }
            else if (value == jv.vtr(176867))
            {
                return global::Independentsoft.Office.Odf.Drawing.Alignment.BottomRight;
            }

            // Unmatched or null input gives None.
            return global::Independentsoft.Office.Odf.Drawing.Alignment.None;
        }

        /// <summary>
        /// Inverse of ParseAlignment. Each of the eight named members returns the key its parser
        /// tests, so all eight round-trip. None and undefined values give key 53194.
        /// </summary>
        internal static string FormatAlignment(global::Independentsoft.Office.Odf.Drawing.Alignment value)
        {
            switch(value)
            {
                case global::Independentsoft.Office.Odf.Drawing.Alignment.TopLeft:
                           return jv.vtr(176842);
                case global::Independentsoft.Office.Odf.Drawing.Alignment.Top:
                           return jv.vtr(32016);
                case global::Independentsoft.Office.Odf.Drawing.Alignment.TopRight:
                           return jv.vtr(176833);
                case global::Independentsoft.Office.Odf.Drawing.Alignment.Left:
                           return jv.vtr(32000);
                case global::Independentsoft.Office.Odf.Drawing.Alignment.Center:
                           return jv.vtr(4364);
                case global::Independentsoft.Office.Odf.Drawing.Alignment.Right:
                           return jv.vtr(32027);
                case global::Independentsoft.Office.Odf.Drawing.Alignment.BottomLeft:
                           return jv.vtr(177431);
                case global::Independentsoft.Office.Odf.Drawing.Alignment.BottomRight:
                           return jv.vtr(176867);
                default:
                           return jv.vtr(53194);
            }
        }

        /// <summary>
        /// Seven-way exact match. Left and Right reuse the Adjustment and Alignment keys 32000 and
        /// 32027. Auto, Up, Down, Horizontal and Vertical have their own keys.
        /// </summary>
        internal static global::Independentsoft.Office.Odf.Drawing.EscapeDirection ParseEscapeDirection(string value)
        {
            if (value == jv.vtr(32491))
            {
                return global::Independentsoft.Office.Odf.Drawing.EscapeDirection.Auto;
            }
            else if (value == jv.vtr(32000))
            {
                return global::Independentsoft.Office.Odf.Drawing.EscapeDirection.Left;
            }
            else if (value == jv.vtr(32027))
            {
                return global::Independentsoft.Office.Odf.Drawing.EscapeDirection.Right;
            }
            else if (value == jv.vtr(148783))
            {
                return global::Independentsoft.Office.Odf.Drawing.EscapeDirection.Up;
            }
            else if (value == jv.vtr(148807))
            {
                return global::Independentsoft.Office.Odf.Drawing.EscapeDirection.Down;
            }
            else if (value == jv.vtr(128173))
            {
                return global::Independentsoft.Office.Odf.Drawing.EscapeDirection.Horizontal;
            }
            else if (value == jv.vtr(128125))
            {
                return global::Independentsoft.Office.Odf.Drawing.EscapeDirection.Vertical;
            }

            // Unmatched or null input gives None.
            return global::Independentsoft.Office.Odf.Drawing.EscapeDirection.None;
        }

        /// <summary>
        /// Mirror of ParseEscapeDirection. Every named member returns the key tested for it, so all
        /// seven round-trip.
        /// </summary>
        internal static string FormatEscapeDirection(global::Independentsoft.Office.Odf.Drawing.EscapeDirection value)
        {
            switch(value)
            {
                case global::Independentsoft.Office.Odf.Drawing.EscapeDirection.Auto:
                           return jv.vtr(32491);
                case global::Independentsoft.Office.Odf.Drawing.EscapeDirection.Left:
                           return jv.vtr(32000);
                case global::Independentsoft.Office.Odf.Drawing.EscapeDirection.Right:
                           return jv.vtr(32027);
                case global::Independentsoft.Office.Odf.Drawing.EscapeDirection.Up:
                           return jv.vtr(148783);
                case global::Independentsoft.Office.Odf.Drawing.EscapeDirection.Down:
                           return jv.vtr(148807);
                case global::Independentsoft.Office.Odf.Drawing.EscapeDirection.Horizontal:
                           return jv.vtr(128173);
                case global::Independentsoft.Office.Odf.Drawing.EscapeDirection.Vertical:
                           return jv.vtr(128125);
                default:
                           return jv.vtr(53194);
            }
        }

        /// <summary>
        /// Five-way exact match. The first equal key decides, and anything else, including null,
        /// falls through to None at the end.
        /// </summary>
        internal static global::Independentsoft.Office.Odf.Styles.StrokeLineJoin ParseStrokeLineJoin(string value)
        {
            if (value == jv.vtr(140118))
            {
                return global::Independentsoft.Office.Odf.Styles.StrokeLineJoin.Miter;
            }
            else if (value == jv.vtr(51987))
            {
                return global::Independentsoft.Office.Odf.Styles.StrokeLineJoin.Round;
            }
            else if (value == jv.vtr(139971))
            {
                return global::Independentsoft.Office.Odf.Styles.StrokeLineJoin.Bevel;
            }
            else if (value == jv.vtr(61166))
            {
                return global::Independentsoft.Office.Odf.Styles.StrokeLineJoin.Middle;
            }
            else if (value == jv.vtr(176634))
            {
                // Inherit is a named member with its own key 176634, separate from None. An
                // inherited value therefore stays distinguishable from an unrecognised one.
                return global::Independentsoft.Office.Odf.Styles.StrokeLineJoin.Inherit;
            }

            return global::Independentsoft.Office.Odf.Styles.StrokeLineJoin.None;
        }

    }
