/*
 * Groups a Prop with its status text and an optional response description; the element's local
 * name and DAV namespace are kept as internal constants.
 */
using System;

namespace Independentsoft.Webdav
{
	public class PropStat
	{
        public PropStat()
        {

        }
        public string ResponseDescription
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
            }
        }
        /// <summary>
        /// Status is kept as the raw string, with no parsing into a code.
        /// </summary>
        public String Status
        {
            get
            {
                return status;
            }
            set
            {
                this.status = value;
            }
        }
        public Prop Prop
        {
            get
            {
                return prop;
            }
            set
            {
                this.prop = value;
            }
        }
		
		private Prop prop;
		private string status;
        private string description;

        internal static readonly string LocalName = "propstat";
        internal static readonly string NamespaceURI = WebdavNameSpace.DAV;
    }
}
