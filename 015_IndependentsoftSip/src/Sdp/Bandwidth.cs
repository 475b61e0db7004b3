/*
 * Holds one bandwidth entry as a type text and an integer value.
 */
using System;

namespace Independentsoft.Sip.Sdp
{
	public class Bandwidth
	{
		private string type;
		private int    bValue;


		public Bandwidth()
        {
		}


        public Bandwidth(string type, int value)
        {
			this.type = type;
			this.bValue  = value;
		}


        /// <summary>
        /// For type AS and value 128 this gives AS:128 with no line prefix; BandwidthCollection
        /// adds the b= in front.
        /// </summary>
        public override string ToString()
        {
			return type + ":" + bValue;
		}


        public string Type
        {
			get
			{
				return type;
			}
			set
			{
				type=value;
			}
		}


        public int Value
        {
			get
			{
				return bValue;
			}
			set
			{
				bValue = value;
			}
		}
	}
}
