/*
 * Computes a 16-byte MD4 digest. Input bytes collect in a 64-byte buffer, and each full block is
 * folded by Transform into four 32-bit state words. Finish appends padding and the bit length,
 * then emits the state as little-endian bytes. Each ComputeHash overload runs a fresh instance
 * through Update and then Finish. Finish calls Initialize, so the instance starts over afterwards.
 */
using System;
using System.Text;

class Md4
{
   const int BLOCK_SIZE = 64;

   /// <summary>
   /// Total bytes fed so far. Modulo 64 it gives the fill position in array, and times 8 it becomes
   /// the bit length written by Finish.
   /// </summary>
   long   bytecount ;
   uint[] state = new uint[4] ;
   byte[] array = new byte[64] ;
   /// <summary>
   /// Scratch words for the block being transformed. The copy constructor does not clone it, since
   /// Transform writes all 16 entries before reading any.
   /// </summary>
   uint[] block = new uint[16];  

   public Md4()
   {
      Initialize() ;
   }

   /// <summary>
   /// this() allocates fresh arrays, then state and buffer are replaced by clones so the copy and
   /// the original hash independently.
   /// </summary>
   Md4( Md4 copy ) : this()
   {
      state = (uint[]) copy.state.Clone() ;
      array = (byte[]) copy.array.Clone() ;
      bytecount = copy.bytecount ;
   }

   public object Clone()
   {
      return new Md4( this ) ;
   }

   void Initialize()
   {
      state[0] = 0x67452301 ;
      state[1] = 0xEFCDAB89 ;
      state[2] = 0x98BADCFE ;
      state[3] = 0x10325476 ;

      bytecount = 0 ;
      for ( int i = 0 ; i < BLOCK_SIZE ; i++ )
      {
         array[i] = 0 ;
      }
   }

   void Update( byte inbyte )
   {
      // The byte lands at bytecount mod 64. Filling slot 63 triggers Transform before the count
      // advances, so the next byte starts at offset 0.
      int offset = ( int)( bytecount % BLOCK_SIZE ) ;

      array[offset] = inbyte ;
      
      if ( (offset == (BLOCK_SIZE - 1) ) ) { Transform() ; }                                 
                                 
      bytecount++ ;
   }

	void Update( byte[] input, int index, int length )
   {
      int alength = index + length ;
      int aindex  = index ;

      // The sum is taken as long so a large index plus length cannot wrap past the check.
      if ( index < 0 || length < 0 || ((long) index + length) >  input.Length ) { throw new System.ArgumentOutOfRangeException() ; }

      int offset = ( int)( bytecount % BLOCK_SIZE ) ;
      // Room left in the buffer: with 10 bytes buffered, offset is 10 and padlen 54, so 54 more
      // bytes complete the block.
      int padlen = ( BLOCK_SIZE - offset ) ;

      // The count is raised up front; offset and padlen were already read from the old value.
      bytecount += length ;

      if ( length >= padlen)
      {
         Array.Copy( input, aindex, array, offset, padlen )  ;

         aindex += padlen ;
      
         Transform() ;
         
         // Whole 64-byte blocks are transformed straight from input without copying, while at
         // least 64 bytes remain.
         while ( (aindex + BLOCK_SIZE-1) < alength )
         {
            Transform( input, aindex ) ;

            aindex += BLOCK_SIZE ;
         }

         offset = 0 ;
      }
        
      // A tail shorter than a block is buffered at offset, which is 0 after a transform, for the
      // next Update or Finish.
      if ( aindex < alength )
      {
         Array.Copy( input, aindex, array, offset, alength - aindex ) ;
      }   
   }  

   byte[] Finish()
   {
      int j ;
      int offset = ( int)( bytecount % BLOCK_SIZE ) ;
      // Padding brings the data to 56 mod 64 so the 8 length bytes end a block: offset 20 gives
      // 36, and 20+36+8=64; offset 60 gives 60, and 60+60+8=128.
      int padlen = ( offset < 56 ) ? ( 56 - offset ) : ( 120 - offset ) ;
      byte[] padding = new byte[padlen + 8] ;
      byte[] outbyte = new byte[16] ;

      padding[0] = 0x80 ;

      for ( int i = 0 ; i < 8 ; i++ )
      {
         // The bit count is written little-endian into the last 8 padding bytes, before Update
         // below increases bytecount.
         padding[padlen + i] = (byte)(( bytecount * 8 ) >> (8 * i ));
      }

      this.Update( padding, 0, padding.Length ) ;      

      for ( int i = 0 ; i < 4 ; i++ )
      {
         for ( j = 0 ; j < 4 ; j++ )
         {
            // Each state word is emitted little-endian, state[0] first.
            outbyte[i * 4 + j] = (byte)( state[i] >> ( 8 * j ) );
         }
      }

      Initialize() ;

      return outbyte ;
   }

