/*
 * Round-trip and failure tests for a static cipher. Each test calls getInstance first. The tests
 * check that encrypt output decrypts to the input, both as bytes and through the string form. They
 * also check that altered or wrongly sized input raises javax.crypto exceptions.
 */
using javax.crypto;
using Xunit;

public class EncryptTests
{
	[Fact]
	public void EncryptedTextDecryptsToTheSameText()
	{
		EncriptAndDecript.getInstance();
		byte[] bytes = EncriptAndDecript.encrypt("hello world");
		Assert.NotEqual("hello world", System.Text.Encoding.UTF8.GetString(bytes, 8, bytes.Length - 8));
		Assert.Equal("hello world", EncriptAndDecript.decrypt(bytes));
		string text = EncriptAndDecript.getEncryptStringValue("hello world");
		// ISO-8859-1 maps each char from 0 to 255 to exactly one byte, so the encrypted string
		// turns back into the original bytes without loss.
		Assert.Equal("hello world", EncriptAndDecript.decrypt(System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(text)));
	}

	[Fact]
	public void BytesThatEncryptDidNotMakeFailToDecrypt()
	{
		EncriptAndDecript.getInstance();
		byte[] bytes = EncriptAndDecript.encrypt("hello world");
		bytes[bytes.Length - 1] ^= 0x5a;
		Assert.Throws<BadPaddingException>(() => EncriptAndDecript.decrypt(bytes));
		// A length of 4 or 13 bytes is rejected for its block size before padding is looked at. A
		// full-length buffer with a flipped last byte instead reaches the padding check and throws
		// BadPaddingException.
		Assert.Throws<IllegalBlockSizeException>(() => EncriptAndDecript.decrypt(new byte[4]));
		Assert.Throws<IllegalBlockSizeException>(() => EncriptAndDecript.decrypt(new byte[13]));
	}
}
