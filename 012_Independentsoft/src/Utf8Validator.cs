/*
 * Checks whether a stream or byte array holds valid UTF-8 by examining each sequence's lead byte
 * and the allowed range of its continuation bytes. ValidateStream reads the whole stream from its
 * start into one buffer and passes it to ValidateBytes. ValidateBytes walks the buffer through
 * ValidateSequence, advancing by the length that method reports through its ref parameter.
 * Validation stops at the first sequence that fails.
 */
using System;
using System.IO;

internal class Utf8Validator
{
    internal static bool ValidateStream(Stream stream)
    {
        int read;
        int initialSize = 4096;
        int size = initialSize;
        byte[] buffer;

        // Each time a read fills the buffer, the stream is reread from the start with a buffer
        // twice as large. For example, a 5000-byte stream fills 4096 bytes on the first pass, then
        // reads 5000 bytes into 8192.
        while (true)
        {
            buffer = new byte[size];
            stream.Seek(0L, SeekOrigin.Begin);
            read = stream.Read(buffer, 0, size);

            if (read < size)
            {
                return ValidateBytes(buffer, read);
            }

            buffer = null;
            size *= 2;
        }
    }

    internal static bool ValidateBytes(byte[] bytes, int count)
    {
        int length = 0;
        int position = 0;

        // Inside the loop every accepted sequence reports a length from 1 to 4, so position always
        // moves forward.
        while (position < count)
        {
            if (!ValidateSequence(bytes, position, count, ref length))
            {
                return false;
            }

            position += length;
        }

        return true;
    }

    internal static bool ValidateSequence(byte[] bytes, int index, int count, ref int length)
    {
        // Checks that the array holds at least count bytes.
        if (count > bytes.Length)
        {
            throw new ArgumentException(StringTable.aap(39741));
        }

        // At or past the end of the counted bytes there is nothing to check, so the call reports
        // length 0 and success.
        if (index > count - 1)
        {
            length = 0;
            return true;
        }

        byte first = bytes[index];

        if (first <= 127)
        {
            length = 1;
            return true;
        }

        // Lead bytes 194 to 223 start two-byte sequences. Lead bytes 192 and 193 fall through to
        // rejection, since they could only encode values below 128.
        if (first >= 194 && first <= 223)
        {
            // This means fewer than two bytes remain. For example, with count 5 and index 4 the
            // sequence is cut off and fails.
            if (index > count - 2)
            {
                length = 0;
                return false;
            }

            if (bytes[index + 1] < 128 || bytes[index + 1] > 191)
            {
                length = 0;
                return false;
            }

            length = 2;
            return true;
        }

        if (first == 224)
        {
            if (index > count - 3)
            {
                length = 0;
                return false;
            }

            // After lead byte 224, the second byte must be 160 to 191, which rules out overlong
            // three-byte forms.
            if (bytes[index + 1] < 160 || bytes[index + 1] > 191 || bytes[index + 2] < 128 || bytes[index + 2] > 191)
            {
                length = 0;
                return false;
            }

            length = 3;
            return true;
        }

        if (first >= 225 && first <= 239)
        {
            if (index > count - 3)
            {
                length = 0;
                return false;
            }

            if (bytes[index + 1] < 128 || bytes[index + 1] > 191 || bytes[index + 2] < 128 || bytes[index + 2] > 191)
            {
                length = 0;
                return false;
            }

            length = 3;
            return true;
        }

        if (first == 240)
        {
            if (index > count - 4)
            {
                length = 0;
                return false;
            }

            // After lead byte 240, the second byte must be 144 to 191, which rules out overlong
            // four-byte forms.
            if (bytes[index + 1] < 144 || bytes[index + 1] > 191 || bytes[index + 2] < 128 || bytes[index + 2] > 191 || bytes[index + 3] < 128 || bytes[index + 3] > 191)
            {
                length = 0;
                return false;
            }

            length = 4;
            return true;
        }

        if (first == 244)
        {
            if (index > count - 4)
            {
                length = 0;
                return false;
            }

            // After lead byte 244, the second byte is limited to 128 to 143, which keeps the
            // decoded value at or below U+10FFFF.
            if (bytes[index + 1] < 128 || bytes[index + 1] > 143 || bytes[index + 2] < 128 || bytes[index + 2] > 191 || bytes[index + 3] < 128 || bytes[index + 3] > 191)
            {
                length = 0;
                return false;
            }

            length = 4;
            return true;
        }

        // The only remaining accepted lead bytes are 241 to 243. Any other byte, such as a stray
        // continuation byte or a byte from 245 to 255, fails here.
        if (first < 241 || first > 243)
        {
            return false;
        }

        if (index > count - 4)
        {
            length = 0;
            return false;
        }

        if (bytes[index + 1] < 128 || bytes[index + 1] > 191 || bytes[index + 2] < 128 || bytes[index + 2] > 191 || bytes[index + 3] < 128 || bytes[index + 3] > 191)
        {
            length = 0;
            return false;
        }

        length = 4;
        return true;
    }

    public Utf8Validator()
    {
    }
}
