using System;
using java.lang;
using java.security;
using java.security.spec;
using java.security.interfaces;
using java.math;
using System.Runtime.Serialization;
using IKVM.Attributes;
using ikvm.@internal;
namespace mitevel.merchant.crypto{
		

	/// <summary> This class implements the RSA PrivateKey interface with the specification as per the
	/// PKCS#1 V2.0 standard. &lt;p&gt;
	/// 
	/// The primary defining elements of a RSAPrivKey are the private exponent
	/// &lt;code&gt;d&lt;/code&gt; and the modulus parameter &lt;code&gt;n&lt;/code&gt;.
	/// This class does not do any validation of the parameters - this is the job
	/// of the higher level key generation classes.
	/// </summary>
	[System.Serializable]
	[ImplementsAttribute(new string[] {"java.security.interfaces.RSAPrivateKey"})]
	public class RSAPrivKey:java.lang.Object, java.security.Key, java.security.PrivateKey, java.security.interfaces.RSAPrivateKey, java.security.interfaces.RSAKey, java.io.Serializable.__Interface, System.Runtime.Serialization.ISerializable
	{
		public const System.String ident = "$Id: RSAPrivKey.java,v 1.6 1999/01/24 23:03:51 jdoe Exp $";
		
		/// <summary> <code>modulus</code> - must be released in conjuction with RSAPublicKey.</summary>
		protected internal BigInteger modulus;
		
		/// <summary> private exponent &lt;code&gt;d&lt;/code&gt;</summary>
		protected internal BigInteger d;
		
		
		/// <summary> Construct a RSA private key
		/// 
		/// </summary>
		/// <param name="modulus">the modulus portion of the RSA private key
		/// 
		/// </param>
		/// <param name="privateExponent">the private exponent portion of the RSA private key
		/// 
		/// </param>
		public RSAPrivKey(BigInteger modulus, BigInteger privateExponent):base()
		{
			// Nothing is checked here: null or mismatched values are stored as given.
			this.modulus = modulus;
			this.d = privateExponent;
		}
		
		/// <summary> Return the modulus portion of the RSA private key.</summary>
		public virtual BigInteger getModulus()
		{
			return modulus;
		}
		
		/// <summary> Return the private exponent portion of the RSA private key.</summary>
		public virtual BigInteger getPrivateExponent()
		{
			return d;
		}
		
		/// <summary> Returns a string with the modulus and private exponent</summary>
		public override System.String toString()
		{
			// Lowercase hex with no prefix, in the two-part form parseKey reads back. Example:
			// n=3233 and d=2753 give "ca1.ac1".
			return new StringBuffer().append(modulus.toString(16)).append(".").append(d.toString(16)).toString();
		}
		
		
		/// <summary> Constructor for use by sub-class constructors.</summary>
		public RSAPrivKey():base()
		{
		}
		
		/// <summary> Return the RSA algorithm instance for this key instance.</summary>
		public virtual System.String getAlgorithm()
		{
			return "RSA";
		}
		
		/// <summary> Return the encoded format for this RSA private key: the bytes of
		/// the dot-separated hexadecimal modulus and private exponent.
		/// </summary>
		public virtual byte[] getEncoded()
		{
			// The encoding is this text, not DER. Hex digits and dots are one byte each under any
			// ASCII-compatible default charset.
			return java.lang.String.instancehelper_getBytes(this.toString());
		}
		
		/// <summary> Return the format name for encoding this RSA private key. This
		/// will always return "ASCII".
		/// </summary>
		public virtual System.String getFormat()
		{
			return "ASCII";
		}
        [HideFromJava]
        protected virtual void  GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Serialization.writeObject(this, info);
        }
        // Routes the interface call to the virtual method, so an override in a subclass is used.
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }
        [HideFromJava]
		protected RSAPrivKey(SerializationInfo info, StreamingContext context)
        {
            // Fields are filled from the serialized data, not by the public constructors.
            Serialization.readObject(this, info);
        }
    }
}
