/*
 * Computes MD5 digests of byte arrays in managed code. ComputeHashSegment first resets the
 * context. It then feeds the bytes to ProcessData, which buffers partial 64-byte blocks and passes
 * each full block to Transform. Finally, FinalizeDigest pads the message, appends its bit length
 * and encodes the four state words as the 16-byte result. The state words, the bit counter and the
 * block buffer are shared instance fields, so one instance must not hash two inputs at the same
 * time; after each digest the context is reset and the instance can be reused.
 */
using System;
using System.Security.Cryptography;

/// <summary>
/// Provides a managed implementation of the MD5 algorithm.
/// </summary>
internal class Md5Managed : IDisposable
{
    /// <summary>
    /// Last result of ComputeHashSegment; it stays null until the first hash is computed.
    /// </summary>
    protected byte[] Digest;
    /// <summary>
    /// Four 32-bit chaining words; Reset loads their start values and each Transform adds its block
    /// result into them.
    /// </summary>
    private UInt32[] state = new UInt32[4];
    /// <summary>
    /// count[0] is the low word and count[1] the high word; ProcessData carries from one to the
    /// other.
    /// </summary>
    private UInt32[] count = new UInt32[2] { 0, 0 }; // number of *bits*, mod 2^64); multi-precision counter

    /// <summary>
    /// Bytes that do not yet form a full 64-byte block; how many are held is the bit counter
    /// divided by 8, modulo 64.
    /// </summary>
    private byte[] _buffer; // input buffer
    protected int BlockBits = 128;

    /// <summary>
    /// Rotate amounts, four per round, passed as s to ROL; all lie between 4 and 23, so the right
    /// shift by 32 - n stays between 9 and 28.
    /// </summary>
    const byte S11 = 7;
    const byte S12 = 12;
    const byte S13 = 17;
    const byte S14 = 22;
    const byte S21 = 5;
    const byte S22 = 9;
    const byte S23 = 14;
    const byte S24 = 20;
    const byte S31 = 4;
    const byte S32 = 11;
    const byte S33 = 16;
    const byte S34 = 23;
    const byte S41 = 6;
    const byte S42 = 10;
    const byte S43 = 15;
    const byte S44 = 21;

    /// <summary>
    /// A 0x80 byte followed by 63 zeros; FinalizeDigest feeds a prefix of it to mark where the
    /// message ends.
    /// </summary>
    static private byte[] padding;

    /// <summary>
    /// Creates the instance of the MD5 algorithm implementation.
    /// </summary>
    internal Md5Managed()
    {
        _buffer = new byte[64];
        Reset();
    }

    static Md5Managed()
    {
        padding = new byte[64];
        padding[0] = 0x80;
    }

    /// <summary>
    /// Takes each bit from y where x has a 1 and from z where x has a 0.
    /// </summary>
    static private UInt32 F(UInt32 x, UInt32 y, UInt32 z)
    {
        return ((x & y) | ((~x) & z));
    }

    /// <summary>
    /// Takes each bit from x where z has a 1 and from y where z has a 0.
    /// </summary>
    static private UInt32 G(UInt32 x, UInt32 y, UInt32 z)
    {
        return ((x & z) | (y & (~z)));
    }

    /// <summary>
    /// Bitwise parity of the three words.
    /// </summary>
    static private UInt32 H(UInt32 x, UInt32 y, UInt32 z)
    {
        return (x ^ y ^ z);
    }

    static private UInt32 I(UInt32 x, UInt32 y, UInt32 z)
    {
        return (y ^ (x | (~z)));
    }

    /// <summary>
    /// Rotates x left by n bits.
    /// </summary>
    static private UInt32 ROL(UInt32 x, byte n)
    {
        return ((x << n) | (x >> (32 - n)));
    }

    static private void FF(ref UInt32 a, UInt32 b, UInt32 c, UInt32 d, UInt32 x, byte s, UInt32 ac)
    {
        // These additions are meant to wrap modulo 2^32; unchecked keeps them from throwing
        // OverflowException even if the project is built with overflow checking.
        unchecked
        {
            a += F(b, c, d) + x + (UInt32)ac;
            a = ROL (a, s);
            a += b;
        }
    }

    /// <summary>
    /// Same step as FF, but with G as the mixing function; HH and II differ only in using H and I.
    /// </summary>
    static private void GG(ref UInt32 a, UInt32 b, UInt32 c, UInt32 d, UInt32 x, byte s, UInt32 ac)
    {
        unchecked
        {
            a += G(b, c, d) + x + (UInt32)ac;
            a = ROL (a, s);
            a += b;
       }
    }

