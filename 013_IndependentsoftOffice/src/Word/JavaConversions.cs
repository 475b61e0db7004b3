/*
 * Translates between the attribute strings of a Word document and the library's enum values for
 * floating-object positioning, text wrapping, paragraph alignment and shading, plus one boolean
 * flag. Each parse method compares its input against fixed, case-sensitive spellings in an if/else
 * chain and falls back to a default value when nothing matches. Each toString overload runs the
 * reverse mapping through a switch. The parse and write methods for one enum share the same
 * spellings, so a spelling changed in one direction must be changed in the other. All members are
 * static and keep no state, so call order does not matter.
 */
using Independentsoft.Office;
using Independentsoft.Office.Word.Drawing;

namespace Independentsoft.Office.Word
{
	internal partial class JavaConversions
	{
		/// <summary>
		/// The private constructor means no instance can be created outside the class; callers use
		/// only the static helpers.
		/// </summary>
		private JavaConversions(){}
		


		/// <summary>
		/// Returns true only for an exact, case-sensitive match with "1", "-1", "true", "on" or
		/// either of the two strings from jv.vtr. Any other text gives false, including "0",
		/// "false", "TRUE", an empty string or null.
		/// </summary>
		internal static bool isAllowOverlap(string str)
		{
			bool yes = str == "1";
            
			// String == compares ordinally and does not throw on null, so a null input falls
			// through to the final return false.
			if(yes ||
			   str == "-1" ||
			   str == "true" ||
			   str == "on" ||
			   str == jv.vtr(53217) ||
			   str == jv.vtr(53222))
			{
		    	return true;
			}
            
			return false;
		}

		/// <summary>
		/// Unknown text, any casing other than the exact lowercase spelling, and null all give
		/// None, so callers cannot tell a missing attribute from an unrecognised one.
		/// </summary>
		internal static RelativeVerticalAlignment toRelativeVerticalAlignment(string str)
		{
			if (str == "bottom")
			{
				return RelativeVerticalAlignment.Bottom;
			}
			else if (str == "center")
			{
				return RelativeVerticalAlignment.Center;
			}
			else if (str == "inside")
			{
				return RelativeVerticalAlignment.Inside;
			}
			else if (str == "outside")
			{
				return RelativeVerticalAlignment.Outside;
			}
			else if (str == "top")
			{
				return RelativeVerticalAlignment.Top;
			}
			else
			{
				return RelativeVerticalAlignment.None;
			}	
		}
        
		/// <summary>
		/// Inverse of toRelativeVerticalAlignment. None and any out-of-range value write "none",
		/// which the parser in turn maps back to None through its else branch.
		/// </summary>
		internal static string toString(RelativeVerticalAlignment val)
		{
			switch (val) 
			{
				case RelativeVerticalAlignment.Bottom:  
					return "bottom"; 
				case RelativeVerticalAlignment.Center:  
					return "center"; 
				case RelativeVerticalAlignment.Inside:  
					return "inside"; 
				case RelativeVerticalAlignment.Outside:  
					return "outside"; 
				case RelativeVerticalAlignment.Top:  
					return "top"; 
				default:
					return "none"; 
			}
		}

		/// <summary>
		/// Works the same way as the vertical parser, but with left and right in place of top and
		/// bottom; "inside" and "outside" appear in both sets.
		/// </summary>
		internal static RelativeHorizontalAlignment toRelativeHorizontalAlignment(string str)
		{
			if (str == "center")
			{
				return RelativeHorizontalAlignment.Center;
			}
			else if (str == "inside")
			{
				return RelativeHorizontalAlignment.Inside;
			}
			else if (str == "left")
			{
				return RelativeHorizontalAlignment.Left;
			}
			else if (str == "outside")
			{
				return RelativeHorizontalAlignment.Outside;
			}
			else if (str == "right")
			{
				return RelativeHorizontalAlignment.Right;
			}
			else
			{
				return RelativeHorizontalAlignment.None;
			}
		}
        
