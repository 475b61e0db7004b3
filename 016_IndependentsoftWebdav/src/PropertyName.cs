/*
 * Names a property by local name and namespace. The one-argument constructor supplies the
 * namespace "DAV:", and the parameterless one leaves both null.
 */
namespace Independentsoft.Webdav
{
	public class PropertyName
	{
        public PropertyName()
        {

        }

        public PropertyName(string name)
            :this(name, "DAV:")
        {
 
        }

        /// <summary>
        /// Neither value is checked; a null name makes PropertyCollection's name lookup throw.
        /// </summary>
        public PropertyName(string name, string ns)
        {
            this.name = name;
            this.ns = ns;
        }
        public string Namespace
        {
            get
            {
                return this.ns;
            }
            set
            {
                this.ns = value;
            }
        }
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

		private string name;
        private string ns;
	}
}