   internal byte[] ComputeHash( string s ) 
   {
      Md4 md4 = new Md4() ;
      byte[] array = System.Text.Encoding.UTF8.GetBytes( s ) ;
      md4.Update( array, 0, array.Length ) ;           
      
      return md4.Finish() ;
   }
   internal byte[] ComputeHash( byte[] array ) 
   {
      Md4 md4 = new Md4() ;
      md4.Update( array, 0, array.Length ) ;           
      
      return md4.Finish() ;
   }
   internal byte[] ComputeHash( byte inbyte ) 
   {
      Md4 md4 = new Md4() ;
      md4.Update( inbyte ) ;           
      
      return md4.Finish() ;
   }

   void Transform( byte[] input, int index )
   {      
      uint a = this.state[0] ;
      uint b = this.state[1] ;
      uint c = this.state[2] ;
      uint d = this.state[3] ;      

      uint[] X = block ;
      
      for ( int i = 0 ; i < 16; ++i )
      {
         // Four input bytes form each word, least significant first.
         X[i] = (uint)(input[index++] & 0xff)        |
                (uint)(input[index++] & 0xff) << 8  | 
                (uint)(input[index++] & 0xff) << 16 |
                (uint)(input[index++] & 0xff) << 24 ;
      }
      
      // Three rounds of 16 steps: F takes words in order, G by columns, H in bit-reversed index
      // order, each rotating left by the listed shift.
      a = FF( a, b, c, d, X[ 0],  3);   d = FF( d, a, b, c, X[ 1],  7);   c = FF( c, d, a, b, X[ 2], 11);   b = FF( b, c, d, a, X[ 3], 19);
      a = FF( a, b, c, d, X[ 4],  3);   d = FF( d, a, b, c, X[ 5],  7);   c = FF( c, d, a, b, X[ 6], 11);   b = FF( b, c, d, a, X[ 7], 19);
      a = FF( a, b, c, d, X[ 8],  3);   d = FF( d, a, b, c, X[ 9],  7);   c = FF( c, d, a, b, X[10], 11);   b = FF( b, c, d, a, X[11], 19);
      a = FF( a, b, c, d, X[12],  3);   d = FF( d, a, b, c, X[13],  7);   c = FF( c, d, a, b, X[14], 11);   b = FF( b, c, d, a, X[15], 19);  

      a = GG( a, b, c, d, X[ 0],  3);   d = GG( d, a, b, c, X[ 4],  5);   c = GG( c, d, a, b, X[ 8],  9);   b = GG( b, c, d, a, X[12], 13);
      a = GG( a, b, c, d, X[ 1],  3);   d = GG( d, a, b, c, X[ 5],  5);   c = GG( c, d, a, b, X[ 9],  9);   b = GG( b, c, d, a, X[13], 13);
      a = GG( a, b, c, d, X[ 2],  3);   d = GG( d, a, b, c, X[ 6],  5);   c = GG( c, d, a, b, X[10],  9);   b = GG( b, c, d, a, X[14], 13);
      a = GG( a, b, c, d, X[ 3],  3);   d = GG( d, a, b, c, X[ 7],  5);   c = GG( c, d, a, b, X[11],  9);   b = GG( b, c, d, a, X[15], 13);       
      
      a = HH( a, b, c, d, X[ 0],  3);   d = HH( d, a, b, c, X[ 8],  9);   c = HH( c, d, a, b, X[ 4], 11);   b = HH( b, c, d, a, X[12],  15);
      a = HH( a, b, c, d, X[ 2],  3);   d = HH( d, a, b, c, X[10],  9);   c = HH( c, d, a, b, X[ 6], 11);   b = HH( b, c, d, a, X[14],  15);
      a = HH( a, b, c, d, X[ 1],  3);   d = HH( d, a, b, c, X[ 9],  9);   c = HH( c, d, a, b, X[ 5], 11);   b = HH( b, c, d, a, X[13],  15);
      a = HH( a, b, c, d, X[ 3],  3);   d = HH( d, a, b, c, X[11],  9);   c = HH( c, d, a, b, X[ 7], 11);   b = HH( b, c, d, a, X[15],  15);

      // Adding to the previous state chains this block onto all earlier ones.
      this.state[0] += a ;
      this.state[1] += b ;
      this.state[2] += c ;
      this.state[3] += d ;      
   }

   void Transform()
   {      
      Transform( this.array, 0 ) ;
   }
   
   uint FF( uint a, uint b, uint c, uint d, uint k, int s )
   {
      // Where a bit of b is 1 the bit of c is taken, otherwise the bit of d.
      uint e = a + ( (b & c ) | ( (~b) & d ) ) + k ;      
      // Rotates left by s; shifts here range from 3 to 19.
      return ( e << s | e >> 32 - s ) ;   
   }

   uint GG( uint a, uint b, uint c, uint d, uint k, int s )
   {
      // Majority of b, c and d, plus the round constant.
      uint e = a + ( b & c | b & d | c & d ) + k + 0x5A827999 ;      
      return ( e << s | e >> 32 - s ) ;      
   }

   uint HH( uint a, uint b, uint c, uint d, uint k, int s )
   {      
      // Parity of b, c and d, plus the round constant.
      uint e = a + ( b ^ c ^ d ) + k + 0x6ED9EBA1 ;      
      return ( e << s | e >> 32 - s ) ;      
   }
}