		/// <summary>
		/// None or undefined values write "none". For example, Right gives "right", which
		/// toRelativeHorizontalAlignment turns back into Right.
		/// </summary>
		internal static string toString(RelativeHorizontalAlignment val)
		{
			switch (val) 
			{
				case RelativeHorizontalAlignment.Center: 
					return "center"; 
				case RelativeHorizontalAlignment.Inside: 
					return "inside"; 
				case RelativeHorizontalAlignment.Left: 
					return "left";
				case RelativeHorizontalAlignment.Outside: 
					return "outside"; 
				case RelativeHorizontalAlignment.Right: 
					return "right";
				default:
					return "none";
			}
		}

		
		/// <summary>
		/// The enum names differ from the spellings here: "margin" becomes PageMargin and "page"
		/// becomes PageEdge, so searching by enum name will not find the attribute text.
		/// </summary>
		internal static VerticalRelativePositioning toVerticalRelPos(string str)
		{
            
			if (str == "bottomMargin")
			{
				return VerticalRelativePositioning.BottomMargin;
			}
			else if (str == "insideMargin")
			{
				return VerticalRelativePositioning.InsideMargin;
			}
			else if(str == "line")
			{
				return VerticalRelativePositioning.Line;
			}
			else if(str == "margin")
			{
				return VerticalRelativePositioning.PageMargin;
			}
			else if(str == "outsideMargin")
			{
				return VerticalRelativePositioning.OutsideMargin;
			}
			else if(str == "page")
			{
				return VerticalRelativePositioning.PageEdge;
			}
			else if(str == "paragraph")
			{
				return VerticalRelativePositioning.Paragraph;
			}
			else if(str == "topMargin")
			{
				return VerticalRelativePositioning.TopMargin;
			}
			else
			{
				return VerticalRelativePositioning.None;
			}
			
		}
                
		/// <summary>
		/// Writes the spellings accepted by toVerticalRelPos, so each listed value round-trips.
		/// Anything else becomes "none", which that parser does not list but still maps to None by
		/// default.
		/// </summary>
		internal static string toString(VerticalRelativePositioning val)
		{
			switch (val) 
			{
				case VerticalRelativePositioning.BottomMargin: 
					return "bottomMargin"; 
				case VerticalRelativePositioning.InsideMargin: 
					return "insideMargin"; 
				case VerticalRelativePositioning.Line: 
					return "line"; 
				case VerticalRelativePositioning.PageMargin: 
					return "margin"; 
				case VerticalRelativePositioning.OutsideMargin: 
					return "outsideMargin"; 
				case VerticalRelativePositioning.PageEdge: 
					return "page";
				case VerticalRelativePositioning.Paragraph: 
					return "paragraph"; 
				case VerticalRelativePositioning.TopMargin: 
					return "topMargin"; 
				default:
					return "none";
			}
		}

		internal static HorizontalRelativePositioning toHorizontalRelPos(string str){
			// "character" is the attribute spelling for Character (the short "char" is also
			// accepted); the names in the file differ from the enum names, so match on the file
			// strings.
			if(str == "character" || str == "char")
			{
				return HorizontalRelativePositioning.Character;
			}
			else if(str == "column")
			{
				return HorizontalRelativePositioning.Column;
			}
			else if(str == "insideMargin")
			{
				return HorizontalRelativePositioning.InsideMargin;
			}
			else if(str == "leftMargin")
			{
				return HorizontalRelativePositioning.LeftMargin;
			}
			else if(str == "margin")
			{
				// As in the vertical parser, the bare "margin" means PageMargin and "page" means
				// PageEdge. The horizontal set adds column, leftMargin and rightMargin in place of
				// line, paragraph and the top and bottom margins.
				return HorizontalRelativePositioning.PageMargin;
			}
			else if(str == "outsideMargin")
			{
				return HorizontalRelativePositioning.OutsideMargin;
			}
			else if(str == "page")
			{
				return HorizontalRelativePositioning.PageEdge;
			}
			else if(str == "rightMargin")
			{
				return HorizontalRelativePositioning.RightMargin;
			}
			else
			{
				return HorizontalRelativePositioning.None;
			}	
		}
        
