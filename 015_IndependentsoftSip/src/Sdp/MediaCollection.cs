using System;
using System.Collections;

namespace Independentsoft.Sip.Sdp
{
	/// <summary>
	/// Ordered list of Media blocks; ToString writes them joined by CRLF.
	/// </summary>
	public class MediaCollection : CollectionBase
	{
		public MediaCollection()
		{
		}


		public int Add(Media media)
		{
			return List.Add(media);
		}


		public Media this[int index]
		{
			get
			{
				return ((Media) List[index]);
			}
		}


		public override string ToString()
		{
			string stringValue = "";

			for(int i=0; i<List.Count; i++)
			{
				stringValue = stringValue + ((Media)List[i]).ToString();
				if(i<List.Count-1)
				{
					stringValue = stringValue + "\r\n";
				}
			}

			return stringValue;
		}
	}
}
