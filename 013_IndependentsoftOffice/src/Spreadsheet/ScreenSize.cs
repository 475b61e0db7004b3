/*
 * Target screen resolutions, ordered as text rather than by size, so comparing values does not
 * compare resolutions.
 */
namespace Independentsoft.Office.Spreadsheet;

public enum ScreenSize
{
    Size1024x768 = 0,
    Size1152x882,
    Size1152x900,
    Size1280x1024,
    Size1600x1200,
    Size1800x1440,
    Size1920x1200,
    Size544x376,
    Size640x480,
    Size720x512,
    Size800x600,
    None
}
