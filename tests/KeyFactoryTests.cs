/*
 * Exercises RSAKeyFactory only through KeyFactory.getInstance("RSA", new RSAProvider()), so each
 * call reaches whatever class the provider names for "KeyFactory.RSA". Keys are built from
 * dotted-hex text, from a .NET RSA key's PKCS#8 and SubjectPublicKeyInfo exports, from RSA key
 * specs and from the test's own key classes. Most results are checked by comparing their toString
 * text with the text they came from. The factory and the 1024-bit RSA key are static, so every
 * test that uses them shares the same instances.
 */
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using java.lang;
using java.math;
using java.security;
using java.security.interfaces;
using java.security.spec;
using Xunit;

namespace mitevel.merchant.crypto.tests
{
	/// <summary> Each job of RSAKeyFactory, reached through KeyFactory as a Java caller does.</summary>
	public class KeyFactoryTests
	{
		private static readonly KeyFactory factory = KeyFactory.getInstance("RSA", new RSAProvider());

		// A 1024-bit key, so DER lengths take the long form.
		private static readonly RSA rsa = RSA.Create(1024);

		/// <summary>
		/// The parts are n, e, d, p, q, dP, dQ and qInv, the order in which the
		/// RSAPrivateCrtKeySpec in generatePrivate takes them: 0xca1 = 3233 = 0x3d × 0x35 = 61 ×
		/// 53, d = 0xac1 = 2753, dP = 2753 mod 60 = 53 = 0x35, dQ = 2753 mod 52 = 49 = 0x31, and
		/// qInv = 38 = 0x26 because 53 × 38 = 2014 = 33 × 61 + 1.
		/// </summary>
		private const string CRT = "ca1.11.ac1.3d.35.35.31.26";

		private static AsciiEncodedKeySpec text(string key)
		{
			return new AsciiEncodedKeySpec(java.lang.String.instancehelper_getBytes(key));
		}

		private static BigInteger hex(string digits)
		{
			return new BigInteger(digits, 16);
		}

		private static BigInteger big(byte[] magnitude)
		{
			// RSAParameters hold unsigned big-endian magnitudes, while BigInteger(byte[]) reads
			// two's complement; the leading zero byte keeps the value positive, so a modulus whose
			// first byte is 0x80 or more reads as itself and not as a negative number.
			return new BigInteger(new byte[1].Concat(magnitude).ToArray());
		}

		private static string str(object key)
		{
			// Key declares no toString, so the cast reaches java.lang.Object.toString, which gives
			// the dotted text these tests compare.
			return ((java.lang.Object)key).toString();
		}

		private static Class spec(string name)
		{
			return Class.forName("java.security.spec." + name);
		}

		[Fact]
		public void generatePrivate()
		{
			Assert.Equal("ca1.ac1", str(Assert.IsType<RSAPrivKey>(factory.generatePrivate(text("ca1.ac1")))));
			// p and q are put in order, and dP, dQ and qInv worked out, whichever order they come in.
			Assert.Equal(CRT, str(Assert.IsType<RSAPrivKeyCrt>(factory.generatePrivate(text("ca1.11.ac1.35.3d")))));
			Assert.Equal(CRT, str(factory.generatePrivate(text("ca1.11.ac1.3d.35"))));

			byte[] encoded = rsa.ExportPkcs8PrivateKey();
			RSAPrivKeyCrt key = Assert.IsType<RSAPrivKeyCrt>(factory.generatePrivate(new PKCS8EncodedKeySpec(encoded)));
			RSAParameters values = rsa.ExportParameters(true);
			Assert.Equal(0, big(values.Modulus).compareTo(key.getModulus()));
			Assert.Equal(0, big(values.P).compareTo(key.getPrimeP()));
			Assert.Equal(0, big(values.InverseQ).compareTo(key.getCrtCoefficient()));
			Assert.Equal(encoded, key.getEncoded());

			string[] parts = CRT.Split('.');
			RSAPrivateCrtKeySpec crtSpec = new RSAPrivateCrtKeySpec(hex(parts[0]), hex(parts[1]), hex(parts[2]), hex(parts[3]), hex(parts[4]), hex(parts[5]), hex(parts[6]), hex(parts[7]));
			Assert.Equal(CRT, str(Assert.IsType<RSAPrivKeyCrt>(factory.generatePrivate(crtSpec))));
			Assert.Equal("ca1.ac1", str(Assert.IsType<RSAPrivKey>(factory.generatePrivate(new RSAPrivateKeySpec(hex("ca1"), hex("ac1"))))));
			// An X.509 spec is the public-key format, so generatePrivate must refuse it even
			// though its bytes are a valid PKCS#8 key.
			Assert.Throws<InvalidKeySpecException>(() => factory.generatePrivate(new X509EncodedKeySpec(encoded)));
		}

