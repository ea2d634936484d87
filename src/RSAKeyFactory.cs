using System;
using java.lang;
using java.security;
using java.io;
using java.security.spec;
using java.security.interfaces;
using java.math;
using java.util;
namespace mitevel.merchant.crypto{
	/// <summary> A factory to create instances of RSA keys.
	/// 
	/// </summary>
	public class RSAKeyFactory:KeyFactorySpi
	{
		internal static Class x509EncodedKeySpecClass;
		internal static Class rsaPublicKeySpecClass;
		internal static Class pkcs8EncodedKeySpecClass;
		internal static Class rsaPrivateCrtKeySpecClass;
		internal static Class rsaPrivateKeySpecClass;
		
		public const System.String ident = "$Id: RSAKeyFactory.java,v 1.13 1999/02/17 01:40:52 jdoe Exp $";

		/// <summary> Parse an ASCII encoded key and return the components as BigIntegers.</summary>
		protected internal static BigInteger[] parseKey(byte[] asciiKey)
		{
			// Expects hex parts separated by '.', in the order toString writes them: modulus and d
			// for a plain key; modulus, public exponent, d, p, q, dP, dQ, qInv for a CRT key.
			string s = java.lang.String.newhelper(asciiKey);
			StringTokenizer tok_str = new StringTokenizer(s, ".");
			int num_toks = tok_str.countTokens();
			BigInteger[] key;

			// Any count above two is taken as a CRT key. Parts six to eight are recomputed below,
			// so only n, e, d, p and q must be present.
			if (num_toks > 2)
			{
				key = new BigInteger[8];
			}
			else
			{
				// Empty text gives two null entries rather than an error.
				key = new BigInteger[2];
			}
			
			// Text with three or four parts leaves p or q null. More than eight parts run past the
			// eight slots.
			for (int i = 0; i != num_toks; i++)
			{
				// A part that is not hex throws NumberFormatException.
				key[i] = new BigInteger(tok_str.nextToken(), 16);
			}
			
			// return the private key
			if (num_toks > 2)
			{
				// convert to a CRT key by calculating the relevant values
				BigInteger exp = key[2];
				// exp is key[2], the private exponent d, which dP and dQ are reduced from.
				BigInteger p = key[3];
				BigInteger q = key[4];
				BigInteger swap;
				
				// check p is less than q, swap otherwise
				if (p.compareTo(q) < 0)
				{
					// After this step p is never smaller than q, so qInv below is q's inverse
					// modulo the larger prime. The swapped values are written back so the returned
					// p and q match the CRT values.
					swap = p; key[3] = p = q; key[4] = q = swap;
				}
				
				BigInteger p1 = p.subtract(BigInteger.valueOf(1));
				BigInteger q1 = q.subtract(BigInteger.valueOf(1));
				
				// Example: "ca1.11.ac1.35.3d" swaps to p=61, q=53, giving dP = 2753 mod 60 = 53,
				// dQ = 2753 mod 52 = 49 and qInv = 38, since 53·38 = 2014 ≡ 1 mod 61.
				key[5] = exp.remainder(p1);
				key[6] = exp.remainder(q1);
				// modInverse throws ArithmeticException when p is not positive or q has no inverse
				// modulo p, as when p equals q.
				key[7] = q.modInverse(p);
			}
			
			return key;
		}
		
		internal static Class getClass(System.String classname)
		{
			try
			{
				// ClassNotFoundException becomes NoClassDefFoundError, an unchecked error, so
				// callers need no catch.
				return Class.forName(classname, getCallerClass());
			}
			catch (ClassNotFoundException e)
			{
				throw new NoClassDefFoundError(e.getMessage());
			}
		}


        [System.Runtime.CompilerServices.SpecialName]
        static private ikvm.@internal.CallerID callerID;
        [System.Runtime.CompilerServices.SpecialName]
        private static ikvm.@internal.CallerID getCallerClass()
        {
            // Created on first use and reused afterwards.
            if (callerID == null)
            {
                callerID = new CallerSingleton();
            }
            return callerID;
        }
        private sealed class CallerSingleton : ikvm.@internal.CallerID
        {
            internal CallerSingleton()
            {
            }
        }

		
		public RSAKeyFactory():base()
		{
		}


