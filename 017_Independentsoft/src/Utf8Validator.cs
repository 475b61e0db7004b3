/*
 * Checks whether a stream's bytes form well-formed UTF-8. ValidateStream loads the whole stream
 * into one buffer, ValidateBytes walks it one sequence at a time, and ValidateSequence checks a
 * single sequence by its lead byte and the allowed ranges of its continuation bytes.
 */
using System;
using System.IO;

internal class Utf8Validator {
	internal static bool ValidateStream(Stream stream) {
		var read = default(int);
		var size = 4096;
		var buffer = new byte[size];
		while (true) {
			// A full buffer means more data may follow, so the buffer doubles and the stream is
			// reread from its start; for a 5000-byte stream, 4096 bytes fill the first buffer,
			// then 8192 bytes hold all 5000 and those are validated.
			read = stream.Read(buffer, 0, size);
			if (read < size) {
				return ValidateBytes(buffer, read);
			}
			buffer = null;
			size *= 2;
			stream.Seek(0L, SeekOrigin.Begin);
			buffer = new byte[size];
		}
	}

	internal static bool ValidateBytes(byte[] bytes, int count) {
		var length = default(int);
		var position = 0;
		// Each valid sequence reports its byte count through length, which moves position to the
		// next lead byte.
		while (position < count) {
			length = 0;
			if (!ValidateSequence(bytes, position, count, ref length)) {
				return false;
			}
			position += length;
		}
		return true;
	}

	internal static bool ValidateSequence(byte[] bytes, int position, int count, ref int length) {
		if (count > bytes.Length) {
			throw new ArgumentException(ch.hgy(119275));
		}
		if (position > count - 1) {
			length = 0;
			return true;
		}
		byte lead = bytes[position];
		if (lead <= 127) {
			length = 1;
			return true;
		}
		// Leads 192 and 193 would encode only values below 128, so they fall through to rejection.
		if (lead >= 194 && lead <= 223) {
			if (position > count - 2) {
				length = 0;
				return false;
			}
			if (bytes[position + 1] < 128 || bytes[position + 1] > 191) {
				length = 0;
				return false;
			}
			length = 2;
			return true;
		}
		// After 224 the second byte must be 160–191, which rules out three-byte forms of values
		// below 2048.
		if (lead == 224) {
			if (position > count - 3) {
				length = 0;
				return false;
			}
			if (bytes[position + 1] < 160 || bytes[position + 1] > 191 || bytes[position + 2] < 128 || bytes[position + 2] > 191) {
				length = 0;
				return false;
			}
			length = 3;
			return true;
		}
		if (lead >= 225 && lead <= 239) {
			if (position > count - 3) {
				length = 0;
				return false;
			}
			if (bytes[position + 1] < 128 || bytes[position + 1] > 191 || bytes[position + 2] < 128 || bytes[position + 2] > 191) {
				length = 0;
				return false;
			}
			length = 3;
			return true;
		}
		// These bounds keep four-byte values between 65536 and 1114111.
		if (lead == 240) {
			if (position > count - 4) {
				length = 0;
				return false;
			}
			if (bytes[position + 1] < 144 || bytes[position + 1] > 191 || bytes[position + 2] < 128 || bytes[position + 2] > 191 || bytes[position + 3] < 128 || bytes[position + 3] > 191) {
				length = 0;
				return false;
			}
			length = 4;
			return true;
		}
		if (lead == 244) {
			if (position > count - 4) {
				length = 0;
				return false;
			}
			if (bytes[position + 1] < 128 || bytes[position + 1] > 143 || bytes[position + 2] < 128 || bytes[position + 2] > 191 || bytes[position + 3] < 128 || bytes[position + 3] > 191) {
				length = 0;
				return false;
			}
			length = 4;
			return true;
		}
		// Leads 128–193 and 245–255 are rejected here.
		if (lead < 241 || lead > 243) {
			return false;
		}
		if (position > count - 4) {
			length = 0;
			return false;
		}
		if (bytes[position + 1] < 128 || bytes[position + 1] > 191 || bytes[position + 2] < 128 || bytes[position + 2] > 191 || bytes[position + 3] < 128 || bytes[position + 3] > 191) {
			length = 0;
			return false;
		}
		length = 4;
		return true;
	}
}