		[Fact]
		public void generatePrivateRejectsBadInput()
		{
			Assert.Throws<NumberFormatException>(() => factory.generatePrivate(text("ca1.ag1")));
			// Equal primes leave q with no inverse modulo p.
			Assert.Throws<ArithmeticException>(() => factory.generatePrivate(text("ca1.11.ac1.35.35")));
			byte[] encoded = rsa.ExportPkcs8PrivateKey();
			// Dropping the last 10 bytes must fail with an ExceptionInInitializerError whose inner
			// exception is a java.io.IOException.
			ExceptionInInitializerError error = Assert.Throws<ExceptionInInitializerError>(() => factory.generatePrivate(new PKCS8EncodedKeySpec(encoded.Take(encoded.Length - 10).ToArray())));
			Assert.IsType<java.io.IOException>(error.InnerException);
		}

		[Fact]
		public void generatePublic()
		{
			Assert.Equal("ca1.11", str(Assert.IsType<RSAPubKey>(factory.generatePublic(text("ca1.11")))));

			byte[] encoded = rsa.ExportSubjectPublicKeyInfo();
			RSAPubKey key = Assert.IsType<RSAPubKey>(factory.generatePublic(new X509EncodedKeySpec(encoded)));
			RSAParameters values = rsa.ExportParameters(false);
			Assert.Equal(0, big(values.Modulus).compareTo(key.getModulus()));
			Assert.Equal(0, big(values.Exponent).compareTo(key.getPublicExponent()));
			Assert.Equal(encoded, key.getEncoded());

			Assert.Equal("ca1.11", str(factory.generatePublic(new RSAPublicKeySpec(hex("ca1"), hex("11")))));
			// The PKCS#8 spec type is refused for a public key whatever bytes it holds, here valid
			// SubjectPublicKeyInfo ones.
			Assert.Throws<InvalidKeySpecException>(() => factory.generatePublic(new PKCS8EncodedKeySpec(encoded)));
		}

		[Fact]
		public void getKeySpec()
		{
			PublicKey publicKey = factory.generatePublic(text("ca1.11"));
			Assert.Equal(publicKey.getEncoded(), Assert.IsType<X509EncodedKeySpec>(factory.getKeySpec(publicKey, spec("X509EncodedKeySpec"))).getEncoded());
			RSAPublicKeySpec publicSpec = Assert.IsType<RSAPublicKeySpec>(factory.getKeySpec(publicKey, spec("RSAPublicKeySpec")));
			// toString(16) writes lower-case digits without leading zeros, so the two getters
			// rebuild the exact input text.
			Assert.Equal("ca1.11", publicSpec.getModulus().toString(16) + "." + publicSpec.getPublicExponent().toString(16));

			PrivateKey plainKey = factory.generatePrivate(text("ca1.ac1"));
			Assert.Equal(plainKey.getEncoded(), Assert.IsType<PKCS8EncodedKeySpec>(factory.getKeySpec(plainKey, spec("PKCS8EncodedKeySpec"))).getEncoded());
			Assert.Equal("ca1.ac1", str(factory.generatePrivate(factory.getKeySpec(plainKey, spec("RSAPrivateKeySpec")))));

			PrivateKey crtKey = factory.generatePrivate(text(CRT));
			Assert.Equal(crtKey.getEncoded(), Assert.IsType<PKCS8EncodedKeySpec>(factory.getKeySpec(crtKey, spec("PKCS8EncodedKeySpec"))).getEncoded());
			Assert.Equal(CRT, str(factory.generatePrivate(Assert.IsType<RSAPrivateCrtKeySpec>(factory.getKeySpec(crtKey, spec("RSAPrivateCrtKeySpec"))))));
			// Asked for the plain RSAPrivateKeySpec, a CRT key gives only n and d, so regenerating
			// from that spec yields a plain two-part key.
			Assert.Equal("ca1.ac1", str(factory.generatePrivate(Assert.IsType<RSAPrivateKeySpec>(factory.getKeySpec(crtKey, spec("RSAPrivateKeySpec"))))));

			// A public key has no PKCS#8 spec and a private key no X.509 spec; either request must
			// throw.
			Assert.Throws<InvalidKeySpecException>(() => factory.getKeySpec(publicKey, spec("PKCS8EncodedKeySpec")));
			Assert.Throws<InvalidKeySpecException>(() => factory.getKeySpec(crtKey, spec("X509EncodedKeySpec")));
		}

