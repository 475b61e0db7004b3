/*
 * Base for the typed custom properties, holding the name and version each subclass writes out.
 */
namespace Independentsoft.Office
{
	public abstract class CustomProperty
	{
		internal string name;
		internal int version;

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				this.name = value;
			}
		}

		protected CustomProperty()
		{
		}
	}
}
