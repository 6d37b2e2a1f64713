// Stand-in for java.security and javax.crypto of IKVM's Java class library: DESede keys and ciphers over System.Security.Cryptography.
using System;
using System.Security.Cryptography;

namespace java.security
{
	public interface Key
	{
		byte[] getEncoded();
	}

	public class GeneralSecurityException : java.lang.Exception
	{
		public GeneralSecurityException(string message) : base(message) { }
	}

	public class NoSuchAlgorithmException : GeneralSecurityException
	{
		public NoSuchAlgorithmException(string message) : base(message) { }
	}

	public class InvalidKeyException : GeneralSecurityException
	{
		public InvalidKeyException(string message) : base(message) { }
	}

	public class InvalidAlgorithmParameterException : GeneralSecurityException
	{
		public InvalidAlgorithmParameterException(string message) : base(message) { }
	}
}

namespace java.security.spec
{
	public interface AlgorithmParameterSpec
	{
	}
}

namespace javax.crypto
{
	using java.security;
	using java.security.spec;
	using javax.crypto.spec;

	public interface SecretKey : Key
	{
	}

	public class IllegalBlockSizeException : GeneralSecurityException
	{
		public IllegalBlockSizeException(string message) : base(message) { }
	}

	public class BadPaddingException : GeneralSecurityException
	{
		public BadPaddingException(string message) : base(message) { }
	}

	public class NoSuchPaddingException : GeneralSecurityException
	{
		public NoSuchPaddingException(string message) : base(message) { }
	}

	public class KeyGenerator
	{
		private KeyGenerator() { }

		public static KeyGenerator getInstance(string algorithm)
		{
			// Only DESede keys can be made here, whereas Java also offers key generators for other
			// algorithms such as AES.
			if (!string.Equals(algorithm, "DESede", StringComparison.OrdinalIgnoreCase))
			{
				throw new NoSuchAlgorithmException(algorithm + " KeyGenerator not available");
			}
			return new KeyGenerator();
		}

		public SecretKey generateKey()
		{
			using (TripleDES des = TripleDES.Create())
			{
				return new DESedeKey(des.Key);
			}
		}

		private sealed class DESedeKey : SecretKey
		{
			private readonly byte[] encoded;

			internal DESedeKey(byte[] encoded) { this.encoded = encoded; }

			public byte[] getEncoded() { return (byte[])encoded.Clone(); }
		}
	}

	// DESede/CBC/PKCS5Padding: TripleDES in CBC mode, PKCS7 padding on its 8-byte blocks.
	public class Cipher
	{
		public const int ENCRYPT_MODE = 1;
		public const int DECRYPT_MODE = 2;

		private byte[] key;
		private byte[] iv;
		private int mode;

		private Cipher() { }

		public static Cipher getInstance(string transformation)
		{
			string[] parts = (transformation ?? "").Split('/');
			if (!string.Equals(parts[0], "DESede", StringComparison.OrdinalIgnoreCase))
			{
				throw new NoSuchAlgorithmException("Cannot find any provider supporting " + transformation);
			}
			// Only the full DESede/CBC/PKCS5Padding form passes, so a bare "DESede" fails with
			// NoSuchPaddingException; the Java provider accepts it as ECB with PKCS5 padding.
			if (parts.Length != 3 || !string.Equals(parts[1], "CBC", StringComparison.OrdinalIgnoreCase) || !string.Equals(parts[2], "PKCS5Padding", StringComparison.OrdinalIgnoreCase))
			{
				throw new NoSuchPaddingException("Unsupported transformation " + transformation);
			}
			return new Cipher();
		}

		public void init(int opmode, Key key)
		{
			if (opmode == DECRYPT_MODE)
			{
				throw new InvalidKeyException("Parameters missing");
			}
			byte[] fresh = new byte[getBlockSize()];
			using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
			{
				rng.GetBytes(fresh);
			}
			init(opmode, key, new IvParameterSpec(fresh, 0, fresh.Length));
		}

		public void init(int opmode, Key key, AlgorithmParameterSpec @params)
		{
			byte[] encoded = key?.getEncoded();
			if (encoded == null || encoded.Length != 24)
			{
				throw new InvalidKeyException("Invalid key length");
			}
			IvParameterSpec spec = @params as IvParameterSpec;
			if (spec == null || spec.getIV().Length != getBlockSize())
			{
				throw new InvalidAlgorithmParameterException("Wrong IV length: must be 8 bytes long");
			}
			this.mode = opmode;
			this.key = encoded;
			this.iv = spec.getIV();
		}

		public byte[] getIV()
		{
			return (byte[])iv?.Clone();
		}

		public int getBlockSize()
		{
			return 8;
		}

		public byte[] doFinal(byte[] input)
		{
			return doFinal(input, 0, input.Length);
		}

		public byte[] doFinal(byte[] input, int offset, int len)
		{
			if (key == null)
			{
				throw new java.lang.IllegalStateException("Cipher not initialized");
			}
			if (mode == DECRYPT_MODE && len % getBlockSize() != 0)
			{
				throw new IllegalBlockSizeException("Input length must be multiple of 8 when decrypting with padded cipher");
			}
			using (TripleDES des = TripleDES.Create())
			{
				des.Mode = CipherMode.CBC;
				des.Padding = PaddingMode.PKCS7;
				using (ICryptoTransform t = mode == ENCRYPT_MODE ? des.CreateEncryptor(key, iv) : des.CreateDecryptor(key, iv))
				{
					try
					{
						return t.TransformFinalBlock(input, offset, len);
					}
					catch (CryptographicException e)
					{
						// Any failure of the transform becomes BadPaddingException, in encrypt
						// mode too, where Java raises it only when unpadding during decryption.
						throw new BadPaddingException("Given final block not properly padded: " + e.Message);
					}
				}
			}
		}
	}
}

namespace javax.crypto.spec
{
	using java.security.spec;

	public class IvParameterSpec : AlgorithmParameterSpec
	{
		private readonly byte[] iv;

		public IvParameterSpec(byte[] iv, int offset, int len)
		{
			this.iv = new byte[len];
			Array.Copy(iv, offset, this.iv, 0, len);
		}

		public byte[] getIV()
		{
			return (byte[])iv.Clone();
		}
	}
}
