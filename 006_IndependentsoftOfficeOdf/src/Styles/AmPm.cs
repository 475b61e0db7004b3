// AmPm as 013/src/Odf/Independentsoft.Office.cs holds it. That file stays out of the build, because
// it repeats classes built from 006's copy (AutomaticStyles, VerbatimContent, VerbatimParagraphContent).
namespace Independentsoft.Office.Odf.Styles
{
	public class AmPm
	{
		private bool value;

		public bool Value
		{
			get
			{
				return value;
			}
			set
			{
				this.value = value;
			}
		}

		public AmPm()
		{
		}

		public AmPm(bool value)
		{
			this.value = value;
		}

		public AmPm Clone()
		{
			AmPm amPm = new AmPm();
			amPm.value = value;
			return amPm;
		}

		/// <summary>
		/// Writes its marker only when the value is true. When false it writes an empty string, so
		/// nothing is emitted.
		/// </summary>
		public override string ToString()
		{
			if (value)
			{
				return jv.vtr(216439);
			}
			return "";
		}
	}
}
