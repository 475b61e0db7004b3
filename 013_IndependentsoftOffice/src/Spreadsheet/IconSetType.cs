/*
 * Lists icon set kinds grouped by the count that starts each name (Three, then Four, then Five),
 * with implicit values from ThreeArrows at 0 to None at 17.
 */
namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents the list of icon set types.   
    /// </summary>
    public enum IconSetType
    {
        ThreeArrows,
        ThreeArrowsGray,
        ThreeFlags,
        ThreeSigns,
        ThreeSymbols,
        ThreeSymbols2,
        ThreeTrafficLights,
        ThreeTrafficLightsBlack,
        FourArrows,
        FourArrowsGray,
        FourRatings,
        FourRedToBlack,
        FourTrafficLights,
        FiveArrows,
        FiveArrowsGray,
        FiveQuarters,
        FiveRatings,
        None,
    }
}
