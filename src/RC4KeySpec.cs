using System;
using java.security;
using java.math;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace mitevel.merchant.crypto
{
	///
	/// <summary> A RC4 key container class that implements the Java KeySpec interface. This
	/// keeps track of a byte array which contains the RC4 key.
	/// </summary>
	[ImplementsAttribute(new string[] { "java.security.spec.KeySpec" })]
	public class RC4KeySpec:java.lang.Object, java.security.spec.KeySpec
	{
		
		/// <summary> Build a new RC4 key from a primitive byte array.</summary>
		[ThrowsAttribute(new string[] { "java.security.InvalidKeyException" })]
		[LineNumberTable(new byte[] { 159, 174, 104, 138, 176, 108, 111 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RC4KeySpec(byte[] keyArray, int offset, int length)
		{
			if (keyArray.Length - offset < length)
			{
				throw new java.security.InvalidKeyException("Key too short");
			}
			rc4Key = new byte[length];
			global::IKVM.Runtime.ByteCodeHelper.arraycopy_primitive_1(keyArray, offset, rc4Key, 0, length);
		}
		
		/// <summary> Build a new RC4 key from a primitive byte array.</summary>
		[ThrowsAttribute(new string[] { "java.security.InvalidKeyException" })]
		[LineNumberTable(new byte[] { 159, 163, 106 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RC4KeySpec(byte[] keyArray):this(keyArray, 0, 16)
		{
		}
		
		/// <summary> Build a new RC4 key from a primitive byte array.</summary>
		[ThrowsAttribute(new string[] { "java.security.InvalidKeyException" })]
		[LineNumberTable(new byte[] { 159, 169, 105 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RC4KeySpec(byte[] keyArray, int length):this(keyArray, 0, length)
		{
		}
		
		/// <summary> Return the whole RC4 key as a primitive byte array.</summary>
		public virtual byte[] getKey()
		{
			return rc4Key;
		}
		
		// byte array containing actual RC4 key
		private byte[] rc4Key;
		
		public const System.String ident = "$Id: RC4KeySpec.java,v 1.4 1998/10/05 05:47:56 dev Exp $";
	}
}
