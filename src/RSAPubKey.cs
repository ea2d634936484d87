/*
 * Holds an RSA public key as a modulus and public exponent, and converts it to and from the X.509
 * DER layout through the DER helper. Either constructor fills the two fields, directly or by
 * parsing encoded bytes. getEncoded rebuilds the encoding from those fields on every call. The
 * serialization hooks pass the object to the IKVM runtime's Serialization helper.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using java.io;
using java.lang;
using java.math;
using java.security;
using java.security.interfaces;
using java.security.spec;
using java.util;

namespace mitevel.merchant.crypto
{
	[Implements(new string[]
	{
		"java.security.interfaces.RSAPublicKey"
	})]
	[Serializable]
	public class RSAPubKey : java.lang.Object, Key, PublicKey, RSAPublicKey, RSAKey, Serializable.__Interface, ISerializable
	{
		[LineNumberTable(new byte[]
		{
			159,
			170,
			104,
			103,
			103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RSAPubKey(BigInteger modulus, BigInteger e)
		{
			// The values are stored as given, with no check on sign or size.
			this.modulus = modulus;
			this.exponent = e;
		}

		[LineNumberTable(new byte[]
		{
			159,
			176,
			104,
			103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RSAPubKey(byte[] encodedKey)
		{
			// A parse failure surfaces as ExceptionInInitializerError, not IOException.
			this.x509Decode(encodedKey);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			20,
			167,
			103,
			103,
			110,
			103,
			103,
			105,
			103,
			103,
			108,
			255,
			11,
			70,
			229,
			60,
			129,
			102,
			140
		})]
		private void x509Decode(byte[] encodedKey)
		{
			// Reads a fixed layout: outer SEQUENCE header, algorithm identifier, BIT STRING
			// header, one unused-bits byte, inner SEQUENCE header, then modulus and exponent.
			ByteArrayInputStream byteArrayInputStream = new ByteArrayInputStream(encodedKey);
			try
			{
				// Tag and length results are discarded, so the headers are only stepped past here.
				DER.readTag(byteArrayInputStream);
				DER.readLen(byteArrayInputStream);
				// Skips exactly as many bytes as the built-in RSA algorithm identifier holds, so
				// input with an identifier of another length leaves the stream misaligned.
				byteArrayInputStream.skip(DER.rsaEncryptionAlgorithmIdentifier.Length);
				DER.readTag(byteArrayInputStream);
				DER.readLen(byteArrayInputStream);
				// Skips the BIT STRING's leading unused-bits byte.
				byteArrayInputStream.skip(1L);
				DER.readTag(byteArrayInputStream);
				DER.readLen(byteArrayInputStream);
				// The modulus must come before the exponent, matching the order x509Encode writes
				// them.
				this.modulus = DER.readDERint(byteArrayInputStream);
				this.exponent = DER.readDERint(byteArrayInputStream);
			}
			catch (IOException e)
			{
				e.printStackTrace();
				throw new ExceptionInInitializerError(e);
			}
		}

		[LineNumberTable(new byte[]
		{
			45,
			102,
			109,
			109,
			103,
			102,
			113,
			105,
			103,
			103,
			102,
			107,
			107,
			103,
			103,
			103,
			102,
			113,
			112,
			107,
			103,
			159,
			19,
			130,
			103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private byte[] x509Encode()
		{
			try
			{
				// Builds the encoding from the inside out, because each wrapper's length must be
				// known before its header is written.
				ByteArrayOutputStream byteArrayOutputStream = new ByteArrayOutputStream();
				DER.writeDERint(byteArrayOutputStream, this.modulus);
				DER.writeDERint(byteArrayOutputStream, this.exponent);
				byte[] integers = byteArrayOutputStream.toByteArray();
				byteArrayOutputStream = new ByteArrayOutputStream();
				byteArrayOutputStream.write(DER.SEQUENCE | DER.CONSTRUCTED);
				DER.writeDERlen(byteArrayOutputStream, integers.Length);
				byteArrayOutputStream.write(integers);
				byte[] sequence = byteArrayOutputStream.toByteArray();
				byteArrayOutputStream = new ByteArrayOutputStream();
				byteArrayOutputStream.write(DER.BIT_STRING);
				// The extra byte counts the unused-bits byte written next; for a 140-byte
				// sequence, the length field reads 141.
				DER.writeDERlen(byteArrayOutputStream, sequence.Length + 1);
				byteArrayOutputStream.write(0);
				byteArrayOutputStream.write(sequence);
				byte[] bitString = byteArrayOutputStream.toByteArray();
				byteArrayOutputStream = new ByteArrayOutputStream();
				byteArrayOutputStream.write(DER.SEQUENCE | DER.CONSTRUCTED);
				// The outer length covers the algorithm identifier plus the whole BIT STRING,
				// header included.
				DER.writeDERlen(byteArrayOutputStream, DER.rsaEncryptionAlgorithmIdentifier.Length + bitString.Length);
				byteArrayOutputStream.write(DER.rsaEncryptionAlgorithmIdentifier);
				byteArrayOutputStream.write(bitString);
				return byteArrayOutputStream.toByteArray();
			}
			catch (IOException e)
			{
				e.printStackTrace();
				throw new ExceptionInInitializerError(e);
			}
		}

		public virtual string getAlgorithm()
		{
			return "RSA";
		}

		[LineNumberTable(45)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual byte[] getEncoded()
		{
			// Returns a freshly built array on every call.
			return this.x509Encode();
		}

		public virtual string getFormat()
		{
			return "X.509";
		}

		public virtual BigInteger getModulus()
		{
			return this.modulus;
		}

		public virtual BigInteger getPublicExponent()
		{
			return this.exponent;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(65)]
		public override string toString()
		{
			// Joins both values in hex with a dot, so modulus 255 and exponent 65537 give
			// "ff.10001".
			return new StringBuffer().append(this.modulus.toString(16)).append(".").append(this.exponent.toString(16)).toString();
		}

		[HideFromJava]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Serialization.writeObject(this, info);
		}

		[HideFromJava]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		[HideFromJava]
		protected RSAPubKey(SerializationInfo info, StreamingContext context)
		{
			// Restores the fields from the IKVM serialization data written by GetObjectData.
			Serialization.readObject(this, info);
		}

		[LineNumberTable(new byte[]
		{
			159,
			166,
			102
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RSAPubKey()
		{
		}

		// Shared with subclasses and the assembly; both fields are set by the constructors or by
		// x509Decode.
		protected internal BigInteger modulus;

		protected internal BigInteger exponent;

		public const string ident = "$Id: RSAPubKey.java,v 1.9 1999/02/02 00:56:35 devuser Exp $";
	}
}
