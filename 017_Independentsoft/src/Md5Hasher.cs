using System;
using System.IO;

/// <summary>
/// Computes MD5 digests: callers feed bytes through ComputeHash or a TransformBlock sequence,
/// HashCore buffers them into 64-byte blocks for MD5Transform, and HashFinal pads, appends the bit
/// length and returns the 16-byte result.
/// </summary>
internal class Md5Hasher : IDisposable
{
      /// <summary>
      /// Left-rotation counts for the 64 steps: Sxy is the rotation used by round x at position y
      /// within each group of four steps, so every round cycles through its four values four times.
      /// </summary>
      private const byte S11 = 7;
      private const byte S12 = 12;
      private const byte S13 = 17;
      private const byte S14 = 22;
      private const byte S21 = 5;
      private const byte S22 = 9;
      private const byte S23 = 14;
      private const byte S24 = 20;
      private const byte S31 = 4;
      private const byte S32 = 11;
      private const byte S33 = 16;
      private const byte S34 = 23;
      private const byte S41 = 6;
      private const byte S42 = 10;
      private const byte S43 = 15;
      private const byte S44 = 21;
      /// <summary>
      /// Shared padding source: byte 0 is 0x80 and the other 63 bytes are zero, so HashFinal can
      /// feed any prefix of 1 to 64 bytes from it.
      /// </summary>
      private static byte[] padding;
      /// <summary>
      /// Most recent finished digest, set by ComputeHash and TransformFinalBlock; Hash hands out a
      /// copy of it.
      /// </summary>
      protected byte[] Digest;
      /// <summary>
      /// Set to 1 by the first TransformBlock and back to 0 by TransformFinalBlock; while it is 1,
      /// Hash throws because the digest is still being built.
      /// </summary>
      protected int isInitialized;
      /// <summary>
      /// Four 32-bit chaining words, updated once per processed 64-byte block and encoded into the
      /// digest at the end.
      /// </summary>
      private uint[] state;
      /// <summary>
      /// Total message length in bits as a 64-bit value split into a low word [0] and a high word
      /// [1].
      /// </summary>
      private uint[] count;
      /// <summary>
      /// Holds a partial block of fewer than 64 bytes between HashCore calls; count[0] tells how
      /// many of its bytes are valid.
      /// </summary>
      private byte[] _buffer;
      protected int blockSize = 128;

      static Md5Hasher()
      {
        Md5Hasher.padding = new byte[64];
        Md5Hasher.padding[0] = (byte) 128;
      }

      internal Md5Hasher()
      {
        this._buffer = new byte[64];
        this.count = new uint[2];
        this.state = new uint[4];
        this.Initialize();
      }

      public static Md5Hasher Create()
      {
        return new Md5Hasher();
      }

      public static Md5Hasher CreateForAlgorithm(string algorithmName)
      {
        if (algorithmName == StringLookup.hgy(17832))
          return new Md5Hasher();
        throw new NotSupportedException();
      }

      /// <summary>
      /// Bitwise select: each result bit comes from y where x has a 1 and from z where x has a 0.
      /// </summary>
      private static uint F(uint x, uint y, uint z)
      {
        return x & y | ~x & z;
      }

      /// <summary>
      /// Bitwise select driven by z: x where z has a 1, y where z has a 0.
      /// </summary>
      private static uint G(uint x, uint y, uint z)
      {
        return x & z | y & ~z;
      }

      private static uint H(uint x, uint y, uint z)
      {
        return x ^ y ^ z;
      }

      private static uint I(uint x, uint y, uint z)
      {
        return y ^ (x | ~z);
      }

      /// <summary>
      /// Circular left shift; n is always one of the S constants (4 to 23), so both shift counts
      /// stay between 1 and 31.
      /// </summary>
      private static uint ROTATE_LEFT(uint x, byte n)
      {
        return x << (int) n | x >> 32 - (int) n;
      }

      /// <summary>
      /// One step: a becomes b + rotl(a + F(b,c,d) + x + ac, s); uint additions wrap modulo 2^32 in
      /// the default unchecked context. GG, HH and II follow the same shape with their own mixing
      /// function.
      /// </summary>
      private static void FF(ref uint a, uint b, uint c, uint d, uint x, byte s, uint ac)
      {
        a = a + (Md5Hasher.F(b, c, d) + x + ac);
        a = Md5Hasher.ROTATE_LEFT(a, s);
        a = a + b;
      }

