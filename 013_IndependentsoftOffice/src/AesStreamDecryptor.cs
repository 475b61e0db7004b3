/*
 * Reads a framed payload and returns it in a MemoryStream positioned at 0. The frame holds two
 * flag bytes, a 16-bit header length, the header and a 4-byte XOR mask. The unmasked header
 * carries the AES IV and key. The rest of the input is then decrypted or copied unchanged, by
 * StreamHelper.Copy or by the local CopyStream loop, as the two flags choose.
 */
using System.Security.Cryptography;
using System.IO;

class AesStreamDecryptor
{
    public static MemoryStream DecryptStream(Stream stream)
    {
        MemoryStream output = null;

        BinaryReader reader = new BinaryReader(stream);

        Aes aes = Aes.Create();

        // The first flag chooses decryption, and the second chooses StreamHelper.Copy over
        // CopyStream.
        bool encrypted = reader.ReadBoolean();
        bool useStreamHelper = reader.ReadBoolean();

        // ReadUInt16 takes two little-endian bytes, so the header is 0 to 65535 bytes long.
        int headerLength = reader.ReadUInt16();
        byte[] header = new byte[headerLength];
        reader.Read(header, 0, headerLength);

        byte[] mask = new byte[4];
        reader.Read(mask, 0, 4);

        // Byte i is XORed with mask[i % 4]; with 6 header bytes, byte 5 uses mask[1].
        for (int i = 0; i < headerLength; i++)
        {
            header[i] = (byte)(header[i] ^ mask[i % 4]);
        }

        BinaryReader headerReader = new BinaryReader(new MemoryStream(header, writable: false));

        // A length-prefixed string and a flag lead the header; they are read only to skip ahead to
        // the IV.
        headerReader.ReadString();
        headerReader.ReadBoolean();

        //read init vector
        int ivLength = headerReader.ReadByte();
        byte[] iv = new byte[ivLength];
        headerReader.Read(iv, 0, ivLength);
        // The Aes IV setter throws for any length but 16 bytes, and the Key setter throws for any
        // length but 16, 24 or 32.
        aes.IV = iv;

        //read key
        int keyLength = headerReader.ReadByte();
        byte[] key = new byte[keyLength];
        headerReader.Read(key, 0, keyLength);
        aes.Key = key;

        output = new MemoryStream();

        if (encrypted)
        {
            // The decryptor reads the bytes that follow the mask; disposing the CryptoStream also
            // closes the input stream.
            using (CryptoStream decryptionStream = new CryptoStream(stream, aes.CreateDecryptor(), CryptoStreamMode.Read))
            {
                if (useStreamHelper)
                {
                    StreamHelper.Copy(decryptionStream, output);
                }
                else
                {
                    CopyStream(decryptionStream, output);
                }
            }
        }
        else
        {
            if (useStreamHelper)
            {
                StreamHelper.Copy(stream, output);
            }
            else
            {
                CopyStream(stream, output);
            }
        }

        // Rewound so the caller reads from the first byte.
        output.Position = 0;

        return output;
    }

    /// <summary>
    /// Copies in 4096-byte chunks until Read returns 0; an empty source leaves the destination
    /// unchanged.
    /// </summary>
    private static void CopyStream(Stream source, Stream destination)
    {
        byte[] buffer = new byte[4096];
        int bytesRead = 0;

        while ((bytesRead = source.Read(buffer, 0, buffer.Length)) > 0)
        {
            destination.Write(buffer, 0, bytesRead);
        }
    }
}
