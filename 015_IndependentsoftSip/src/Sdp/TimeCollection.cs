using System;
using System.Collections;

namespace Independentsoft.Sip.Sdp
{
	/// <summary>
	/// Ordered list of Time blocks; ToString writes them joined by CRLF, or "t=0 0" (an unbounded
	/// session) when the list is empty, since a session description needs one time line.
	/// </summary>
	public class TimeCollection : CollectionBase
	{
		public TimeCollection()
		{
		}


		public int Add(Time time)
		{
			return List.Add(time);
		}


		public Time this[int index]
		{
			get
			{
				return ((Time) List[index]);
			}
		}


		public override string ToString()
		{
			if(List.Count == 0)
			{
				return new Time().ToString();
			}

			string stringValue = "";

			for(int i=0; i<List.Count; i++)
			{
				stringValue = stringValue + ((Time)List[i]).ToString();
				if(i<List.Count-1)
				{
					stringValue = stringValue + "\r\n";
				}
			}

			return stringValue;
		}
	}
}
