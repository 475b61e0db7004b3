using System.Runtime;
using Independentsoft.Webdav.Exchange.Replication;

namespace Independentsoft.Webdav.Exchange
{    
	/// <summary>Contains the information pertaining to the status of a webdav resource.</summary>
	public class Response
	{
		/// <summary>
		/// Plain container filled from a multistatus response; no field is validated, and any of
		/// the strings and the PropStat array can be null.
		/// </summary>
		private string href;
		private PropStat[] propstat;
		private string status;
		private string description;
        /// <summary>
        /// Left at the enum's default value unless set.
        /// </summary>
        private ChangeType changeType;

		public Response()
		{
		
		}
		/// <summary>Gets the address of the webdav resource.</summary>
		public string HRef
		{
			get
			{
				return href;
			}

			set
			{
				href = value;
			}
		}

		/// <summary>Gets or sets the description.</summary>
		public string Description
		{
			get
			{
				return description;
			}

			set
			{
				description = value;
			}
		}

		/// <summary>Gets or sets the status.</summary>
		public string Status
		{
			get
			{
				return status;
			}

			set
			{
				status = value;
			}
		}

		/// <summary>Gets a list of property information for a webdav resource. Property information holds the name, status, and value of a resource's property.</summary>
		public PropStat[] PropStat
		{
			get
			{
				return propstat;
			}

            set
            {
                propstat = value;
            }
		}

        /// <summary>Gets or sets a change type.</summary>
        public ChangeType ChangeType
        {
            get
            {
                return changeType;
            }

            set
            {
                changeType = value;
            }
        }
    }
}