      private static void GG(ref uint a, uint b, uint c, uint d, uint x, byte s, uint ac)
      {
        a = a + (Md5Hasher.G(b, c, d) + x + ac);
        a = Md5Hasher.ROTATE_LEFT(a, s);
        a = a + b;
      }

      private static void HH(ref uint a, uint b, uint c, uint d, uint x, byte s, uint ac)
      {
        a = a + (Md5Hasher.H(b, c, d) + x + ac);
        a = Md5Hasher.ROTATE_LEFT(a, s);
        a = a + b;
      }

      private static void II(ref uint a, uint b, uint c, uint d, uint x, byte s, uint ac)
      {
        a = a + (Md5Hasher.I(b, c, d) + x + ac);
        a = Md5Hasher.ROTATE_LEFT(a, s);
        a = a + b;
      }

      /// <summary>
      /// Loads the four starting chaining words and zeroes the length; _buffer is not cleared, but
      /// a zero count makes the next HashCore write from index 0 anyway.
      /// </summary>
      public virtual void Initialize()
      {
        this.count[0] = this.count[1] = 0U;
        this.state[0] = 1732584193U;
        this.state[1] = 4023233417U;
        this.state[2] = 2562383102U;
        this.state[3] = 271733878U;
      }

      /// <summary>
      /// Compresses one 64-byte block starting at offset into state: 64 steps in four rounds of 16,
      /// each step updating one working word, with the argument order rotating a, d, c, b so every
      /// word is updated once per group of four.
      /// </summary>
      private void MD5Transform(byte[] block, int offset)
      {
        uint a = this.state[0];
        uint b = this.state[1];
        uint c = this.state[2];
        uint d = this.state[3];
        uint[] x = new uint[16];
        Md5Hasher.Decode(x, 0, block, offset, 64);

        // Round 1 consumes the message words in order 0 to 15.
        Md5Hasher.FF(ref a, b, c, d, x[0], S11, 3614090360U);
        Md5Hasher.FF(ref d, a, b, c, x[1], S12, 3905402710U);
        Md5Hasher.FF(ref c, d, a, b, x[2], S13, 606105819U);
        Md5Hasher.FF(ref b, c, d, a, x[3], S14, 3250441966U);
        Md5Hasher.FF(ref a, b, c, d, x[4], S11, 4118548399U);
        Md5Hasher.FF(ref d, a, b, c, x[5], S12, 1200080426U);
        Md5Hasher.FF(ref c, d, a, b, x[6], S13, 2821735955U);
        Md5Hasher.FF(ref b, c, d, a, x[7], S14, 4249261313U);
        Md5Hasher.FF(ref a, b, c, d, x[8], S11, 1770035416U);
        Md5Hasher.FF(ref d, a, b, c, x[9], S12, 2336552879U);
        Md5Hasher.FF(ref c, d, a, b, x[10], S13, 4294925233U);
        Md5Hasher.FF(ref b, c, d, a, x[11], S14, 2304563134U);
        Md5Hasher.FF(ref a, b, c, d, x[12], S11, 1804603682U);
        Md5Hasher.FF(ref d, a, b, c, x[13], S12, 4254626195U);
        Md5Hasher.FF(ref c, d, a, b, x[14], S13, 2792965006U);
        Md5Hasher.FF(ref b, c, d, a, x[15], S14, 1236535329U);

        // Round 2 starts at word 1 and advances by 5 modulo 16 (1, 6, 11, 0, ...).
        Md5Hasher.GG(ref a, b, c, d, x[1], S21, 4129170786U);
        Md5Hasher.GG(ref d, a, b, c, x[6], S22, 3225465664U);
        Md5Hasher.GG(ref c, d, a, b, x[11], S23, 643717713U);
        Md5Hasher.GG(ref b, c, d, a, x[0], S24, 3921069994U);
        Md5Hasher.GG(ref a, b, c, d, x[5], S21, 3593408605U);
        Md5Hasher.GG(ref d, a, b, c, x[10], S22, 38016083U);
        Md5Hasher.GG(ref c, d, a, b, x[15], S23, 3634488961U);
        Md5Hasher.GG(ref b, c, d, a, x[4], S24, 3889429448U);
        Md5Hasher.GG(ref a, b, c, d, x[9], S21, 568446438U);
        Md5Hasher.GG(ref d, a, b, c, x[14], S22, 3275163606U);
        Md5Hasher.GG(ref c, d, a, b, x[3], S23, 4107603335U);
        Md5Hasher.GG(ref b, c, d, a, x[8], S24, 1163531501U);
        Md5Hasher.GG(ref a, b, c, d, x[13], S21, 2850285829U);
        Md5Hasher.GG(ref d, a, b, c, x[2], S22, 4243563512U);
        Md5Hasher.GG(ref c, d, a, b, x[7], S23, 1735328473U);
        Md5Hasher.GG(ref b, c, d, a, x[12], S24, 2368359562U);

        // Round 3 starts at word 5 and advances by 3 modulo 16 (5, 8, 11, 14, ...).
        Md5Hasher.HH(ref a, b, c, d, x[5], S31, 4294588738U);
        Md5Hasher.HH(ref d, a, b, c, x[8], S32, 2272392833U);
        Md5Hasher.HH(ref c, d, a, b, x[11], S33, 1839030562U);
        Md5Hasher.HH(ref b, c, d, a, x[14], S34, 4259657740U);
        Md5Hasher.HH(ref a, b, c, d, x[1], S31, 2763975236U);
        Md5Hasher.HH(ref d, a, b, c, x[4], S32, 1272893353U);
        Md5Hasher.HH(ref c, d, a, b, x[7], S33, 4139469664U);
        Md5Hasher.HH(ref b, c, d, a, x[10], S34, 3200236656U);
        Md5Hasher.HH(ref a, b, c, d, x[13], S31, 681279174U);
        Md5Hasher.HH(ref d, a, b, c, x[0], S32, 3936430074U);
        Md5Hasher.HH(ref c, d, a, b, x[3], S33, 3572445317U);
        Md5Hasher.HH(ref b, c, d, a, x[6], S34, 76029189U);
        Md5Hasher.HH(ref a, b, c, d, x[9], S31, 3654602809U);
        Md5Hasher.HH(ref d, a, b, c, x[12], S32, 3873151461U);
        Md5Hasher.HH(ref c, d, a, b, x[15], S33, 530742520U);
        Md5Hasher.HH(ref b, c, d, a, x[2], S34, 3299628645U);

        // Round 4 starts at word 0 and advances by 7 modulo 16 (0, 7, 14, 5, ...).
        Md5Hasher.II(ref a, b, c, d, x[0], S41, 4096336452U);
        Md5Hasher.II(ref d, a, b, c, x[7], S42, 1126891415U);
        Md5Hasher.II(ref c, d, a, b, x[14], S43, 2878612391U);
        Md5Hasher.II(ref b, c, d, a, x[5], S44, 4237533241U);
        Md5Hasher.II(ref a, b, c, d, x[12], S41, 1700485571U);
        Md5Hasher.II(ref d, a, b, c, x[3], S42, 2399980690U);
        Md5Hasher.II(ref c, d, a, b, x[10], S43, 4293915773U);
        Md5Hasher.II(ref b, c, d, a, x[1], S44, 2240044497U);
        Md5Hasher.II(ref a, b, c, d, x[8], S41, 1873313359U);
        Md5Hasher.II(ref d, a, b, c, x[15], S42, 4264355552U);
        Md5Hasher.II(ref c, d, a, b, x[6], S43, 2734768916U);
        Md5Hasher.II(ref b, c, d, a, x[13], S44, 1309151649U);
        Md5Hasher.II(ref a, b, c, d, x[4], S41, 4149444226U);
        Md5Hasher.II(ref d, a, b, c, x[11], S42, 3174756917U);
        Md5Hasher.II(ref c, d, a, b, x[2], S43, 718787259U);
        Md5Hasher.II(ref b, c, d, a, x[9], S44, 3951481745U);

        // The block's result is added to the chaining values rather than replacing them.
        this.state[0] += a;
        this.state[1] += b;
        this.state[2] += c;
        this.state[3] += d;
        for (int i = 0; i < x.Length; i++)
          x[i] = 0U;
      }

