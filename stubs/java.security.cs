// Stand-in for the part of the Java class library's java.security, java.security.spec and
// java.security.interfaces, as IKVM exposes them, that this project calls; no registry serves
// IKVM here.
using java.lang;
using java.math;
using java.security.spec;

namespace java.security
{
	/// <summary>
	/// Java's Key also declares getAlgorithm and extends Serializable; this stub asks only for the
	/// format and the encoding.
	/// </summary>
	public interface Key
	{
		string getFormat();

		byte[] getEncoded();
	}

	public interface PublicKey : Key
	{
	}

	public interface PrivateKey : Key
	{
	}

	public class InvalidKeyException : Throwable
	{
		public InvalidKeyException(string message) : base(message)
		{
		}
	}

	/// <summary> Names, under keys such as "KeyFactory.RSA", the classes that implement each
	/// service.
	/// </summary>
	public abstract class Provider : java.lang.Object
	{
		private readonly System.Collections.Generic.Dictionary<string, string> entries = new System.Collections.Generic.Dictionary<string, string>();

		/// <summary> The name, version and info only describe the provider; nothing here reads them.</summary>
		protected Provider(string name, double version, string info)
		{
		}

		public void put(string key, string value)
		{
			entries[key] = value;
		}

		public string getProperty(string key)
		{
			entries.TryGetValue(key, out string value);
			return value;
		}
	}

	/// <summary> Hands each call to the KeyFactorySpi that a provider names for the algorithm.</summary>
	public class KeyFactory : java.lang.Object
	{
		private readonly KeyFactorySpi spi;

		private KeyFactory(KeyFactorySpi spi)
		{
			this.spi = spi;
		}

		public static KeyFactory getInstance(string algorithm, Provider provider)
		{
			// Java throws NoSuchAlgorithmException when the provider names no class for the
			// algorithm; here the null name reaches Class.forName, whose Assembly.GetType call
			// throws ArgumentNullException.
			return new KeyFactory((KeyFactorySpi)Class.forName(provider.getProperty("KeyFactory." + algorithm)).newInstance());
		}

		public PublicKey generatePublic(KeySpec keySpec)
		{
			return spi.engineGeneratePublic(keySpec);
		}

		public PrivateKey generatePrivate(KeySpec keySpec)
		{
			return spi.engineGeneratePrivate(keySpec);
		}

		public KeySpec getKeySpec(Key key, Class keySpec)
		{
			return spi.engineGetKeySpec(key, keySpec);
		}

		public Key translateKey(Key key)
		{
			return spi.engineTranslateKey(key);
		}
	}

	/// <summary> The part of a key factory that one algorithm's provider implements.</summary>
	public abstract class KeyFactorySpi : java.lang.Object
	{
		protected internal abstract PublicKey engineGeneratePublic(KeySpec keySpec);

		protected internal abstract PrivateKey engineGeneratePrivate(KeySpec keySpec);

		protected internal abstract KeySpec engineGetKeySpec(Key key, Class keySpec);

		protected internal abstract Key engineTranslateKey(Key key);
	}
}

namespace java.security.spec
{
	public interface KeySpec
	{
	}

	public interface AlgorithmParameterSpec
	{
	}

	public class InvalidKeySpecException : Throwable
	{
		public InvalidKeySpecException(string message) : base(message)
		{
		}
	}

	/// <summary> A key specification that holds a key's encoded bytes.</summary>
	public abstract class EncodedKeySpec : java.lang.Object, KeySpec
	{
		private readonly byte[] encodedKey;

		protected EncodedKeySpec(byte[] encodedKey)
		{
			// Java's EncodedKeySpec clones the array here and again in getEncoded; this stub keeps
			// the caller's array and hands out that same array.
			this.encodedKey = encodedKey;
		}

		public virtual byte[] getEncoded()
		{
			return encodedKey;
		}
	}

	public class X509EncodedKeySpec : EncodedKeySpec
	{
		public X509EncodedKeySpec(byte[] encodedKey) : base(encodedKey)
		{
		}
	}

	public class PKCS8EncodedKeySpec : EncodedKeySpec
	{
		public PKCS8EncodedKeySpec(byte[] encodedKey) : base(encodedKey)
		{
		}
	}

	public class RSAPublicKeySpec : java.lang.Object, KeySpec
	{
		private readonly BigInteger modulus;

		private readonly BigInteger publicExponent;

		public RSAPublicKeySpec(BigInteger modulus, BigInteger publicExponent)
		{
			this.modulus = modulus;
			this.publicExponent = publicExponent;
		}

		public BigInteger getModulus()
		{
			return modulus;
		}

		public BigInteger getPublicExponent()
		{
			return publicExponent;
		}
	}

	public class RSAPrivateKeySpec : java.lang.Object, KeySpec
	{
		private readonly BigInteger modulus;

		private readonly BigInteger privateExponent;

		public RSAPrivateKeySpec(BigInteger modulus, BigInteger privateExponent)
		{
			this.modulus = modulus;
			this.privateExponent = privateExponent;
		}

		public BigInteger getModulus()
		{
			return modulus;
		}

		public BigInteger getPrivateExponent()
		{
			return privateExponent;
		}
	}

	public class RSAPrivateCrtKeySpec : RSAPrivateKeySpec
	{
		private readonly BigInteger publicExponent;

		private readonly BigInteger primeP;

		private readonly BigInteger primeQ;

		private readonly BigInteger primeExponentP;

		private readonly BigInteger primeExponentQ;

		private readonly BigInteger crtCoefficient;

		public RSAPrivateCrtKeySpec(BigInteger modulus, BigInteger publicExponent, BigInteger privateExponent, BigInteger primeP, BigInteger primeQ, BigInteger primeExponentP, BigInteger primeExponentQ, BigInteger crtCoefficient) : base(modulus, privateExponent)
		{
			this.publicExponent = publicExponent;
			this.primeP = primeP;
			this.primeQ = primeQ;
			this.primeExponentP = primeExponentP;
			this.primeExponentQ = primeExponentQ;
			this.crtCoefficient = crtCoefficient;
		}

		public BigInteger getPublicExponent()
		{
			return publicExponent;
		}

		public BigInteger getPrimeP()
		{
			return primeP;
		}

		public BigInteger getPrimeQ()
		{
			return primeQ;
		}

		public BigInteger getPrimeExponentP()
		{
			return primeExponentP;
		}

		public BigInteger getPrimeExponentQ()
		{
			return primeExponentQ;
		}

		public BigInteger getCrtCoefficient()
		{
			return crtCoefficient;
		}
	}
}

namespace java.security.interfaces
{
	public interface RSAKey
	{
		BigInteger getModulus();
	}

	public interface RSAPublicKey : PublicKey, RSAKey
	{
		BigInteger getPublicExponent();
	}

	public interface RSAPrivateKey : PrivateKey, RSAKey
	{
		BigInteger getPrivateExponent();
	}

	public interface RSAPrivateCrtKey : RSAPrivateKey
	{
		BigInteger getPublicExponent();

		BigInteger getPrimeP();

		BigInteger getPrimeQ();

		BigInteger getPrimeExponentP();

		BigInteger getPrimeExponentQ();

		BigInteger getCrtCoefficient();
	}
}
