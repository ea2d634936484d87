using System.Linq;
using System.Security.Cryptography;
using java.io;
using java.lang;
using java.math;
using mitevel.merchant.crypto;
using Xunit;

namespace mitevel.merchant.crypto.tests
{
	public class EncodingTests
	{
		// A 1024-bit key, so DER lengths take the long form.
		private static readonly RSA rsa = RSA.Create(1024);

		private static BigInteger big(byte[] magnitude)
		{
			return new BigInteger(new byte[1].Concat(magnitude).ToArray());
		}

		[Fact]
		public void x509EncodingReadsBack()
		{
			byte[] encoded = rsa.ExportSubjectPublicKeyInfo();
			RSAPubKey key = new RSAPubKey(encoded);
			RSAParameters values = rsa.ExportParameters(false);
			Assert.Equal(0, big(values.Modulus).compareTo(key.getModulus()));
			Assert.Equal(0, big(values.Exponent).compareTo(key.getPublicExponent()));
			Assert.Equal(encoded, key.getEncoded());
		}

		[Fact]
		public void pkcs8EncodingReadsBack()
		{
			byte[] encoded = rsa.ExportPkcs8PrivateKey();
			RSAPrivKeyCrt key = new RSAPrivKeyCrt(encoded);
			RSAParameters values = rsa.ExportParameters(true);
			Assert.Equal(0, big(values.Modulus).compareTo(key.getModulus()));
			Assert.Equal(0, big(values.P).compareTo(key.getPrimeP()));
			Assert.Equal(0, big(values.InverseQ).compareTo(key.getCrtCoefficient()));
			Assert.Equal(encoded, key.getEncoded());
			Assert.Equal("PKCS#8", key.getFormat());
		}

		[Fact]
		public void truncatedEncodingFails()
		{
			byte[] encoded = rsa.ExportPkcs8PrivateKey();
			ExceptionInInitializerError error = Assert.Throws<ExceptionInInitializerError>(() => new RSAPrivKeyCrt(encoded.Take(encoded.Length - 10).ToArray()));
			Assert.IsType<IOException>(error.InnerException);
		}
	}
}
