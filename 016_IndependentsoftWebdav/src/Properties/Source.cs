/*
 * Names the source property and carries its links as an array, which is null until set.
 */
namespace Independentsoft.Webdav.Properties
{
	public class Source : WebdavProperty
	{		
		private Link[] link;
		
		public Source()
		{
		}

		public Link[] Link
		{	
			get{return this.link;}
			set{this.link = value;}
		}

		public static readonly string Name = "source";
	}
}
