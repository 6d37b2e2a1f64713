/*
 * Encrypts strings with Triple DES in CBC mode under a key generated once per process, and
 * decrypts the results. The static constructor sets the algorithm names and then builds the single
 * instance, whose constructor creates the shared key and cipher. Encrypt and decrypt reuse that
 * one cipher and re-initialise it on each call. Encrypted output carries its IV in front of the
 * ciphertext, and decrypt splits it off again.
 */
using System;
using IKVM.Attributes;
using IKVM.Runtime;
using java.security;
using javax.crypto;
using javax.crypto.spec;
using Object = java.lang.Object;
using String = java.lang.String;

public class EncriptAndDecript : Object
{
	[LineNumberTable(new byte[] { 159, 152, 106, 102, 102, 234, 60 })]
	static EncriptAndDecript()
	{
		EncriptAndDecript.algorithm = "DESede";
		EncriptAndDecript.transformation = "DESede/CBC/PKCS5Padding";
		EncriptAndDecript.key = null;
		EncriptAndDecript.cipher = null;
		// The instance is created last because its constructor reads algorithm and transformation,
		// which must already be set.
		EncriptAndDecript.obj = new EncriptAndDecript();
	}

	public static EncriptAndDecript getInstance()
	{
		return EncriptAndDecript.obj;
	}

	[LineNumberTable(39)]
	[Throws(new string[] { "java.security.InvalidKeyException", "javax.crypto.BadPaddingException", "javax.crypto.IllegalBlockSizeException" })]
	public static string getEncryptStringValue(string input)
	{
		// ISO-8859-1 maps each byte to exactly one char, so the returned string holds the IV and
		// ciphertext byte for byte.
		return String.newhelper(EncriptAndDecript.encrypt(input), "ISO-8859-1");
	}

	[LineNumberTable(new byte[] { 159, 157, 134, 116, 127, 7, 129 })]
	private EncriptAndDecript()
	{
		try
		{
			EncriptAndDecript.key = KeyGenerator.getInstance(EncriptAndDecript.algorithm).generateKey();
			EncriptAndDecript.cipher = Cipher.getInstance(EncriptAndDecript.transformation);
		}
		catch (System.Exception e)
		{
			if (ByteCodeHelper.MapException<java.lang.Exception>(e, ByteCodeHelper.MapFlags.Unused) == null)
			{
				throw;
			}
		}
	}

	[LineNumberTable(new byte[] { 159, 173, 112, 103 })]
	[Throws(new string[] { "java.security.InvalidKeyException", "javax.crypto.BadPaddingException", "javax.crypto.IllegalBlockSizeException" })]
	public static byte[] encrypt(string input)
	{
		// Initialising for encryption without an IV makes the cipher pick a fresh random one,
		// which getIV then returns.
		EncriptAndDecript.cipher.init(Cipher.ENCRYPT_MODE, EncriptAndDecript.key);
		byte[] bytes = String.instancehelper_getBytes(input);
		byte[] iv = EncriptAndDecript.cipher.getIV();
		byte[] body = EncriptAndDecript.cipher.doFinal(bytes);
		// For example, a 5-byte input pads to one 8-byte block, so the output is 8 IV bytes plus 8
		// ciphertext bytes, 16 in all.
		byte[] output = new byte[iv.Length + body.Length];
		Array.Copy(iv, 0, output, 0, iv.Length);
		Array.Copy(body, 0, output, iv.Length, body.Length);
		return output;
	}

	[LineNumberTable(new byte[] { 159, 189, 144, 43, 161, 38, 129 })]
	[Throws(new string[] { "java.security.InvalidKeyException", "javax.crypto.BadPaddingException", "javax.crypto.IllegalBlockSizeException" })]
	public static string decrypt(byte[] encryptionBytes)
	{
		// The IV is one block long, matching what encrypt put in front.
		int ivLength = EncriptAndDecript.cipher.getBlockSize();
		if (encryptionBytes == null || encryptionBytes.Length < ivLength)
		{
			throw new IllegalBlockSizeException("Input too short");
		}
		EncriptAndDecript.cipher.init(Cipher.DECRYPT_MODE, EncriptAndDecript.key, new IvParameterSpec(encryptionBytes, 0, ivLength));
		byte[] src = EncriptAndDecript.cipher.doFinal(encryptionBytes, ivLength, encryptionBytes.Length - ivLength);
		return String.newhelper(src);
	}

	private static string algorithm;

	private static string transformation;

	private static Key key;

	private static Cipher cipher;

	private static EncriptAndDecript obj;
}
