using System;
using System.Text;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Crypto.Parameters;

namespace HelperLibrary
{
	/// <summary>
	/// Triple DES (CBC, PKCS7 padding) with the key and IV a subclass gives. The cipher runs through
	/// BouncyCastle, which, unlike the framework's provider, also takes the keys that the framework
	/// turns down as weak.
	/// </summary>
	public class Encryption
	{
		private readonly byte[] key;
		private readonly byte[] iv;

		public Encryption(byte[] key, byte[] iv)
		{
			this.key = (byte[])key.Clone();
			this.iv = (byte[])iv.Clone();
		}

		protected byte[] Transform(bool encrypt, byte[] data)
		{
			IBufferedCipher cipher = new PaddedBufferedBlockCipher(new CbcBlockCipher(new DesEdeEngine()), new Pkcs7Padding());
			cipher.Init(encrypt, new ParametersWithIV(new KeyParameter(key), iv));
			return cipher.DoFinal(data);
		}

		public byte[] Encrypt(string text)
		{
			return Transform(true, Encoding.UTF8.GetBytes(text ?? string.Empty));
		}

		public string Decrypt(byte[] data)
		{
			return Encoding.UTF8.GetString(Transform(false, data));
		}

		/// <summary>
		/// Encrypts text into Base64 text.
		/// </summary>
		public string EncryptStr(string text)
		{
			return Convert.ToBase64String(Encrypt(text));
		}

		public string DecryptStr(string text)
		{
			return Decrypt(Convert.FromBase64String(text));
		}
	}

	/// <summary>
	/// The encryption of chat messages and of passwords saved by older versions. The code holds no
	/// key of its own for it, so it uses the same zeroed key and IV as DAEncryption.
	/// </summary>
	public class ChatEncryption : Encryption
	{
		public ChatEncryption()
			: base(new byte[24], new byte[8])
		{
		}

		/// <summary>
		/// Base64 text decrypted as UTF-16 when unicode is set, else as single-byte (ANSI) text.
		/// </summary>
		public string DecryptStr(string text, bool unicode)
		{
			byte[] data = Transform(false, Convert.FromBase64String(text));
			return unicode ? Encoding.Unicode.GetString(data) : Encoding.Default.GetString(data);
		}
	}
}