      /// <summary>
      /// Writes len bytes from uint words in little-endian order, so 0x04030201 becomes 01 02 03
      /// 04; len must be a multiple of 4 and both arrays must be large enough.
      /// </summary>
      private static void Encode(byte[] output, int outputOffset, uint[] input, int inputOffset, int len)
      {
        int end = outputOffset + len;
        int index = inputOffset;
        for (int i = outputOffset; i < end; i += 4)
        {
          output[i] = (byte) (input[index] & (uint) byte.MaxValue);
          output[i + 1] = (byte) (input[index] >> 8 & (uint) byte.MaxValue);
          output[i + 2] = (byte) (input[index] >> 16 & (uint) byte.MaxValue);
          output[i + 3] = (byte) (input[index] >> 24 & (uint) byte.MaxValue);
          ++index;
        }
      }

      /// <summary>
      /// Inverse of Encode: packs each group of four bytes into one uint, lowest byte first.
      /// </summary>
      private static void Decode(uint[] output, int outputOffset, byte[] input, int inputOffset, int len)
      {
        int end = inputOffset + len;
        int index = outputOffset;
        for (int i = inputOffset; i < end; i += 4)
        {
          output[index] = (uint) input[i] | (uint) input[i + 1] << 8 | (uint) input[i + 2] << 16 | (uint) input[i + 3] << 24;
          ++index;
        }
      }

