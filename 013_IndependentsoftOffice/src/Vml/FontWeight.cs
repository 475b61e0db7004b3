namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of font weights.      
    /// </summary>
    public enum FontWeight
    {
        /// <summary>
        /// Normal is zero. The numbered weights are not in a single ascending run, because Bold and
        /// Bolder sit between them.
        /// </summary>
        Normal,
        Lighter,
        Weight100,
        Weight200,
        Weight300,
        Weight400,
        Bold,
        Bolder,
        Weight500,
        Weight600,
        Weight700,
        Weight800,
        Weight900,
        None,
    }
}
