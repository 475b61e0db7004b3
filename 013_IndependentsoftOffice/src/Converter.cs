/*
 * Converts between presentation setting values and their string forms, with strings fetched from
 * jv.vtr by numeric key. ScreenSizeToString and ParseScreenSize use the same eleven keys in
 * matching pairs, so each listed size survives a round trip.
 */
using Independentsoft.Office.Presentation;

internal partial class Converter
{
  /// <summary>
  /// Private, so instances can only be created inside the class; the members shown are static.
  /// </summary>
  private Converter() { }

  /// <summary>
  /// Matches b against two strings with ordinal, case-sensitive equality; anything else gives
  /// false.
  /// </summary>
  internal static bool IsTrueValue(string b) {
    if (b == jv.vtr(27694)) {
      return true;
    }

    if (b == jv.vtr(27691)) {
      return true;
    }

    return false;
  }

  internal static string ScreenSizeToString(ScreenSize b) {
    if (b == ScreenSize.Size1024x768) {
      return jv.vtr(55834);
    }

    if (b == ScreenSize.Size1152x882) {
      return jv.vtr(55825);
    }

    if (b == ScreenSize.Size1152x900) {
      return jv.vtr(56296);
    }

    if (b == ScreenSize.Size1280x1024) {
      return jv.vtr(56295);
    }

    if (b == ScreenSize.Size1600x1200) {
      return jv.vtr(56317);
    }

    if (b == ScreenSize.Size1800x1440) {
      return jv.vtr(56267);
    }

    if (b == ScreenSize.Size1920x1200) {
      return jv.vtr(56257);
    }

    if (b == ScreenSize.Size544x376) {
      return jv.vtr(56287);
    }

    if (b == ScreenSize.Size640x480) {
      return jv.vtr(56279);
    }

    if (b == ScreenSize.Size720x512) {
      return jv.vtr(56239);
    }

    if (b == ScreenSize.Size800x600) {
      return jv.vtr(56231);
    }

    // Reached for ScreenSize.None or any unlisted value.
    return jv.vtr(53194);
  }

  /// <summary>
  /// Checks keys in the same order as ScreenSizeToString, so key 55834 maps back to Size1024x768.
  /// </summary>
  internal static ScreenSize ParseScreenSize(string b) {
    if (b == jv.vtr(55834)) {
      return ScreenSize.Size1024x768;
    }

    if (b == jv.vtr(55825)) {
      return ScreenSize.Size1152x882;
    }

    if (b == jv.vtr(56296)) {
      return ScreenSize.Size1152x900;
    }

    if (b == jv.vtr(56295)) {
      return ScreenSize.Size1280x1024;
    }

    if (b == jv.vtr(56317)) {
      return ScreenSize.Size1600x1200;
    }

    if (b == jv.vtr(56267)) {
      return ScreenSize.Size1800x1440;
    }

    if (b == jv.vtr(56257)) {
      return ScreenSize.Size1920x1200;
    }

    if (b == jv.vtr(56287)) {
      return ScreenSize.Size544x376;
    }

    if (b == jv.vtr(56279)) {
      return ScreenSize.Size640x480;
    }

    if (b == jv.vtr(56239)) {
      return ScreenSize.Size720x512;
    }

    if (b == jv.vtr(56231)) {
      return ScreenSize.Size800x600;
    }

    // Unrecognised text falls back to None instead of throwing.
    return ScreenSize.None;
  }
}