      /// <summary>
      /// Appends cbSize bytes to the running message. Example: with 10 bytes already buffered and
      /// cbSize 100, partLength is 54; those 54 bytes fill and transform the buffer, no further
      /// full 64-byte block fits (54 + 63 is not below 100), and the last 46 bytes land at buffer
      /// index 0.
      /// </summary>
      protected virtual void HashCore(byte[] rgb, int ibStart, int cbSize)
      {
        // Bytes already buffered equal the byte count modulo 64, taken from the bit count.
        int bufferIndex = (int) (this.count[0] >> 3 & 63U);
        this.count[0] += (uint) (cbSize << 3);
        // If the low word wrapped, its new value is smaller than the amount added, so one is
        // carried into the high word.
        if (this.count[0] < (uint) (cbSize << 3))
          ++this.count[1];
        // cbSize << 3 drops cbSize's top three bits; shifting right by 29 recovers them for the
        // high word.
        this.count[1] += (uint) cbSize >> 29;
        int partLength = 64 - bufferIndex;
        int index;
        if (cbSize >= partLength)
        {
          Buffer.BlockCopy(rgb, ibStart, this._buffer, bufferIndex, partLength);
          this.MD5Transform(this._buffer, 0);
          // Whole blocks are transformed straight from the caller's array, without copying, while
          // at least 64 bytes remain.
          for (index = partLength; index + 63 < cbSize; index += 64)
            this.MD5Transform(rgb, ibStart + index);
          bufferIndex = 0;
        }
        else
          index = 0;
        // Stores the leftover bytes (fewer than 64); when no block was completed, they are
        // appended after the bytes already buffered.
        Buffer.BlockCopy(rgb, ibStart + index, this._buffer, bufferIndex, cbSize - index);
      }

