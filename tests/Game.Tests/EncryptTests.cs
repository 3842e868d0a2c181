/*
 * Checks that encode and decode form a round trip on EncryptManager's shared instance. The masked
 * text must differ from the input, decode must restore accented and empty strings, and input that
 * is not Base64 must raise FormatException.
 */
using System;
using Xunit;

public class EncryptTests
{
	[Fact]
	public void DecodeUndoesEncodeAndRejectsBadBase64()
	{
		EncryptManager manager = EncryptManager.getInstance();
		string text = "Hero at x=12, \u00e9t\u00e9 " + new string('k', 40);
		string masked = manager.encode(text);
		Assert.NotEqual(text, masked);
		// XOR with the key itself gives zero characters.
		Assert.Equal(Convert.ToBase64String(new byte[EncryptManager.KEY.Length]), manager.encode(EncryptManager.KEY));
		Assert.Equal(text, manager.decode(masked));
		// Encoding the empty string and decoding the result must give the empty string back, not
		// null.
		Assert.Equal("", manager.decode(manager.encode("")));
		Assert.Throws<FormatException>(() => manager.decode("not base64!"));
	}
}