    static private void HH(ref UInt32 a, UInt32 b, UInt32 c, UInt32 d, UInt32 x, byte s, UInt32 ac)
    {
        unchecked
        {
            a += H(b, c, d) + x + (UInt32)ac;
            a = ROL (a, s);
            a += b;
        }
    }

    static private void II(ref UInt32 a, UInt32 b, UInt32 c, UInt32 d, UInt32 x, byte s, UInt32 ac)
    {
        unchecked
        {
            a += I(b, c, d) + x + (UInt32)ac;
            a = ROL (a, s);
            a += b;
        }
    }

    /* MD5 initialization. Begins an MD5 operation, writing a new context */
    internal virtual void Reset()
    {
        // Zeroing the counter makes ProcessData start at buffer offset 0, so stale bytes in
        // _buffer are overwritten before they are read.
        count[0] = count[1] = 0;
        /* Load magic initialization constants */
        state[0] = 0x67452301;
        state[1] = 0xefcdab89;
        state[2] = 0x98badcfe;
        state[3] = 0x10325476;
       /* nothing counted, so count=0 */
    }

    /* MD5 block update operation. Continues an MD5 message-digest
     operation, processing another message block */
    protected virtual void ProcessData(byte[] rgb, int ib, int cb)
    {
        int i, j, partLen;

        // Number of bytes already buffered: the bit count divided by 8, modulo 64.
        i = (int) count[0] >> 3 & 63;

        // Adds cb*8 to the low word; if the sum wrapped, it is smaller than the addend, so one is
        // carried to the high word, and cb >> 29 adds the bits of cb*8 that did not fit in 32
        // bits.
        if ((count[0] += (UInt32) cb << 3) < (UInt32) cb << 3)
            count[1]++;
        count[1] += (UInt32) cb >> 29;

        partLen = 64 - i;

        // Example: with 10 bytes buffered and cb = 100, partLen is 54, so 54 bytes complete the
        // buffer, which is transformed; the loop finds no further full block because 54 + 63 is
        // not below 100, and the last 46 bytes are stored at offset 0.
        if (cb >= partLen)
        {
            System.Buffer.BlockCopy(rgb, ib, _buffer, i, partLen);

            Transform ( _buffer, 0 );

            for (j = partLen; j + 64 - 1 < cb; j += 64)
            {
                Transform( rgb, ib+j);
            }
            i = 0;
        }
        else
        {
            j = 0;
        }

        // Keeps the tail, or the whole input when it did not fill the buffer, for the next call;
        // when cb - j is zero nothing is copied.
        System.Buffer.BlockCopy(rgb, ib+j, _buffer, i, cb-j);
    }

    protected virtual byte[] FinalizeDigest()
    {
        UInt32 i;
        int index, padLen;
        byte[] bits = new byte[8];

        // Captures the message length as 8 little-endian bytes before padding, because the
        // ProcessData calls below increase the counter.
        for (i=0;i<bits.Length;i++)
        {
            bits[i] = (byte) ((count[i >> 2] >> ((int)(i << 3) & 31)) & 0xff); 
        }
   
        index = (int) ((count[0] >> 3) & 0x3f);
        // Pads so the buffered length reaches 56 modulo 64, leaving exactly room for the 8 length
        // bytes: with 3 bytes buffered padLen is 53 and one block results; with 60 buffered it is
        // 60, which fills one block and 56 bytes of the next.
        padLen = (index < 56) ? (56 - index) : (120 - index);
        ProcessData (padding, 0, padLen);
        ProcessData (bits, 0, bits.Length);

        byte[] digest = new byte[16];

        // Writes the four state words, least significant byte first, as the 16-byte digest.
        Encode(digest, 0, state, 0, 16);

        // Clears the context before Reset reloads the start values, so the next hash on this
        // instance starts fresh.
        count[0] = count[1] = 0;
        state[0] = 0;
        state[1] = 0;
        state[2] = 0;
        state[3] = 0;
        Reset();

        return digest;
    }
    
