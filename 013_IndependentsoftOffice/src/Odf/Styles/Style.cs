/*
 * Abstract base holding a style's name and display name; concrete subclasses must implement rai,
 * which SectionStyle answers with a full Clone.
 */
namespace Independentsoft.Office.Odf.Styles
{
	public abstract class Style
	{
		internal string name;
		internal string displayName;

		internal abstract Style rai();

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public string DisplayName
		{
			get { return displayName; }
			set { displayName = value; }
		}

		protected Style()
		{
		}
	}
}
