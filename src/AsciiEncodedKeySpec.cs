using java.security.spec;

namespace mitevel.merchant.crypto
{
	/// <summary> A key specification holding the bytes of a key in the "ASCII" format: the
	/// dot-separated hexadecimal text that RSAPubKey, RSAPrivKey and RSAPrivKeyCrt.toString write.
	/// </summary>
	public class AsciiEncodedKeySpec : EncodedKeySpec
	{
		public AsciiEncodedKeySpec(byte[] encodedKey) : base(encodedKey)
		{
		}
	}
}