    /* MD5 Transform - basic MD5 step. Transforms buf based on in. */
    private void Transform(byte [] block, int offset)
    {
        UInt32 a = state[0];
        UInt32 b = state[1];
        UInt32 c = state[2];
        UInt32 d = state[3];
        UInt32[] x = new UInt32[16];

        // The 64 bytes become 16 little-endian words; 64 steps in four rounds of 16 follow, each
        // step updating one of a, b, c, d with the roles shifting so each word changes four times
        // per round, and each round reads x in its own order.
        Decode(x, 0, block, offset, 64); 

        /* Round 1 */
        FF (ref a, b, c, d, x[ 0], S11, 3614090360u); /* 1 */
        FF (ref d, a, b, c, x[ 1], S12, 3905402710u); /* 2 */
        FF (ref c, d, a, b, x[ 2], S13,  606105819u); /* 3 */
        FF (ref b, c, d, a, x[ 3], S14, 3250441966u); /* 4 */
        FF (ref a, b, c, d, x[ 4], S11, 4118548399u); /* 5 */
        FF (ref d, a, b, c, x[ 5], S12, 1200080426u); /* 6 */
        FF (ref c, d, a, b, x[ 6], S13, 2821735955u); /* 7 */
        FF (ref b, c, d, a, x[ 7], S14, 4249261313u); /* 8 */
        FF (ref a, b, c, d, x[ 8], S11, 1770035416u); /* 9 */
        FF (ref d, a, b, c, x[ 9], S12, 2336552879u); /* 10 */
        FF (ref c, d, a, b, x[10], S13, 4294925233u); /* 11 */
        FF (ref b, c, d, a, x[11], S14, 2304563134u); /* 12 */
        FF (ref a, b, c, d, x[12], S11, 1804603682u); /* 13 */
        FF (ref d, a, b, c, x[13], S12, 4254626195u); /* 14 */
        FF (ref c, d, a, b, x[14], S13, 2792965006u); /* 15 */
        FF (ref b, c, d, a, x[15], S14, 1236535329u); /* 16 */

        /* Round 2 */
        GG (ref a, b, c, d, x[ 1], S21, 4129170786u); /* 17 */
        GG (ref d, a, b, c, x[ 6], S22, 3225465664u); /* 18 */
        GG (ref c, d, a, b, x[11], S23,  643717713u); /* 19 */
        GG (ref b, c, d, a, x[ 0], S24, 3921069994u); /* 20 */
        GG (ref a, b, c, d, x[ 5], S21, 3593408605u); /* 21 */
        GG (ref d, a, b, c, x[10], S22,   38016083u); /* 22 */
        GG (ref c, d, a, b, x[15], S23, 3634488961u); /* 23 */
        GG (ref b, c, d, a, x[ 4], S24, 3889429448u); /* 24 */
        GG (ref a, b, c, d, x[ 9], S21,  568446438u); /* 25 */
        GG (ref d, a, b, c, x[14], S22, 3275163606u); /* 26 */
        GG (ref c, d, a, b, x[ 3], S23, 4107603335u); /* 27 */
        GG (ref b, c, d, a, x[ 8], S24, 1163531501u); /* 28 */
        GG (ref a, b, c, d, x[13], S21, 2850285829u); /* 29 */
        GG (ref d, a, b, c, x[ 2], S22, 4243563512u); /* 30 */
        GG (ref c, d, a, b, x[ 7], S23, 1735328473u); /* 31 */
        GG (ref b, c, d, a, x[12], S24, 2368359562u); /* 32 */

        /* Round 3 */
        HH (ref a, b, c, d, x[ 5], S31, 4294588738u); /* 33 */
        HH (ref d, a, b, c, x[ 8], S32, 2272392833u); /* 34 */
        HH (ref c, d, a, b, x[11], S33, 1839030562u); /* 35 */
        HH (ref b, c, d, a, x[14], S34, 4259657740u); /* 36 */
        HH (ref a, b, c, d, x[ 1], S31, 2763975236u); /* 37 */
        HH (ref d, a, b, c, x[ 4], S32, 1272893353u); /* 38 */
        HH (ref c, d, a, b, x[ 7], S33, 4139469664u); /* 39 */
        HH (ref b, c, d, a, x[10], S34, 3200236656u); /* 40 */
        HH (ref a, b, c, d, x[13], S31,  681279174u); /* 41 */
        HH (ref d, a, b, c, x[ 0], S32, 3936430074u); /* 42 */
        HH (ref c, d, a, b, x[ 3], S33, 3572445317u); /* 43 */
        HH (ref b, c, d, a, x[ 6], S34,   76029189u); /* 44 */
        HH (ref a, b, c, d, x[ 9], S31, 3654602809u); /* 45 */
        HH (ref d, a, b, c, x[12], S32, 3873151461u); /* 46 */
        HH (ref c, d, a, b, x[15], S33,  530742520u); /* 47 */
        HH (ref b, c, d, a, x[ 2], S34, 3299628645u); /* 48 */

        /* Round 4 */
        II (ref a, b, c, d, x[ 0], S41, 4096336452u); /* 49 */
        II (ref d, a, b, c, x[ 7], S42, 1126891415u); /* 50 */
        II (ref c, d, a, b, x[14], S43, 2878612391u); /* 51 */
        II (ref b, c, d, a, x[ 5], S44, 4237533241u); /* 52 */
        II (ref a, b, c, d, x[12], S41, 1700485571u); /* 53 */
        II (ref d, a, b, c, x[ 3], S42, 2399980690u); /* 54 */
        II (ref c, d, a, b, x[10], S43, 4293915773u); /* 55 */
        II (ref b, c, d, a, x[ 1], S44, 2240044497u); /* 56 */
        II (ref a, b, c, d, x[ 8], S41, 1873313359u); /* 57 */
        II (ref d, a, b, c, x[15], S42, 4264355552u); /* 58 */
        II (ref c, d, a, b, x[ 6], S43, 2734768916u); /* 59 */
        II (ref b, c, d, a, x[13], S44, 1309151649u); /* 60 */
        II (ref a, b, c, d, x[ 4], S41, 4149444226u); /* 61 */
        II (ref d, a, b, c, x[11], S42, 3174756917u); /* 62 */
        II (ref c, d, a, b, x[ 2], S43,  718787259u); /* 63 */
        II (ref b, c, d, a, x[ 9], S44, 3951481745u); /* 64 */

        // Adds the block result into the running state, so each block's output depends on every
        // earlier block.
        state[0] += a;
        state[1] += b;
        state[2] += c;
        state[3] += d;

        for (int i = 0; i < x.Length; i++)
        {
            x[i] = 0;
        }
    }

