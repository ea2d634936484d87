/*
 * Checks which key bytes RC4KeySpec takes from an array and which flag InlineIvParameterSpec
 * reports.
 */
using java.security;
using Xunit;

namespace mitevel.merchant.crypto.tests
{
	public class SpecTests
	{
		[Fact]
		public void rc4KeySpec()
		{
			byte[] bytes = new byte[20];
			// Each byte equals its index, so a wrong offset shows up in the compared slice.
			for (int i = 0; i < bytes.Length; i++)
			{
				bytes[i] = (byte)i;
			}
			Assert.Equal(bytes[..16], new RC4KeySpec(bytes).getKey());
			Assert.Equal(bytes[..5], new RC4KeySpec(bytes, 5).getKey());
			Assert.Equal(bytes[4..20], new RC4KeySpec(bytes, 4, 16).getKey());
			// Offset 5 with length 16 needs 21 bytes where the array holds 20.
			InvalidKeyException error = Assert.Throws<InvalidKeyException>(() => new RC4KeySpec(bytes, 5, 16));
			Assert.Equal("Key too short", error.getMessage());
		}

		[Fact]
		public void inlineIvParameterSpec()
		{
			Assert.False(new InlineIvParameterSpec().isEncryptedIv());
			Assert.True(new InlineIvParameterSpec(true).isEncryptedIv());
			Assert.False(new InlineIvParameterSpec(false).isEncryptedIv());
		}
	}
}
