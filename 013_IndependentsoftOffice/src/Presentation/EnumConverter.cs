/*
 * Converts between several presentation enums and their string forms, with one Parse/Get pair each
 * for view type, splitter bar state, OLE object color-scheme following, placeholder size and
 * placeholder type. Within a pair both methods use the same jv.vtr keys, so a member that has its
 * own key is written as a string that parses back to that member. Parse methods use exact,
 * case-sensitive string equality and fall back to the enum's None member. Get methods fall back to
 * the string under key 53194.
 */
using System;

namespace Independentsoft.Office.Presentation
{
	internal partial class EnumConverter
	{
		/// <summary>
		/// Walks an if/else chain of exact matches. Text matching none of the eight keys, including
		/// a value that differs only in letter case, gives ViewType.None rather than an error.
		/// </summary>
		internal static ViewType ParseViewType( string value )
		{
			if ( value == jv.vtr( 155382 ) )
			{
				return ViewType.Handout;
			}
			else if ( value == jv.vtr( 155330 ) )
			{
				return ViewType.NotesMaster;
			}
			else if ( value == jv.vtr( 155346 ) )
			{
				return ViewType.Notes;
			}
			else if ( value == jv.vtr( 155304 ) )
			{
				return ViewType.Outline;
			}
			else if ( value == jv.vtr( 155300 ) )
			{
				return ViewType.SlideMaster;
			}
			else if ( value == jv.vtr( 155318 ) )
			{
				return ViewType.SlideSorter;
			}
			else if ( value == jv.vtr( 155264 ) )
			{
				return ViewType.SlideThumbnail;
			}
			else if ( value == jv.vtr( 155287 ) )
			{
				return ViewType.NormalSlide;
			}

			return ViewType.None;
		}

		/// <summary>
		/// Mirrors ParseViewType with the same eight keys. None, or any value outside the listed
		/// members, is written as the key 53194 string.
		/// </summary>
		internal static string GetViewTypeString( ViewType value )
		{
			if ( value == ViewType.Handout )
			{
				return jv.vtr( 155382 );
			}
			else if ( value == ViewType.NotesMaster )
			{
				return jv.vtr( 155330 );
			}
			else if ( value == ViewType.Notes )
			{
				return jv.vtr( 155346 );
			}
			else if ( value == ViewType.Outline )
			{
				return jv.vtr( 155304 );
			}
			else if ( value == ViewType.SlideMaster )
			{
				return jv.vtr( 155300 );
			}
			else if ( value == ViewType.SlideSorter )
			{
				return jv.vtr( 155318 );
			}
			else if ( value == ViewType.SlideThumbnail )
			{
				return jv.vtr( 155264 );
			}
			else if ( value == ViewType.NormalSlide )
			{
				return jv.vtr( 155287 );
			}

			return jv.vtr( 53194 );
		}

		/// <summary>
		/// Uses the same pattern for the three splitter bar states. Text matching none of the three
		/// keys gives SplitterBarState.None.
		/// </summary>
		internal static SplitterBarState ParseSplitterBarState( string value )
		{
			if ( value == jv.vtr( 76741 ) )
			{
				return SplitterBarState.Maximized;
			}
			else if ( value == jv.vtr( 76717 ) )
			{
				return SplitterBarState.Minimized;
			}
			else if ( value == jv.vtr( 155247 ) )
			{
				return SplitterBarState.Restored;
			}

			return SplitterBarState.None;
		}

		internal static string GetSplitterBarStateString( SplitterBarState value )
		{
			if ( value == SplitterBarState.Maximized )
			{
				return jv.vtr( 76741 );
			}
			else if ( value == SplitterBarState.Minimized )
			{
				return jv.vtr( 76717 );
			}
			else if ( value == SplitterBarState.Restored )
			{
				return jv.vtr( 155247 );
			}

			// Returns the shared fallback string, which the other Get methods here also return for
			// members without their own key.
			return jv.vtr( 53194 );
		}

		/// <summary>
		/// Here the key 53194 string, which every Get method in this class returns as its fallback,
		/// maps to a real member, None. Only text matching none of the three keys gives NotDefined.
		/// </summary>
		internal static Drawing.OleObjectFollowColorScheme ParseOleObjectFollowColorScheme( string value )
		{
			if ( value == jv.vtr( 155238 ) )
			{
				return Drawing.OleObjectFollowColorScheme.Full;
			}
			else if ( value == jv.vtr( 53194 ) )
			{
				return Drawing.OleObjectFollowColorScheme.None;
			}
			else if ( value == jv.vtr( 155257 ) )
			{
				return Drawing.OleObjectFollowColorScheme.TextAndBackground;
			}

			return Drawing.OleObjectFollowColorScheme.NotDefined;
		}

		internal static string GetOleObjectFollowColorSchemeString( Drawing.OleObjectFollowColorScheme value )
		{
			if ( value == Drawing.OleObjectFollowColorScheme.Full )
			{
				return jv.vtr( 155238 );
			}
			else if ( value == Drawing.OleObjectFollowColorScheme.None )
			{
				return jv.vtr( 53194 );
			}
			else if ( value == Drawing.OleObjectFollowColorScheme.TextAndBackground )
			{
				return jv.vtr( 155257 );
			}

			// NotDefined falls through to the same key 53194 string that None writes. Writing
			// NotDefined and parsing the result therefore yields None, not NotDefined.
			return jv.vtr( 53194 );
		}

