using System;
using java.io;
using java.lang;
using java.security;
using java.security.spec;
using java.security.interfaces;
using java.math;
using System.Runtime.Serialization;
using IKVM.Attributes;
using ikvm.@internal;
namespace mitevel.merchant.crypto{
		
	using ASN1 = DER;
	
	/// <summary> This class implements the CRT version of the RSA PrivateKey interface with
	/// the specification as per the PKCS#1 V2.0 standard. &lt;p&gt;
	/// 
	/// The primary defining elements of a RSAPrivKeyCrt are the private exponent
	/// &lt;code&gt;d&lt;/code&gt;, the modulus &lt;code&gt;n&lt;/code&gt;, the prime
	/// exponents &lt;code&gt;dP&lt;/code&gt; and &lt;code&gt;dQ&lt;/code&gt;, the primes
	/// &lt;code&gt;p&lt;/code&gt; and &lt;code&gt;q&lt;/code&gt; and the CRT coefficient
	/// &lt;code&gt;qInv&lt;/code&gt;.
	/// </summary>
	[System.Serializable]
	[ImplementsAttribute(new string[] {"java.security.interfaces.RSAPrivateCrtKey"})]
	public class RSAPrivKeyCrt:RSAPrivKey, java.security.Key, java.security.PrivateKey, java.security.interfaces.RSAPrivateKey, java.security.interfaces.RSAPrivateCrtKey, java.security.interfaces.RSAKey, java.io.Serializable.__Interface
	{
		public const System.String ident = "$Id: RSAPrivKeyCrt.java,v 1.7 1999/02/02 00:58:02 jdoe Exp $";
		
		/// <summary> public exponent <code> exponent</code> - needed for encryption.</summary>
		protected internal BigInteger exponent;
		
		/// <summary> Prime P</summary>
		protected internal BigInteger p;
		
		/// <summary> Prime Q</summary>
		protected internal BigInteger q;
		
		/// <summary> P's CRT exponent</summary>
		protected internal BigInteger dP;
		
		/// <summary> Q's CRT exponent</summary>
		protected internal BigInteger dQ;
		
		/// <summary> CRT coefficient</summary>
		protected internal BigInteger qInv;
		
		/// <summary> P minus one</summary>
		protected internal BigInteger pMinus1;
		
		/// <summary> Q minus one</summary>
		protected internal BigInteger qMinus1;
		
		
		/// <summary> Construct a CRT RSA private key from the individual CRT components
		/// 
		/// </summary>
		/// <param name="modulus">the modulus portion of the RSA private key
		/// 
		/// </param>
		/// <param name="publicExponent">the public exponent portion of the RSA private key
		/// 
		/// </param>
		/// <param name="privateExponent">the private exponent portion of the RSA private key
		/// 
		/// </param>
		/// <param name="primeP">the first prime portion of the CRT RSA private key
		/// 
		/// </param>
		/// <param name="primeQ">the second prime portion of the RSA private key
		/// 
		/// </param>
		/// <param name="primeExponentP">the P CRT exponent portion of the RSA private key
		/// 
		/// </param>
		/// <param name="primeExponentQ">the Q CRT exponent portion of the RSA private key
		/// 
		/// </param>
		/// <param name="crtCoefficient">the CRT coefficient of the RSA private key
		/// 
		/// </param>
		public RSAPrivKeyCrt(BigInteger modulus, BigInteger publicExponent, BigInteger privateExponent, BigInteger primeP, BigInteger primeQ, BigInteger primeExponentP, BigInteger primeExponentQ, BigInteger crtCoefficient):base(modulus, privateExponent)
		{
			// Stored as given; nothing checks that the parts belong to one key.
			this.exponent = publicExponent;
			this.p = primeP;
			this.q = primeQ;
			this.dP = primeExponentP;
			this.dQ = primeExponentQ;
			this.qInv = crtCoefficient;
		}
		
