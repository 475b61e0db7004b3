internal partial class DrawingEnumConverter {
	/// <summary>
	/// The constructor is private, so the class cannot be created from outside; every member shown
	/// here is static and is called through the type name.
	/// </summary>
	private DrawingEnumConverter() 
	{

	}
/// <summary>
/// Returns true only when the input exactly equals one of the two strings fetched from jv.vtr with
/// keys 27694 and 27691. String == in C# is an ordinal, case-sensitive value comparison, so the
/// input is neither trimmed nor case-folded, and input differing only by case or surrounding spaces
/// gives false.
/// </summary>
internal static bool ParseBoolean(string b) 
{
if (b==jv.vtr(27694) || b==jv.vtr(27691)) 
{
return true;
}
// Any string matching neither key, including an empty one, falls through to false. The method
// never throws on unrecognised input, so callers cannot tell a false value from a malformed one.
return false;
}
/// <summary>
/// Maps a string to a PresetShadowValue with a linear chain of 20 equality tests. Each test
/// compares against a string that jv.vtr returns for an integer key. The keys are the same ones
/// GetPresetShadowValueString uses for the matching members, so adding a member means adding a
/// branch with the same key to both methods.
/// </summary>
internal static Independentsoft.Office.Drawing.PresetShadowValue ParsePresetShadowValue(string b) 
{
// Tests run top to bottom and the first match returns. Order matters only if two keys yield equal
// strings. A miss costs up to 20 string comparisons before the None fallback.
if (b==jv.vtr(146743)) 
{
return Independentsoft.Office.Drawing.PresetShadowValue.TopLeftDrop;
}
if (b==jv.vtr(146697)) 
{
return Independentsoft.Office.Drawing.PresetShadowValue.TopLeftLargeDrop;
}
if (b==jv.vtr(146690)) 
{
return Independentsoft.Office.Drawing.PresetShadowValue.BackLeftLongPerspective;
}
if (b==jv.vtr(146715)) 
{
return Independentsoft.Office.Drawing.PresetShadowValue.BackRightLongPerspective;
}
if (b==jv.vtr(146716)) 
{
return Independentsoft.Office.Drawing.PresetShadowValue.TopLeftDoubleDrop;
}
if (b==jv.vtr(146709)) 
{
return Independentsoft.Office.Drawing.PresetShadowValue.BottomRightSmallDrop;
}
if (b==jv.vtr(146158)) 
{
return Independentsoft.Office.Drawing.PresetShadowValue.FrontLeftLongPerspective;
}
if (b==jv.vtr(146151)) 
{
return Independentsoft.Office.Drawing.PresetShadowValue.FrontRightLongPerspective;
}
if (b==jv.vtr(146168)) 
{
return Independentsoft.Office.Drawing.PresetShadowValue.OuterBox3D;
}
if (b==jv.vtr(146161)) 
{
return Independentsoft.Office.Drawing.PresetShadowValue.InnerBox3D;
}
if (b==jv.vtr(146122)) 
{
return Independentsoft.Office.Drawing.PresetShadowValue.BackCenterPerspective;
}
if (b==jv.vtr(146115)) 
{
return Independentsoft.Office.Drawing.PresetShadowValue.TopRightDrop;
}
if (b==jv.vtr(146117)) 
{
return Independentsoft.Office.Drawing.PresetShadowValue.FrontBottom;
}
if (b==jv.vtr(146142)) 
{
return Independentsoft.Office.Drawing.PresetShadowValue.BackLeftPerspective;
}
if (b==jv.vtr(146128)) 
{
return Independentsoft.Office.Drawing.PresetShadowValue.BackRightPerspective;
}
if (b==jv.vtr(146090)) 
{
return Independentsoft.Office.Drawing.PresetShadowValue.BottomLeftDrop;
}
if (b==jv.vtr(146092)) 
{
return Independentsoft.Office.Drawing.PresetShadowValue.BottomRightDrop;
}
if (b==jv.vtr(146086)) 
{
return Independentsoft.Office.Drawing.PresetShadowValue.FrontLeftPerspective;
}
if (b==jv.vtr(146104)) 
{
return Independentsoft.Office.Drawing.PresetShadowValue.FrontRightPerspective;
}
if (b==jv.vtr(146098)) 
{
return Independentsoft.Office.Drawing.PresetShadowValue.TopLeftSmallDrop;
}
// Unrecognised input ends here as None, not as an exception. A caller that writes the result back
// through GetPresetShadowValueString gets the shared key-53194 string, not the text it read.
return Independentsoft.Office.Drawing.PresetShadowValue.None;
}
/// <summary>
/// Converts the enum back to a string by testing members in the same order and with the same keys
/// as ParsePresetShadowValue. For example, TopRightDrop fails the first 11 tests, matches the 12th
/// and returns jv.vtr(146115). Passing that string to ParsePresetShadowValue gives TopRightDrop
/// again, as long as no earlier key yields an equal string.
/// </summary>
internal static string GetPresetShadowValueString(Independentsoft.Office.Drawing.PresetShadowValue b) 
{
if (b==Independentsoft.Office.Drawing.PresetShadowValue.TopLeftDrop) 
{
return jv.vtr(146743);
}
if (b==Independentsoft.Office.Drawing.PresetShadowValue.TopLeftLargeDrop) 
{
return jv.vtr(146697);
}
if (b==Independentsoft.Office.Drawing.PresetShadowValue.BackLeftLongPerspective) 
{
return jv.vtr(146690);
}
if (b==Independentsoft.Office.Drawing.PresetShadowValue.BackRightLongPerspective) 
{
return jv.vtr(146715);
}
if (b==Independentsoft.Office.Drawing.PresetShadowValue.TopLeftDoubleDrop) 
{
return jv.vtr(146716);
}
if (b==Independentsoft.Office.Drawing.PresetShadowValue.BottomRightSmallDrop) 
{
return jv.vtr(146709);
}
if (b==Independentsoft.Office.Drawing.PresetShadowValue.FrontLeftLongPerspective) 
{
return jv.vtr(146158);
}
if (b==Independentsoft.Office.Drawing.PresetShadowValue.FrontRightLongPerspective) 
{
return jv.vtr(146151);
}
if (b==Independentsoft.Office.Drawing.PresetShadowValue.OuterBox3D) 
{
return jv.vtr(146168);
}
if (b==Independentsoft.Office.Drawing.PresetShadowValue.InnerBox3D) 
{
return jv.vtr(146161);
}
if (b==Independentsoft.Office.Drawing.PresetShadowValue.BackCenterPerspective) 
{
return jv.vtr(146122);
}
if (b==Independentsoft.Office.Drawing.PresetShadowValue.TopRightDrop) 
{
return jv.vtr(146115);
}
if (b==Independentsoft.Office.Drawing.PresetShadowValue.FrontBottom) 
{
return jv.vtr(146117);
}
if (b==Independentsoft.Office.Drawing.PresetShadowValue.BackLeftPerspective) 
{
return jv.vtr(146142);
}
if (b==Independentsoft.Office.Drawing.PresetShadowValue.BackRightPerspective) 
{
return jv.vtr(146128);
}
if (b==Independentsoft.Office.Drawing.PresetShadowValue.BottomLeftDrop) 
{
return jv.vtr(146090);
}
if (b==Independentsoft.Office.Drawing.PresetShadowValue.BottomRightDrop) 
{
return jv.vtr(146092);
}
if (b==Independentsoft.Office.Drawing.PresetShadowValue.FrontLeftPerspective) 
{
return jv.vtr(146086);
}
if (b==Independentsoft.Office.Drawing.PresetShadowValue.FrontRightPerspective) 
{
return jv.vtr(146104);
}
if (b==Independentsoft.Office.Drawing.PresetShadowValue.TopLeftSmallDrop) 
{
return jv.vtr(146098);
}
// None, and any value outside the 20 listed members (such as an integer cast to the enum), returns
// the string for key 53194. This is the same fallback key that GetSystemColorValueString and
// GetSchemeColorValueString use.
return jv.vtr(53194);
}
/// <summary>
/// Maps a string to a SystemColorValue by testing 30 keys in order and returning on the first
/// ordinal match. The keys pair one-to-one with the branches of GetSystemColorValueString, so any
/// change to a key must be made in both methods or one direction of the mapping will drift.
/// </summary>
internal static Independentsoft.Office.Drawing.SystemColorValue ParseSystemColorValue(string b) 
{
if (b==jv.vtr(146100)) 
{
return Independentsoft.Office.Drawing.SystemColorValue.Dark3D;
}
if (b==jv.vtr(146049)) 
{
return Independentsoft.Office.Drawing.SystemColorValue.Light3D;
}
if (b==jv.vtr(146073)) 
{
return Independentsoft.Office.Drawing.SystemColorValue.ActiveBorder;
}
if (b==jv.vtr(146068)) 
{
return Independentsoft.Office.Drawing.SystemColorValue.ActiveCaption;
}
if (b==jv.vtr(146022)) 
{
return Independentsoft.Office.Drawing.SystemColorValue.ApplicationWorkspace;
}
if (b==jv.vtr(31868)) 
{
return Independentsoft.Office.Drawing.SystemColorValue.Background;
}
if (b==jv.vtr(146033)) 
{
return Independentsoft.Office.Drawing.SystemColorValue.ButtonFace;
}
if (b==jv.vtr(145993)) 
{
return Independentsoft.Office.Drawing.SystemColorValue.ButtonHighlight;
}
if (b==jv.vtr(145988)) 
{
return Independentsoft.Office.Drawing.SystemColorValue.ButtonShadow;
}
if (b==jv.vtr(146002)) 
{
return Independentsoft.Office.Drawing.SystemColorValue.ButtonText;
}
if (b==jv.vtr(145962)) 
{
return Independentsoft.Office.Drawing.SystemColorValue.CaptionText;
}
if (b==jv.vtr(145958)) 
{
return Independentsoft.Office.Drawing.SystemColorValue.GradientActiveCaption;
}
if (b==jv.vtr(145928)) 
{
return Independentsoft.Office.Drawing.SystemColorValue.GradientInactiveCaption;
}
if (b==jv.vtr(145936)) 
{
return Independentsoft.Office.Drawing.SystemColorValue.GrayText;
}
// The key for Highlight is tested before the one for HighlightText. Because == needs the whole
// string to be equal, one string being a prefix of another cannot cause a false match here.
if (b==jv.vtr(20569)) 
{
return Independentsoft.Office.Drawing.SystemColorValue.Highlight;
}
if (b==jv.vtr(146415)) 
{
return Independentsoft.Office.Drawing.SystemColorValue.HighlightText;
}
if (b==jv.vtr(146425)) 
{
return Independentsoft.Office.Drawing.SystemColorValue.HotLight;
}
if (b==jv.vtr(146416)) 
{
return Independentsoft.Office.Drawing.SystemColorValue.InactiveBorder;
}
if (b==jv.vtr(146369)) 
{
return Independentsoft.Office.Drawing.SystemColorValue.InactiveCaption;
}
if (b==jv.vtr(146385)) 
{
return Independentsoft.Office.Drawing.SystemColorValue.InactiveCaptionText;
}
if (b==jv.vtr(146341)) 
{
return Independentsoft.Office.Drawing.SystemColorValue.InfoBack;
}
if (b==jv.vtr(146366)) 
{
return Independentsoft.Office.Drawing.SystemColorValue.InfoText;
}
if (b==jv.vtr(146357)) 
{
return Independentsoft.Office.Drawing.SystemColorValue.Menu;
}
if (b==jv.vtr(146312)) 
{
return Independentsoft.Office.Drawing.SystemColorValue.MenuBar;
}
if (b==jv.vtr(146304)) 
{
return Independentsoft.Office.Drawing.SystemColorValue.MenuHighlight;
}
if (b==jv.vtr(146322)) 
{
return Independentsoft.Office.Drawing.SystemColorValue.MenuText;
}
if (b==jv.vtr(146281)) 
{
return Independentsoft.Office.Drawing.SystemColorValue.ScrollBar;
}
if (b==jv.vtr(152260)) 
{
return Independentsoft.Office.Drawing.SystemColorValue.Window;
}
if (b==jv.vtr(146279)) 
{
return Independentsoft.Office.Drawing.SystemColorValue.WindowFrame;
}
if (b==jv.vtr(146291)) 
{
return Independentsoft.Office.Drawing.SystemColorValue.WindowText;
}
// Empty or unknown input yields None, with no exception and no logging.
return Independentsoft.Office.Drawing.SystemColorValue.None;
}
/// <summary>
/// Mirrors ParseSystemColorValue, using the same key for each member in the same order. For
/// example, Window passes 27 failing tests and returns jv.vtr(152260).
/// </summary>
internal static string GetSystemColorValueString(Independentsoft.Office.Drawing.SystemColorValue b) 
{
if (b==Independentsoft.Office.Drawing.SystemColorValue.Dark3D) 
{
return jv.vtr(146100);
}
if (b==Independentsoft.Office.Drawing.SystemColorValue.Light3D) 
{
return jv.vtr(146049);
}
if (b==Independentsoft.Office.Drawing.SystemColorValue.ActiveBorder) 
{
return jv.vtr(146073);
}
if (b==Independentsoft.Office.Drawing.SystemColorValue.ActiveCaption) 
{
return jv.vtr(146068);
}
if (b==Independentsoft.Office.Drawing.SystemColorValue.ApplicationWorkspace) 
{
return jv.vtr(146022);
}
if (b==Independentsoft.Office.Drawing.SystemColorValue.Background) 
{
return jv.vtr(31868);
}
if (b==Independentsoft.Office.Drawing.SystemColorValue.ButtonFace) 
{
return jv.vtr(146033);
}
if (b==Independentsoft.Office.Drawing.SystemColorValue.ButtonHighlight) 
{
return jv.vtr(145993);
}
if (b==Independentsoft.Office.Drawing.SystemColorValue.ButtonShadow) 
{
return jv.vtr(145988);
}
if (b==Independentsoft.Office.Drawing.SystemColorValue.ButtonText) 
{
return jv.vtr(146002);
}
if (b==Independentsoft.Office.Drawing.SystemColorValue.CaptionText) 
{
return jv.vtr(145962);
}
if (b==Independentsoft.Office.Drawing.SystemColorValue.GradientActiveCaption) 
{
return jv.vtr(145958);
}
if (b==Independentsoft.Office.Drawing.SystemColorValue.GradientInactiveCaption) 
{
return jv.vtr(145928);
}
if (b==Independentsoft.Office.Drawing.SystemColorValue.GrayText) 
{
return jv.vtr(145936);
}
if (b==Independentsoft.Office.Drawing.SystemColorValue.Highlight) 
{
return jv.vtr(20569);
}
if (b==Independentsoft.Office.Drawing.SystemColorValue.HighlightText) 
{
return jv.vtr(146415);
}
if (b==Independentsoft.Office.Drawing.SystemColorValue.HotLight) 
{
return jv.vtr(146425);
}
if (b==Independentsoft.Office.Drawing.SystemColorValue.InactiveBorder) 
{
return jv.vtr(146416);
}
if (b==Independentsoft.Office.Drawing.SystemColorValue.InactiveCaption) 
{
return jv.vtr(146369);
}
if (b==Independentsoft.Office.Drawing.SystemColorValue.InactiveCaptionText) 
{
return jv.vtr(146385);
}
if (b==Independentsoft.Office.Drawing.SystemColorValue.InfoBack) 
{
return jv.vtr(146341);
}
if (b==Independentsoft.Office.Drawing.SystemColorValue.InfoText) 
{
return jv.vtr(146366);
}
if (b==Independentsoft.Office.Drawing.SystemColorValue.Menu) 
{
return jv.vtr(146357);
}
if (b==Independentsoft.Office.Drawing.SystemColorValue.MenuBar) 
{
return jv.vtr(146312);
}
if (b==Independentsoft.Office.Drawing.SystemColorValue.MenuHighlight) 
{
return jv.vtr(146304);
}
if (b==Independentsoft.Office.Drawing.SystemColorValue.MenuText) 
{
return jv.vtr(146322);
}
if (b==Independentsoft.Office.Drawing.SystemColorValue.ScrollBar) 
{
return jv.vtr(146281);
}
if (b==Independentsoft.Office.Drawing.SystemColorValue.Window) 
{
return jv.vtr(152260);
}
if (b==Independentsoft.Office.Drawing.SystemColorValue.WindowFrame) 
{
return jv.vtr(146279);
}
if (b==Independentsoft.Office.Drawing.SystemColorValue.WindowText) 
{
return jv.vtr(146291);
}
// None, or any number not among the 30 listed members, returns the string for the shared fallback
// key 53194.
return jv.vtr(53194);
}
/// <summary>
/// Maps a string to a SchemeColorValue with 17 ordered equality tests against jv.vtr strings,
/// returning on the first match. Its keys pair with the branches of GetSchemeColorValueString, and
/// a new scheme member needs a branch in both.
/// </summary>
internal static Independentsoft.Office.Drawing.SchemeColorValue ParseSchemeColorValue(string b) 
{
if (b==jv.vtr(12504)) 
{
return Independentsoft.Office.Drawing.SchemeColorValue.Accent1;
}
if (b==jv.vtr(12496)) 
{
return Independentsoft.Office.Drawing.SchemeColorValue.Accent2;
}
if (b==jv.vtr(12456)) 
{
return Independentsoft.Office.Drawing.SchemeColorValue.Accent3;
}
if (b==jv.vtr(12448)) 
{
return Independentsoft.Office.Drawing.SchemeColorValue.Accent4;
}
if (b==jv.vtr(12472)) 
{
return Independentsoft.Office.Drawing.SchemeColorValue.Accent5;
}
if (b==jv.vtr(12464)) 
{
return Independentsoft.Office.Drawing.SchemeColorValue.Accent6;
}
if (b==jv.vtr(12424)) 
{
return Independentsoft.Office.Drawing.SchemeColorValue.Background1;
}
if (b==jv.vtr(12428)) 
{
return Independentsoft.Office.Drawing.SchemeColorValue.Background2;
}
// Branches are evaluated strictly in source order. When two branches share a key, only the earlier
// branch can ever return for the string that key yields.
if (b==jv.vtr(141534)) 
{
return Independentsoft.Office.Drawing.SchemeColorValue.Dark1;
}
if (b==jv.vtr(141534)) 
{
return Independentsoft.Office.Drawing.SchemeColorValue.Dark2;
}
if (b==jv.vtr(101261)) 
{
return Independentsoft.Office.Drawing.SchemeColorValue.FollowedHyperlink;
}
if (b==jv.vtr(101252)) 
{
return Independentsoft.Office.Drawing.SchemeColorValue.Hyperlink;
}
if (b==jv.vtr(141526)) 
{
return Independentsoft.Office.Drawing.SchemeColorValue.Light1;
}
if (b==jv.vtr(141482)) 
{
return Independentsoft.Office.Drawing.SchemeColorValue.Light2;
}
if (b==jv.vtr(146248)) 
{
return Independentsoft.Office.Drawing.SchemeColorValue.Style;
}
if (b==jv.vtr(101278)) 
{
return Independentsoft.Office.Drawing.SchemeColorValue.Text1;
}
if (b==jv.vtr(101266)) 
{
return Independentsoft.Office.Drawing.SchemeColorValue.Text2;
}
// Unknown or empty input returns None, as the other Parse methods in this class do.
return Independentsoft.Office.Drawing.SchemeColorValue.None;
}
/// <summary>
/// Converts a SchemeColorValue to its string by testing members in the same order as
/// ParseSchemeColorValue and returning jv.vtr for the branch's key. For example, Accent3 fails two
/// tests, matches the third and returns jv.vtr(12456).
/// </summary>
internal static string GetSchemeColorValueString(Independentsoft.Office.Drawing.SchemeColorValue b) 
{
if (b==Independentsoft.Office.Drawing.SchemeColorValue.Accent1) 
{
return jv.vtr(12504);
}
if (b==Independentsoft.Office.Drawing.SchemeColorValue.Accent2) 
{
return jv.vtr(12496);
}
if (b==Independentsoft.Office.Drawing.SchemeColorValue.Accent3) 
{
return jv.vtr(12456);
}
if (b==Independentsoft.Office.Drawing.SchemeColorValue.Accent4) 
{
return jv.vtr(12448);
}
if (b==Independentsoft.Office.Drawing.SchemeColorValue.Accent5) 
{
return jv.vtr(12472);
}
if (b==Independentsoft.Office.Drawing.SchemeColorValue.Accent6) 
{
return jv.vtr(12464);
}
if (b==Independentsoft.Office.Drawing.SchemeColorValue.Background1) 
{
return jv.vtr(12424);
}
if (b==Independentsoft.Office.Drawing.SchemeColorValue.Background2) 
{
return jv.vtr(12428);
}
if (b==Independentsoft.Office.Drawing.SchemeColorValue.Dark1) 
{
return jv.vtr(141534);
}
if (b==Independentsoft.Office.Drawing.SchemeColorValue.Dark2) 
{
return jv.vtr(141534);
}
if (b==Independentsoft.Office.Drawing.SchemeColorValue.FollowedHyperlink) 
{
return jv.vtr(101261);
}
if (b==Independentsoft.Office.Drawing.SchemeColorValue.Hyperlink) 
{
return jv.vtr(101252);
}
if (b==Independentsoft.Office.Drawing.SchemeColorValue.Light1) 
{
return jv.vtr(141526);
}
if (b==Independentsoft.Office.Drawing.SchemeColorValue.Light2) 
{
return jv.vtr(141482);
}
if (b==Independentsoft.Office.Drawing.SchemeColorValue.Style) 
{
return jv.vtr(146248);
}
if (b==Independentsoft.Office.Drawing.SchemeColorValue.Text1) 
{
return jv.vtr(101278);
}
if (b==Independentsoft.Office.Drawing.SchemeColorValue.Text2) 
{
return jv.vtr(101266);
}
// None, or any value not matched above, returns the string for key 53194, the same fallback used
// by the other two Get methods.
return jv.vtr(53194);
}
}
