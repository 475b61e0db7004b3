/*
 * Base class that stores a style family and wraps serialized content between fixed strings in
 * Format.
 */
using Independentsoft.Office;
namespace Independentsoft.Office.Odf.Styles
{
	public abstract class DefaultStyle
	{
		public StyleFamily Family
		{
			get
			{
				return family;
			}
			set
			{
				family = value;
			}
		}
		
		internal StyleFamily family = StyleFamily.None;
		
		public override string ToString()
		{
			return Format("");
		}
		
		internal string Format(string content)
		{
			string familyAttribute = "";
			// With family None, the family attribute is left out entirely.
			if (family != StyleFamily.None)
			{
				familyAttribute = jv.vtr(215208) + ih.pvd(family) + jv.vtr(24950);
			}
			
			return jv.vtr(218102) + familyAttribute + jv.vtr(32431) + content + jv.vtr(218073);
		}
	}
}
