/*
 * Holds three session settings, a user mailbox string, credentials and a web proxy, which are
 * given through several constructor overloads or changed later through the matching properties;
 * nothing here validates or uses them.
 */
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace Independentsoft.Webdav.Exchange
{
    public class WebdavSession
    {
        private ICredentials credentials;
        private WebProxy proxy;
        private string userMailbox;

        /// <summary>
        /// Leaves all three fields null until the properties are set.
        /// </summary>
        public WebdavSession()
        {            
        }

        public WebdavSession(string userMailbox)
        {
            this.userMailbox = userMailbox;
        }

		public WebdavSession(ICredentials credentials)
		{
            this.credentials = credentials;
		}

        /// <summary>
        /// Chains to the credentials-only constructor, then sets the mailbox.
        /// </summary>
        public WebdavSession(string userMailbox, ICredentials credentials)
            : this(credentials)
        {
            this.userMailbox = userMailbox;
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
        /// Chains to the credentials-and-proxy constructor, so only the mailbox is assigned here.
        /// </summary>
        public WebdavSession(string userMailbox, ICredentials credentials, WebProxy proxy)
            : this(credentials, proxy)
        {
            this.userMailbox = userMailbox;
        }

        /// <summary>
        /// Setters store the value as given, null included, with no check.
        /// </summary>
        public string UserMailbox
        {
            get
            {
                return userMailbox;
            }

            set
            {
                this.userMailbox = value;
            }
        }  

		public WebProxy Proxy
		{
			get
			{
				return proxy;
			}

			set
			{
				this.proxy = value;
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
				this.credentials = value;
			}
		}     
    }
}
