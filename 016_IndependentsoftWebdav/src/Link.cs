/*
 * Holds a Src and a Dest string with no checks on either; a new instance has both null.
 */
namespace Independentsoft.Webdav
{
	public class Link
	{
        public Link()
        {

        }
        public string Src
        {
            get
            {
                return this.src;
            }
            set
            {
                this.src = value;
            }
        }
        public string Dest
        {
            get
            {
                return this.dest;
            }
            set
            {
                this.dest = value;
            }
        }
		
        private string src;
        private string dest;
	}
}
