/*
 * Shading patterns ordered alphabetically by name, so Percent5 comes after Percent45; the zero
 * default is Clear.
 */
namespace Independentsoft.Office.Word
{
	public enum ShadingPattern
    {
		Clear,
		DiagonalCross,
		DiagonalStripe,
		HorizontalCross,
		HorizontalStripe,
		/// <summary>
		/// None sits at ordinal five, not at the end.
		/// </summary>
		None,
		Percent10,
		Percent12,
		Percent15,
		Percent20 ,
		Percent25,
		Percent30,
		Percent35,
		Percent37,
		Percent40,
		Percent45,
		/// <summary>
		/// Percent5 has ordinal 16 and follows Percent45 in the list.
		/// </summary>
		Percent5,
		Percent50,
		Percent55,
		Percent60,
		Percent62,
		Percent65,
		Percent70,
		Percent75,
		Percent80,
		Percent85,
		Percent87,
		Percent90,
		Percent95,
		ReverseDiagonalStripe,
		Solid,
		ThinDiagonalCross,
		ThinDiagonalStripe,
		ThinHorizontalCross,
		ThinHorizontalStripe,
		ThinReverseDiagonalStripe,
		ThinVerticalStripe,
        VerticalStripe
    }
}