    /* Encodes input (UInt32) into output (byte[]). Assumes len is
       a multiple of 4.
    */
    static private void Encode (byte[] output, System.Int32 outputOffset, UInt32[] src, System.Int32 srcOffset, System.Int32 count)
    {
        int i, j;

        // count is a byte count; each word yields four bytes, least significant first.
        for (i = 0, j = 0; j < count; i++, j += 4)
        {
            output[outputOffset+j]   = (byte) (src[srcOffset+i]        & 0xff);
            output[outputOffset+j+1] = (byte) (src[srcOffset+i] >>  8 & 0xff);
            output[outputOffset+j+2] = (byte) (src[srcOffset+i] >> 16 & 0xff);
            output[outputOffset+j+3] = (byte) (src[srcOffset+i] >> 24 & 0xff);
        }
    }

    /* Decodes input (byte[]) into output (UInt32). Assumes len is
       a multiple of 4.
    */
    static private void Decode (UInt32[] output, System.Int32 start, byte[] block, int index, System.Int32 count) 
    {
          System.Int32 i, j;

          // Reads count bytes from block starting at index, four per word and least significant
          // byte first, into output starting at start.
          for (i = start, j = index; j < count+index; i++, j += 4)
              output[i] = ((UInt32)(block[j])) |
                      (((UInt32)block[j+1]) << 8) |
                      (((UInt32)block[j+2]) << 16) |
                      (((UInt32)block[j+3]) << 24);
    }

    /// <summary>
    /// True because ComputeHashSegment resets the context before every hash.
    /// </summary>
    public virtual bool CanReuseTransform
    { 
        get
        { 
            return true;
        }
    }

    public virtual bool CanTransformMultipleBlocks
    {
        get
        { 
            return true;
        }
    }

    public virtual byte[] Hash
    {
        get
        {
            // Returns a copy, so callers cannot change the stored digest.
            return (byte[]) Digest.Clone(); 
        }
    }

    public virtual int InputBlockSize
    {
        get
        { 
            // Reports BlockBits, which is set to 128.
            return BlockBits; 
        }
    }

    public virtual int OutputBlockSize
    {
       get
       { 
           return 1;
       }
    }

    public virtual int Granularity
    {
       get
       { 
           return 1;
       }
    }

    /// <summary>
    /// Hashes the whole array from offset 0.
    /// </summary>
    public byte[] ComputeHash(byte[] buffer)
    {
        return ComputeHashSegment(buffer, 0, buffer.Length);
    }

    public byte[] ComputeHashSegment(byte[] buffer, int offset, int length)
    {
        // Resetting first means nothing left by an earlier ProcessData call can affect this
        // result.
        Reset();
        ProcessData(buffer, offset, length);
        Digest = FinalizeDigest();
        return (byte[]) Digest.Clone();
    }

    /// <summary>
    /// The instance holds only managed arrays, so there is nothing to release.
    /// </summary>
    public void Dispose()
    {
    }
}
