/*
 * Recovers the plaintext of a BIFF8 workbook stream that was encrypted with RC4 under the default
 * password. TryDecrypt finds the FILEPASS record near the start and checks that it declares RC4
 * version 1.1. It then reads the salt and verifier fields, derives a 5 byte base key from the
 * password and salt, and confirms that key by decrypting the verifier. DecryptStream walks the
 * record chain to mark which bytes are ciphertext, then XORs those bytes with a keystream that is
 * rekeyed every 1024 stream bytes. Each RC4 instance is created, consumed in order and discarded
 * inside a single method, so no state is kept between calls.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Independentsoft.Office.Spreadsheet.Xls
{
    /// <summary>
    /// Standard RC4 decryption of password-protected (MS-OFFCRYPTO rev 1.1) BIFF8 .xls
    /// workbooks, opened with the default password.
    /// </summary>
    static class XlsDecryptor
    {
        /// <summary>
        /// A fresh RC4 key is derived for each 1024 byte slice of the whole stream, counted from
        /// offset 0 rather than from the start of any record.
        /// </summary>
        private const int BlockSize = 1024;
        private const string DefaultPassword = "VelvetSweatshop";

        // Records that are stored in plaintext even in an encrypted stream.
        private static bool IsPlaintextData(int sid)
        {
            // DecryptStream calls this for every record; a true result leaves the record's data
            // bytes unmasked, although the keystream still advances over them.
            switch (sid)
            {
                case 0x002F: // FILEPASS
                case 0x00E1: // INTERFACEHDR
                case 0x0138: // RRDHEAD
                case 0x0194: // USREXCL
                case 0x0195: // FILELOCK
                case 0x0196: // RRDINFO
                case 0x0809: // BOF
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Attempts to decrypt an encrypted .xls stream using the default password.
        /// Returns the decrypted stream, or null when the stream is not an encrypted workbook
        /// or the default password does not match.
        /// </summary>
        public static byte[] TryDecrypt(byte[] stream)
        {
            // Every failure path below returns null, so a caller cannot tell an unencrypted file
            // from a wrong password or a truncated header.
            int filePassIndex = FindFilePass(stream);
            if (filePassIndex < 0)
            {
                return null;
            }

            int p = filePassIndex + 4; // skip the record header

            if (p + 2 > stream.Length)
            {
                return null;
            }

            // Header fields are little-endian 16 bit values; for example, bytes 01 00 give 0x0001.
            int encryptionType = stream[p] | (stream[p + 1] << 8);

            if (encryptionType != 0x0001) // RC4
            {
                return null;
            }

            if (p + 6 > stream.Length)
            {
                return null;
            }

            int majorVersion = stream[p + 2] | (stream[p + 3] << 8);
            int minorVersion = stream[p + 4] | (stream[p + 5] << 8);

            if (majorVersion != 0x0001 || minorVersion != 0x0001)
            {
                return null;
            }

            // After the type come two 2 byte version fields and three 16 byte fields: salt at p+6,
            // verifier at p+22 and hash at p+38, so 54 bytes must exist from p.
            if (p + 6 + 48 > stream.Length)
            {
                return null;
            }

            byte[] salt = new byte[16];
            byte[] encryptedVerifier = new byte[16];
            byte[] encryptedVerifierHash = new byte[16];

            Array.Copy(stream, p + 6, salt, 0, 16);
            Array.Copy(stream, p + 22, encryptedVerifier, 0, 16);
            Array.Copy(stream, p + 38, encryptedVerifierHash, 0, 16);

            // The base key depends on the salt, so each file gets its own key even though every
            // file shares the default password.
            byte[] baseKey = DeriveBaseKey(DefaultPassword, salt);

            // This check is what rejects a wrong password; DecryptStream has no way to detect one
            // and would return scrambled bytes.
            if (!VerifyPassword(baseKey, encryptedVerifier, encryptedVerifierHash))
            {
                return null;
            }

            return DecryptStream(stream, baseKey);
        }

        // Locates the FILEPASS record without depending on the BOF version being readable yet.
        private static int FindFilePass(byte[] stream)
        {
            int position = 0;

            // Records are walked by their header: a 2 byte sid, a 2 byte size, then that many data
            // bytes; for example, a record at 0 with size 16 puts the next header at 20.
            while (position + 4 <= stream.Length)
            {
                int sid = stream[position] | (stream[position + 1] << 8);
                int size = stream[position + 2] | (stream[position + 3] << 8);

                if (sid == 0x002F) // FILEPASS
                {
                    return position;
                }

                // Stops early at SST or BOUNDSHEET, or once the position passes 4096, and returns
                // -1 as if the stream were not encrypted.
                if (sid == 0x00FC || sid == 0x0085 || position > 4096) // SST, BOUNDSHEET, or too far
                {
                    break;
                }

                position += 4 + size;
            }

            return -1;
        }

        // MS-OFFCRYPTO 2.3.6.2: 40 bit base key from the password and a 16 byte salt.
        private static byte[] DeriveBaseKey(string password, byte[] salt)
        {
            // Encoding.Unicode produces UTF-16LE, two bytes per character, before the first MD5.
            byte[] passwordBytes = Encoding.Unicode.GetBytes(password);

            using (MD5 md5 = MD5.Create())
            {
                byte[] passwordHash = md5.ComputeHash(passwordBytes);

                // Sixteen copies of a 21 byte unit, each holding the first 5 bytes of the password
                // hash followed by the whole salt, give 336 bytes in all.
                byte[] buffer = new byte[16 * 21];

                for (int i = 0; i < 16; i++)
                {
                    Array.Copy(passwordHash, 0, buffer, i * 21, 5);
                    Array.Copy(salt, 0, buffer, i * 21 + 5, 16);
                }

                byte[] hash = md5.ComputeHash(buffer);

                // Only the first 5 bytes of the second MD5 are kept as the base key.
                byte[] baseKey = new byte[5]; // 40 bit RC4
                Array.Copy(hash, 0, baseKey, 0, 5);

                return baseKey;
            }
        }

        /// <summary>
        /// Makes the per-block RC4 key as MD5 of the base key followed by the block number in
        /// little-endian order; for example, block 2 appends 02 00 00 00 to the 5 key bytes, giving
        /// a 9 byte input and a 16 byte key.
        /// </summary>
        private static byte[] BlockKey(byte[] baseKey, int block)
        {
            byte[] input = new byte[baseKey.Length + 4];
            Array.Copy(baseKey, 0, input, 0, baseKey.Length);
            input[baseKey.Length] = (byte)(block & 0xFF);
            input[baseKey.Length + 1] = (byte)((block >> 8) & 0xFF);
            input[baseKey.Length + 2] = (byte)((block >> 16) & 0xFF);
            input[baseKey.Length + 3] = (byte)((block >> 24) & 0xFF);

            using (MD5 md5 = MD5.Create())
            {
                return md5.ComputeHash(input);
            }
        }

        private static bool VerifyPassword(byte[] baseKey, byte[] encryptedVerifier, byte[] encryptedVerifierHash)
        {
            // Verification uses block 0's key, and one RC4 instance decrypts both fields, so the
            // hash is XORed with keystream bytes 16 to 31, continuing after the verifier.
            Rc4 rc4 = new Rc4(BlockKey(baseKey, 0));

            byte[] verifier = rc4.Transform(encryptedVerifier);
            byte[] verifierHash = rc4.Transform(encryptedVerifierHash);

            using (MD5 md5 = MD5.Create())
            {
                // The password is accepted when MD5 of the decrypted verifier equals the decrypted
                // hash byte for byte.
                byte[] hash = md5.ComputeHash(verifier);

                for (int i = 0; i < 16; i++)
                {
                    if (hash[i] != verifierHash[i])
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private static byte[] DecryptStream(byte[] stream, byte[] baseKey)
        {
            // Per byte mask: true for bytes that are encrypted (record data past their 4 byte header).
            bool[] encrypted = new bool[stream.Length];

            // The mask pass walks records in order from offset 0, so it assumes the stream starts
            // on a record header.
            int position = 0;

            while (position + 4 <= stream.Length)
            {
                int sid = stream[position] | (stream[position + 1] << 8);
                int size = stream[position + 2] | (stream[position + 3] << 8);

                int dataStart = position + 4;
                // A size that runs past the end is clamped, so a truncated last record is still
                // masked and the loop ends.
                int dataEnd = Math.Min(dataStart + size, stream.Length);

                if (!IsPlaintextData(sid))
                {
                    int encryptedStart = dataStart;

                    // BOUNDSHEET keeps its first 4 data bytes, the sheet's stream position, in
                    // plaintext; the rest of its data is masked.
                    if (sid == 0x0085) // BOUNDSHEET: the sheet's stream position is stored unencrypted
                    {
                        encryptedStart = dataStart + 4;
                    }

                    for (int i = encryptedStart; i < dataEnd; i++)
                    {
                        encrypted[i] = true;
                    }
                }

                position = dataEnd;
            }

            // Bytes outside the mask, including every 4 byte record header, keep their original
            // values from the clone.
            byte[] decrypted = (byte[])stream.Clone();

            Rc4 currentRc4 = null;
            int currentBlock = -1;

            // A keystream byte is drawn for every stream offset, masked or not, so the cipher
            // stays aligned with absolute positions; for example, offset 2500 falls in block 2 and
            // uses byte 452 of that block's keystream.
            for (int i = 0; i < stream.Length; i++)
            {
                int block = i / BlockSize;

                if (block != currentBlock)
                {
                    currentRc4 = new Rc4(BlockKey(baseKey, block));
                    currentBlock = block;
                }

                byte keyStreamByte = currentRc4.NextKeyStreamByte();

                if (encrypted[i])
                {
                    decrypted[i] = (byte)(stream[i] ^ keyStreamByte);
                }
            }

            return decrypted;
        }

        /// <summary>
        /// Plain RC4, with key scheduling in the constructor and a stateful generator afterwards;
        /// each instance yields one continuous keystream.
        /// </summary>
        private sealed class Rc4
        {
            private readonly byte[] state = new byte[256];
            private int x;
            private int y;

            public Rc4(byte[] key)
            {
                for (int i = 0; i < 256; i++)
                {
                    state[i] = (byte)i;
                }

                int j = 0;

                for (int i = 0; i < 256; i++)
                {
                    // Key bytes repeat cyclically, so a 16 byte key is cycled 16 times across the
                    // 256 scheduling steps.
                    j = (j + state[i] + key[i % key.Length]) & 0xFF;

                    byte temp = state[i];
                    state[i] = state[j];
                    state[j] = temp;
                }
            }

            /// <summary>
            /// Each call changes the internal state, so the order of calls decides which keystream
            /// byte each input byte receives.
            /// </summary>
            public byte NextKeyStreamByte()
            {
                x = (x + 1) & 0xFF;
                y = (y + state[x]) & 0xFF;

                byte temp = state[x];
                state[x] = state[y];
                state[y] = temp;

                return state[(state[x] + state[y]) & 0xFF];
            }

            /// <summary>
            /// XORs the input with the next keystream bytes and leaves the generator positioned
            /// after them, so a later call continues the same stream.
            /// </summary>
            public byte[] Transform(byte[] input)
            {
                byte[] output = new byte[input.Length];

                for (int i = 0; i < input.Length; i++)
                {
                    output[i] = (byte)(input[i] ^ NextKeyStreamByte());
                }

                return output;
            }
        }
    }
}