		/// <summary>
		/// Key 155238 is shared with OleObjectFollowColorScheme.Full, so both enums read and write
		/// the same text for Full, and changing that key changes both.
		/// </summary>
		internal static Drawing.PlaceholderSize ParsePlaceholderSize( string value )
		{
			if ( value == jv.vtr( 155238 ) )
			{
				return Drawing.PlaceholderSize.Full;
			}
			else if ( value == jv.vtr( 155215 ) )
			{
				return Drawing.PlaceholderSize.Half;
			}
			else if ( value == jv.vtr( 155202 ) )
			{
				return Drawing.PlaceholderSize.Quarter;
			}

			return Drawing.PlaceholderSize.None;
		}

		/// <summary>
		/// Writes Full, Half or Quarter with the keys ParsePlaceholderSize reads. None falls back
		/// to the key 53194 string.
		/// </summary>
		internal static string GetPlaceholderSizeString( Drawing.PlaceholderSize value )
		{
			if ( value == Drawing.PlaceholderSize.Full )
			{
				return jv.vtr( 155238 );
			}
			else if ( value == Drawing.PlaceholderSize.Half )
			{
				return jv.vtr( 155215 );
			}
			else if ( value == Drawing.PlaceholderSize.Quarter )
			{
				return jv.vtr( 155202 );
			}

			return jv.vtr( 53194 );
		}

		/// <summary>
		/// Checks sixteen placeholder kinds one after another, so an unknown value costs sixteen
		/// string comparisons before PlaceholderType.None is returned.
		/// </summary>
		internal static Drawing.PlaceholderType ParsePlaceholderType( string value )
		{
			if ( value == jv.vtr( 31242 ) )
			{
				return Drawing.PlaceholderType.Body;
			}
			else if ( value == jv.vtr( 58589 ) )
			{
				return Drawing.PlaceholderType.Chart;
			}
			else if ( value == jv.vtr( 155226 ) )
			{
				return Drawing.PlaceholderType.ClipArt;
			}
			else if ( value == jv.vtr( 155218 ) )
			{
				return Drawing.PlaceholderType.CenteredTitle;
			}
			else if ( value == jv.vtr( 101888 ) )
			{
				return Drawing.PlaceholderType.Diagram;
			}
			else if ( value == jv.vtr( 98594 ) )
			{
				return Drawing.PlaceholderType.DateAndTime;
			}
			else if ( value == jv.vtr( 92965 ) )
			{
				return Drawing.PlaceholderType.Footer;
			}
			else if ( value == jv.vtr( 91194 ) )
			{
				return Drawing.PlaceholderType.Header;
			}
			else if ( value == jv.vtr( 155177 ) )
			{
				return Drawing.PlaceholderType.Media;
			}
			else if ( value == jv.vtr( 41300 ) )
			{
				return Drawing.PlaceholderType.Object;
			}
			else if ( value == jv.vtr( 84445 ) )
			{
				return Drawing.PlaceholderType.Picture;
			}
			else if ( value == jv.vtr( 155171 ) )
			{
				return Drawing.PlaceholderType.SlideImage;
			}
			else if ( value == jv.vtr( 98599 ) )
			{
				return Drawing.PlaceholderType.SlideNumber;
			}
			else if ( value == jv.vtr( 155172 ) )
			{
				return Drawing.PlaceholderType.Subtitle;
			}
			else if ( value == jv.vtr( 31236 ) )
			{
				return Drawing.PlaceholderType.Table;
			}
			else if ( value == jv.vtr( 26743 ) )
			{
				return Drawing.PlaceholderType.Title;
			}

			return Drawing.PlaceholderType.None;
		}

		/// <summary>
		/// Each branch must use the same key as the matching branch in ParsePlaceholderType, or a
		/// written placeholder type would read back as a different type or as None.
		/// </summary>
		internal static string GetPlaceholderTypeString( Drawing.PlaceholderType value )
		{
			if ( value == Drawing.PlaceholderType.Body )
			{
				return jv.vtr( 31242 );
			}
			else if ( value == Drawing.PlaceholderType.Chart )
			{
				return jv.vtr( 58589 );
			}
			else if ( value == Drawing.PlaceholderType.ClipArt )
			{
				return jv.vtr( 155226 );
			}
			else if ( value == Drawing.PlaceholderType.CenteredTitle )
			{
				return jv.vtr( 155218 );
			}
			else if ( value == Drawing.PlaceholderType.Diagram )
			{
				return jv.vtr( 101888 );
			}
			else if ( value == Drawing.PlaceholderType.DateAndTime )
			{
				return jv.vtr( 98594 );
			}
			else if ( value == Drawing.PlaceholderType.Footer )
			{
				return jv.vtr( 92965 );
			}
			else if ( value == Drawing.PlaceholderType.Header )
			{
				return jv.vtr( 91194 );
			}
			else if ( value == Drawing.PlaceholderType.Media )
			{
				return jv.vtr( 155177 );
			}
			else if ( value == Drawing.PlaceholderType.Object )
			{
				return jv.vtr( 41300 );
			}
			else if ( value == Drawing.PlaceholderType.Picture )
			{
				return jv.vtr( 84445 );
			}
			else if ( value == Drawing.PlaceholderType.SlideImage )
			{
				return jv.vtr( 155171 );
			}
			else if ( value == Drawing.PlaceholderType.SlideNumber )
			{
				return jv.vtr( 98599 );
			}
			else if ( value == Drawing.PlaceholderType.Subtitle )
			{
				return jv.vtr( 155172 );
			}
			else if ( value == Drawing.PlaceholderType.Table )
			{
				return jv.vtr( 31236 );
			}
			else if ( value == Drawing.PlaceholderType.Title )
			{
				return jv.vtr( 26743 );
			}

			return jv.vtr( 53194 );
		}
	}
}
