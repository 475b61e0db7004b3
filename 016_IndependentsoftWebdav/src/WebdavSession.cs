/*
 * Carries the credentials and proxy for a WebDAV session. The constructors fill only the arguments
 * they are given, so either value may stay null.
 */
using System.Net;

namespace Independentsoft.Webdav
{
	public class WebdavSession
	{				
		private ICredentials			credentials;
		private WebProxy				proxy;
		
		public WebdavSession()
		{
		
		}

		public WebdavSession(ICredentials credentials)
		{
			this.credentials = credentials;
		}

		public WebdavSession(WebProxy proxy)
		{
			this.proxy = proxy;
		}

		public WebdavSession(ICredentials credentials, WebProxy proxy)
		{
			this.credentials = credentials;
			this.proxy = proxy;
		}

        /// <summary>
        /// The Proxy and Credentials properties can replace either value after construction, and
        /// the new values are stored without checks.
        /// </summary>
        public WebProxy Proxy
        {
            get
            {
                return proxy;
            }

            set
            {
                proxy = value;
            }
        }

        public ICredentials Credentials
        {
            get
            {
                return credentials;
            }
            set
            {
                credentials = value;
            }
        }
    }
}
