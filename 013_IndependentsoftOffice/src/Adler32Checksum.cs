/// <summary>
/// Keeps a running Adler-32 sum. s1 adds each byte and s2 adds each s1, and both are reduced mod
/// 65521 after blocks of at most 3800 bytes. The result is packed as s2 high, s1 low, and Reset
/// starts it at 1.
/// </summary>
class Adler32Checksum
{
	private uint checksumvalue;	

	internal uint Checksum
	{
		get{ return checksumvalue;}
	}

	internal Adler32Checksum()
	{
		Reset();
	}

	internal void Reset() 
	{
		checksumvalue = 1;			
	}

	internal void Update(byte[] b, int off, int len) 
	{
	  uint s1 = checksumvalue & 0xffff;
	  uint s2 = checksumvalue >> 16;

	  while (len > 0) 
	  {
		int n = 3800;
		if (n > len) 
		{
		  n = len;
		}
		len -= n;
		while (--n >= 0) {
		  s1 = s1 + (uint)(b[off++] & 0xff);
		  s2 = s2 + s1;
		}
		s1 %= 65521;
		s2 %= 65521;
	  }

	  checksumvalue = (s2 << 16) | s1;
	}	
}
