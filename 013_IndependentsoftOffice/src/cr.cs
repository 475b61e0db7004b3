/*
 * Builds a decryption handler from an encryption dictionary and then decrypts byte strings one
 * object at a time. Create reads the version, revision, bit length, hashes and permissions, picks
 * a cipher through GetCryptMethod and derives one file key. For version 5 and above, that key
 * comes from checking the empty password against the user hash and unwrapping the stored key with
 * AES. For lower versions, it is an MD5 chain over the padding, owner hash, permissions and
 * document ID. Decrypt uses that key directly for AesV3, or hashes it with the object and
 * generation numbers into a per-object key for AesV2 and RC4.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

internal sealed class cr {
	private static readonly byte[] PasswordPadding = new byte[] { 40, 191, 78, 94, 78, 117, 138, 65, 100, 0, 78, 86, 255, 250, 1, 8, 46, 46, 0, 182, 208, 104, 62, 128, 47, 12, 169, 254, 100, 83, 105, 122 };

	private CryptMethod cryptMethod = CryptMethod.Rc4;

	private byte[] encryptionKey;

	private int keyLength = 5;

	private int revision;

	private int version;

	/// <summary>
	/// Any exception thrown while reading the dictionary or deriving the key is swallowed and
	/// reported as null, the same result as an unsupported filter or a failed password check.
	/// </summary>
	public static cr cxd(ct document, dj encryptDictionary, byte[] documentId)
	{
		try
		{
			return Create(document, encryptDictionary, documentId);
		}
		catch
		{
			return null;
		}
	}

	private static cr Create(ct document, dj encryptDictionary, byte[] documentId)
	{
		// The filter name must match exactly, and a value that is not a name gives "" from
		// GetName, so it also ends in null.
		if (GetName(document.cza(encryptDictionary.ddu(jv.vtr(41929)))) != jv.vtr(41922))
		{
			return null;
		}
		cr handler = new cr
		{
			version = GetInt(document, encryptDictionary, jv.vtr(63512), 0)
		};
		handler.revision = GetInt(document, encryptDictionary, jv.vtr(41945), 0);
		int length = GetInt(document, encryptDictionary, jv.vtr(41951), 40);
		// The length is read in bits and stored in bytes: the default of 40 gives a 5-byte key,
		// and 128 gives 16.
		handler.keyLength = length / 8;
		byte[] ownerHash = GetBytes(document.cza(encryptDictionary.ddu(jv.vtr(41936))));
		byte[] userHash = GetBytes(document.cza(encryptDictionary.ddu(jv.vtr(41942))));
		int permissions = GetInt(document, encryptDictionary, jv.vtr(41940), 0);
		handler.cryptMethod = GetCryptMethod(document, encryptDictionary);
		// This branch replaces the bit length with a fixed 32-byte key, and an unrecoverable key
		// makes the whole handler null rather than one that passes data through.
		if (handler.version >= 5)
		{
			_ = GetBytes(document.cza(encryptDictionary.ddu(jv.vtr(41898))));
			byte[] userEncryptedKey = GetBytes(document.cza(encryptDictionary.ddu(jv.vtr(41903))));
			handler.encryptionKey = ComputeAesV3Key(userHash, userEncryptedKey);
			handler.keyLength = 32;
			if (handler.encryptionKey == null)
			{
				return null;
			}
		}
		else
		{
			// The last argument is true when the entry is absent or not a de, so metadata counts
			// as encrypted unless the entry says otherwise.
			handler.encryptionKey = ComputeEncryptionKey(handler, ownerHash, permissions, documentId, !(document.cza(encryptDictionary.ddu(jv.vtr(41900))) is de) || ((de)document.cza(encryptDictionary.ddu(jv.vtr(41900)))).ddn);
		}
		return handler;
	}

	/// <summary>
	/// Versions below 4 always give RC4, and version 4 looks up the named stream filter inside the
	/// filters dictionary; a missing dictionary, a missing filter or an unknown method also falls
	/// back to RC4.
	/// </summary>
	private static CryptMethod GetCryptMethod(ct document, dj encryptDictionary)
	{
		int filterVersion = GetInt(document, encryptDictionary, jv.vtr(63512), 0);
		if (filterVersion >= 5)
		{
			return CryptMethod.AesV3;
		}
		if (filterVersion == 4)
		{
			dj filters = document.cza(encryptDictionary.ddu(jv.vtr(41916))) as dj;
			string streamFilter = GetName(document.cza(encryptDictionary.ddu(jv.vtr(41905))));
			// A stream filter name equal to this name, or no name at all, turns decryption off
			// entirely.
			if (streamFilter == jv.vtr(41908) || streamFilter == "")
			{
				return CryptMethod.None;
			}
			if (filters == null)
			{
				return CryptMethod.Rc4;
			}
			dj filter = document.cza(filters.ddu(streamFilter)) as dj;
			if (filter == null)
			{
				return CryptMethod.Rc4;
			}
			string method = GetName(document.cza(filter.ddu(jv.vtr(41859))));
			if (method == jv.vtr(41863))
			{
				return CryptMethod.AesV2;
			}
			if (method == jv.vtr(41881))
			{
				return CryptMethod.AesV3;
			}
			if (method == jv.vtr(41875))
			{
				return CryptMethod.Rc4;
			}
			if (method == jv.vtr(41908))
			{
				return CryptMethod.None;
			}
			return CryptMethod.Rc4;
		}
		return CryptMethod.Rc4;
	}

	/// <summary>
	/// MD5 input is the padding, at most 32 bytes of the owner hash, the permissions in
	/// little-endian order and the document ID; for example, permissions of -4 add FC FF FF FF.
	/// </summary>
	private static byte[] ComputeEncryptionKey(cr handler, byte[] ownerHash, int permissions, byte[] documentId, bool encryptMetadata)
	{
		using (MD5 md5 = MD5.Create())
		{
			List<byte> input = new List<byte>();
			input.AddRange(PasswordPadding);
			if (ownerHash != null)
			{
				input.AddRange(Truncate(ownerHash, 32));
			}
			input.Add((byte)(permissions & 0xFF));
			input.Add((byte)((permissions >> 8) & 0xFF));
			input.Add((byte)((permissions >> 16) & 0xFF));
			input.Add((byte)((permissions >> 24) & 0xFF));
			if (documentId != null)
			{
				input.AddRange(documentId);
			}
			if (handler.revision >= 4 && !encryptMetadata)
			{
				input.AddRange(new byte[4] { 255, 255, 255, 255 });
			}
			byte[] hash = md5.ComputeHash(input.ToArray());
			// From revision 3 the hash is rehashed 50 times over only its first keyLength bytes,
			// so a 5-byte key re-feeds 5 bytes each time while a 16-byte key re-feeds all 16.
			if (handler.revision >= 3)
			{
				for (int i = 0; i < 50; i++)
				{
					hash = md5.ComputeHash(Truncate(hash, handler.keyLength));
				}
			}
			return Truncate(hash, handler.keyLength);
		}
	}

	/// <summary>
	/// The user hash must hold a 32-byte check value, an 8-byte validation salt and an 8-byte key
	/// salt, in that order. The 32 bytes of encrypted key are decrypted as two AES-CBC blocks with
	/// a zero IV and no padding.
	/// </summary>
	private static byte[] ComputeAesV3Key(byte[] userHash, byte[] userEncryptedKey)
	{
		if (userHash == null)
		{
			return null;
		}
		if (userHash.Length < 48)
		{
			return null;
		}
		if (userEncryptedKey == null || userEncryptedKey.Length < 32)
		{
			return null;
		}
		byte[] validationSalt = Slice(userHash, 32, 8);
		byte[] keySalt = Slice(userHash, 40, 8);
		// The password is checked as the empty one. If it does not match, there is no key and
		// Create returns null.
		// Revision 5 uses a single SHA-256, later revisions the iterated hash.
		bool singleHash = BytesEqual(ComputeSingleHash(validationSalt), Slice(userHash, 0, 32));
		if (!singleHash && !BytesEqual(ComputeHardenedHash(new byte[0], validationSalt, null), Slice(userHash, 0, 32)))
		{
			return null;
		}
		// Whichever hashing variant matched the check is reused on the key salt, giving a 32-byte
		// intermediate key and so AES-256.
		byte[] intermediateKey = singleHash ? ComputeSingleHash(keySalt) : ComputeHardenedHash(new byte[0], keySalt, null);
		using (Aes aes = Aes.Create())
		{
			aes.Key = intermediateKey;
			aes.IV = new byte[16];
			aes.Mode = CipherMode.CBC;
			aes.Padding = PaddingMode.None;
			using (ICryptoTransform decryptor = aes.CreateDecryptor())
			{
				return decryptor.TransformFinalBlock(userEncryptedKey, 0, 32);
			}
		}
	}

	private static byte[] ComputeSingleHash(byte[] salt)
	{
		using (SHA256 sha256 = SHA256.Create())
		{
			return sha256.ComputeHash(salt);
		}
	}

	/// <summary>
	/// The first hash is SHA-256 over password, salt and optional user key. Each round then repeats
	/// password, hash and user key 64 times and encrypts them with AES-128-CBC, using the first 16
	/// hash bytes as key and the next 16 as IV. With an empty password and no user key, the block
	/// is 32, 48 or 64 bytes, so the input is always whole blocks.
	/// </summary>
	private static byte[] ComputeHardenedHash(byte[] password, byte[] salt, byte[] userKey)
	{
		byte[] hash;
		using (SHA256 sha256 = SHA256.Create())
		{
			List<byte> input = new List<byte>();
			input.AddRange(password);
			input.AddRange(salt);
			if (userKey != null)
			{
				input.AddRange(userKey);
			}
			hash = sha256.ComputeHash(input.ToArray());
		}
		int round = 0;
		while (true)
		{
			List<byte> block = new List<byte>();
			block.AddRange(password);
			block.AddRange(hash);
			if (userKey != null)
			{
				block.AddRange(userKey);
			}
			byte[] blockBytes = block.ToArray();
			byte[] repeated = new byte[blockBytes.Length * 64];
			for (int i = 0; i < 64; i++)
			{
				Array.Copy(blockBytes, 0, repeated, i * blockBytes.Length, blockBytes.Length);
			}
			byte[] encrypted;
			using (Aes aes = Aes.Create())
			{
				aes.Key = Slice(hash, 0, 16);
				aes.IV = Slice(hash, 16, 16);
				aes.Mode = CipherMode.CBC;
				aes.Padding = PaddingMode.None;
				using (ICryptoTransform encryptor = aes.CreateEncryptor())
				{
					encrypted = encryptor.TransformFinalBlock(repeated, 0, repeated.Length);
				}
			}
			int sum = 0;
			for (int j = 0; j < 16; j++)
			{
				sum += encrypted[j];
			}
			// The sum of the first 16 encrypted bytes, modulo 3, picks the next hash: 0 gives
			// SHA-256, 1 gives SHA-384 and 2 gives SHA-512. For example, a sum of 1000 leaves 1
			// and selects SHA-384.
			sum %= 3;
			HashAlgorithm hashAlgorithm = ((sum != 0) ? ((sum == 1) ? ((HashAlgorithm)SHA384.Create()) : ((HashAlgorithm)SHA512.Create())) : ((HashAlgorithm)SHA256.Create()));
			using (hashAlgorithm)
			{
				hash = hashAlgorithm.ComputeHash(encrypted);
			}
			// The loop runs at least 64 rounds and then stops once the last encrypted byte is at
			// most round minus 32. At round 64, a final byte of 20 ends the loop, while 40
			// continues to round 65, where the limit becomes 33.
			if (++round >= 64 && (encrypted[encrypted.Length - 1] & 0xFF) <= round - 32)
			{
				break;
			}
		}
		// SHA-384 and SHA-512 results are cut to 32 bytes so the output always matches the stored
		// check value length.
		return Slice(hash, 0, 32);
	}

	/// <summary>
	/// cxj and cxk both delegate to Decrypt and behave identically.
	/// </summary>
	public byte[] cxj(byte[] data, int objectNumber, int generation)
	{
		return Decrypt(data, objectNumber, generation);
	}

	public byte[] cxk(byte[] data, int objectNumber, int generation)
	{
		return Decrypt(data, objectNumber, generation);
	}

	private byte[] Decrypt(byte[] data, int objectNumber, int generation)
	{
		// Null or empty input, a None method or a missing key returns the same input array
		// unchanged.
		if (data == null || data.Length == 0 || cryptMethod == CryptMethod.None || (encryptionKey == null && cryptMethod != CryptMethod.None))
		{
			return data;
		}
		if (cryptMethod == CryptMethod.AesV3)
		{
			return DecryptAes(encryptionKey, data);
		}
		byte[] objectKey = ComputeObjectKey(objectNumber, generation, cryptMethod == CryptMethod.AesV2);
		if (cryptMethod == CryptMethod.AesV2)
		{
			return DecryptAes(objectKey, data);
		}
		return Rc4(objectKey, data);
	}

	/// <summary>
	/// The input is the key followed by the low three bytes of the object number and the low two of
	/// the generation, little-endian, with four fixed bytes added for AES. Object 0x012345 with
	/// generation 0 adds 45 23 01 00 00. The result is keyLength plus 5 bytes, capped at 16: a
	/// 5-byte key gives 10 bytes and a 16-byte key gives 16.
	/// </summary>
	private byte[] ComputeObjectKey(int objectNumber, int generation, bool useAes)
	{
		using (MD5 md5 = MD5.Create())
		{
			byte[] input;
			if (useAes)
			{
				List<byte> list = new List<byte>();
				list.AddRange(encryptionKey);
				list.Add((byte)(objectNumber & 0xFF));
				list.Add((byte)((objectNumber >> 8) & 0xFF));
				list.Add((byte)((objectNumber >> 16) & 0xFF));
				list.Add((byte)(generation & 0xFF));
				list.Add((byte)((generation >> 8) & 0xFF));
				list.AddRange(new byte[4] { 115, 65, 108, 84 });
				input = list.ToArray();
			}
			else
			{
				List<byte> list2 = new List<byte>();
				list2.AddRange(encryptionKey);
				list2.Add((byte)(objectNumber & 0xFF));
				list2.Add((byte)((objectNumber >> 8) & 0xFF));
				list2.Add((byte)((objectNumber >> 16) & 0xFF));
				list2.Add((byte)(generation & 0xFF));
				list2.Add((byte)((generation >> 8) & 0xFF));
				input = list2.ToArray();
			}
			byte[] buf = md5.ComputeHash(input);
			int length = Math.Min(keyLength + 5, 16);
			return Truncate(buf, length);
		}
	}

	/// <summary>
	/// The first 16 bytes are the IV, and the rest is rounded down to whole blocks. A 50-byte input
	/// decrypts 32 bytes and ignores the last 2, while inputs of 0 to 31 bytes give an empty array.
	/// </summary>
	private static byte[] DecryptAes(byte[] key, byte[] data)
	{
		if (data.Length < 16)
		{
			return new byte[0];
		}
		byte[] iv = Slice(data, 0, 16);
		int length = (data.Length - 16) / 16 * 16;
		if (length <= 0)
		{
			return new byte[0];
		}
		using (Aes aes = Aes.Create())
		{
			aes.Key = key;
			aes.IV = iv;
			aes.Mode = CipherMode.CBC;
			aes.Padding = PaddingMode.None;
			using (ICryptoTransform decryptor = aes.CreateDecryptor())
			{
				return RemovePadding(decryptor.TransformFinalBlock(data, 16, length));
			}
		}
	}

	/// <summary>
	/// Padding is stripped only when the last byte n lies in 1 to 16 and all of the last n bytes
	/// equal n, so an ending of 04 04 04 04 drops four bytes and anything else is returned
	/// unchanged.
	/// </summary>
	private static byte[] RemovePadding(byte[] data)
	{
		if (data == null || data.Length == 0)
		{
			return data;
		}
		byte lastByte = data[data.Length - 1];
		int padLength = lastByte;
		if (padLength >= 1 && padLength <= 16 && padLength <= data.Length)
		{
			int index;
			for (index = data.Length - padLength; index < data.Length; index++)
			{
				if (data[index] != padLength)
				{
					return data;
				}
			}
			byte[] result = new byte[data.Length - padLength];
			Array.Copy(data, result, result.Length);
			return result;
		}
		return data;
	}

	/// <summary>
	/// A 256-byte permutation is keyed first, then XORed with the data as a stream, so the same
	/// call both encrypts and decrypts. The key must be non-empty because of the modulo by its
	/// length.
	/// </summary>
	private static byte[] Rc4(byte[] key, byte[] data)
	{
		byte[] state = new byte[256];
		for (int i = 0; i < 256; i++)
		{
			state[i] = (byte)i;
		}
		int j = 0;
		for (int k = 0; k < 256; k++)
		{
			j = (j + state[k] + key[k % key.Length]) & 0xFF;
			byte swap = state[k];
			state[k] = state[j];
			state[j] = swap;
		}
		byte[] result = new byte[data.Length];
		int x = 0;
		int y = 0;
		for (int n = 0; n < data.Length; n++)
		{
			x = ((x + 1) & 0xFF);
			y = ((y + state[x]) & 0xFF);
			byte swap2 = state[x];
			state[x] = state[y];
			state[y] = swap2;
			result[n] = (byte)(data[n] ^ state[(state[x] + state[y]) & 0xFF]);
		}
		return result;
	}

	/// <summary>
	/// When the lengths already match, the same array is returned; otherwise the result is a copy
	/// of at most length bytes, so a shorter input is never extended.
	/// </summary>
	private static byte[] Truncate(byte[] data, int length)
	{
		if (data.Length == length)
		{
			return data;
		}
		byte[] result = new byte[Math.Min(length, data.Length)];
		Array.Copy(data, result, result.Length);
		return result;
	}

	/// <summary>
	/// The result always has exactly length bytes, and any part past the end of the source stays
	/// zero.
	/// </summary>
	private static byte[] Slice(byte[] data, int offset, int length)
	{
		byte[] result = new byte[length];
		Array.Copy(data, offset, result, 0, Math.Min(length, data.Length - offset));
		return result;
	}

	private static bool BytesEqual(byte[] first, byte[] second)
	{
		if (first.Length != second.Length)
		{
			return false;
		}
		for (int i = 0; i < first.Length; i++)
		{
			if (first[i] != second[i])
			{
				return false;
			}
		}
		return true;
	}

	private static byte[] GetBytes(dc value)
	{
		if (!(value is dg))
		{
			return null;
		}
		return ((dg)value).ddq;
	}

	private static string GetName(dc value)
	{
		if (!(value is dh))
		{
			return "";
		}
		return ((dh)value).ddr;
	}

	/// <summary>
	/// The lookup runs twice, and the default is returned whenever the value found is not a df.
	/// </summary>
	private static int GetInt(ct document, dj dictionary, string key, int defaultValue)
	{
		if (!(document.cza(dictionary.ddu(key)) is df))
		{
			return defaultValue;
		}
		return ((df)document.cza(dictionary.ddu(key))).wdf;
	}

	private enum CryptMethod
	{
		None = 0,
		Rc4 = 1,
		AesV2 = 2,
		AesV3 = 3
	}
}