		// Keys of the test's own classes, which translateKey copies into the package's classes.
		private class ForeignKey : Key
		{
			public string getFormat()
			{
				// Format and encoding are null, so the expected translations can come only from
				// the RSA getters below.
				return null;
			}

			public byte[] getEncoded()
			{
				return null;
			}

			public BigInteger getModulus()
			{
				return hex("ca1");
			}

			public BigInteger getPublicExponent()
			{
				return hex("11");
			}

			public BigInteger getPrivateExponent()
			{
				return hex("ac1");
			}
		}

		private class ForeignPublicKey : ForeignKey, RSAPublicKey
		{
		}

		private class ForeignPrivateKey : ForeignKey, RSAPrivateKey
		{
		}

		private class ForeignCrtKey : ForeignPrivateKey, RSAPrivateCrtKey
		{
			public BigInteger getPrimeP()
			{
				return hex("3d");
			}

			public BigInteger getPrimeQ()
			{
				return hex("35");
			}

			public BigInteger getPrimeExponentP()
			{
				return hex("35");
			}

			public BigInteger getPrimeExponentQ()
			{
				return hex("31");
			}

			public BigInteger getCrtCoefficient()
			{
				return hex("26");
			}
		}

		[Fact]
		public void translateKey()
		{
			Assert.Equal("ca1.11", str(Assert.IsType<RSAPubKey>(factory.translateKey(new ForeignPublicKey()))));
			Assert.Equal("ca1.ac1", str(Assert.IsType<RSAPrivKey>(factory.translateKey(new ForeignPrivateKey()))));
			Assert.Equal(CRT, str(Assert.IsType<RSAPrivKeyCrt>(factory.translateKey(new ForeignCrtKey()))));

			foreach (Key key in new Key[] { factory.generatePublic(text("ca1.11")), factory.generatePrivate(text("ca1.ac1")), factory.generatePrivate(text(CRT)) })
			{
				// Keys already of the package's classes must come back as the same object, not as
				// copies.
				Assert.Same(key, factory.translateKey(key));
			}
			// ForeignKey has every getter but implements no RSA key interface, so it must be
			// refused.
			Assert.Throws<InvalidKeyException>(() => factory.translateKey(new ForeignKey()));
		}

		[Fact]
		public void serializedKeysKeepTheirValues()
		{
			foreach (Key key in new Key[] { factory.generatePublic(text("ca1.11")), factory.generatePrivate(text(CRT)) })
			{
				// BigInteger is listed as a known type for the serializer, and the check compares
				// toString text, so the read-back key must carry equal values rather than the same
				// objects.
				DataContractSerializer serializer = new DataContractSerializer(key.GetType(), new[] { typeof(BigInteger) });
				MemoryStream stream = new MemoryStream();
				serializer.WriteObject(stream, key);
				stream.Position = 0;
				Assert.Equal(str(key), str(serializer.ReadObject(stream)));
			}
		}
	}
}
