/*
 * Holds one SDP attribute line as a name plus an optional value and renders it in "a=" form.
 */
using System;

namespace Independentsoft.Sip.Sdp
{
	public class Attribute
	{
		private string name;
		private string value;		

		public Attribute()
		{			
		}

		public Attribute(string name)
		{
			this.name	  = name;			
		}

		public Attribute(string name, string value)
		{
			this.name	  = name;
			this.value	  = value;
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public string Value
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value = value;
			}
		}

		public override string ToString()
        {
            // Only a null value gives the bare form. For example, name "rtpmap" with value "0
            // PCMU/8000" gives "a=rtpmap:0 PCMU/8000".
            if (value != null)
            {
                return "a=" + name + ":" + value;
            }
            else
            {
                return "a=" + name;
            }
        }
	}
}