		/// <summary> Generate a private key object from the provided key specification (key material).
		/// 
		/// </summary>
		/// <param name="keySpec">the specification (key material) for the private key
		/// 
		/// </param>
		/// <returns> a private key
		/// 
		/// </returns>
		/// <exception cref="InvalidKeySpecException">thrown when the provided key specification is inappropriate for this key factory
		/// </exception>
		protected override PrivateKey engineGeneratePrivate(KeySpec keySpec)
		{
			// Two parts give a plain key of modulus and d. More give a CRT key in the order of
			// RSAPrivKeyCrt.toString.
			if (keySpec is AsciiEncodedKeySpec)
			{
				BigInteger[] k = parseKey(((AsciiEncodedKeySpec) keySpec).getEncoded());
				
				if (k.Length == 8)
				{
					return new RSAPrivKeyCrt(k[0], k[1], k[2], k[3], k[4], k[5], k[6], k[7]);
				}
				else
				{
					return new RSAPrivKey(k[0], k[1]);
				}
			}
			else if (keySpec is PKCS8EncodedKeySpec)
			{
				PKCS8EncodedKeySpec pks8 = (PKCS8EncodedKeySpec) keySpec;
				// The bytes must follow the layout pkcs8Decode reads.
				return new RSAPrivKeyCrt(pks8.getEncoded());
			}
			else if (keySpec is RSAPrivateCrtKeySpec)
			{
				// RSAPrivateCrtKeySpec extends RSAPrivateKeySpec, so this branch must stay ahead
				// of the plain one or the CRT values would be dropped.
				RSAPrivateCrtKeySpec rpc = (RSAPrivateCrtKeySpec) keySpec;
				return new RSAPrivKeyCrt(rpc.getModulus(), rpc.getPublicExponent(), rpc.getPrivateExponent(), rpc.getPrimeP(), rpc.getPrimeQ(), rpc.getPrimeExponentP(), rpc.getPrimeExponentQ(), rpc.getCrtCoefficient());
			}
			else if (keySpec is RSAPrivateKeySpec)
			{
				RSAPrivateKeySpec rp = (RSAPrivateKeySpec) keySpec;
				return new RSAPrivKey(rp.getModulus(), rp.getPrivateExponent());
			}
			else
			{
				throw new java.security.spec.InvalidKeySpecException("Unknown KeySpec type.");
			}
		}
		
		/// <summary> Generate a public key object from the provided key specification (key material).
		/// 
		/// </summary>
		/// <param name="keySpec">the specification (key material) for the public key
		/// 
		/// </param>
		/// <returns> a public key
		/// 
		/// </returns>
		/// <exception cref="InvalidKeySpecException">thrown when the provided key specification is inappropriate for this key factory
		/// </exception>
		protected override PublicKey engineGeneratePublic(KeySpec keySpec)
		{
			if (keySpec is AsciiEncodedKeySpec)
			{
				BigInteger[] k = parseKey(((AsciiEncodedKeySpec) keySpec).getEncoded());
				// A CRT private-key text also works here, since its first two parts are modulus
				// and public exponent.
				if (k.Length >= 2)
				{
					return new RSAPubKey(k[0], k[1]);
				}
				else
				{
					throw new java.security.spec.InvalidKeySpecException("Incomplete EncodedKeySpec.");
				}
			}
			else if (keySpec is X509EncodedKeySpec)
			{
				X509EncodedKeySpec x509 = (X509EncodedKeySpec) keySpec;
				return new RSAPubKey(x509.getEncoded());
			}
			else if (keySpec is RSAPublicKeySpec)
			{
				RSAPublicKeySpec rp = (RSAPublicKeySpec) keySpec;
				return new RSAPubKey(rp.getModulus(), rp.getPublicExponent());
			}
			else
			{
				throw new java.security.spec.InvalidKeySpecException("Unknown KeySpec type.");
			}
		}
		