		/// <summary>
		/// Writes the long "character" form for Character, so input "char" is read as Character but
		/// written back as "character". Unknown values write "none".
		/// </summary>
		internal static string toString(HorizontalRelativePositioning val){
			switch (val) 
			{
				case HorizontalRelativePositioning.Character: 
					return "character"; 
				case HorizontalRelativePositioning.Column: 
					return "column"; 
				case HorizontalRelativePositioning.InsideMargin: 
					return "insideMargin"; 
				case HorizontalRelativePositioning.LeftMargin: 
					return "leftMargin"; 
				case HorizontalRelativePositioning.PageMargin: 
					return "margin"; 
				case HorizontalRelativePositioning.OutsideMargin: 
					return "outsideMargin"; 
				case HorizontalRelativePositioning.PageEdge: 
					return "page";
				case HorizontalRelativePositioning.RightMargin: 
					return "rightMargin"; 
				default:
					return "none";
			}
		}

		/// <summary>
		/// Unlike the other parsers, this one has no None result. Any string not matched, including
		/// null, an empty string and "right", falls through to RightSideOnly.
		/// </summary>
		internal static WrapText toWrapText(string str){
			if(str == "bothSides")
			{
				return WrapText.BothSides;
			}
			else if(str == "largest")
			{
				return WrapText.LargestSideOnly;
			}
			else if(str == "left")
			{
				return WrapText.LeftSideOnly;
			}
			else 
			{
				return WrapText.RightSideOnly;
			}	
		}
        
		/// <summary>
		/// Mirrors toWrapText with the same fallback: RightSideOnly and any undefined value both
		/// write "right". Every written value therefore parses back to one of the four members.
		/// </summary>
		internal static string toString(WrapText val){
			switch (val) 
			{
				case WrapText.BothSides: 
					return "bothSides"; 
				case WrapText.LargestSideOnly: 
					return "largest";
				case WrapText.LeftSideOnly: 
					return "left"; 
				default:
					return "right";
			}
		}
		
		
		/// <summary>
		/// Several short spellings map to longer enum names: "high", "low" and "med" give
		/// HighKashida, LowKashida and MediumKashida, and "mod" gives ListTab. "left"/"right" and
		/// "start"/"end" stay distinct values rather than being merged.
		/// </summary>
		internal static HorizontalAlignmentType toAlignment(string str)
		{
			if (str == "both")
			{
				return HorizontalAlignmentType.Both;
			}
			else if (str == "center")
			{
				return HorizontalAlignmentType.Center;
			}
			else if (str == "distribute")
			{
				return HorizontalAlignmentType.Distribute;
			}
			else if (str == "high")
			{
				return HorizontalAlignmentType.HighKashida;
			}
			else if (str == "low")
			{
				return HorizontalAlignmentType.LowKashida;
			}
			else if (str == "med")
			{
				return HorizontalAlignmentType.MediumKashida;
			}
			else if (str == "mod")
			{
				return HorizontalAlignmentType.ListTab;
			}
			else if (str == "right")
			{
				return HorizontalAlignmentType.Right;
			}
			else if (str == "thaiDistribute")
			{
				return HorizontalAlignmentType.ThaiDistribute;
			}
			else if (str == "left")
			{
				return HorizontalAlignmentType.Left;
			}
			else if (str == "start")
			{
				return HorizontalAlignmentType.Start;
			}
			else if (str == "end")
			{
				return HorizontalAlignmentType.End;
			}
			
			// Reached for null, an empty string or any unlisted spelling; for example, "justify"
			// or "Center" returns None.
			return HorizontalAlignmentType.None;
		}

