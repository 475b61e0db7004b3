/*
 * Holds a description and an array of Response objects; both are stored and returned directly,
 * with no copying or checks, and start as null.
 */
using System;

namespace Independentsoft.Webdav
{
	public class MultiStatus
	{
        public MultiStatus()
        {

        }
        public string Description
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
        public Response[] Response
        {
            get
            {
                return this.response;
            }
            set
            {
                this.response = value;
            }
        }
		
		private Response[] response;
		private String description;
    }
}