		/// <summary> Construct a CRT RSA private key from the DER encoded key.
		/// 
		/// </summary>
		/// <param name="encodedKey">the DER encoded key
		/// 
		/// </param>
		public RSAPrivKeyCrt(byte[] encodedKey):base()
		{
			// The parameterless base constructor leaves modulus and d unset, and pkcs8Decode fills
			// all eight parts.
			this.pkcs8Decode(encodedKey);
		}
		
		/// <summary> Return the public exponent of the RSA private key.</summary>
		public virtual BigInteger getPublicExponent()
		{
			return exponent;
		}
		
		/// <summary> Return the prime P of the RSA private key.</summary>
		public virtual BigInteger getPrimeP()
		{
			return p;
		}
		
		/// <summary> Return the prime Q of the RSA private key.</summary>
		public virtual BigInteger getPrimeQ()
		{
			return q;
		}
		
		/// <summary> Return the prime exponent P of the RSA private key.</summary>
		public virtual BigInteger getPrimeExponentP()
		{
			return dP;
		}
		
		/// <summary> Return the prime exponent Q of the RSA private key.</summary>
		public virtual BigInteger getPrimeExponentQ()
		{
			return dQ;
		}
		
		/// <summary> Return the crt coefficient of the RSA private key.</summary>
		public virtual BigInteger getCrtCoefficient()
		{
			return qInv;
		}
		
		/// <summary> Decode a PKCS #1 / PKCS #8 RSA crt key
		/// with format "PKCS#8".
		/// 
		/// </summary>
		/// <param name="keyData">the key encoded in the format "PKCS#8"
		/// 
		/// </param>
		private void pkcs8Decode(byte[] keyData)
		{
			java.io.ByteArrayInputStream bs = new java.io.ByteArrayInputStream(keyData);
			try
			{
				// read 1st sequence (PrivateKeyInfo defn)
				ASN1.readTag(bs);
				// Tags and lengths are read only to advance the stream; their values are not
				// checked. The version and algorithm identifier are skipped by the length of the
				// DER constants, not parsed, so the input must use encodings of exactly those
				// lengths.
				ASN1.readLen(bs);
				
				// skip version
				bs.skip(ASN1.version.Length);
				
				// skip over the algorithm identifier
				bs.skip(ASN1.rsaEncryptionAlgorithmIdentifier.Length);
				
				// read PrivateKey as an OCTET STRING
				ASN1.readTag(bs);
				// OCTET STRING header that wraps the inner key sequence.
				ASN1.readLen(bs);
				
				// read 2nd sequence
				ASN1.readTag(bs);
				ASN1.readLen(bs);
				
				// skip version
				bs.skip(ASN1.version.Length);
				
				// Integers are read in PKCS#1 RSAPrivateKey order, and pkcs8Encode must write them
				// in the same order.
				this.modulus = ASN1.readDERint(bs);
				this.exponent = ASN1.readDERint(bs);
				this.d = ASN1.readDERint(bs);
				this.p = ASN1.readDERint(bs);
				this.q = ASN1.readDERint(bs);
				this.dP = ASN1.readDERint(bs);
				this.dQ = ASN1.readDERint(bs);
				this.qInv = ASN1.readDERint(bs);
			}
			catch (java.io.IOException e)
			{
				// A read failure is printed, then rethrown as ExceptionInInitializerError. That is
				// an unchecked error, so the constructor declares no exception.
				java.lang.Throwable.instancehelper_printStackTrace(e);
				throw new ExceptionInInitializerError(e);
			}
		}
		