		/// <summary>
		/// Writes back the same short forms toAlignment accepts, so MediumKashida becomes "med" and
		/// ListTab becomes "mod". None or undefined values give "none", which toAlignment maps back
		/// to None.
		/// </summary>
		internal static string toString(HorizontalAlignmentType val)
		{
			switch (val) 
			{
				case HorizontalAlignmentType.Both:  
					return "both"; 
				case HorizontalAlignmentType.Center:  
					return "center"; 
				case HorizontalAlignmentType.Distribute:  
					return "distribute"; 
				case HorizontalAlignmentType.HighKashida:  
					return "high"; 
				case HorizontalAlignmentType.LowKashida:  
					return "low"; 
				case HorizontalAlignmentType.MediumKashida:  
					return "med"; 
				case HorizontalAlignmentType.ListTab:  
					return "mod"; 
				case HorizontalAlignmentType.Right:  
					return "right"; 
				case HorizontalAlignmentType.ThaiDistribute:  
					return "thaiDistribute"; 
				case HorizontalAlignmentType.Left:  
					return "left";
				case HorizontalAlignmentType.Start:  
					return "start";
				case HorizontalAlignmentType.End:  
					return "end";
				default:
					return "none"; 
			}
		}
		
        /// <summary>
        /// Most names use abbreviations such as "horz", "vert", "diag" and "pct" followed by the
        /// percentage; for example, Percent37 becomes "pct37". Two cases take their text from
        /// jv.vtr instead of a literal.
        /// </summary>
        internal static string toString(ShadingPattern shadingPattern)
        {
            switch (shadingPattern)
            {
                case ShadingPattern.Clear:
                    return "clear";
                case ShadingPattern.DiagonalCross:
                    return jv.vtr(52999);
                case ShadingPattern.DiagonalStripe:
                    return jv.vtr(53021);
                case ShadingPattern.HorizontalCross:
                    return "horzCross";
                case ShadingPattern.HorizontalStripe:
                    return "horzStripe";
                // None and the default branch both write "nil", so an undefined enum value is
                // written the same way as no pattern.
                case ShadingPattern.None:
                    return "nil";
                case ShadingPattern.Percent10:
                    return "pct10";
                case ShadingPattern.Percent12:
                    return "pct12";
                case ShadingPattern.Percent15:
                    return "pct15";
                case ShadingPattern.Percent20:
                    return "pct20";
                case ShadingPattern.Percent25:
                    return "pct25";
                case ShadingPattern.Percent30:
                    return "pct30";
                case ShadingPattern.Percent35:
                    return "pct35";
                case ShadingPattern.Percent37:
                    return "pct37";
                case ShadingPattern.Percent40:
                    return "pct40";
                case ShadingPattern.Percent45:
                    return "pct45";
                case ShadingPattern.Percent5:
                    return "pct5";
                case ShadingPattern.Percent50:
                    return "pct50";
                case ShadingPattern.Percent55:
                    return "pct55";
                case ShadingPattern.Percent60:
                    return "pct60";
                case ShadingPattern.Percent62:
                    return "pct62";
                case ShadingPattern.Percent65:
                    return "pct65";
                case ShadingPattern.Percent70:
                    return "pct70";
                case ShadingPattern.Percent75:
                    return "pct75";
                case ShadingPattern.Percent80:
                    return "pct80";
                case ShadingPattern.Percent85:
                    return "pct85";
                case ShadingPattern.Percent87:
                    return "pct87";
                case ShadingPattern.Percent90:
                    return "pct90";
                case ShadingPattern.Percent95:
                    return "pct95";
                case ShadingPattern.ReverseDiagonalStripe:
                    return "reverseDiagStripe";
                case ShadingPattern.Solid:
                    return "solid";
                case ShadingPattern.ThinDiagonalCross:
                    return "thinDiagCross";
                case ShadingPattern.ThinDiagonalStripe:
                    return "thinDiagStripe";
                case ShadingPattern.ThinHorizontalCross:
                    return "thinHorzCross";
                case ShadingPattern.ThinHorizontalStripe:
                    return "thinHorzStripe";
                case ShadingPattern.ThinReverseDiagonalStripe:
                    return "thinReverseDiagStripe";
                case ShadingPattern.ThinVerticalStripe:
                    return "thinVertStripe";
                case ShadingPattern.VerticalStripe:
                    return "vertStripe";  
                default:
                    return "nil";
            }
        }
	}
}