		/// <summary> Returns a specification (key material) of the given key object.</summary>
		protected override KeySpec engineGetKeySpec(Key key, Class keySpec)
		{
			if (key is RSAPublicKey)
			{
				// isAssignableFrom matches the requested class or a subclass of it. Asking for a
				// supertype such as KeySpec falls through to the exception. Each Class is looked
				// up once and kept in its static field.
				if ((x509EncodedKeySpecClass == null?(x509EncodedKeySpecClass = getClass("java.security.spec.X509EncodedKeySpec")):x509EncodedKeySpecClass).isAssignableFrom(keySpec))
				{
					return new X509EncodedKeySpec(key.getEncoded());
				}
				else if ((rsaPublicKeySpecClass == null?(rsaPublicKeySpecClass = getClass("java.security.spec.RSAPublicKeySpec")):rsaPublicKeySpecClass).isAssignableFrom(keySpec))
				{
					RSAPublicKey rsa = (RSAPublicKey) key;
					return new RSAPublicKeySpec(rsa.getModulus(), rsa.getPublicExponent());
				}
			}
			else if (key is RSAPrivateKey)
			{
				if ((pkcs8EncodedKeySpecClass == null?(pkcs8EncodedKeySpecClass = getClass("java.security.spec.PKCS8EncodedKeySpec")):pkcs8EncodedKeySpecClass).isAssignableFrom(keySpec))
				{
					return new PKCS8EncodedKeySpec(key.getEncoded());
				}
				else if ((rsaPrivateCrtKeySpecClass == null?(rsaPrivateCrtKeySpecClass = getClass("java.security.spec.RSAPrivateCrtKeySpec")):rsaPrivateCrtKeySpecClass).isAssignableFrom(keySpec))
				{
					// RSAPrivateKeySpec is assignable from the CRT spec, so this test must come
					// before the plain one. Only a CRT key can supply a CRT spec; any other private
					// key is refused.
					if (!(key is RSAPrivateCrtKey))
					{
						throw new java.security.spec.InvalidKeySpecException("Invalid KeySpec.");
					}
					RSAPrivateCrtKey k = (RSAPrivateCrtKey) key;
					return new RSAPrivateCrtKeySpec(k.getModulus(), k.getPublicExponent(), k.getPrivateExponent(), k.getPrimeP(), k.getPrimeQ(), k.getPrimeExponentP(), k.getPrimeExponentQ(), k.getCrtCoefficient());
				}
				else if ((rsaPrivateKeySpecClass == null?(rsaPrivateKeySpecClass = getClass("java.security.spec.RSAPrivateKeySpec")):rsaPrivateKeySpecClass).isAssignableFrom(keySpec))
				{
					RSAPrivateKey rsa = (RSAPrivateKey) key;
					return new RSAPrivateKeySpec(rsa.getModulus(), rsa.getPrivateExponent());
				}
			}
			
			throw new java.security.spec.InvalidKeySpecException("Invalid KeySpec.");
		}
		
		/// <summary> Translate a key from an external representation to an internal one.
		/// 
		/// </summary>
		/// <param name="key">the key to translate
		/// 
		/// </param>
		/// <returns> the internal representation of the key
		/// 
		/// </returns>
		/// <exception cref="InvalidKeyException">thrown if the provided key cannot be converted to an internal representation
		/// </exception>
		protected override Key engineTranslateKey(Key key)
		{
			// Every RSAPrivateCrtKey is also an RSAPrivateKey, so CRT keys are tested first. The
			// plain branch would drop p, q and the CRT values.
			if (key is RSAPrivateCrtKey)
			{
				if (key is RSAPrivKeyCrt)
				{
					// Keys already of this package's types are returned as they are, not copied.
					return key;
				}
				else
				{
					RSAPrivateCrtKey k = (RSAPrivateCrtKey) key;
					return new RSAPrivKeyCrt(k.getModulus(), k.getPublicExponent(), k.getPrivateExponent(), k.getPrimeP(), k.getPrimeQ(), k.getPrimeExponentP(), k.getPrimeExponentQ(), k.getCrtCoefficient());
				}
			}
			else if (key is RSAPrivateKey)
			{
				if (key is RSAPrivKey)
				{
					return key;
				}
				else
				{
					RSAPrivateKey k = (RSAPrivateKey) key;
					return new RSAPrivKey(k.getModulus(), k.getPrivateExponent());
				}
			}
			else if (key is RSAPublicKey)
			{
				if (key is RSAPubKey)
				{
					return key;
				}
				else
				{
					RSAPublicKey k = (RSAPublicKey) key;
					return new RSAPubKey(k.getModulus(), k.getPublicExponent());
				}
			}
			else
			{
				throw new java.security.InvalidKeyException("Unsupported key type.");
			}
		}
	}
}