		/// <summary> Encode this key in PKCS #1 / PKCS #8 CRT form. &lt;p&gt;
		/// 
		/// Note: This encoding is based on PKCS #1 version 2.0.  Using the two
		/// prime multi-prime formation. In the future, we may wish to include the
		/// otherPrimes and their associated CRT values. &lt;p&gt;
		/// 
		/// revised to use nested DER encoding.
		/// </summary>
		private byte[] pkcs8Encode()
		{
			java.io.ByteArrayOutputStream byteArrayOutputStream;
			byte[] tmp;
			try
			{
				// Built from the inside out, because each DER length needs the byte count of
				// content already built.
				byteArrayOutputStream = new java.io.ByteArrayOutputStream();
				
				// Inner body: version, then the eight integers in the order pkcs8Decode reads
				// them.
				byteArrayOutputStream.write(ASN1.version);
				
				ASN1.writeDERint(byteArrayOutputStream, this.modulus);
				ASN1.writeDERint(byteArrayOutputStream, this.exponent);
				ASN1.writeDERint(byteArrayOutputStream, this.d);
				ASN1.writeDERint(byteArrayOutputStream, this.p);
				ASN1.writeDERint(byteArrayOutputStream, this.q);
				ASN1.writeDERint(byteArrayOutputStream, this.dP);
				ASN1.writeDERint(byteArrayOutputStream, this.dQ);
				ASN1.writeDERint(byteArrayOutputStream, this.qInv);
				tmp = byteArrayOutputStream.toByteArray();
				
				byteArrayOutputStream = new java.io.ByteArrayOutputStream();
				// Wraps the body in a constructed SEQUENCE.
				byteArrayOutputStream.write(ASN1.SEQUENCE | ASN1.CONSTRUCTED);
				ASN1.writeDERlen(byteArrayOutputStream, tmp.Length);
				byteArrayOutputStream.write(tmp);
				tmp = byteArrayOutputStream.toByteArray();
				
				byteArrayOutputStream = new java.io.ByteArrayOutputStream();
				// PrivateKeyInfo body: version, algorithm identifier, then the inner sequence as
				// an OCTET STRING.
				byteArrayOutputStream.write(ASN1.version);
				byteArrayOutputStream.write(ASN1.rsaEncryptionAlgorithmIdentifier);
				byteArrayOutputStream.write(ASN1.OCTET_STRING);
				ASN1.writeDERlen(byteArrayOutputStream, tmp.Length);
				byteArrayOutputStream.write(tmp);
				tmp = byteArrayOutputStream.toByteArray();
				
				byteArrayOutputStream = new java.io.ByteArrayOutputStream();
				// Outer SEQUENCE around the whole PrivateKeyInfo.
				byteArrayOutputStream.write(ASN1.SEQUENCE | ASN1.CONSTRUCTED);
				ASN1.writeDERlen(byteArrayOutputStream, tmp.Length);
				byteArrayOutputStream.write(tmp);
				return byteArrayOutputStream.toByteArray();
			}
			catch (java.io.IOException e)
			{
				java.lang.Throwable.instancehelper_printStackTrace(e);
				throw new ExceptionInInitializerError(e);
			}
		}
		
		/// <summary> Return the encoded format for this RSA private key in CRT form.
		/// Returns the DER encoded form according to the PKCS#8
		/// ASN.1 notation.
		/// </summary>
		public override byte[] getEncoded()
		{
			// Replaces the ASCII text encoding of the base class with DER, and getFormat changes
			// to match.
			return pkcs8Encode();
		}
		
		/// <summary> Return the format for the encoding of this RSA private key in
		/// CRT form. Returns "PKCS#8".
		/// </summary>
		public override System.String getFormat()
		{
			return "PKCS#8";
		}
		
		/// <summary> Returns a string with the modulus, private exponent
		/// and the crt components.
		/// </summary>
		public override System.String toString()
		{
			// Eight hex parts in the order parseKey and the eight-argument constructor use.
			// Example: p=61, q=53, e=17 give "ca1.11.ac1.3d.35.35.31.26".
			return new StringBuffer().append(modulus.toString(16)).append(".").append(exponent.toString(16)).append(".").append(d.toString(16)).append(".").append(p.toString(16)).append(".").append(q.toString(16)).append(".").append(dP.toString(16)).append(".").append(dQ.toString(16)).append(".").append(qInv.toString(16)).toString();
		}
		
		/// <summary> Constructor for use by sub-classes only.</summary>
		public RSAPrivKeyCrt():base()
		{
		}
        [HideFromJava]
		protected RSAPrivKeyCrt(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
        }
	}
}
