/*
 * Wraps an array of Property objects and keeps the element's local name and DAV namespace as
 * internal constants.
 */
namespace Independentsoft.Webdav
{
	public class Prop
    {
        public Prop()
        {

        }

        public Property[] Property
        {
            get
            {
                return this.property;
            }
            set
            {
                this.property = value;
            }
        }
		
		private Property[] property;

		internal static readonly string LocalName = "prop";
		internal static readonly string NamespaceURI = WebdavNameSpace.DAV;
	}
}