      /// <summary>
      /// Pads the message and appends its original length, then reads out the state and resets it
      /// for the next message.
      /// </summary>
      protected virtual byte[] HashFinal()
      {
        byte[] digest = new byte[16];
        byte[] bits = new byte[8];
        // The length is captured before padding, because the HashCore calls below also advance
        // count.
        Md5Hasher.Encode(bits, 0, this.count, 0, 8);
        int index = (int) (this.count[0] >> 3 & 63U);
        // Pads so the buffered length becomes 56 modulo 64, leaving exactly 8 bytes for the
        // length. Example: with 60 bytes buffered, 60 bytes of padding give 120, which is 56 mod
        // 64; with 56 buffered, a full 64 are added.
        int padLength = index < 56 ? 56 - index : 120 - index;
        this.HashCore(Md5Hasher.padding, 0, padLength);
        // These 8 bytes complete the final block, so HashCore transforms it and leaves the buffer
        // empty.
        this.HashCore(bits, 0, 8);
        Md5Hasher.Encode(digest, 0, this.state, 0, 16);
        this.count[0] = this.count[1] = 0U;
        this.state[0] = 0U;
        this.state[1] = 0U;
        this.state[2] = 0U;
        this.state[3] = 0U;
        this.Initialize();
        return digest;
      }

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
          // Throws while a TransformBlock sequence is open; the clone keeps callers from altering
          // the stored digest.
          if (this.isInitialized != 0)
            throw new InvalidOperationException();
          return (byte[]) this.Digest.Clone();
        }
      }

      public virtual int InputBlockSize
      {
        get
        {
          return this.blockSize;
        }
      }

      public virtual int OutputBlockSize
      {
        get
        {
          return 1;
        }
      }

      public virtual int OutputBlockCount
      {
        get
        {
          return 1;
        }
      }

      public void Clear()
      {
        this.Dispose(true);
      }

      public byte[] ComputeHash(byte[] buffer)
      {
        return this.ComputeHash(buffer, 0, buffer.Length);
      }

      /// <summary>
      /// Restarts the hash, so any input fed earlier through TransformBlock is discarded;
      /// isInitialized is not changed.
      /// </summary>
      public byte[] ComputeHash(byte[] buffer, int offset, int count)
      {
        this.Initialize();
        this.HashCore(buffer, offset, count);
        this.Digest = this.HashFinal();
        return (byte[]) this.Digest.Clone();
      }

      /// <summary>
      /// Reads the stream in 4096-byte chunks until Read returns 0; the stream is left open and at
      /// its end.
      /// </summary>
      public byte[] ComputeHash(Stream inputStream)
      {
        this.Initialize();
        byte[] buffer = new byte[4096];
        int read;
        while ((read = inputStream.Read(buffer, 0, 4096)) > 0)
          this.HashCore(buffer, 0, read);
        this.Digest = this.HashFinal();
        return (byte[]) this.Digest.Clone();
      }

      /// <summary>
      /// Adds one chunk to a running hash and copies it to outputBuffer when one is given, unless
      /// output and input refer to the same array and offset. The first call after construction or
      /// after TransformFinalBlock starts a new message.
      /// </summary>
      public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
      {
        if (inputBuffer == null)
          throw new ArgumentNullException(StringLookup.hgy(17812));
        if (inputOffset < 0)
          throw new ArgumentOutOfRangeException(StringLookup.hgy(17816));
        if (inputCount < 0 || inputCount > inputBuffer.Length)
          throw new ArgumentException(StringLookup.hgy(17804));
        // Written as a subtraction so that offset plus count cannot overflow int.
        if (inputBuffer.Length - inputCount < inputOffset)
          throw new ArgumentOutOfRangeException(StringLookup.hgy(17816));
        if (this.isInitialized == 0)
        {
          this.Initialize();
          this.isInitialized = 1;
        }
        this.HashCore(inputBuffer, inputOffset, inputCount);
        if (outputBuffer != null && (inputBuffer != outputBuffer || inputOffset != outputOffset))
          Buffer.BlockCopy(inputBuffer, inputOffset, outputBuffer, outputOffset, inputCount);
        return inputCount;
      }

      /// <summary>
      /// Adds the last chunk (inputCount may be 0), finishes the digest into Digest and returns a
      /// copy of just that chunk. Without a preceding TransformBlock, the chunk is hashed as a
      /// complete message.
      /// </summary>
      public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
      {
        if (inputBuffer == null)
          throw new ArgumentNullException(StringLookup.hgy(17812));
        if (inputOffset < 0)
          throw new ArgumentOutOfRangeException(StringLookup.hgy(17816));
        if (inputCount < 0 || inputCount > inputBuffer.Length)
          throw new ArgumentException(StringLookup.hgy(17804));
        if (inputBuffer.Length - inputCount < inputOffset)
          throw new ArgumentOutOfRangeException(StringLookup.hgy(17816));
        if (this.isInitialized == 0)
          this.Initialize();
        this.HashCore(inputBuffer, inputOffset, inputCount);
        this.Digest = this.HashFinal();
        byte[] outputBytes = new byte[inputCount];
        Buffer.BlockCopy(inputBuffer, inputOffset, outputBytes, 0, inputCount);
        // Closes the sequence so Hash can return the digest and the next TransformBlock starts
        // fresh.
        this.isInitialized = 0;
        return outputBytes;
      }

      protected virtual void Dispose(bool disposing)
      {
        if (disposing)
          return;
        this.Initialize();
      }

      public void Dispose()
      {
        this.Dispose(true);
      }
}
